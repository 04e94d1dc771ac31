/*
 * The live panel that shows the latest reading large, as the text formMain passes in
 * DisplayNumber (for example "1234.5C" or "----.-").
 */
namespace Seltenor
{
    public partial class ucDisplayCurrent : ucDisplayPanel
    {
        public ucDisplayCurrent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The reading shown, with its unit letter.
        /// </summary>
        public string DisplayNumber
        {
            get { return lblDisplayNumber.Text; }
            set { lblDisplayNumber.Text = value; }
        }
    }
}
