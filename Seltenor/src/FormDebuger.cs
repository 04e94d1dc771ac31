/*
 * A console to the connected meter: each command typed is sent with Program.SendDataX, and the
 * console shows the command, then the meter's reply, or a failure line when no reply came (no
 * open port, a write error or a time-out).
 */
using System;
using System.Windows.Forms;

namespace Seltenor
{
    public partial class FormDebuger : Form
    {
        public FormDebuger()
        {
            InitializeComponent();
            // Replaces the designer texts with localized strings from Program.RM.
            SwitchLanguage();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string cmd = txtCommand.Text.Trim();
            if (cmd.Length == 0)
            {
                return;
            }

            string reply = "";
            txtOutput.AppendText("> " + cmd + Environment.NewLine);
            if (Program.SendDataX(cmd, ref reply))
            {
                txtOutput.AppendText(reply + Environment.NewLine);
            }
            else
            {
                txtOutput.AppendText(Program.RM.GetString("g144") + Environment.NewLine);
            }
            txtCommand.SelectAll();
        }

        private void SwitchLanguage()
        {
            this.Text = Program.RM.GetString("g035");
            this.btnSend.Text = Program.RM.GetString("g111");
        }
    }
}
