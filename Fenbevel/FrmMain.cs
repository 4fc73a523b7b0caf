/*
 * Main MDI window that builds the operational-risk and questionnaire menus, each item opening a
 * new child form through a factory passed to AddMenu. Some factories first ask for a questionnaire
 * number with AskQnaireNo and return null on cancel, which AddMenu treats as opening nothing. The
 * constructor also hands the status label to StatusMessage so other code can write to the status
 * bar.
 */
using System;
using System.Windows.Forms;
using Fenbevel.Client;
using Fenbevel.OpRisk;
using Fenbevel.OpRisk.ParamsSet;
using Fenbevel.Questionnaire;

namespace Fenbevel
{
    /// <summary>
    /// 主窗口：操作风险及问卷测评菜单
    /// </summary>
    public class FrmMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuMain;
        private ToolStripMenuItem mnuOpRisk;
        private ToolStripMenuItem mnuQnaire;
        private StatusStrip statusMain;
        private ToolStripStatusLabel lblStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; setting IsMdiContainer here is what lets AddMenu make the opened forms
        /// MDI children.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuOpRisk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpRisk,
            this.mnuQnaire});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1000, 25);
            this.menuMain.TabIndex = 0;
            // 
            // mnuOpRisk
            // 
            this.mnuOpRisk.Name = "mnuOpRisk";
            this.mnuOpRisk.Text = "操作风险";
            // 
            // mnuQnaire
            // 
            this.mnuQnaire.Name = "mnuQnaire";
            this.mnuQnaire.Text = "问卷测评";
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusMain.Location = new System.Drawing.Point(0, 678);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1000, 22);
            this.statusMain.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "就绪";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "风险管理系统";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FrmMain()
        {
            InitializeComponent();
            // Assigned before any menu exists, so messages from forms opened later reach this
            // label.
            StatusMessage.Label = lblStatus;

            AddMenu(mnuOpRisk, "即时风险报告", () => { FrmLossCommSearch f = new FrmLossCommSearch(); f.SetParams("52000100"); return f; });
            AddMenu(mnuOpRisk, "内部损失报告", () => { FrmLossCommSearch f = new FrmLossCommSearch(); f.SetParams("52000300"); return f; });
            AddMenu(mnuOpRisk, "外部损失报告", () => { FrmLossCommSearch f = new FrmLossCommSearch(); f.SetParams("52000500"); return f; });
            AddMenu(mnuOpRisk, "风险自评估报告", () => { FrmLossCommSearch f = new FrmLossCommSearch(); f.SetParams("52000700"); return f; });
            AddMenu(mnuOpRisk, "损失类型占比", () => { FrmLossCommSearch f = new FrmLossCommSearch(); f.SetParams("52000910"); return f; });
            AddMenu(mnuOpRisk, "风险评估结果", () => { FrmRcsaCommSearch f = new FrmRcsaCommSearch(); f.SetParams("52000610"); return f; });
            AddMenu(mnuOpRisk, "风险数量统计", () => { FrmRcsaCommSearch f = new FrmRcsaCommSearch(); f.SetParams("52000710"); return f; });
            AddMenu(mnuOpRisk, "控制缺陷", () => { FrmRcsaCommSearch f = new FrmRcsaCommSearch(); f.SetParams("52000970"); return f; });
            AddMenu(mnuOpRisk, "部门级别设置", () => new FrmDeptManage());
            AddMenu(mnuOpRisk, "业务类型设置", () => new FrmBusiTypeManage());

            AddMenu(mnuQnaire, "模板设置", () => { FrmQnaireTemplate f = new FrmQnaireTemplate(); f.SetParams("QA"); return f; });
            AddMenu(mnuQnaire, "风险建议设置", () => { FrmQnaireAdvice f = new FrmQnaireAdvice(); f.SetParams("QA"); return f; });
            AddMenu(mnuQnaire, "新建问卷", () => { FrmQnaireSingleNew f = new FrmQnaireSingleNew(); f.SetParams("QA"); return f; });
            // An entered number opens the edit form on that questionnaire; cancel or a bad number
            // opens nothing.
            AddMenu(mnuQnaire, "修改问卷", () =>
            {
                int no = AskQnaireNo();
                if (no < 0) return null;
                FrmQnaireSingleNew f = new FrmQnaireSingleNew();
                f.SetParams(new Qnaire(no));
                return f;
            });
            AddMenu(mnuQnaire, "测评结果", () =>
            {
                // Same number prompt; the result form receives the number as text.
                int no = AskQnaireNo();
                if (no < 0) return null;
                FrmAdvice f = new FrmAdvice();
                f.SetParams(no.ToString());
                return f;
            });
            AddMenu(mnuQnaire, "统计", () => { FrmStatistic f = new FrmStatistic(); f.SetParams(new QnaireQuery(new Template("QA")), ""); return f; });
        }

        /// <summary>
        /// Each click calls the factory anew, so repeated clicks open separate windows. Errors from
        /// building or showing the form appear in a message box instead of escaping the click
        /// handler.
        /// </summary>
        private void AddMenu(ToolStripMenuItem menu, string text, Func<Form> open)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += (sender, e) =>
            {
                try
                {
                    Form f = open();
                    if (f == null) return;
                    f.MdiParent = this;
                    f.Show();
                }
                catch (Exception ex)
                {
                    ClientInfo.ShowError(ex);
                }
            };
            menu.DropDownItems.Add(item);
        }

        /// <summary>
        /// 输入问卷号，取消或非数字返回 -1
        /// </summary>
        private static int AskQnaireNo()
        {
            FrmInputName frm = new FrmInputName();
            frm.Text = "问卷号";
            int no;
            if (frm.ShowDialog() != DialogResult.OK) return -1;
            // int.TryParse accepts negative input, so '-5' returns -5, and callers, which test for
            // < 0, open nothing without a message. '12a' shows the notice and returns -1.
            if (!int.TryParse(frm.ResultName, out no))
            {
                ClientInfo.ShowInfo("问卷号为数字！");
                return -1;
            }
            return no;
        }
    }
}
