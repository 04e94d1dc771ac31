/*
 * Lists the serial ports, probes each one to see whether the thermometer answers, and opens the
 * chosen one as the program-wide connection. Every probe and every connect goes through OpenPort,
 * which replaces the shared Program.CurrentPort with a new SerialPort, configures it, sends a
 * query and checks the reply. Probes close the port again afterward. A successful Connect leaves
 * Program.CurrentPort open and closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;


namespace Seltenor
{
    public partial class FormConnectForm : Form
    {
        public FormConnectForm()
        {
            InitializeComponent();
            // Replaces the designer texts with localized strings from Program.RM.
            SwitchLanguage();
        }

        private string[] GetComPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        private void FormConnectForm_Load(object sender, EventArgs e)
        {
            // Refresh runs first so the saved port name is applied to the freshly probed list. A
            // failure reading the setting is only logged.
            btnRefresh_Click(sender, e);
            try
            {
                comboCOMList.Text = Properties.Settings.Default.PortNumber;
            }
            catch (Exception ex)
            {
                Program.log.WriteException(ex.ToString());
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string[] coms = GetComPorts();
            // When no ports are found the list is left untouched, so earlier entries stay.
            if (coms.Length > 0)
            {
                comboCOMList.Items.Clear();
                foreach (string port in coms)
                {
                    DB.PortItem tmpPort = new DB.PortItem();
                    tmpPort.PortID = port.ToUpper();
                    tmpPort.DisplayText = tmpPort.PortID;
                    // Probing uses quiet mode so ports that do not answer raise no message box. A
                    // port that answers is closed at once, because OpenPort leaves it open on
                    // success.
                    if (OpenPort(tmpPort.PortID, true))
                    {
                        tmpPort.DisplayText = tmpPort.DisplayText + " - Raynger 3i Plus Device";
                        Program.CurrentPort.Close();
                    }

                   comboCOMList.Items.Add(tmpPort);
                }
                // Selects the first entry by default, and the Load handler may then replace it
                // with the saved port.
                comboCOMList.SelectedIndex = 0;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool OpenPort(string portName, bool quiet)
        {
            Program.log.Write("OpenPorting.." + portName);
            // Creates a fresh SerialPort on every call and assigns it to Program.CurrentPort, so
            // the IsOpen check below always passes.
            Program.CurrentPort = new System.IO.Ports.SerialPort();
            bool failed = false;

            if (!Program.CurrentPort.IsOpen)
            {
                // Sets 115200 baud, 8 data bits, one stop bit, no parity, XON/XOFF flow control,
                // DTR raised and RTS off.
                Program.CurrentPort.BaudRate = 115200;
                Program.CurrentPort.DataBits = 8;
                Program.CurrentPort.StopBits = System.IO.Ports.StopBits.One;
                Program.CurrentPort.Parity = System.IO.Ports.Parity.None;
                Program.CurrentPort.Handshake = System.IO.Ports.Handshake.XOnXOff;
                Program.CurrentPort.RtsEnable = false;
                Program.CurrentPort.DtrEnable = true;
                Program.CurrentPort.PortName = portName;

                try
                {
                    Program.CurrentPort.Open();
                    Program.CurrentPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Program.CurrentPort_DataReceived);

                    string rt = "";
                    // Sends "?Cu" and accepts the port only if the reply in rt contains "Cu". The
                    // model name is then taken from Program.latestReading.
                    Program.SendDataQuick("?Cu", ref rt);

                    // 判断是否Grampus设备
                    if (rt.Contains("Cu"))
                    {
                        Program.GrampusModelName = Program.latestReading.Trim();
                        return true;
                    }
                    else
                    {
                        // quiet suppresses this message and the IOException's below, while the other
                        // caught exceptions are only logged. Every one of these paths returns false,
                        // with the port closed.
                        if (!quiet) { MessageBox.Show(Program.RM.GetString("g077")); }
                        Program.CurrentPort.Close();
                        return false;
                    }
                }
                catch (UnauthorizedAccessException ex) { failed = true; Program.log.Write(ex.ToString()); }
                catch (System.IO.IOException ex) { failed = true; Program.CurrentPort.Close(); if (!quiet) { MessageBox.Show(Program.RM.GetString("g128")); } Program.log.Write(ex.ToString()); }
                catch (ArgumentException ex) { failed = true; Program.log.Write(ex.ToString()); }
            }
            // With a fresh port this line is reached only after a caught exception, so it returns
            // false.
            return !failed;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            DB.PortItem item = (DB.PortItem)comboCOMList.SelectedItem;
            // Returns without doing anything when no port is selected, as with an empty list.
            if (item == null)
            {
                return;
            }

            if (OpenPort(item.PortID, false))
            {
                Program.log.WriteInfo("Connected, successfully!");
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // Closes the port after a failed attempt; OpenPort may already have closed it.
            Program.CurrentPort.Close();
        }

        private void SwitchLanguage() {
            this.btnCancel.Text = Program.RM.GetString("g017");
            this.label1.Text = Program.RM.GetString("g019");
            this.btnConnect.Text = Program.RM.GetString("g049");
            this.Text = Program.RM.GetString("g049");
            this.label3.Text = Program.RM.GetString("g083");
            this.btnRefresh.Text = Program.RM.GetString("g099");
        }
    }
}
