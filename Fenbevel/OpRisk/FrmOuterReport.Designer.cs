namespace Fenbevel.OpRisk
{
    partial class FrmOuterReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabReport = new System.Windows.Forms.TabControl();
            this.pagInfo = new System.Windows.Forms.TabPage();
            this.txtDetailDesc = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCauseDesc = new System.Windows.Forms.TextBox();
            this.cmbCauseType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFindDate = new System.Windows.Forms.DateTimePicker();
            this.dtpBeginDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMarketRisk = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCreditRisk = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbType3 = new System.Windows.Forms.ComboBox();
            this.cmbType2 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbType1 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCorp = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pagAffect = new System.Windows.Forms.TabPage();
            this.txtBeginLossSum = new System.Windows.Forms.TextBox();
            this.txtEnlighten = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtOtherAffect = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtRetrieveSource = new System.Windows.Forms.TextBox();
            this.txtLossSum = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.dtpRetrieveDate = new System.Windows.Forms.DateTimePicker();
            this.label27 = new System.Windows.Forms.Label();
            this.txtRetrieveSum = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtOtherLossSum = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.pageOther = new System.Windows.Forms.TabPage();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.dtpFillDate = new System.Windows.Forms.DateTimePicker();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.txtReportMan = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnViewCheck = new System.Windows.Forms.Button();
            this.errProNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.rbnIsMarketRisk = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.rbnIsCreditRisk = new Fenbevel.OpRisk.Controls.RadioButtonGroup();
            this.fmAss = new Fenbevel.OpRisk.Controls.FileManage();
            this.pnlTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.pagInfo.SuspendLayout();
            this.pagAffect.SuspendLayout();
            this.pageOther.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Controls.Add(this.txtTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(792, 27);
            this.pnlTitle.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(53, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "*标题：";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(110, 3);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(357, 21);
            this.txtTitle.TabIndex = 3;
            this.txtTitle.Tag = "title";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabReport);
            this.panel2.Controls.Add(this.pnlFooter);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(792, 520);
            this.panel2.TabIndex = 7;
            // 
            // tabReport
            // 
            this.tabReport.Controls.Add(this.pagInfo);
            this.tabReport.Controls.Add(this.pagAffect);
            this.tabReport.Controls.Add(this.pageOther);
            this.tabReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabReport.Location = new System.Drawing.Point(0, 0);
            this.tabReport.Name = "tabReport";
            this.tabReport.SelectedIndex = 0;
            this.tabReport.Size = new System.Drawing.Size(792, 493);
            this.tabReport.TabIndex = 2;
            // 
            // pagInfo
            // 
            this.pagInfo.Controls.Add(this.txtDetailDesc);
            this.pagInfo.Controls.Add(this.label20);
            this.pagInfo.Controls.Add(this.label8);
            this.pagInfo.Controls.Add(this.txtCauseDesc);
            this.pagInfo.Controls.Add(this.cmbCauseType);
            this.pagInfo.Controls.Add(this.label10);
            this.pagInfo.Controls.Add(this.dtpEndDate);
            this.pagInfo.Controls.Add(this.dtpFindDate);
            this.pagInfo.Controls.Add(this.dtpBeginDate);
            this.pagInfo.Controls.Add(this.label2);
            this.pagInfo.Controls.Add(this.label3);
            this.pagInfo.Controls.Add(this.label6);
            this.pagInfo.Controls.Add(this.rbnIsMarketRisk);
            this.pagInfo.Controls.Add(this.rbnIsCreditRisk);
            this.pagInfo.Controls.Add(this.label4);
            this.pagInfo.Controls.Add(this.txtMarketRisk);
            this.pagInfo.Controls.Add(this.label5);
            this.pagInfo.Controls.Add(this.txtCreditRisk);
            this.pagInfo.Controls.Add(this.label17);
            this.pagInfo.Controls.Add(this.label16);
            this.pagInfo.Controls.Add(this.cmbType3);
            this.pagInfo.Controls.Add(this.cmbType2);
            this.pagInfo.Controls.Add(this.label13);
            this.pagInfo.Controls.Add(this.label12);
            this.pagInfo.Controls.Add(this.cmbType1);
            this.pagInfo.Controls.Add(this.label15);
            this.pagInfo.Controls.Add(this.txtCorp);
            this.pagInfo.Controls.Add(this.label7);
            this.pagInfo.Location = new System.Drawing.Point(4, 21);
            this.pagInfo.Name = "pagInfo";
            this.pagInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pagInfo.Size = new System.Drawing.Size(784, 468);
            this.pagInfo.TabIndex = 0;
            this.pagInfo.Text = "事件信息";
            this.pagInfo.UseVisualStyleBackColor = true;
            // 
            // txtDetailDesc
            // 
            this.txtDetailDesc.Location = new System.Drawing.Point(106, 219);
            this.txtDetailDesc.Multiline = true;
            this.txtDetailDesc.Name = "txtDetailDesc";
            this.txtDetailDesc.Size = new System.Drawing.Size(550, 42);
            this.txtDetailDesc.TabIndex = 204;
            this.txtDetailDesc.Tag = "detail_desc";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 234);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 209;
            this.label20.Text = "事件详细描述：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(2, 276);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 24);
            this.label8.TabIndex = 208;
            this.label8.Text = "成因分析及风险描述：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtCauseDesc
            // 
            this.txtCauseDesc.Location = new System.Drawing.Point(106, 267);
            this.txtCauseDesc.Multiline = true;
            this.txtCauseDesc.Name = "txtCauseDesc";
            this.txtCauseDesc.Size = new System.Drawing.Size(550, 42);
            this.txtCauseDesc.TabIndex = 206;
            this.txtCauseDesc.Tag = "cause_desc";
            // 
            // cmbCauseType
            // 
            this.cmbCauseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCauseType.FormattingEnabled = true;
            this.cmbCauseType.Location = new System.Drawing.Point(106, 114);
            this.cmbCauseType.Name = "cmbCauseType";
            this.cmbCauseType.Size = new System.Drawing.Size(120, 20);
            this.cmbCauseType.TabIndex = 202;
            this.cmbCauseType.Tag = "cause_type";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 117);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 203;
            this.label10.Text = "事件风险成因：";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Checked = false;
            this.dtpEndDate.Location = new System.Drawing.Point(106, 87);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowCheckBox = true;
            this.dtpEndDate.Size = new System.Drawing.Size(120, 21);
            this.dtpEndDate.TabIndex = 198;
            this.dtpEndDate.Tag = "end_date";
            // 
            // dtpFindDate
            // 
            this.dtpFindDate.Checked = false;
            this.dtpFindDate.Location = new System.Drawing.Point(106, 60);
            this.dtpFindDate.Name = "dtpFindDate";
            this.dtpFindDate.ShowCheckBox = true;
            this.dtpFindDate.Size = new System.Drawing.Size(120, 21);
            this.dtpFindDate.TabIndex = 197;
            this.dtpFindDate.Tag = "find_date";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Checked = false;
            this.dtpBeginDate.Location = new System.Drawing.Point(106, 33);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.ShowCheckBox = true;
            this.dtpBeginDate.Size = new System.Drawing.Size(120, 21);
            this.dtpBeginDate.TabIndex = 196;
            this.dtpBeginDate.Tag = "begin_date";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 201;
            this.label2.Text = "结束时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 200;
            this.label3.Text = "发现时间：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 199;
            this.label6.Text = "发生时间：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(385, 347);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 195;
            this.label4.Text = "补充说明：";
            // 
            // txtMarketRisk
            // 
            this.txtMarketRisk.Location = new System.Drawing.Point(456, 342);
            this.txtMarketRisk.Multiline = true;
            this.txtMarketRisk.Name = "txtMarketRisk";
            this.txtMarketRisk.Size = new System.Drawing.Size(200, 30);
            this.txtMarketRisk.TabIndex = 191;
            this.txtMarketRisk.Tag = "marketrisk_remark";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 347);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 194;
            this.label5.Text = "补充说明：";
            // 
            // txtCreditRisk
            // 
            this.txtCreditRisk.Location = new System.Drawing.Point(106, 342);
            this.txtCreditRisk.Multiline = true;
            this.txtCreditRisk.Name = "txtCreditRisk";
            this.txtCreditRisk.Size = new System.Drawing.Size(200, 30);
            this.txtCreditRisk.TabIndex = 189;
            this.txtCreditRisk.Tag = "creditrisk_remark";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(361, 315);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(125, 12);
            this.label17.TabIndex = 193;
            this.label17.Text = "是否与市场风险相关：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 315);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 192;
            this.label16.Text = "是否与信用风险相关：";
            // 
            // cmbType3
            // 
            this.cmbType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType3.FormattingEnabled = true;
            this.cmbType3.Location = new System.Drawing.Point(106, 193);
            this.cmbType3.Name = "cmbType3";
            this.cmbType3.Size = new System.Drawing.Size(200, 20);
            this.cmbType3.TabIndex = 187;
            this.cmbType3.Tag = "type3";
            // 
            // cmbType2
            // 
            this.cmbType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType2.FormattingEnabled = true;
            this.cmbType2.Location = new System.Drawing.Point(106, 167);
            this.cmbType2.Name = "cmbType2";
            this.cmbType2.Size = new System.Drawing.Size(200, 20);
            this.cmbType2.TabIndex = 186;
            this.cmbType2.Tag = "type2";
            this.cmbType2.SelectedIndexChanged += new System.EventHandler(this.cmbType2_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 196);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 185;
            this.label13.Text = "事件类型Ⅲ：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(23, 170);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 184;
            this.label12.Text = "事件类型Ⅱ：";
            // 
            // cmbType1
            // 
            this.cmbType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType1.FormattingEnabled = true;
            this.cmbType1.Location = new System.Drawing.Point(106, 140);
            this.cmbType1.Name = "cmbType1";
            this.cmbType1.Size = new System.Drawing.Size(200, 20);
            this.cmbType1.TabIndex = 182;
            this.cmbType1.Tag = "type1";
            this.cmbType1.SelectedIndexChanged += new System.EventHandler(this.cmbType1_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(23, 143);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 183;
            this.label15.Text = "事件类型Ⅰ：";
            // 
            // txtCorp
            // 
            this.txtCorp.Location = new System.Drawing.Point(106, 6);
            this.txtCorp.Name = "txtCorp";
            this.txtCorp.Size = new System.Drawing.Size(357, 21);
            this.txtCorp.TabIndex = 167;
            this.txtCorp.Tag = "corp";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 166;
            this.label7.Text = "发生公司：";
            // 
            // pagAffect
            // 
            this.pagAffect.Controls.Add(this.txtBeginLossSum);
            this.pagAffect.Controls.Add(this.txtEnlighten);
            this.pagAffect.Controls.Add(this.label34);
            this.pagAffect.Controls.Add(this.txtOtherAffect);
            this.pagAffect.Controls.Add(this.label29);
            this.pagAffect.Controls.Add(this.txtRetrieveSource);
            this.pagAffect.Controls.Add(this.txtLossSum);
            this.pagAffect.Controls.Add(this.label28);
            this.pagAffect.Controls.Add(this.dtpRetrieveDate);
            this.pagAffect.Controls.Add(this.label27);
            this.pagAffect.Controls.Add(this.txtRetrieveSum);
            this.pagAffect.Controls.Add(this.label26);
            this.pagAffect.Controls.Add(this.label25);
            this.pagAffect.Controls.Add(this.txtOtherLossSum);
            this.pagAffect.Controls.Add(this.label24);
            this.pagAffect.Controls.Add(this.label23);
            this.pagAffect.Location = new System.Drawing.Point(4, 21);
            this.pagAffect.Name = "pagAffect";
            this.pagAffect.Padding = new System.Windows.Forms.Padding(3);
            this.pagAffect.Size = new System.Drawing.Size(784, 468);
            this.pagAffect.TabIndex = 1;
            this.pagAffect.Text = "影响分析";
            this.pagAffect.UseVisualStyleBackColor = true;
            // 
            // txtBeginLossSum
            // 
            this.txtBeginLossSum.Location = new System.Drawing.Point(106, 6);
            this.txtBeginLossSum.Name = "txtBeginLossSum";
            this.txtBeginLossSum.Size = new System.Drawing.Size(120, 21);
            this.txtBeginLossSum.TabIndex = 76;
            this.txtBeginLossSum.Tag = "begin_loss_sum";
            this.txtBeginLossSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // txtEnlighten
            // 
            this.txtEnlighten.Location = new System.Drawing.Point(106, 237);
            this.txtEnlighten.Multiline = true;
            this.txtEnlighten.Name = "txtEnlighten";
            this.txtEnlighten.Size = new System.Drawing.Size(550, 42);
            this.txtEnlighten.TabIndex = 91;
            this.txtEnlighten.Tag = "enlighten";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(11, 246);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(89, 24);
            this.label34.TabIndex = 90;
            this.label34.Text = "对我公司风险管理的启示：";
            this.label34.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtOtherAffect
            // 
            this.txtOtherAffect.Location = new System.Drawing.Point(106, 189);
            this.txtOtherAffect.Multiline = true;
            this.txtOtherAffect.Name = "txtOtherAffect";
            this.txtOtherAffect.Size = new System.Drawing.Size(550, 42);
            this.txtOtherAffect.TabIndex = 89;
            this.txtOtherAffect.Tag = "other_affect";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(11, 204);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 12);
            this.label29.TabIndex = 88;
            this.label29.Text = "其他影响评估：";
            // 
            // txtRetrieveSource
            // 
            this.txtRetrieveSource.Location = new System.Drawing.Point(106, 114);
            this.txtRetrieveSource.Multiline = true;
            this.txtRetrieveSource.Name = "txtRetrieveSource";
            this.txtRetrieveSource.Size = new System.Drawing.Size(120, 42);
            this.txtRetrieveSource.TabIndex = 80;
            this.txtRetrieveSource.Tag = "retrieve_source";
            // 
            // txtLossSum
            // 
            this.txtLossSum.Location = new System.Drawing.Point(106, 162);
            this.txtLossSum.Name = "txtLossSum";
            this.txtLossSum.Size = new System.Drawing.Size(120, 21);
            this.txtLossSum.TabIndex = 81;
            this.txtLossSum.Tag = "loss_sum";
            this.txtLossSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(23, 165);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(77, 12);
            this.label28.TabIndex = 87;
            this.label28.Text = "总损失金额：";
            // 
            // dtpRetrieveDate
            // 
            this.dtpRetrieveDate.Checked = false;
            this.dtpRetrieveDate.Location = new System.Drawing.Point(106, 87);
            this.dtpRetrieveDate.Name = "dtpRetrieveDate";
            this.dtpRetrieveDate.ShowCheckBox = true;
            this.dtpRetrieveDate.Size = new System.Drawing.Size(120, 21);
            this.dtpRetrieveDate.TabIndex = 79;
            this.dtpRetrieveDate.Tag = "retrieve_date";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(11, 91);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(89, 12);
            this.label27.TabIndex = 86;
            this.label27.Text = "损失收回时间：";
            // 
            // txtRetrieveSum
            // 
            this.txtRetrieveSum.Location = new System.Drawing.Point(106, 60);
            this.txtRetrieveSum.Name = "txtRetrieveSum";
            this.txtRetrieveSum.Size = new System.Drawing.Size(120, 21);
            this.txtRetrieveSum.TabIndex = 78;
            this.txtRetrieveSum.Tag = "retrieve_sum";
            this.txtRetrieveSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(11, 63);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(89, 12);
            this.label26.TabIndex = 85;
            this.label26.Text = "损失收回金额：";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(11, 117);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 24);
            this.label25.TabIndex = 84;
            this.label25.Text = "损失收回来源：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtOtherLossSum
            // 
            this.txtOtherLossSum.Location = new System.Drawing.Point(106, 33);
            this.txtOtherLossSum.Name = "txtOtherLossSum";
            this.txtOtherLossSum.Size = new System.Drawing.Size(120, 21);
            this.txtOtherLossSum.TabIndex = 77;
            this.txtOtherLossSum.Tag = "other_loss_sum";
            this.txtOtherLossSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(35, 37);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 83;
            this.label24.Text = "其他支出：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(89, 12);
            this.label23.TabIndex = 82;
            this.label23.Text = "初始损失金额：";
            // 
            // pageOther
            // 
            this.pageOther.AutoScroll = true;
            this.pageOther.Controls.Add(this.fmAss);
            this.pageOther.Location = new System.Drawing.Point(4, 21);
            this.pageOther.Name = "pageOther";
            this.pageOther.Padding = new System.Windows.Forms.Padding(3);
            this.pageOther.Size = new System.Drawing.Size(784, 468);
            this.pageOther.TabIndex = 3;
            this.pageOther.Text = "其他";
            this.pageOther.UseVisualStyleBackColor = true;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.dtpFillDate);
            this.pnlFooter.Controls.Add(this.txtTel);
            this.pnlFooter.Controls.Add(this.txtReportMan);
            this.pnlFooter.Controls.Add(this.label33);
            this.pnlFooter.Controls.Add(this.label32);
            this.pnlFooter.Controls.Add(this.label31);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 493);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(792, 27);
            this.pnlFooter.TabIndex = 3;
            // 
            // dtpFillDate
            // 
            this.dtpFillDate.Checked = false;
            this.dtpFillDate.Location = new System.Drawing.Point(110, 3);
            this.dtpFillDate.Name = "dtpFillDate";
            this.dtpFillDate.ShowCheckBox = true;
            this.dtpFillDate.Size = new System.Drawing.Size(120, 21);
            this.dtpFillDate.TabIndex = 3;
            this.dtpFillDate.Tag = "fill_date";
            // 
            // txtTel
            // 
            this.txtTel.Location = new System.Drawing.Point(650, 3);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(120, 21);
            this.txtTel.TabIndex = 2;
            this.txtTel.Tag = "tel";
            // 
            // txtReportMan
            // 
            this.txtReportMan.Location = new System.Drawing.Point(347, 3);
            this.txtReportMan.Name = "txtReportMan";
            this.txtReportMan.Size = new System.Drawing.Size(120, 21);
            this.txtReportMan.TabIndex = 1;
            this.txtReportMan.Tag = "report_man";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(39, 7);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(65, 12);
            this.label33.TabIndex = 3;
            this.label33.Text = "填写时间：";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(579, 7);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 2;
            this.label32.Text = "联系电话：";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(288, 7);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 12);
            this.label31.TabIndex = 1;
            this.label31.Text = "报告人：";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Controls.Add(this.btnCheck);
            this.flowLayoutPanel1.Controls.Add(this.btnPrint);
            this.flowLayoutPanel1.Controls.Add(this.btnViewCheck);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 547);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(792, 29);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(714, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(633, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(552, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 2;
            this.btnCheck.Text = "指定审核";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(471, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Tag = "Outer";
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnViewCheck
            // 
            this.btnViewCheck.Location = new System.Drawing.Point(390, 3);
            this.btnViewCheck.Name = "btnViewCheck";
            this.btnViewCheck.Size = new System.Drawing.Size(75, 23);
            this.btnViewCheck.TabIndex = 5;
            this.btnViewCheck.Text = "审核信息";
            this.btnViewCheck.UseVisualStyleBackColor = true;
            this.btnViewCheck.Visible = false;
            this.btnViewCheck.Click += new System.EventHandler(this.btnViewCheck_Click);
            // 
            // errProNumber
            // 
            this.errProNumber.ContainerControl = this;
            // 
            // rbnIsMarketRisk
            // 
            this.rbnIsMarketRisk.Location = new System.Drawing.Point(492, 315);
            this.rbnIsMarketRisk.Name = "rbnIsMarketRisk";
            this.rbnIsMarketRisk.Size = new System.Drawing.Size(76, 21);
            this.rbnIsMarketRisk.TabIndex = 190;
            this.rbnIsMarketRisk.Tag = "is_marketrisk";
            this.rbnIsMarketRisk.Value = "0";
            // 
            // rbnIsCreditRisk
            // 
            this.rbnIsCreditRisk.Location = new System.Drawing.Point(142, 315);
            this.rbnIsCreditRisk.Name = "rbnIsCreditRisk";
            this.rbnIsCreditRisk.Size = new System.Drawing.Size(76, 21);
            this.rbnIsCreditRisk.TabIndex = 188;
            this.rbnIsCreditRisk.Tag = "is_creditrisk";
            this.rbnIsCreditRisk.Value = "0";
            // 
            // fmAss
            // 
            this.fmAss.Dock = System.Windows.Forms.DockStyle.Top;
            this.fmAss.Location = new System.Drawing.Point(3, 3);
            this.fmAss.Name = "fmAss";
            this.fmAss.Size = new System.Drawing.Size(778, 228);
            this.fmAss.TabIndex = 0;
            this.fmAss.ViewOnly = false;
            // 
            // FrmOuterReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 576);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmOuterReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "外部损失 - ";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabReport.ResumeLayout(false);
            this.pagInfo.ResumeLayout(false);
            this.pagInfo.PerformLayout();
            this.pagAffect.ResumeLayout(false);
            this.pagAffect.PerformLayout();
            this.pageOther.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProNumber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TabControl tabReport;
        private System.Windows.Forms.TabPage pagInfo;
        private System.Windows.Forms.TabPage pagAffect;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.DateTimePicker dtpFillDate;
        private System.Windows.Forms.TextBox txtTel;
        private System.Windows.Forms.TextBox txtReportMan;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtCorp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRetrieveSource;
        private System.Windows.Forms.TextBox txtLossSum;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dtpRetrieveDate;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtRetrieveSum;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtOtherLossSum;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtBeginLossSum;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtEnlighten;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtOtherAffect;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbType3;
        private System.Windows.Forms.ComboBox cmbType2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbType1;
        private System.Windows.Forms.Label label15;
        private Fenbevel.OpRisk.Controls.RadioButtonGroup rbnIsMarketRisk;
        private Fenbevel.OpRisk.Controls.RadioButtonGroup rbnIsCreditRisk;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMarketRisk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCreditRisk;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.DateTimePicker dtpFindDate;
        private System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbCauseType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDetailDesc;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCauseDesc;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.ErrorProvider errProNumber;
        private System.Windows.Forms.TabPage pageOther;
        private Fenbevel.OpRisk.Controls.FileManage fmAss;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnViewCheck;
    }
}
