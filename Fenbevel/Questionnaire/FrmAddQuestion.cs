/*
 * Edits one question's text and required flag in a dialog. SetParams preloads both fields; after
 * an OK result, ResultName gives the trimmed text and Required gives the checkbox state.
 */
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
        /// <summary>
        /// Set only by a successful submit, so it stays null after a cancel.
        /// </summary>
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
        /// The dialog closes with OK only on a name; a blank name keeps it open.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length > 0)
            {
                nameString = txtName.Text.Trim();
                this.DialogResult = DialogResult.OK;
            }
            else
                ClientInfo.ShowInfo("名称不能为空！");
        }

        public string ResultName
        {
            get { return nameString; }
        }

        public bool Required
        {
            // Reads the live checkbox, so a value comes back even after a cancel.
            get { return cbxRequired.Checked; }
        }
    }
}
