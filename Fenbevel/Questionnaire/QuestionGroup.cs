/*
 * Shows one question group (a title) as a bold heading over a vertical flow of Question controls,
 * with add, modify and delete buttons along the bottom. A SetParams overload fills it in one of
 * several modes: editing a Template, showing statistics through a QnaireQuery, or filling in a
 * Qnaire. Only editing mode leaves the buttons visible. The buttons open FrmAddQuestion and write
 * the change to the Template before updating the panel. Selection comes from
 * CurrentQuestion_Changed and is shared with the delete and modify handlers. Width is kept by
 * panelMain_Resize and height by panelMain_HeightChange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Fenbevel.Common;

namespace Fenbevel.Questionnaire
{
    public class QuestionGroup : UserControl
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel panelMain;
        private FlowLayoutPanel panelButton;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnModify;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelButton flows right to left, so the buttons appear from the right as Delete, Modify,
        /// Add.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoSize = true;
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(201, 71);
            this.panelMain.TabIndex = 0;
            this.panelMain.WrapContents = false;
            this.panelMain.Resize += new System.EventHandler(this.panelMain_Resize);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnDelete);
            this.panelButton.Controls.Add(this.btnModify);
            this.panelButton.Controls.Add(this.btnAdd);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButton.Location = new System.Drawing.Point(0, 71);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(201, 29);
            this.panelButton.TabIndex = 2;
            this.panelButton.VisibleChanged += new System.EventHandler(this.panelButton_VisibleChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Location = new System.Drawing.Point(137, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(61, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "删除问题";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnModify.Location = new System.Drawing.Point(70, 3);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(61, 23);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "修改问题";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加问题";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // QuestionGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButton);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QuestionGroup";
            this.Size = new System.Drawing.Size(201, 100);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public QuestionGroup()
        {         
            InitializeComponent(); 
            // Docking to the top makes successive groups stack vertically inside their parent.
            this.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Needs tm to be set already. The method uses the first row whose title_no matches and
        /// throws if there is none.
        /// </summary>
        private void SetTitle(int titleNo)
        {
            DataRow[] titleRows = tm.TableTitle.Select("title_no = " + titleNo);
            label1.Text = titleRows[0]["title_name"].ToString();
            panelMain.SetFlowBreak(label1, false);
        }

        /// <summary>
        /// selectedQuestion is null until CurrentQuestion_Changed runs and again after a delete.
        /// The questions list is filled only by the three display overloads; editing mode and
        /// btnAdd do not add to it.
        /// </summary>
        private Question selectedQuestion;
        private ArrayList questions = new ArrayList();
        private int titleNo;
        private Template tm;
        private Qnaire qnaire;
        private QnaireQuery query;

        /// <summary>
        /// Editing mode: shows the buttons and adds one Question per sub-title of the group.
        /// </summary>
        public void SetParams(Template tm, int titleNo)
        {
            panelButton.Visible=true;
            this.tm = tm;
            this.titleNo = titleNo;
            SetTitle(titleNo);
            DataRow[] rows = tm.GetSubTitle(titleNo);
            for (int i = 0; i < rows.Length; i++)
            {
                Question question = new Question();
                question.SetParams(tm, titleNo, int.Parse(rows[i]["sub_title_no"].ToString()));
                panelMain.Controls.Add(question);
                panelMain.SetFlowBreak(question, false);
            }
        }

        /// <summary>
        /// Statistics mode: each Question receives the query and sqlWhere so it can show counts.
        /// The buttons are hidden at the end, which also triggers a height update through
        /// VisibleChanged.
        /// </summary>
        public void SetParams(QnaireQuery query, int titleNo, string sqlWhere)
        {
            this.query = query;
            this.titleNo = titleNo;
            tm = query.Tmplate;
            SetTitle(titleNo);
            DataRow[] rows = tm.GetSubTitle(titleNo);
            for (int i = 0; i < rows.Length; i++)
            {
                Question question = new Question();
                question.SetParams(query, titleNo, int.Parse(rows[i]["sub_title_no"].ToString()), sqlWhere);
                panelMain.Controls.Add(question);
                panelMain.SetFlowBreak(question, false);
                questions.Add(question);
            }
            panelButton.Visible = false;
        }

        /// <summary>
        /// titleNo is not a parameter here, so SetTitle uses whatever the field already holds (0 on
        /// a new control). The group then holds a single Question built from the query alone.
        /// </summary>
        public void SetParams(QnaireQuery query, string sqlWhere)
        {
            this.query = query;
            tm = query.Tmplate;
            SetTitle(titleNo);
            Question question = new Question();
            question.SetParams(query, sqlWhere);
            this.panelButton.Visible = false;
            panelMain.Controls.Add(question);
            panelMain.SetFlowBreak(question, false);
            questions.Add(question);
        }

        /// <summary>
        /// Answer mode: builds the questions from the qnaire's template and hides the buttons.
        /// </summary>
        public void SetParams(Qnaire qnaire, int titleNo)
        {
            this.qnaire = qnaire;
            this.titleNo = titleNo;
            tm = qnaire.TM;
            SetTitle(titleNo);
            DataRow[] rows = qnaire.TM.GetSubTitle(titleNo);
            for (int i = 0; i < rows.Length; i++)
            {
                Question question = new Question();
                question.SetParams(qnaire, titleNo, int.Parse(rows[i]["sub_title_no"].ToString()));
                panelMain.Controls.Add(question);
                panelMain.SetFlowBreak(question, false);
                questions.Add(question);
            }
            panelButton.Visible = false;
        }

        /// <summary>
        /// Restores the previously selected question to the normal colour before highlighting the
        /// new one. This keeps at most one question highlighted.
        /// </summary>
        public void CurrentQuestion_Changed(Question question)
        {
            if (selectedQuestion != null)
                selectedQuestion.BackColor = SystemColors.Control;
            question.BackColor = SystemColors.ButtonShadow;
            selectedQuestion = question;
        }

        public ArrayList Questions
        {
            get { return questions; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmAddQuestion frmAddQuestion = new FrmAddQuestion();           
            if (frmAddQuestion.ShowDialog().Equals(DialogResult.OK))
            {
                Question question = new Question();
                // AddSubTitle saves the new sub-title in the template first, and its result
                // becomes the sub-title number of the new Question.
                question.SetParams(tm, titleNo, tm.AddSubTitle(titleNo, frmAddQuestion.ResultName, frmAddQuestion.Required));
                panelMain.Controls.Add(question);
                panelMain.SetFlowBreak(question, false);
                // Called directly so the new control gets the panel width right away.
                panelMain_Resize(null, null); 
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedQuestion != null)
            {
                // The sub-title is deleted from the template before the control is removed and
                // disposed. The field is then cleared so a second click does nothing.
                tm.DeleteSubTitle(titleNo, selectedQuestion.SubTitleNo);
                panelMain.Controls.Remove(selectedQuestion);
                selectedQuestion.Dispose();
                selectedQuestion = null;
                panelMain_Resize(null,null);
            }
        }

        /// <summary>
        /// Sets every child, heading label included, to the group's width minus 2.
        /// </summary>
        private void panelMain_Resize(object sender, EventArgs e)
        {     
            for (int i = 0; i < panelMain.Controls.Count; i++)
            {
                panelMain.Controls[i].Width = this.Width - 2;
            }
        }

        /// <summary>
        /// Height runs from the top to the bottom of the last child, plus 3, plus the button bar
        /// only when it is visible. For example, a last child at Bottom 120 with the 29-pixel bar
        /// visible gives 152.
        /// </summary>
        public void panelMain_HeightChange()
        {
            if(panelMain.Controls.Count==0)
                this.Height = panelMain.Bottom +3 +(panelButton.Visible ? 1 : 0) * panelButton.Height;
            else
                this.Height = panelMain.Controls[panelMain.Controls.Count-1].Bottom+3+(panelButton.Visible ? 1 : 0)*panelButton.Height;
        }

        private void panelButton_VisibleChanged(object sender, EventArgs e)
        {
            panelMain_HeightChange();
        }

        /// <summary>
        /// The dialog is pre-filled with the selected question's current text and Required flag.
        /// The template is updated before the control itself.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (selectedQuestion != null)
            {
                FrmAddQuestion frmAddQuestion = new FrmAddQuestion();
                frmAddQuestion.SetParams(selectedQuestion.SubTitle, selectedQuestion.Required);
                if (frmAddQuestion.ShowDialog().Equals(DialogResult.OK))
                {
                    tm.ModifySubTitle(titleNo, selectedQuestion.SubTitleNo, frmAddQuestion.ResultName,frmAddQuestion.Required);
                    selectedQuestion.SubTitle = frmAddQuestion.ResultName;
                    selectedQuestion.Required = frmAddQuestion.Required;
                    panelMain_Resize(null, null);
                }
            }
        }     
    }
}
