/*
 * The frame shared by the three live panels of the RealTime tab: a title strip that shows
 * LabelTitle and a full-screen button. Pressing the button raises FullScreenButtonPressed, which
 * formMain answers by giving the panel the whole display area or by restoring the even split.
 * The derived panels put their content below the strip (y = 21).
 */
using System;
using System.Windows.Forms;

namespace Seltenor
{
    public partial class ucDisplayPanel : UserControl
    {
        /// <summary>
        /// Raised when the title strip's full-screen button is pressed.
        /// </summary>
        public event EventHandler FullScreenButtonPressed;

        public ucDisplayPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption shown in the title strip.
        /// </summary>
        public string LabelTitle
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            FullScreenButtonPressed?.Invoke(this, EventArgs.Empty);
        }
    }
}
