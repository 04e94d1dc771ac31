/*
 * The live panel that lists every reading of the run as a time and value row, newest last.
 * Its export button raises ExportButtonPressed; formMain then writes the stored run to CSV.
 */
using System;
using System.Windows.Forms;

namespace Seltenor
{
    public partial class ucDisplayTable : ucDisplayPanel
    {
        /// <summary>
        /// Raised when the title strip's export button is pressed.
        /// </summary>
        public event EventHandler ExportButtonPressed;

        public ucDisplayTable()
        {
            InitializeComponent();
            if (Program.RM != null)
            {
                colTime.Text = Program.RM.GetString("g130");
                colValue.Text = Program.RM.GetString("g121");
                btnExport.Text = Program.RM.GetString("g048");
            }
        }

        /// <summary>
        /// Appends one row and scrolls it into view.
        /// </summary>
        public void AddValue(string time, string value)
        {
            ListViewItem item = lvValues.Items.Add(time);
            item.SubItems.Add(value);
            item.EnsureVisible();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportButtonPressed?.Invoke(this, EventArgs.Empty);
        }
    }
}
