/*
 * Runs a dialog for adding, modifying or viewing one instant risk report, and for saving it
 * through the report service. The constructor binds the dictionary combos and registers the amount
 * boxes. SetParams(string) must come next, because it builds the custom-fields control uc that
 * both SetParams(InterFaceFunc) and GetValues read. SetParams(InterFaceFunc) then loads a grid row
 * for modify or view. Amount edits are validated per box into valueSum, and the total is
 * recomputed from them. Save and inner transfer send the 33-slot array from GetValues, and
 * printing builds a one-row table from the panels through the ICryRptPrint members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Fenbevel.Client;
using Fenbevel.Common;
using Fenbevel.Services;
using Fenbevel.OpRisk.Controls;
using Fenbevel.Venture;

namespace Fenbevel.OpRisk
{
    /// <summary>
    /// 【InstantReport~即时风险报告】
    /// </summary>
    public class FrmInstantReport : Form, ICryRptPrint
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtTitle;
        private Label label2;
        private Label label1;
        private ComboBox cmbReportType;
        private Panel pnlTitle;
        private Button btnInner;
        private Button btnSave;
        private Button btnClose;
        private FlowLayoutPanel flpnlButton;
        private Panel pnlFooter;
        private TextBox txtReportTel;
        private TextBox txtReportMan;
        private Label label32;
        private Label label31;
        private ErrorProvider errProNumber;
        private TabControl tabReport;
        private TabPage pagInfo;
        private RadioButtonGroup rbnIsMarketRisk;
        private RadioButtonGroup rbnIsCreditRisk;
        private RadioButtonGroup rbnIsHaphazard;
        private RadioButtonGroup rbnIsOthers;
        private TextBox txtOthersRemark;
        private TextBox txtDetailDesc;
        private TextBox txtMarketRisk;
        private TextBox txtCreditRisk;
        private TextBox txtHaphazard;
        private TextBox txtCauseDesc;
        private TextBox txtHandleStatus;
        private Label label9;
        private Label label21;
        private Label lblDetailDesc;
        private Label label12;
        private Label label13;
        private Label label17;
        private Label label18;
        private Label label14;
        private Label label11;
        private ComboBox cmbCauseType;
        private Label label10;
        private Label label16;
        private Label label15;
        private DateTimePicker dtpReportDate;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpFindDate;
        private DateTimePicker dtpBeginDate;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private TabPage pagAffect;
        private TextBox txtLossSum;
        private TextBox txtLossOtherSum;
        private TextBox txtLossBeginSum;
        private TextBox txtReSource;
        private TextBox txtReOtherSum;
        private Label lblLossSum;
        private Label lblLossOtherSum;
        private Label lblLossBeginSum;
        private DateTimePicker dtpReOtherDate;
        private Label lblLossReOtherDate;
        private Label lblLossReOtherSum;
        private Label label25;
        private TabPage pagOther;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpload;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDownload;
        private OpenFileDialog openFileDialogPick;
        private FileManage fmAss;
        private TextBox txtMeasure;
        private TextBox txtOtherEffect;
        private Label lblMeasure;
        private Label lblOtherEffect;
        private TextBox txtReportChargeMan;
        private Label label30;
        private ToolTip tip;
        private ComboBox cmbReportUnit;
        private Label label19;
        private Button btnCheck;
        private Button btnPrint;
        private Button btnViewCheck;

        /// <summary>
        /// Report kind passed to the custom-column lookup, OpSaveReport, the attachment control and
        /// the check dialog.
        /// </summary>
        private string rptType = "instant";
        /// <summary>
        /// Stays empty until a grid row is loaded or a save returns an id. While it is empty, the
        /// internal-loss transfer and check assignment are refused.
        /// </summary>
        private string rptID = "";
        /// <summary>
        /// Holds the id returned when btnInner_Click saves the values under the "inner" type.
        /// </summary>
        private string innerRptID = "";
        /// <summary>
        /// Lower-cased mode set by SetParams(string). GetValues sends the report id only when this
        /// is exactly "modify".
        /// </summary>
        private string opType = "";
        /// <summary>
        /// Read from the row's check_status column and handed to FrmReportCheck.
        /// </summary>
        private string checkStatus = "";
        /// <summary>
        /// The four amount boxes in a fixed order. Index i here is row i of valueSum.
        /// </summary>
        private object[] textBoxSum = new object[4];
        /// <summary>
        /// Holds one row per amount box: column 0 is the last parsed value and column 1 is an error
        /// flag (0 or 1).
        /// </summary>
        private double[,] valueSum = new double[4, 2];

        /// <summary>
        /// cc, uc and pagCustomCols stay null until SetParams(string). GetValues and
        /// SetParams(InterFaceFunc) dereference uc, so they need that call first.
        /// </summary>
        private CustomCols cc = null;
        private UCCustomCols uc = null;
        private TabPage pagCustomCols = null;

        /// <summary>
        /// Disposes the designer container, which owns the error provider and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Docks the title panel at the top and the button strip and footer at the bottom, and lets
        /// the tab control fill the rest. btnPrint gets no click handler here, because the
        /// constructor wires it. Every amount box and txtReSource gets txtSum_TextChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbReportType = new System.Windows.Forms.ComboBox();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.cmbReportUnit = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btnInner = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.flpnlButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnViewCheck = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.txtReportChargeMan = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtReportTel = new System.Windows.Forms.TextBox();
            this.txtReportMan = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.dtpReportDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.errProNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.pagOther = new System.Windows.Forms.TabPage();
            this.fmAss = new Fenbevel.OpRisk.Controls.FileManage();
            this.pagAffect = new System.Windows.Forms.TabPage();
            this.txtMeasure = new System.Windows.Forms.TextBox();
            this.txtOtherEffect = new System.Windows.Forms.TextBox();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.lblOtherEffect = new System.Windows.Forms.Label();
            this.txtLossSum = new System.Windows.Forms.TextBox();
            this.txtLossOtherSum = new System.Windows.Forms.TextBox();
            this.txtLossBeginSum = new System.Windows.Forms.TextBox();
            this.txtReSource = new System.Windows.Forms.TextBox();
            this.txtReOtherSum = new System.Windows.Forms.TextBox();
            this.lblLossSum = new System.Windows.Forms.Label();
            this.lblLossOtherSum = new System.Windows.Forms.Label();
            this.lblLossBeginSum = new System.Windows.Forms.Label();
            this.dtpReOtherDate = new System.Windows.Forms.DateTimePicker();
            this.lblLossReOtherDate = new System.Windows.Forms.Label();
            this.lblLossReOtherSum = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pagInfo = new System.Windows.Forms.TabPage();
            this.rbnIsMarketRisk = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.rbnIsCreditRisk = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.rbnIsHaphazard = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.rbnIsOthers = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.txtOthersRemark = new System.Windows.Forms.TextBox();
            this.txtDetailDesc = new System.Windows.Forms.TextBox();
            this.txtMarketRisk = new System.Windows.Forms.TextBox();
            this.txtCreditRisk = new System.Windows.Forms.TextBox();
            this.txtHaphazard = new System.Windows.Forms.TextBox();
            this.txtCauseDesc = new System.Windows.Forms.TextBox();
            this.txtHandleStatus = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblDetailDesc = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbCauseType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFindDate = new System.Windows.Forms.DateTimePicker();
            this.dtpBeginDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabReport = new System.Windows.Forms.TabControl();
            this.backgroundWorkerUpload = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDownload = new System.ComponentModel.BackgroundWorker();
            this.openFileDialogPick = new System.Windows.Forms.OpenFileDialog();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTitle.SuspendLayout();
            this.flpnlButton.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProNumber)).BeginInit();
            this.pagOther.SuspendLayout();
            this.pagAffect.SuspendLayout();
            this.pagInfo.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(82, 6);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(420, 21);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.Tag = "title";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(311, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "报告类别：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "标题：";
            // 
            // cmbReportType
            // 
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.Location = new System.Drawing.Point(382, 33);
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.Size = new System.Drawing.Size(120, 20);
            this.cmbReportType.TabIndex = 2;
            this.cmbReportType.Tag = "report_type";
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTitle.Controls.Add(this.cmbReportUnit);
            this.pnlTitle.Controls.Add(this.label19);
            this.pnlTitle.Controls.Add(this.cmbReportType);
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Controls.Add(this.label2);
            this.pnlTitle.Controls.Add(this.txtTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(772, 60);
            this.pnlTitle.TabIndex = 0;
            // 
            // cmbReportUnit
            // 
            this.cmbReportUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportUnit.FormattingEnabled = true;
            this.cmbReportUnit.Location = new System.Drawing.Point(82, 33);
            this.cmbReportUnit.Name = "cmbReportUnit";
            this.cmbReportUnit.Size = new System.Drawing.Size(210, 20);
            this.cmbReportUnit.TabIndex = 1;
            this.cmbReportUnit.Tag = "report_unit";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 37);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 8;
            this.label19.Text = "报告部门：";
            // 
            // btnInner
            // 
            this.btnInner.Location = new System.Drawing.Point(532, 3);
            this.btnInner.Name = "btnInner";
            this.btnInner.Size = new System.Drawing.Size(75, 23);
            this.btnInner.TabIndex = 2;
            this.btnInner.Text = "内部损失";
            this.btnInner.UseVisualStyleBackColor = true;
            this.btnInner.Visible = false;
            this.btnInner.Click += new System.EventHandler(this.btnInner_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(613, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(694, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // flpnlButton
            // 
            this.flpnlButton.Controls.Add(this.btnClose);
            this.flpnlButton.Controls.Add(this.btnSave);
            this.flpnlButton.Controls.Add(this.btnInner);
            this.flpnlButton.Controls.Add(this.btnCheck);
            this.flpnlButton.Controls.Add(this.btnPrint);
            this.flpnlButton.Controls.Add(this.btnViewCheck);
            this.flpnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpnlButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpnlButton.Location = new System.Drawing.Point(0, 537);
            this.flpnlButton.Name = "flpnlButton";
            this.flpnlButton.Size = new System.Drawing.Size(772, 29);
            this.flpnlButton.TabIndex = 3;
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(451, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "指定审核";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(370, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Tag = "Instant";
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnViewCheck
            // 
            this.btnViewCheck.Location = new System.Drawing.Point(289, 3);
            this.btnViewCheck.Name = "btnViewCheck";
            this.btnViewCheck.Size = new System.Drawing.Size(75, 23);
            this.btnViewCheck.TabIndex = 5;
            this.btnViewCheck.Text = "审核信息";
            this.btnViewCheck.UseVisualStyleBackColor = true;
            this.btnViewCheck.Visible = false;
            this.btnViewCheck.Click += new System.EventHandler(this.btnViewCheck_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.txtReportChargeMan);
            this.pnlFooter.Controls.Add(this.label30);
            this.pnlFooter.Controls.Add(this.txtReportTel);
            this.pnlFooter.Controls.Add(this.txtReportMan);
            this.pnlFooter.Controls.Add(this.label32);
            this.pnlFooter.Controls.Add(this.label31);
            this.pnlFooter.Controls.Add(this.dtpReportDate);
            this.pnlFooter.Controls.Add(this.label6);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 483);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(772, 54);
            this.pnlFooter.TabIndex = 2;
            // 
            // txtReportChargeMan
            // 
            this.txtReportChargeMan.Location = new System.Drawing.Point(114, 4);
            this.txtReportChargeMan.Name = "txtReportChargeMan";
            this.txtReportChargeMan.Size = new System.Drawing.Size(120, 21);
            this.txtReportChargeMan.TabIndex = 0;
            this.txtReportChargeMan.Tag = "report_charge_man";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(7, 8);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(101, 12);
            this.label30.TabIndex = 133;
            this.label30.Text = "报告单位负责人：";
            // 
            // txtReportTel
            // 
            this.txtReportTel.Location = new System.Drawing.Point(612, 3);
            this.txtReportTel.Name = "txtReportTel";
            this.txtReportTel.Size = new System.Drawing.Size(120, 21);
            this.txtReportTel.TabIndex = 2;
            this.txtReportTel.Tag = "report_tel";
            // 
            // txtReportMan
            // 
            this.txtReportMan.Location = new System.Drawing.Point(349, 3);
            this.txtReportMan.Name = "txtReportMan";
            this.txtReportMan.Size = new System.Drawing.Size(120, 21);
            this.txtReportMan.TabIndex = 1;
            this.txtReportMan.Tag = "report_man";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(541, 7);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 2;
            this.label32.Text = "联系电话：";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(290, 7);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 12);
            this.label31.TabIndex = 1;
            this.label31.Text = "报告人：";
            // 
            // dtpReportDate
            // 
            this.dtpReportDate.Checked = false;
            this.dtpReportDate.Location = new System.Drawing.Point(114, 31);
            this.dtpReportDate.Name = "dtpReportDate";
            this.dtpReportDate.ShowCheckBox = true;
            this.dtpReportDate.Size = new System.Drawing.Size(120, 21);
            this.dtpReportDate.TabIndex = 3;
            this.dtpReportDate.Tag = "report_date";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 132;
            this.label6.Text = "报告时间：";
            // 
            // errProNumber
            // 
            this.errProNumber.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProNumber.ContainerControl = this;
            // 
            // pagOther
            // 
            this.pagOther.AutoScroll = true;
            this.pagOther.Controls.Add(this.fmAss);
            this.pagOther.Location = new System.Drawing.Point(4, 21);
            this.pagOther.Name = "pagOther";
            this.pagOther.Padding = new System.Windows.Forms.Padding(3);
            this.pagOther.Size = new System.Drawing.Size(764, 398);
            this.pagOther.TabIndex = 2;
            this.pagOther.Text = "其他";
            this.pagOther.UseVisualStyleBackColor = true;
            // 
            // fmAss
            // 
            this.fmAss.Dock = System.Windows.Forms.DockStyle.Top;
            this.fmAss.Location = new System.Drawing.Point(3, 3);
            this.fmAss.Name = "fmAss";
            this.fmAss.Size = new System.Drawing.Size(758, 228);
            this.fmAss.TabIndex = 0;
            this.fmAss.ViewOnly = false;
            // 
            // pagAffect
            // 
            this.pagAffect.AutoScroll = true;
            this.pagAffect.Controls.Add(this.txtMeasure);
            this.pagAffect.Controls.Add(this.txtOtherEffect);
            this.pagAffect.Controls.Add(this.lblMeasure);
            this.pagAffect.Controls.Add(this.lblOtherEffect);
            this.pagAffect.Controls.Add(this.txtLossSum);
            this.pagAffect.Controls.Add(this.txtLossOtherSum);
            this.pagAffect.Controls.Add(this.txtLossBeginSum);
            this.pagAffect.Controls.Add(this.txtReSource);
            this.pagAffect.Controls.Add(this.txtReOtherSum);
            this.pagAffect.Controls.Add(this.lblLossSum);
            this.pagAffect.Controls.Add(this.lblLossOtherSum);
            this.pagAffect.Controls.Add(this.lblLossBeginSum);
            this.pagAffect.Controls.Add(this.dtpReOtherDate);
            this.pagAffect.Controls.Add(this.lblLossReOtherDate);
            this.pagAffect.Controls.Add(this.lblLossReOtherSum);
            this.pagAffect.Controls.Add(this.label25);
            this.pagAffect.Location = new System.Drawing.Point(4, 21);
            this.pagAffect.Name = "pagAffect";
            this.pagAffect.Padding = new System.Windows.Forms.Padding(3);
            this.pagAffect.Size = new System.Drawing.Size(764, 398);
            this.pagAffect.TabIndex = 1;
            this.pagAffect.Text = "影响分析";
            this.pagAffect.UseVisualStyleBackColor = true;
            // 
            // txtMeasure
            // 
            this.txtMeasure.Location = new System.Drawing.Point(110, 135);
            this.txtMeasure.Multiline = true;
            this.txtMeasure.Name = "txtMeasure";
            this.txtMeasure.Size = new System.Drawing.Size(618, 42);
            this.txtMeasure.TabIndex = 7;
            this.txtMeasure.Tag = "measure";
            // 
            // txtOtherEffect
            // 
            this.txtOtherEffect.Location = new System.Drawing.Point(110, 87);
            this.txtOtherEffect.Multiline = true;
            this.txtOtherEffect.Name = "txtOtherEffect";
            this.txtOtherEffect.Size = new System.Drawing.Size(618, 42);
            this.txtOtherEffect.TabIndex = 6;
            this.txtOtherEffect.Tag = "other_effect";
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(6, 144);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(98, 24);
            this.lblMeasure.TabIndex = 197;
            this.lblMeasure.Text = "未来降低此类风险的措施：";
            this.lblMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOtherEffect
            // 
            this.lblOtherEffect.AutoSize = true;
            this.lblOtherEffect.Location = new System.Drawing.Point(15, 102);
            this.lblOtherEffect.Name = "lblOtherEffect";
            this.lblOtherEffect.Size = new System.Drawing.Size(89, 12);
            this.lblOtherEffect.TabIndex = 196;
            this.lblOtherEffect.Text = "其他影响评估：";
            // 
            // txtLossSum
            // 
            this.txtLossSum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLossSum.ForeColor = System.Drawing.Color.Green;
            this.txtLossSum.Location = new System.Drawing.Point(344, 60);
            this.txtLossSum.Name = "txtLossSum";
            this.txtLossSum.Size = new System.Drawing.Size(120, 21);
            this.txtLossSum.TabIndex = 4;
            this.txtLossSum.Tag = "loss_sum";
            this.txtLossSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // txtLossOtherSum
            // 
            this.txtLossOtherSum.ForeColor = System.Drawing.Color.Green;
            this.txtLossOtherSum.Location = new System.Drawing.Point(110, 33);
            this.txtLossOtherSum.Name = "txtLossOtherSum";
            this.txtLossOtherSum.Size = new System.Drawing.Size(120, 21);
            this.txtLossOtherSum.TabIndex = 1;
            this.txtLossOtherSum.Tag = "loss_other_sum";
            this.txtLossOtherSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // txtLossBeginSum
            // 
            this.txtLossBeginSum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLossBeginSum.ForeColor = System.Drawing.Color.Green;
            this.txtLossBeginSum.Location = new System.Drawing.Point(110, 6);
            this.txtLossBeginSum.Name = "txtLossBeginSum";
            this.txtLossBeginSum.Size = new System.Drawing.Size(120, 21);
            this.txtLossBeginSum.TabIndex = 0;
            this.txtLossBeginSum.Tag = "loss_begin_sum";
            this.txtLossBeginSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // txtReSource
            // 
            this.txtReSource.Location = new System.Drawing.Point(556, 24);
            this.txtReSource.Multiline = true;
            this.txtReSource.Name = "txtReSource";
            this.txtReSource.Size = new System.Drawing.Size(172, 57);
            this.txtReSource.TabIndex = 5;
            this.txtReSource.Tag = "re_source";
            this.txtReSource.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // txtReOtherSum
            // 
            this.txtReOtherSum.ForeColor = System.Drawing.Color.Red;
            this.txtReOtherSum.Location = new System.Drawing.Point(344, 6);
            this.txtReOtherSum.Name = "txtReOtherSum";
            this.txtReOtherSum.Size = new System.Drawing.Size(120, 21);
            this.txtReOtherSum.TabIndex = 2;
            this.txtReOtherSum.Tag = "re_other_sum";
            this.txtReOtherSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // lblLossSum
            // 
            this.lblLossSum.AutoSize = true;
            this.lblLossSum.Location = new System.Drawing.Point(261, 63);
            this.lblLossSum.Name = "lblLossSum";
            this.lblLossSum.Size = new System.Drawing.Size(77, 12);
            this.lblLossSum.TabIndex = 191;
            this.lblLossSum.Text = "总损失金额：";
            // 
            // lblLossOtherSum
            // 
            this.lblLossOtherSum.AutoSize = true;
            this.lblLossOtherSum.Location = new System.Drawing.Point(39, 36);
            this.lblLossOtherSum.Name = "lblLossOtherSum";
            this.lblLossOtherSum.Size = new System.Drawing.Size(65, 12);
            this.lblLossOtherSum.TabIndex = 189;
            this.lblLossOtherSum.Text = "其他支出：";
            // 
            // lblLossBeginSum
            // 
            this.lblLossBeginSum.AutoSize = true;
            this.lblLossBeginSum.Location = new System.Drawing.Point(15, 9);
            this.lblLossBeginSum.Name = "lblLossBeginSum";
            this.lblLossBeginSum.Size = new System.Drawing.Size(89, 12);
            this.lblLossBeginSum.TabIndex = 186;
            this.lblLossBeginSum.Text = "初始损失金额：";
            // 
            // dtpReOtherDate
            // 
            this.dtpReOtherDate.Checked = false;
            this.dtpReOtherDate.Location = new System.Drawing.Point(344, 33);
            this.dtpReOtherDate.Name = "dtpReOtherDate";
            this.dtpReOtherDate.ShowCheckBox = true;
            this.dtpReOtherDate.Size = new System.Drawing.Size(120, 21);
            this.dtpReOtherDate.TabIndex = 3;
            this.dtpReOtherDate.Tag = "re_other_date";
            // 
            // lblLossReOtherDate
            // 
            this.lblLossReOtherDate.AutoSize = true;
            this.lblLossReOtherDate.Location = new System.Drawing.Point(249, 37);
            this.lblLossReOtherDate.Name = "lblLossReOtherDate";
            this.lblLossReOtherDate.Size = new System.Drawing.Size(89, 12);
            this.lblLossReOtherDate.TabIndex = 183;
            this.lblLossReOtherDate.Text = "损失收回日期：";
            // 
            // lblLossReOtherSum
            // 
            this.lblLossReOtherSum.AutoSize = true;
            this.lblLossReOtherSum.Location = new System.Drawing.Point(249, 9);
            this.lblLossReOtherSum.Name = "lblLossReOtherSum";
            this.lblLossReOtherSum.Size = new System.Drawing.Size(89, 12);
            this.lblLossReOtherSum.TabIndex = 182;
            this.lblLossReOtherSum.Text = "损失收回金额：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(554, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(89, 12);
            this.label25.TabIndex = 181;
            this.label25.Text = "损失收回来源：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pagInfo
            // 
            this.pagInfo.AutoScroll = true;
            this.pagInfo.Controls.Add(this.rbnIsMarketRisk);
            this.pagInfo.Controls.Add(this.rbnIsCreditRisk);
            this.pagInfo.Controls.Add(this.rbnIsHaphazard);
            this.pagInfo.Controls.Add(this.rbnIsOthers);
            this.pagInfo.Controls.Add(this.txtOthersRemark);
            this.pagInfo.Controls.Add(this.txtDetailDesc);
            this.pagInfo.Controls.Add(this.txtMarketRisk);
            this.pagInfo.Controls.Add(this.txtCreditRisk);
            this.pagInfo.Controls.Add(this.txtHaphazard);
            this.pagInfo.Controls.Add(this.txtCauseDesc);
            this.pagInfo.Controls.Add(this.txtHandleStatus);
            this.pagInfo.Controls.Add(this.label9);
            this.pagInfo.Controls.Add(this.label21);
            this.pagInfo.Controls.Add(this.lblDetailDesc);
            this.pagInfo.Controls.Add(this.label12);
            this.pagInfo.Controls.Add(this.label13);
            this.pagInfo.Controls.Add(this.label17);
            this.pagInfo.Controls.Add(this.label18);
            this.pagInfo.Controls.Add(this.label14);
            this.pagInfo.Controls.Add(this.label11);
            this.pagInfo.Controls.Add(this.cmbCauseType);
            this.pagInfo.Controls.Add(this.label10);
            this.pagInfo.Controls.Add(this.label16);
            this.pagInfo.Controls.Add(this.label15);
            this.pagInfo.Controls.Add(this.dtpEndDate);
            this.pagInfo.Controls.Add(this.dtpFindDate);
            this.pagInfo.Controls.Add(this.dtpBeginDate);
            this.pagInfo.Controls.Add(this.label5);
            this.pagInfo.Controls.Add(this.label4);
            this.pagInfo.Controls.Add(this.label3);
            this.pagInfo.Location = new System.Drawing.Point(4, 21);
            this.pagInfo.Name = "pagInfo";
            this.pagInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pagInfo.Size = new System.Drawing.Size(764, 398);
            this.pagInfo.TabIndex = 0;
            this.pagInfo.Text = "事件信息";
            this.pagInfo.UseVisualStyleBackColor = true;
            // 
            // rbnIsMarketRisk
            // 
            this.rbnIsMarketRisk.Location = new System.Drawing.Point(509, 318);
            this.rbnIsMarketRisk.Name = "rbnIsMarketRisk";
            this.rbnIsMarketRisk.Size = new System.Drawing.Size(76, 21);
            this.rbnIsMarketRisk.TabIndex = 13;
            this.rbnIsMarketRisk.Tag = "is_marketrisk";
            this.rbnIsMarketRisk.Value = "0";
            // 
            // rbnIsCreditRisk
            // 
            this.rbnIsCreditRisk.Location = new System.Drawing.Point(509, 255);
            this.rbnIsCreditRisk.Name = "rbnIsCreditRisk";
            this.rbnIsCreditRisk.Size = new System.Drawing.Size(76, 21);
            this.rbnIsCreditRisk.TabIndex = 11;
            this.rbnIsCreditRisk.Tag = "is_creditrisk";
            this.rbnIsCreditRisk.Value = "0";
            // 
            // rbnIsHaphazard
            // 
            this.rbnIsHaphazard.Location = new System.Drawing.Point(155, 318);
            this.rbnIsHaphazard.Name = "rbnIsHaphazard";
            this.rbnIsHaphazard.Size = new System.Drawing.Size(76, 21);
            this.rbnIsHaphazard.TabIndex = 9;
            this.rbnIsHaphazard.Tag = "is_haphazard";
            this.rbnIsHaphazard.Value = "0";
            // 
            // rbnIsOthers
            // 
            this.rbnIsOthers.Location = new System.Drawing.Point(155, 255);
            this.rbnIsOthers.Name = "rbnIsOthers";
            this.rbnIsOthers.Size = new System.Drawing.Size(76, 21);
            this.rbnIsOthers.TabIndex = 7;
            this.rbnIsOthers.Tag = "is_others";
            this.rbnIsOthers.Value = "0";
            // 
            // txtOthersRemark
            // 
            this.txtOthersRemark.Location = new System.Drawing.Point(110, 282);
            this.txtOthersRemark.Multiline = true;
            this.txtOthersRemark.Name = "txtOthersRemark";
            this.txtOthersRemark.Size = new System.Drawing.Size(250, 30);
            this.txtOthersRemark.TabIndex = 8;
            this.txtOthersRemark.Tag = "others_remark";
            // 
            // txtDetailDesc
            // 
            this.txtDetailDesc.Location = new System.Drawing.Point(110, 87);
            this.txtDetailDesc.Multiline = true;
            this.txtDetailDesc.Name = "txtDetailDesc";
            this.txtDetailDesc.Size = new System.Drawing.Size(600, 42);
            this.txtDetailDesc.TabIndex = 3;
            this.txtDetailDesc.Tag = "detail_desc";
            // 
            // txtMarketRisk
            // 
            this.txtMarketRisk.Location = new System.Drawing.Point(460, 345);
            this.txtMarketRisk.Multiline = true;
            this.txtMarketRisk.Name = "txtMarketRisk";
            this.txtMarketRisk.Size = new System.Drawing.Size(250, 30);
            this.txtMarketRisk.TabIndex = 14;
            this.txtMarketRisk.Tag = "marketrisk_remark";
            // 
            // txtCreditRisk
            // 
            this.txtCreditRisk.Location = new System.Drawing.Point(460, 282);
            this.txtCreditRisk.Multiline = true;
            this.txtCreditRisk.Name = "txtCreditRisk";
            this.txtCreditRisk.Size = new System.Drawing.Size(250, 30);
            this.txtCreditRisk.TabIndex = 12;
            this.txtCreditRisk.Tag = "creditrisk_remark";
            // 
            // txtHaphazard
            // 
            this.txtHaphazard.Location = new System.Drawing.Point(110, 345);
            this.txtHaphazard.Multiline = true;
            this.txtHaphazard.Name = "txtHaphazard";
            this.txtHaphazard.Size = new System.Drawing.Size(250, 30);
            this.txtHaphazard.TabIndex = 10;
            this.txtHaphazard.Tag = "haphazard_remark";
            // 
            // txtCauseDesc
            // 
            this.txtCauseDesc.Location = new System.Drawing.Point(110, 207);
            this.txtCauseDesc.Multiline = true;
            this.txtCauseDesc.Name = "txtCauseDesc";
            this.txtCauseDesc.Size = new System.Drawing.Size(600, 42);
            this.txtCauseDesc.TabIndex = 6;
            this.txtCauseDesc.Tag = "cause_desc";
            // 
            // txtHandleStatus
            // 
            this.txtHandleStatus.Location = new System.Drawing.Point(110, 133);
            this.txtHandleStatus.Multiline = true;
            this.txtHandleStatus.Name = "txtHandleStatus";
            this.txtHandleStatus.Size = new System.Drawing.Size(600, 42);
            this.txtHandleStatus.TabIndex = 4;
            this.txtHandleStatus.Tag = "handle_status";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(39, 291);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 159;
            this.label9.Text = "补充说明：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 259);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(143, 12);
            this.label21.TabIndex = 158;
            this.label21.Text = "是否影响其他业务/部门：";
            // 
            // lblDetailDesc
            // 
            this.lblDetailDesc.AutoSize = true;
            this.lblDetailDesc.Location = new System.Drawing.Point(15, 102);
            this.lblDetailDesc.Name = "lblDetailDesc";
            this.lblDetailDesc.Size = new System.Drawing.Size(89, 12);
            this.lblDetailDesc.TabIndex = 156;
            this.lblDetailDesc.Text = "事件详细描述：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(389, 350);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 153;
            this.label12.Text = "补充说明：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(389, 287);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 151;
            this.label13.Text = "补充说明：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(378, 322);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(125, 12);
            this.label17.TabIndex = 149;
            this.label17.Text = "是否与市场风险相关：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(378, 259);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(125, 12);
            this.label18.TabIndex = 148;
            this.label18.Text = "是否与信用风险相关：";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(6, 216);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 24);
            this.label14.TabIndex = 146;
            this.label14.Text = "成因分析及风险描述：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 148);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 143;
            this.label11.Text = "已处理情形：";
            // 
            // cmbCauseType
            // 
            this.cmbCauseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCauseType.FormattingEnabled = true;
            this.cmbCauseType.Location = new System.Drawing.Point(110, 181);
            this.cmbCauseType.Name = "cmbCauseType";
            this.cmbCauseType.Size = new System.Drawing.Size(120, 20);
            this.cmbCauseType.TabIndex = 5;
            this.cmbCauseType.Tag = "cause_type";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 141;
            this.label10.Text = "事件风险成因：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(39, 350);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 140;
            this.label16.Text = "补充说明：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 322);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(125, 12);
            this.label15.TabIndex = 139;
            this.label15.Text = "是否为重大偶发事件：";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Checked = false;
            this.dtpEndDate.Location = new System.Drawing.Point(110, 60);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowCheckBox = true;
            this.dtpEndDate.Size = new System.Drawing.Size(120, 21);
            this.dtpEndDate.TabIndex = 2;
            this.dtpEndDate.Tag = "end_date";
            // 
            // dtpFindDate
            // 
            this.dtpFindDate.Checked = false;
            this.dtpFindDate.Location = new System.Drawing.Point(110, 33);
            this.dtpFindDate.Name = "dtpFindDate";
            this.dtpFindDate.ShowCheckBox = true;
            this.dtpFindDate.Size = new System.Drawing.Size(120, 21);
            this.dtpFindDate.TabIndex = 1;
            this.dtpFindDate.Tag = "find_date";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Checked = false;
            this.dtpBeginDate.Location = new System.Drawing.Point(110, 6);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.ShowCheckBox = true;
            this.dtpBeginDate.Size = new System.Drawing.Size(120, 21);
            this.dtpBeginDate.TabIndex = 0;
            this.dtpBeginDate.Tag = "begin_date";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 131;
            this.label5.Text = "结束时间：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(39, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 130;
            this.label4.Text = "发现时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 129;
            this.label3.Text = "发生时间：";
            // 
            // tabReport
            // 
            this.tabReport.Controls.Add(this.pagInfo);
            this.tabReport.Controls.Add(this.pagAffect);
            this.tabReport.Controls.Add(this.pagOther);
            this.tabReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabReport.Location = new System.Drawing.Point(0, 60);
            this.tabReport.Name = "tabReport";
            this.tabReport.SelectedIndex = 0;
            this.tabReport.Size = new System.Drawing.Size(772, 423);
            this.tabReport.TabIndex = 1;
            // 
            // backgroundWorkerUpload
            // 
            this.backgroundWorkerUpload.WorkerReportsProgress = true;
            this.backgroundWorkerUpload.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerDownload
            // 
            this.backgroundWorkerDownload.WorkerReportsProgress = true;
            this.backgroundWorkerDownload.WorkerSupportsCancellation = true;
            // 
            // openFileDialogPick
            // 
            this.openFileDialogPick.FileName = "openFileDialog1";
            // 
            // FrmInstantReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 566);
            this.Controls.Add(this.tabReport);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.flpnlButton);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmInstantReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "即时风险报告 - ";
            this.Load += new System.EventHandler(this.FrmInstantReport_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.flpnlButton.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProNumber)).EndInit();
            this.pagOther.ResumeLayout(false);
            this.pagAffect.ResumeLayout(false);
            this.pagAffect.PerformLayout();
            this.pagInfo.ResumeLayout(false);
            this.pagInfo.PerformLayout();
            this.tabReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public FrmInstantReport()
        {
            InitializeComponent();

            // Printing goes through a shared handler, which uses this form's ICryRptPrint template
            // and table.
            this.btnPrint.Click += new EventHandler(Controllable.btnPrint_Click);
            // This order fixes the valueSum rows used by CalcLossSum_TextChanged: 0 initial loss,
            // 1 other spending, 2 recovered amount, 3 total.
            textBoxSum[0] = this.txtLossBeginSum;
            textBoxSum[1] = this.txtLossOtherSum;
            textBoxSum[2] = this.txtReOtherSum;
            textBoxSum[3] = this.txtLossSum;

            try
            {
                // Dictionary binding failures disable the whole form, because GetValues reads
                // SelectedValue from these combos and cannot work without them.
                DataDictionaryBuilder.Build().DataBind("9061", cmbCauseType);
                DataDictionaryBuilder.Build().DataBind("9060", cmbReportType);

                OpDataSet ds = new OpDataSet();
                // The report-unit list comes from the department table of a new OpDataSet, through
                // its default view.
                DataDictionaryBuilder.Build().DataBind(ds.TbUserDept.DefaultView, cmbReportUnit);
            }
            catch (Exception e)
            {
                ClientInfo.ShowError(e);
                // The form is disabled rather than closed. The constructor still returns normally,
                // so the caller gets a form it cannot use.
                this.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// 设置显示模式（添加、修改、查看）
        /// </summary>
        /// <param name="opType"></param>
        public void SetParams(string opType)
        {
            // Lower-casing lets "View" or "MODIFY" match the comparisons below. A null argument
            // throws here.
            this.opType = opType.ToLower();
            string openMode = "添加";

            // The custom-field page is looked up by report kind. It is added to the tabs only if
            // it has at least one row.
            cc = new CustomCols();
            pagCustomCols = cc.GetCustomPage(rptType);
            uc = cc.GetUCCustomCols(pagCustomCols);
            // The custom-fields page is added before view mode disables tab pages, so it is
            // covered by the loop below as well as by the uc.Tbpnl call.
            if (uc.RowCounts > 0)  this.tabReport.TabPages.Add(pagCustomCols);
            
            // Any mode other than "add" is titled 修改 unless it is exactly "view". For example,
            // "edit" shows 修改, but GetValues still sends an empty id because the mode is not
            // "modify".
            if(this.opType != "add")
            {
                openMode = "修改";
                if (this.opType == "view")
                {
                    openMode = "查看";

                    //不可用控件
                    OpRisk.SetControlsEnable(this.pnlTitle, false);
                    for (int i = 0; i < tabReport.TabPages.Count; i++)
                        OpRisk.SetControlsEnable(tabReport.TabPages[i], false);
                    OpRisk.SetControlsEnable(uc.Tbpnl, false);
                    OpRisk.SetControlsEnable(this.pnlFooter, false);

                    //不可见控件
                    this.btnCheck.Visible = false;
                    this.btnInner.Visible = false;
                    this.btnSave.Visible = false;
                    // In view mode the only actions left are close, print and viewing check info.
                    this.btnViewCheck.Visible = true;
                }
            }
            else AddSumControlEvent(); // 添加事件后，界面设计器会不好用
            // The base caption "即时风险报告 - " gains the mode word, for example "即时风险报告 - 查看".
            this.Text += openMode;
        }

        /// <summary>
        /// 设置查看数据
        /// </summary>
        /// <param name="iff"></param>
        public void SetParams(InterFaceFunc iff)
        {
            // The grid comes from the caller's InterFaceFunc. The selected row there is the report
            // to show.
            DataGridView dgv = iff.datagrid;
            // Takes the row of the first selected cell and throws if nothing in the grid is
            // selected.
            DataGridViewRow row = dgv.Rows[dgv.SelectedCells[0].RowIndex];

            // Each panel and each current tab page, including the custom page when it was added,
            // is filled from the same row.
            OpRisk.FillControlsData(pnlTitle, row);
            
            for (int i = 0; i < tabReport.TabPages.Count; i++)
                OpRisk.FillControlsData(tabReport.TabPages[i], row);

            OpRisk.FillControlsData(uc.Tbpnl, row);

            OpRisk.FillControlsData(pnlFooter, row);

            try
            {
                // rptID and checkStatus must be set before fmAss.SetParams and the check buttons
                // use them. A missing column shows an error and leaves them unchanged.
                rptID = row.Cells["report_id"].Value.ToString();
                checkStatus = row.Cells["check_status"].Value.ToString();
            }
            catch (Exception e) { ClientInfo.ShowError(e); }

            // Loads attachments for the report id. If report_id could not be read, this passes an
            // empty id.
            fmAss.SetParams(rptType, rptID);

            // Hooked only after the row is filled, so loading saved amounts does not overwrite the
            // stored total. The first edit after loading recalculates it.
            AddSumControlEvent(); // 添加事件后，界面设计器会不好用
        }

        /// <summary>
        /// 添加总金额事件处理
        /// </summary>
        private void AddSumControlEvent()
        {
            // txtLossSum is left out here so that writing the computed total does not trigger
            // another recalculation.
            this.txtLossBeginSum.TextChanged += new System.EventHandler(this.CalcLossSum_TextChanged);
            this.txtLossOtherSum.TextChanged += new System.EventHandler(this.CalcLossSum_TextChanged);
            this.txtReOtherSum.TextChanged += new System.EventHandler(this.CalcLossSum_TextChanged);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The service returns the report id, which later enables attachments,
                // internal-loss transfer and check assignment. It replaces rptID even for a new
                // report.
                rptID = BaseService.service.OpSaveReport(rptType, GetValues());
                // The success message shows before attachments are bound to the new id and before
                // the dialog result is set.
                ClientInfo.ShowInfo("保存成功！");

                fmAss.SetParams(rptType, rptID);

                // Setting DialogResult closes a modal form and returns OK to the caller after a
                // successful save.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure rptID and DialogResult stay unchanged, so the user can fix the input
                // and save again.
                ClientInfo.ShowError(ex);
            }
        }

        /// <summary>
        /// 转入内部损失登记
        /// </summary>
        private void btnInner_Click(object sender, EventArgs e)
        {
            // Internal-loss transfer and check assignment both need a saved report id. They are
            // refused while rptID is still empty.
            if (rptID.Trim().Length <= 0)
                ClientInfo.ShowInfo("请先保存该报告！");
            else
            {
                try
                {
                    // Saves the same field values under the "inner" type. The returned id is kept
                    // separately, and attachments stay attached to the instant report id.
                    innerRptID = BaseService.service.OpSaveReport("inner", GetValues());
                    ClientInfo.ShowInfo("保存成功！");

                    // Attachments are rebound to the instant report id, not to innerRptID.
                    fmAss.SetParams(rptType, rptID);

                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    ClientInfo.ShowError(ex);
                }
            }
        }

        #region 自动计算损失总额及相关控件操作

        /// <summary>
        /// Wired in the designer to every amount box and also to txtReSource. txtReSource has no
        /// slot in textBoxSum, so for it this only re-evaluates whether Save is enabled.
        /// </summary>
        private void txtSum_TextChanged(object sender, EventArgs e)
        {
            // The cast assumes a TextBox sender, which holds for every control the designer wires
            // to this handler.
            TextBox txt = (TextBox)sender;
            string strNumber = txt.Text.Trim();

            // textBoxSum is one-dimensional, so Rank is 1 and the loop covers all four boxes.
            // txtLossSum is slot 3 and is validated like the others.
            for (int i = 0; i < textBoxSum.Length / textBoxSum.Rank; i++)
            {
                // The sender is matched by reference against textBoxSum, so a new amount box must
                // be added there in the constructor with a matching row in valueSum, or it is
                // never parsed.
                if (txt == (TextBox)textBoxSum[i])
                {
                    if (strNumber.Length == 0)
                    {
                        // An empty box counts as 0 and clears the error flag, so leaving a figure
                        // blank never blocks saving.
                        this.valueSum[i, 0] = 0;
                        this.valueSum[i, 1] = 0;
                        // Clearing the error with null removes the icon next to the box.
                        errProNumber.SetError(txt, null);
                    }
                    else if (double.TryParse(strNumber, out valueSum[i, 0]))
                    {
                        this.valueSum[i, 1] = 0;
                        errProNumber.SetError(txt, null);
                    }
                    else
                    {
                        // Column 1 of valueSum is a per-box error flag (1 = not numeric). Save
                        // stays disabled while any flag is set.
                        this.valueSum[i, 1] = 1;
                        // The message repeats the rejected text, for example "abc不是数值类型！".
                        errProNumber.SetError(txt, txt.Text.Trim() + "不是数值类型！");
                    }
                }
            }

            // Save is re-enabled only after every flag is checked, so it remains off until all
            // four amount boxes parse or are empty.
            this.btnSave.Enabled = true;
            for (int i = 0; i < textBoxSum.Length / textBoxSum.Rank; i++)
            {
                // An exact comparison works because the flag is only ever set to 0 or 1.
                if (this.valueSum[i, 1] == 1.0)
                {
                    this.btnSave.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Recomputes the total only when an input box changes. Writing txtLossSum raises its own
        /// TextChanged, and the sender check stops that from looping.
        /// </summary>
        private void CalcLossSum_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // The total box is also wired to txtSum_TextChanged, so a computed total is still
            // parsed and validated like typed input.
            if(txt != this.txtLossSum)
            {
                // Total = initial loss + other spending − recovered amount, read from valueSum
                // column 0, not from the box text. Example: 1000 + 200 − 300 gives "900". An entry
                // that fails to parse leaves its last good value in place, so the total can lag
                // behind what is on screen.
                this.txtLossSum.Text = (this.valueSum[0,0] + this.valueSum[1,0] - this.valueSum[2,0]).ToString();
            }
        }
        #endregion

        /// <summary>
        /// 提示
        /// </summary>
        private void FrmInstantReport_Load(object sender, EventArgs e)
        {
            // Tooltips are attached to the labels, not the inputs, so hovering over a caption
            // shows the filling hint.
            this.tip.SetToolTip(this.lblDetailDesc, "包括如何发现、发现经过。");
            this.tip.SetToolTip(this.lblLossBeginSum, "若还没有确切数据，填写预估损失。");
            this.tip.SetToolTip(this.lblLossOtherSum, "如：法务费用、差旅费等。若尚未处理结束，请填写预估支出。");
            this.tip.SetToolTip(this.lblLossReOtherSum, "若尚未处理结束，请填写预估金额。");
            this.tip.SetToolTip(this.lblLossReOtherDate, "若尚未处理结束，请填写预估时间。");
            // This hint states the same formula CalcLossSum_TextChanged applies to the total.
            this.tip.SetToolTip(this.lblLossSum, "若尚未处理结束，请填写预估金额。初始损失金额+其他支出-收回金额。");
            this.tip.SetToolTip(this.lblOtherEffect, "如：声誉、偿债能力、监管、客户流失/市场占有率、人员流失影响等。");
        }

        #region string[] GetValues()
        /// <summary>
        /// Reads the current control state each time. SelectedValue is read on all three combos, so
        /// an empty dictionary binding makes any save throw.
        /// </summary>
        private string[] GetValues()
        {
            // Positions are fixed and must match the order OpSaveReport expects. Slots 31 and 32
            // carry the custom field names and values.
            string[] values = new string[33];

            // The id is sent only in modify mode. Add mode sends an empty id, which causes the
            // service to create a new record.
            values[0] = opType == "modify" ? this.rptID : "";
            // Throws when the combo has no selection. The exception reaches the caller's catch and
            // blocks saving.
            values[1] = this.cmbReportUnit.SelectedValue.ToString();
            values[2] = this.txtTitle.Text.Trim();
            values[3] = this.cmbReportType.SelectedValue.ToString();
            // An unchecked date picker sends an empty string, not its displayed default date.
            values[4] = this.dtpBeginDate.Checked ? ClientInfo.DateFormat(this.dtpBeginDate.Value) : "";
            values[5] = this.dtpFindDate.Checked ? ClientInfo.DateFormat(this.dtpFindDate.Value) : "";
            values[6] = this.dtpEndDate.Checked ? ClientInfo.DateFormat(this.dtpEndDate.Value) : "";
            values[7] = this.dtpReportDate.Checked ? ClientInfo.DateFormat(this.dtpReportDate.Value) : "";
            values[8] = this.cmbCauseType.SelectedValue.ToString();
            values[9] = this.txtDetailDesc.Text.Trim();
            values[10] = this.txtHandleStatus.Text.Trim();
            values[11] = this.txtCauseDesc.Text.Trim();
            // The radio groups send their Value strings, which the designer starts at "0".
            values[12] = this.rbnIsOthers.Value;
            values[13] = this.txtOthersRemark.Text.Trim();
            values[14] = this.rbnIsHaphazard.Value;
            values[15] = this.txtHaphazard.Text.Trim();
            values[16] = this.rbnIsCreditRisk.Value;
            values[17] = this.txtCreditRisk.Text.Trim();
            values[18] = this.rbnIsMarketRisk.Value;
            values[19] = this.txtMarketRisk.Text.Trim();
            values[20] = this.txtLossBeginSum.Text.Trim();
            values[21] = this.txtLossOtherSum.Text.Trim();
            values[22] = this.txtReOtherSum.Text.Trim();
            values[23] = this.dtpReOtherDate.Checked ? ClientInfo.DateFormat(this.dtpReOtherDate.Value) : "";
            values[24] = this.txtReSource.Text.Trim();
            // The total is sent as shown in its box, even if it was typed by hand rather than
            // computed.
            values[25] = this.txtLossSum.Text.Trim();
            values[26] = this.txtOtherEffect.Text.Trim();
            values[27] = this.txtMeasure.Text.Trim();
            values[28] = this.txtReportChargeMan.Text.Trim();
            values[29] = this.txtReportMan.Text.Trim();
            values[30] = this.txtReportTel.Text.Trim();

            // Both custom slots come from uc, so SetParams(string) must have run before saving.
            values[31] = uc.Fields;
            values[32] = uc.Values;
            return values;
        }
        #endregion

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose also carries DialogResult.Cancel, so a modal caller sees Cancel.
            this.Close();
        }

        /// <summary>
        /// 指定审核
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Works the same way as the check in btnInner_Click. Assigning a checker needs a saved
            // id.
            if (rptID.Trim().Length <= 0)
                ClientInfo.ShowInfo("请先保存该报告！");
            else
            {
                FrmReportCheck FrmCheck = new FrmReportCheck();
                // The current check status goes along so the check dialog starts from the report's
                // state.
                FrmCheck.SetParams(rptType, rptID, checkStatus, false);
                FrmCheck.ShowDialog();
                // Dispose is called explicitly because a form shown with ShowDialog is not
                // disposed when it closes.
                FrmCheck.Dispose();
            }
        }

        #region ICryRptPrint 成员
        string Fenbevel.OpRisk.Controls.ICryRptPrint.RptTemplate
        {
            // Name of the report template used by the shared print handler.
            get { return "CryRptInstantReport"; }
        }

        System.Data.DataTable Fenbevel.OpRisk.Controls.ICryRptPrint.RptTable
        {
            get
            {
                
                // The table name is the key the printed report reads its data under.
                System.Data.DataTable table = new System.Data.DataTable("InstantReport");
                // Adds a single row that InitRptTable fills from each panel, so the report holds
                // exactly one record.
                table.Rows.Add();
                Controllable.InitRptTable(table, this.pnlTitle);
                // The title and footer panels are read before the tabs. All of them write into the
                // single added row.
                Controllable.InitRptTable(table, this.pnlFooter);

                // Only pages currently in tabReport are included, so the custom-fields page is
                // printed only when it was added.
                for (int i = 0; i < this.tabReport.TabPages.Count; i++)
                    Controllable.InitRptTable(table, this.tabReport.TabPages[i]);
                return table;
            }
        }
        #endregion

        /// <summary>
        /// Opens the check history read-only. Unlike btnCheck, it does not test rptID, and it is
        /// shown only in view mode.
        /// </summary>
        private void btnViewCheck_Click(object sender, EventArgs e)
        {
            FrmReportCheck FrmCheck = new FrmReportCheck();
            FrmCheck.SetParams(rptType, rptID, checkStatus, false);
            // The second SetParams call switches the check dialog to view mode after its report
            // parameters are set.
            FrmCheck.SetParams("view");
            FrmCheck.ShowDialog();
            FrmCheck.Dispose();
        }
    }
}
