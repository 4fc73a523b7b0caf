/*
 * Lays out rows of text as styled BaseLabels in a scrolling flow panel. Column 0 of each row holds
 * the text and column 1 holds a style code. Codes 0, 1, 2, 20, 8 and 9 map to SubHeading,
 * StraightMatter1, StraightMatter2, StraightMatter20, Advice and Notice. Any other code falls back
 * to Default.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Fenbevel.Questionnaire.BaseControl;

namespace Fenbevel.Questionnaire
{
    public class QuestionInfo : UserControl
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel panelMain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(100, 21);
            this.panelMain.TabIndex = 1;
            // 
            // QuestionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "QuestionInfo";
            this.Size = new System.Drawing.Size(100, 21);
            this.ResumeLayout(false);

        }
        #endregion

        public QuestionInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tables are drawn in array order, with rows in table order.
        /// </summary>
        public void SetParams(DataTable[] tables)
        {
            for (int i = 0; i < tables.Length; i++)
            {
                for (int j = 0; j < tables[i].Rows.Count; j++)
                {
                    LabelType Type = LabelType.Default;
                    switch (tables[i].Rows[j][1].ToString())
                    {
                        case "0": Type = LabelType.SubHeading; break;
                        case "1": Type = LabelType.StraightMatter1; break;
                        case "2": Type = LabelType.StraightMatter2; break;
                        case "20": Type = LabelType.StraightMatter20; break;
                        case "8": Type = LabelType.Advice; break;
                        case "9": Type = LabelType.Notice; break;
                    }
                    BaseLabel label = new BaseLabel(tables[i].Rows[j][0].ToString(), Type);
                    this.panelMain.Controls.Add(label);
                    // In the first table, labels share a line until its last row, which ends the
                    // line. In every later table, each label ends its own line. For example, a
                    // 3-row first table puts rows 0–2 on one line.
                    if(!(i==0&&j!=tables[i].Rows.Count-1))
                        this.panelMain.SetFlowBreak(label, true);
                }
            }        
        }

    }
}
