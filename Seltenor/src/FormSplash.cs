/*
 * The splash screen shown while the main window loads; the main window closes it with CloseSplash.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Seltenor
{
    /// <summary>
    /// A borderless window without a taskbar entry, centered on the screen, that fills itself with
    /// one centered label. Its text comes from Program.RM, which Main sets before creating it.
    /// </summary>
    public class FormSplash : Form
    {
        private Label lblName;

        public FormSplash()
        {
            this.lblName = new Label();
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Font = new Font(FontFamily.GenericSansSerif, 20F);
            this.lblName.Text = Program.RM.GetString("g093");
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.lblName);
            this.ClientSize = new Size(360, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Main shows this form modelessly, so closing it also disposes it, and the same instance
        /// cannot be shown again.
        /// </summary>
        public void CloseSplash()
        {
            this.Close();
        }
    }
}
