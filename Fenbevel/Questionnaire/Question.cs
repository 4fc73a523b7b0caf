/*
 * Shows one sub-question of a questionnaire template as a WinForms control, in one of four modes
 * chosen by which SetParams overload is called after construction. Every mode stores the template
 * in tm. The edit and answer modes load the title through SetSubTitle and build radio items with
 * ShowOptions, while both statistic modes turn counts into percentage rows with ShowStatistic. The
 * options array holds the option controls placed in panelMain, and LayoutQuestion sizes them, fits
 * the control's height and tells an enclosing QuestionGroup. The edit buttons change the
 * template's answer rows and rebuild the options.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 问题：模板编辑（维护答案选项）、答题、单题统计、建议分布统计四种方式
    /// </summary>
    public class Question : UserControl
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel panelMain;
        private Label lblTitle;
        private FlowLayoutPanel panelEdit;
        private TextBox txtAnswer;
        private NumericUpDown numScore;
        private Button btnAddAnswer;
        private Button btnModifyAnswer;
        private Button btnDeleteAnswer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds panelMain to fill the control, flowing top-down without wrapping, with the title
        /// first; panelEdit starts hidden and stays out of panelMain until edit mode adds it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelEdit = new System.Windows.Forms.FlowLayoutPanel();
            this.txtAnswer = new System.Windows.Forms.TextBox();
            this.numScore = new System.Windows.Forms.NumericUpDown();
            this.btnAddAnswer = new System.Windows.Forms.Button();
            this.btnModifyAnswer = new System.Windows.Forms.Button();
            this.btnDeleteAnswer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(400, 60);
            this.panelMain.TabIndex = 0;
            this.panelMain.WrapContents = false;
            this.panelMain.Click += new System.EventHandler(this.Question_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Click += new System.EventHandler(this.Question_Click);
            // 
            // panelEdit
            // 
            this.panelEdit.AutoSize = true;
            this.panelEdit.Controls.Add(this.txtAnswer);
            this.panelEdit.Controls.Add(this.numScore);
            this.panelEdit.Controls.Add(this.btnAddAnswer);
            this.panelEdit.Controls.Add(this.btnModifyAnswer);
            this.panelEdit.Controls.Add(this.btnDeleteAnswer);
            this.panelEdit.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.TabIndex = 1;
            this.panelEdit.Visible = false;
            // 
            // txtAnswer
            // 
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(200, 21);
            this.txtAnswer.TabIndex = 0;
            // 
            // numScore
            // 
            this.numScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numScore.Name = "numScore";
            this.numScore.Size = new System.Drawing.Size(50, 21);
            this.numScore.TabIndex = 1;
            // 
            // btnAddAnswer
            // 
            this.btnAddAnswer.Name = "btnAddAnswer";
            this.btnAddAnswer.Size = new System.Drawing.Size(61, 23);
            this.btnAddAnswer.TabIndex = 2;
            this.btnAddAnswer.Text = "添加答案";
            this.btnAddAnswer.UseVisualStyleBackColor = true;
            this.btnAddAnswer.Click += new System.EventHandler(this.btnAddAnswer_Click);
            // 
            // btnModifyAnswer
            // 
            this.btnModifyAnswer.Name = "btnModifyAnswer";
            this.btnModifyAnswer.Size = new System.Drawing.Size(61, 23);
            this.btnModifyAnswer.TabIndex = 3;
            this.btnModifyAnswer.Text = "修改答案";
            this.btnModifyAnswer.UseVisualStyleBackColor = true;
            this.btnModifyAnswer.Click += new System.EventHandler(this.btnModifyAnswer_Click);
            // 
            // btnDeleteAnswer
            // 
            this.btnDeleteAnswer.Name = "btnDeleteAnswer";
            this.btnDeleteAnswer.Size = new System.Drawing.Size(61, 23);
            this.btnDeleteAnswer.TabIndex = 4;
            this.btnDeleteAnswer.Text = "删除答案";
            this.btnDeleteAnswer.UseVisualStyleBackColor = true;
            this.btnDeleteAnswer.Click += new System.EventHandler(this.btnDeleteAnswer_Click);
            // 
            // Question
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Question";
            this.Size = new System.Drawing.Size(400, 60);
            this.Resize += new System.EventHandler(this.Question_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).EndInit();
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Set in every mode, while qnaire is set only in answer mode, and Question_Click relies on
        /// that difference.
        /// </summary>
        private Template tm;
        private Qnaire qnaire;
        private int titleNo;
        private int subTitleNo;
        private string subTitle;
        private bool required;
        private QuestionRadioFactory factory;
        /// <summary>
        /// Starts empty so the removal loop in ShowOptions and the loop in LayoutQuestion have
        /// nothing to touch at first.
        /// </summary>
        private Control[] options = new Control[0];
        private DataTable statistic;

        public Question()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 模板编辑
        /// </summary>
        public void SetParams(Template tm, int titleNo, int subTitleNo)
        {
            this.tm = tm;
            SetSubTitle(titleNo, subTitleNo);
            panelEdit.Visible = true;
            // The edit panel is added before ShowOptions, so the options, inserted from index 1,
            // end up between the title and this panel.
            panelMain.Controls.Add(panelEdit);
            ShowOptions();
        }

        /// <summary>
        /// 答题，已保存的问卷显示原答案
        /// </summary>
        public void SetParams(Qnaire qnaire, int titleNo, int subTitleNo)
        {
            this.qnaire = qnaire;
            this.tm = qnaire.TM;
            SetSubTitle(titleNo, subTitleNo);
            ShowOptions();
        }

        /// <summary>
        /// 单题统计：各选项人数占比
        /// </summary>
        public void SetParams(QnaireQuery query, int titleNo, int subTitleNo, string sqlWhere)
        {
            this.tm = query.Tmplate;
            SetSubTitle(titleNo, subTitleNo);
            DataRow[] rows = tm.GetAnswerModel(titleNo, subTitleNo);
            string[] names = new string[rows.Length];
            string[] texts = new string[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                names[i] = rows[i]["answer_no"].ToString();
                texts[i] = rows[i]["answer_content"].ToString();
            }
            // Counts returned by GetCount are matched to the answer codes by index.
            ShowStatistic(names, texts, query.GetCount(titleNo, subTitleNo, names, sqlWhere), query.GetTotal(sqlWhere));
        }

        /// <summary>
        /// 建议分布统计
        /// </summary>
        public void SetParams(QnaireQuery query, string sqlWhere)
        {
            this.tm = query.Tmplate;
            // SetSubTitle is not called here, so titleNo, subTitleNo and required keep their
            // defaults and the label shows the heading without a number or star.
            subTitle = "测评建议分布";
            lblTitle.Text = subTitle;
            DataRowCollection rows = tm.TableAdvice.Rows;
            string[] names = new string[rows.Count];
            string[] texts = new string[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                names[i] = rows[i]["advice_no"].ToString();
                texts[i] = rows[i]["advice_name"].ToString();
            }
            ShowStatistic(names, texts, query.GetTotalCount(sqlWhere), query.GetTotal(sqlWhere));
        }

        private void SetSubTitle(int titleNo, int subTitleNo)
        {
            this.titleNo = titleNo;
            this.subTitleNo = subTitleNo;
            DataRow dr = tm.GetSubTitle(titleNo, subTitleNo);
            subTitle = dr["sub_title_name"].ToString();
            // Only the text "1" marks the question required; the Required setter rebuilds the
            // label, which is why subTitle is assigned first.
            Required = dr["required"].ToString() == "1";
        }

        private void ShowOptions()
        {
            // Earlier option controls are removed first so rebuilding after an add, modify or
            // delete leaves no duplicates.
            foreach (Control ctl in options) panelMain.Controls.Remove(ctl);
            DataRow[] rows = tm.GetAnswerModel(titleNo, subTitleNo);
            string[] names = new string[rows.Length];
            string[] texts = new string[rows.Length];
            bool[] isChecked = new bool[rows.Length];
            // Saved answers are loaded only when QnaireNo is zero or more; otherwise every option
            // starts unchecked.
            DataRow[] answers = qnaire != null && qnaire.QnaireNo >= 0 ? qnaire.GetAnswers(titleNo, subTitleNo) : new DataRow[0];
            for (int i = 0; i < rows.Length; i++)
            {
                names[i] = rows[i]["answer_no"].ToString();
                // Code "2", content "Often" and score 3 give "2、Often  (3分)"; an option is checked
                // when any saved answer row has its code.
                texts[i] = names[i] + "、" + rows[i]["answer_content"] + "  (" + rows[i]["answer_score"] + "分)";
                foreach (DataRow answer in answers)
                    isChecked[i] |= answer["answer_no"].ToString() == names[i];
            }
            factory = new QuestionRadioFactory();
            options = factory.CreateItems(names, texts, isChecked, false, 0);
            for (int i = 0; i < options.Length; i++)
            {
                panelMain.Controls.Add(options[i]);
                // Index 0 is the title, so option i goes to index i + 1.
                panelMain.Controls.SetChildIndex(options[i], i + 1);
            }
            LayoutQuestion();
        }

        private void ShowStatistic(string[] names, string[] texts, string[] counts, int total)
        {
            statistic = new DataTable();
            statistic.Columns.Add("HeaderText");
            statistic.Columns.Add("HeaderCount");
            // The heading row carries -1 in HeaderCount; each option row carries its percentage
            // text.
            statistic.Rows.Add(subTitle, -1);
            string[] percents = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // counts[i] must be integer text; 3 of 8 gives 3 * 100.0 / 8 = 37.5, shown as
                // "37.5", and a total of 0 gives "0" without dividing.
                percents[i] = total == 0 ? "0" : Math.Round(int.Parse(counts[i]) * 100.0 / total, 2).ToString();
                statistic.Rows.Add(texts[i], percents[i]);
            }
            Control[,] shows = new QuestionRadioFactory().CreateShows(names, texts, percents);
            options = new Control[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                FlowLayoutPanel row = new FlowLayoutPanel();
                row.WrapContents = false;
                row.Margin = new Padding(18, 0, 0, 0);
                // 文字标签按字体大小显示（Mono 不绘制放不下一行的文字）
                shows[i, 1].Size = ((Label)shows[i, 1]).PreferredSize;
                // Each row is 8 pixels wider than its two controls together and 6 taller than the
                // label.
                row.Size = new System.Drawing.Size(shows[i, 0].Width + shows[i, 1].Width + 8, shows[i, 1].Height + 6);
                row.Controls.Add(shows[i, 0]);
                row.Controls.Add(shows[i, 1]);
                options[i] = row;
                panelMain.Controls.Add(row);
            }
            LayoutQuestion();
        }

        public int SubTitleNo
        {
            get { return subTitleNo; }
        }

        public string SubTitle
        {
            get { return subTitle; }
            set
            {
                subTitle = value;
                Required = required;
            }
        }

        public bool Required
        {
            get { return required; }
            set
            {
                required = value;
                // The number shown is subTitleNo + 1, so required sub-title 0 named "Age" reads
                // "1、Age *".
                lblTitle.Text = (subTitleNo + 1) + "、" + subTitle + (required ? " *" : "");
            }
        }

        /// <summary>
        /// 答案：“标题号:子标题号 选项,”，未答时以空格结尾
        /// </summary>
        public string Result
        {
            // factory is set only by ShowOptions; titleNo 2, subTitleNo 0 and factory.result "3,"
            // give "2:0 3,".
            get { return titleNo + ":" + subTitleNo + " " + factory.result; }
        }

        public DataTable tableStatistic
        {
            get { return statistic; }
        }

        /// <summary>
        /// Guards against re-entry, since setting Height here raises Resize, which calls
        /// LayoutQuestion again.
        /// </summary>
        private bool layouting;

        private void Question_Resize(object sender, EventArgs e)
        {
            LayoutQuestion();
        }

        /// <summary>
        /// 选项宽度随问题宽度，高度随内容，并调整所在问题组的高度
        /// </summary>
        private void LayoutQuestion()
        {
            if (layouting) return;
            layouting = true;
            foreach (Control ctl in options)
                if (ctl is RadioButton) ctl.Width = Math.Max(this.Width - 30, 100);
            panelMain.PerformLayout();
            Control last = panelMain.Controls[panelMain.Controls.Count - 1];
            // The height ends 3 pixels below the bottom margin of the last child, which is the
            // edit panel in edit mode.
            this.Height = last.Bottom + last.Margin.Bottom + 3;
            // Cleared before the group is told, so a resize caused by the group's handling is laid
            // out again rather than skipped.
            layouting = false;
            // The group is the parent of this control's container, two levels up.
            QuestionGroup group = Parent == null ? null : Parent.Parent as QuestionGroup;
            if (group != null) group.panelMain_HeightChange();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutQuestion();
        }

        private void Question_Click(object sender, EventArgs e)
        {
            QuestionGroup group = Parent == null ? null : Parent.Parent as QuestionGroup;
            // In answer mode qnaire is set, so a click there never changes the group's current
            // question.
            if (tm != null && qnaire == null && group != null)
                group.CurrentQuestion_Changed(this);
        }

        private string SelectedAnswerNo()
        {
            // With nothing selected it prompts and returns null, and both callers stop on null.
            if (factory.selectedItem == null)
            {
                Fenbevel.Client.ClientInfo.ShowInfo("请选择答案！");
                return null;
            }
            return factory.selectedItem.Tag.ToString();
        }

        private void btnAddAnswer_Click(object sender, EventArgs e)
        {
            if (txtAnswer.Text.Trim().Length == 0)
            {
                Fenbevel.Client.ClientInfo.ShowInfo("答案不能为空！");
                return;
            }
            // The new code is one past the highest existing code: codes 1, 2 and 4 give 5, and no
            // answers give 1; each code must parse as an integer.
            int no = 0;
            foreach (DataRow dr in tm.GetAnswerModel(titleNo, subTitleNo))
                no = Math.Max(no, int.Parse(dr["answer_no"].ToString()));
            // numScore runs from 0 to 1000 without decimals, so the cast to int loses nothing.
            tm.AddAnswer(titleNo, subTitleNo, (no + 1).ToString(), txtAnswer.Text.Trim(), (int)numScore.Value);
            txtAnswer.Text = "";
            ShowOptions();
        }

        private void btnModifyAnswer_Click(object sender, EventArgs e)
        {
            string answerNo = SelectedAnswerNo();
            if (answerNo == null) return;
            tm.ModifyAnswer(titleNo, subTitleNo, answerNo, txtAnswer.Text.Trim(), (int)numScore.Value);
            ShowOptions();
        }

        private void btnDeleteAnswer_Click(object sender, EventArgs e)
        {
            string answerNo = SelectedAnswerNo();
            if (answerNo == null) return;
            tm.DeleteAnswer(titleNo, subTitleNo, answerNo);
            ShowOptions();
        }
    }
}
