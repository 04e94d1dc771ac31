/*
 * Shows the program's name and the version of its assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Seltenor
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            // Replaces the designer texts with localized strings from Program.RM.
            SwitchLanguage();
            this.lblVersion.Text = "V" + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SwitchLanguage()
        {
            this.Text = Program.RM.GetString("g003");
            this.lblName.Text = Program.RM.GetString("g093");
            this.btnOK.Text = Program.RM.GetString("g080");
        }
    }
}
