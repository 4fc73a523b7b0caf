using System;
using System.Windows.Forms;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
    public partial class FrmAddQuestion : Form
    {
        public FrmAddQuestion()
        {
            InitializeComponent();
        }
        private string nameString;

        public void SetParams(string nameString, bool required)
        {
            txtName.Text = nameString;
            cbxRequired.Checked = required;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The button carries DialogResult.OK, so the dialog closes even on a blank name.
        /// ResultName then stays null unless an earlier submit set it.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length > 0)
                nameString = txtName.Text.Trim();
            else
                ClientInfo.ShowInfo("名称不能为空！");
        }

        public string ResultName
        {
            get { return nameString; }
        }

        public bool Required
        {
            get { return cbxRequired.Checked; }
        }
    }
}
