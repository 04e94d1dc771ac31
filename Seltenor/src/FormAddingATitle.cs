/*
 * Asks for the name of the recording that was just stopped. OK stores the entered text in
 * Program.SavedTitleName and closes with DialogResult.OK, and formMain then writes it as the
 * recording's title; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace Seltenor
{
    public partial class FormAddingATitle : Form
    {
        public FormAddingATitle()
        {
            InitializeComponent();
            // Replaces the designer texts with localized strings from Program.RM.
            SwitchLanguage();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Program.SavedTitleName = txtTitle.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SwitchLanguage()
        {
            this.Text = Program.RM.GetString("g004");
            this.label1.Text = Program.RM.GetString("g084");
            this.btnOK.Text = Program.RM.GetString("g080");
            this.btnCancel.Text = Program.RM.GetString("g017");
        }
    }
}
