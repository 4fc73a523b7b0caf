/*
 * Shows a questionnaire for one customer and saves the answers. One SetParams overload starts a
 * new questionnaire from a template type. The other reopens a stored questionnaire and fills in
 * its customer details. Either overload must run before the form is used, since both set the
 * qnaire and tm fields that InitGroups, Result and btnSave_Click read. On save, the customer
 * fields are checked unless the questionnaire is anonymous. Every answer is then collected, the
 * answers and customer info are saved, and FrmAdvice opens for the same questionnaire.
 */
using System;
using System.Windows.Forms;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 新建问卷
    /// </summary>
    public class FrmQnaireSingleNew : FrmQnaireBase
    {
        private System.Windows.Forms.Label label2;
        private TextBox txtClientName;
        private System.Windows.Forms.Label label4;
        private TextBox txtCustNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbxAnonymous;
        private UCRadioGroup ucRadioGroup1;
        private Qnaire qnaire;
        private Template tm;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.txtClientName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCustNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxAnonymous = new System.Windows.Forms.CheckBox();
            this.ucRadioGroup1 = new UCRadioGroup();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.ucRadioGroup1);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.txtClientName);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.txtCustNo);
            this.panelTop.Controls.Add(this.label5);
            this.panelTop.Controls.Add(this.cbxAnonymous);
            this.panelTop.Size = new System.Drawing.Size(766, 30);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(436, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "性别：";
            // 
            // txtClientName
            // 
            this.txtClientName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtClientName.Location = new System.Drawing.Point(340, 6);
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.Size = new System.Drawing.Size(90, 21);
            this.txtClientName.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(281, 10);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "客户名：";
            // 
            // txtCustNo
            // 
            this.txtCustNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCustNo.Location = new System.Drawing.Point(119, 6);
            this.txtCustNo.MaxLength = 18;
            this.txtCustNo.Name = "txtCustNo";
            this.txtCustNo.Size = new System.Drawing.Size(156, 21);
            this.txtCustNo.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(60, 10);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "客户号：";
            // 
            // cbxAnonymous
            // 
            this.cbxAnonymous.AutoSize = true;
            this.cbxAnonymous.Location = new System.Drawing.Point(6, 8);
            this.cbxAnonymous.Name = "cbxAnonymous";
            this.cbxAnonymous.Size = new System.Drawing.Size(48, 16);
            this.cbxAnonymous.TabIndex = 22;
            this.cbxAnonymous.Text = "匿名";
            this.cbxAnonymous.UseVisualStyleBackColor = true;
            this.cbxAnonymous.CheckedChanged += new System.EventHandler(this.cbxAnonymous_CheckedChanged);
            // 
            // ucRadioGroup1
            // 
            this.ucRadioGroup1.Location = new System.Drawing.Point(483, 6);
            this.ucRadioGroup1.Name = "ucRadioGroup1";
            this.ucRadioGroup1.Size = new System.Drawing.Size(76, 21);
            this.ucRadioGroup1.TabIndex = 28;
            // 
            // FrmQnaireSingleNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(766, 571);
            this.Name = "FrmQnaireSingleNew";
            this.Text = "新建问卷";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 新建问卷，以名字和客户号填写匿名问卷
        /// </summary>
        public FrmQnaireSingleNew()
        {
            InitializeComponent();

            flpanelGroup.Visible = false;
        }

        /// <summary>
        /// 新建问卷，以模板类型来构造窗体
        /// </summary>
        /// <param name="templateType">模板类型</param>
        public void SetParams(string templateType)
        {
            // 模板
            tm = new Template(templateType);

            // The new questionnaire wraps the template, so InitGroups reads its titles from
            // qnaire.TM.
            qnaire = new Qnaire(tm);

            InitGroups();
        }

        /// <summary>
        /// 编辑问卷，以问卷来构造窗体
        /// </summary>
        /// <param name="qnaire">问卷</param>
        public void SetParams(Qnaire qnaire)
        {
            tm = qnaire.TM;

            this.qnaire = qnaire;

            // 客户信息
            QnaireQuery qq = new QnaireQuery(qnaire.TM);
            // The returned row is indexed without a check, so the questionnaire number must
            // already have a customer record.
            System.Data.DataRow dr = qq.GetCustomerInfo(qnaire.QnaireNo);

            txtCustNo.Text = dr["cust_no"].ToString();
            // The stored customer number cannot be edited, and cbxAnonymous_CheckedChanged leaves
            // a read-only number in place.
            txtCustNo.ReadOnly = true;
            txtClientName.Text = dr["client_name"].ToString();

            // 初始化标题/问集
            InitGroups();
        }

        #region 中间动态内容

        /// <summary>
        /// 显示测试问卷
        /// </summary>
        protected override void InitGroups()
        {
            // 问卷标题数组
            System.Data.DataRowCollection drc = qnaire.TM.TableTitle.Rows;

            // 以问卷标题数构造问卷组动态管理容器
            questionGroups = new QuestionGroup[drc.Count];

            // 以问卷标题动态创建问卷组
            for (int i = 0; i < drc.Count; i++)
            {
                // One group per title row, in row order; Result relies on index i matching the tab
                // index when it jumps to a missing answer.
                questionGroups[i] = new QuestionGroup();
                questionGroups[i].SetParams(qnaire, int.Parse(qnaire.TM.TableTitle.Rows[i]["title_no"].ToString()));
            }

            // 初始化多标签容器，均为问题组
            groupContainers = questionGroups;

            // 初始问卷内容
            InitQnire();
        }

        #endregion

        #region 工具条按钮
        /// <summary>
        /// 问卷保存按钮方法
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // 匿名检查
            if (!cbxAnonymous.Checked)
            {
                // Trim makes a value of only whitespace count as empty.
                if (txtCustNo.Text.Trim().Length == 0)
                {
                    ClientInfo.ShowInfo("请输入客户号！");
                    txtCustNo.Focus();
                    return;
                }
                if (txtClientName.Text.Trim().Length == 0)
                {
                    ClientInfo.ShowInfo("请输入客户名！");
                    txtClientName.Focus();
                    return;
                }
            }

            // Every question is checked before anything is saved; an unanswered one throws here
            // and nothing is saved or deleted.
            string[] result;
            try { result = Result; }
            catch (Exception error) { ClientInfo.ShowInfo(error.Message); return; }
            try
            {
                // 保存问卷
                qnaire.SaveAnswers(result);
                
                // 保存客户信息
                qnaire.SaveCustomerInfo(txtCustNo.Text.Trim(), txtClientName.Text.Trim(), ucRadioGroup1.Value);

                // The advice form opens only after both saves succeed, as a child of the same MDI
                // parent.
                FrmAdvice fa = new FrmAdvice();
                fa.SetParams(qnaire);
                fa.MdiParent = this.MdiParent;

                fa.Show();
            }
            catch (Exception error)
            {
                // Runs for a failure while saving; the new number's partial data is removed.
                qnaire.DeleteCustomerInfo();
                ClientInfo.ShowInfo(error.Message);
            }
        }

        /// <summary>
        /// 检查是否有问题遗漏未做确认，返回各题答案
        /// </summary>
        /// <returns>答案数组</returns>
        private string[] Result
        {
            get
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                // A running 1-based question number across all groups. If group 0 has 3 questions,
                // the second question of group 1 is number 5.
                int count = 0;

                // 问题集
                for (int i = 0; i < questionGroups.Length; i++)
                {
                    // 问题
                    for (int j = 0; j < questionGroups[i].Questions.Count; j++)
                    {
                        #region 选择检查
                        Question q = (Question)questionGroups[i].Questions[j];
                        count++;

                        // A result ending in a space marks a question that is still unanswered.
                        if (q.Result.EndsWith(" "))
                        {
                            // When the group sits on a tab page, that tab is selected so the
                            // highlighted question can be seen.
                            if (questionGroups[i].Parent.Parent is TabControl)
                            {
                                TabControl tc = (TabControl)questionGroups[i].Parent.Parent;
                                tc.SelectedIndex = i;
                            }
                            q.Focus();
                            q.BackColor = System.Drawing.SystemColors.ButtonShadow;
                            throw new Exception("请确认第" + count + "题是否已填写！");
                        }
                        else
                        {
                            list.Add(q.Result);
                        }
                        #endregion
                    }
                }

                // The answers are copied out in group order, then question order, which is the
                // order SaveAnswers receives them in.
                string[] str = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    str[i] = list[i].ToString();
                }
                
                return str;
            }
        }
        #endregion

        private void cbxAnonymous_CheckedChanged(object sender, EventArgs e)
        {
            // Both fields are cleared on every toggle. An anonymous save therefore passes empty
            // strings, and unticking starts from blank fields. An edited questionnaire keeps its
            // stored, read-only customer number.
            if (!txtCustNo.ReadOnly) txtCustNo.Text = "";
            txtClientName.Text = "";
            // While anonymous is ticked, both fields are disabled, so the only values saved are
            // the empty strings set above.
            txtCustNo.Enabled = !cbxAnonymous.Checked;
            txtClientName.Enabled = !cbxAnonymous.Checked;
        }
    }
}
