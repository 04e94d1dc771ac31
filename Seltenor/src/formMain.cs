/*
 * Coordinates the main window: each handler reacts to a menu, button, tree or gauge event, sends
 * commands through Program.SendData or Program.SendDataX, and reads or writes the local store
 * through SQLiteHelper. Device transfers (live polling, profile download and upload, trend and
 * basic-record download, replay loading) run on BackgroundWorkers. Their DoWork sends commands in
 * a fixed order and hands each finished object to ProgressChanged, which updates trees, grids,
 * charts and the shared progress bar on the UI thread. Form-level fields carry state between
 * handlers: the polling and recording flags, the current recording and replay IDs, the profile
 * edit mode, and the full trend table kept for range filtering. Language and display unit are
 * stored in Settings and take full effect after a restart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Instrumentation;
using Seltenor.DB;
using Seltenor.Helper;
using Seltenor.Properties;
using Xceed.Chart.Core;
using Settings = Seltenor.Properties.Settings;

namespace Seltenor
{
   public partial class formMain : System.Windows.Forms.Form
   {
      #region pinvoke api
      /// <summary>
      /// WM_SYSCOMMAND is the message that both mouse-down handlers below send through SendMessage.
      /// </summary>
      public const int WM_SYSCOMMAND = 0x0112;
      public const int SC_MOVE = 0xF010;
      public const int HTCAPTION = 0x0002;

      /// <summary>
      /// Command values for the wParam of WM_SYSCOMMAND; StatusBarButtom_MouseDown passes
      /// WMSZ_BOTTOMRIGHT.
      /// </summary>
      public const int WMSZ_LEFT = 61441;
      public const int WMSZ_RIGHT = 61442;
      public const int WMSZ_TOP = 61443;
      public const int WMSZ_TOPLEFT = 61444;
      public const int WMSZ_TOPRIGHT = 61445;
      public const int WMSZ_BOTTOM = 61446;
      public const int WMSZ_BOTTOMLEFT = 61447;
      public const int WMSZ_BOTTOMRIGHT = 61448;

      /// <summary>
      /// Drops the mouse capture the control took on button-down, so the system command sent next
      /// can act on the press.
      /// </summary>
      [DllImport("user32.dll")]
      public static extern bool ReleaseCapture();
      /// <summary>
      /// Declared with int wParam and lParam; the handlers pass a command value and zero.
      /// </summary>
      [DllImport("user32.dll")]
      public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

      #endregion

      /// <summary>
      /// Switches the UI to English. The choice is written to Settings and saved before
      /// Application.Restart, because a culture is applied only in
      /// SwitchLanguage, which runs from the constructor. Choosing the language already in use does
      /// nothing, and answering No leaves both the setting and Program.CultureName unchanged.
      /// </summary>
      private void englishToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (Program.CultureName != "en-us")
         {
            if (MessageBox.Show(Program.RM.GetString("g167"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

               Program.CultureName = "en-us";
               Settings.Default["CurrentLanguage"] = Program.CultureName;
               Settings.Default.Save();

               Application.Restart();
            }
         }
      }

      /// <summary>
      /// Same flow as the English item, with the culture name zh-cn.
      /// viewHelpToolStripMenuItem_Click checks this exact name to pick the Chinese help file.
      /// </summary>
      private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (Program.CultureName != "zh-cn")
         {
            if (MessageBox.Show(Program.RM.GetString("g167"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               Program.CultureName = "zh-cn";
               Settings.Default["CurrentLanguage"] = Program.CultureName;
               Settings.Default.Save();

               Application.Restart();
            }
         }
      }

      /// <summary>
      /// Loads the resource set for the current culture and writes a localized string onto every
      /// menu item, label, panel title, button and grid header. The base name is built from the
      /// culture; for example, zh-cn gives Seltenor.Resources.zh-cn. Program.RM is replaced first,
      /// so every later GetString call in the application uses the same culture. It must run after
      /// InitializeComponent because it assigns to designer-created controls.
      /// </summary>
      private void SwitchLanguage()
      {
         Program.RM = new ResourceManager("Seltenor.Resources." + Program.CultureName, Assembly.GetExecutingAssembly());

         fileToolStripMenuItem.Text = Program.RM.GetString("g006");
         connectToolStripMenuItem.Text = Program.RM.GetString("g049");
         disconnectToolStripMenuItem.Text = Program.RM.GetString("g075");
         exitToolStripMenuItem.Text = Program.RM.GetString("g085");
         windowsToolStripMenuItem.Text = Program.RM.GetString("g010");
         helpToolStripMenuItem.Text = Program.RM.GetString("g002");
         viewHelpToolStripMenuItem.Text = Program.RM.GetString("g145");
         toolStripMenuSimulator.Text = Program.RM.GetString("g115");
         realToolStripMenuItem.Text = Program.RM.GetString("g096");
         basicToolStripMenuItem.Text = Program.RM.GetString("g013");
         trendToolStripMenuItem.Text = Program.RM.GetString("g155");
         profileToolStripMenuItem.Text = Program.RM.GetString("g089");
         aboutToolStripMenuItem.Text = Program.RM.GetString("g003");
         settingsToolStripMenuItem1.Text = Program.RM.GetString("g112");//setting
         updateToolStripMenuItem.Text = Program.RM.GetString("g155");
         uploadToolStripMenuItem.Text = Program.RM.GetString("g140");
         languageToolStripMenuItem.Text = Program.RM.GetString("g061");
         englishToolStripMenuItem.Text = Program.RM.GetString("g047");
         chineseToolStripMenuItem.Text = Program.RM.GetString("g018");
         debugToolStripMenuItem.Text = Program.RM.GetString("g035");

         // Several controls share one key (g001, g149, g044 and others), so renaming a key means
         // updating every assignment that uses it.
         lblIconsNoTranslate.Text = Program.RM.GetString("g001");

         btnProfileLocalAnalysis.Text = Program.RM.GetString("g001");
         BackgroundCompensationEnabled.HeaderText = Program.RM.GetString("g149");
         label22.Text = Program.RM.GetString("g149");
         label33.Text = Program.RM.GetString("g149");
         lblBackgroundCompensationEnabled.Text = Program.RM.GetString("g149");
         label23.Text = Program.RM.GetString("g012");
         label34.Text = Program.RM.GetString("g012");
         lblBackgroundCompensationParameters.Text = Program.RM.GetString("g012");
         BackgroundCompensation.HeaderText = Program.RM.GetString("g148");
         TabMainBasic.Text = Program.RM.GetString("g013");
         btnProfileLocalCancel.Text = Program.RM.GetString("g017");
         label27.Text = Program.RM.GetString("g021");
         label39.Text = Program.RM.GetString("g021");
         label41.Text = Program.RM.GetString("g021");
         epBasicData.TitleText = Program.RM.GetString("g029");
         epTrendData.TitleText = Program.RM.GetString("g029");
         lblReplayDate.Text = Program.RM.GetString("g034");
         btnBasicDelete.Text = Program.RM.GetString("g036");
         btnDeviceDeleteProfile.Text = Program.RM.GetString("g036");
         btnProfileLocalDelete.Text = Program.RM.GetString("g036");
         btnReplayDelete.Text = Program.RM.GetString("g036");
         btnTrendDelete.Text = Program.RM.GetString("g036");
         epProfileDevice.TitleText = Program.RM.GetString("g038");
         StripStatusLabelConnection.Text = Program.RM.GetString("g039");
         btnOpenReplay.Text = Program.RM.GetString("g157");
         epRealtimeDisplay.TitleText = Program.RM.GetString("g157");
         btnBasicImport.Text = Program.RM.GetString("g042");
         btnTrendImport.Text = Program.RM.GetString("g042");
         btnProfileEdit.Text = Program.RM.GetString("g043");
         dataGridViewTextBoxColumn11.HeaderText = Program.RM.GetString("g044");
         dataGridViewTextBoxColumn4.HeaderText = Program.RM.GetString("g044");
         Emissivity.HeaderText = Program.RM.GetString("g044");
         label26.Text = Program.RM.GetString("g044");
         lblEmissivity.Text = Program.RM.GetString("g044");
         EmisValue.HeaderText = Program.RM.GetString("g044");
         btnDisplayEndMeasuring.Text = Program.RM.GetString("g046");
         btnBasicExport.Text = Program.RM.GetString("g048");
         btnTrendExport.Text = Program.RM.GetString("g048");
         label4.Text = Program.RM.GetString("g052");
         label18.Text = Program.RM.GetString("g053");
         lblHighAlarmEnabled.Text = Program.RM.GetString("g053");
         label32.Text = Program.RM.GetString("g054");
         lblHighAlarmTemperature.Text = Program.RM.GetString("g054");
         toolStripStatusLabel2.Text = Program.RM.GetString("g055");
         colDgBasicID.HeaderText = Program.RM.GetString("g056");
         dataGridViewTextBoxColumn1.HeaderText = Program.RM.GetString("g056");
         dataGridViewTextBoxColumn6.HeaderText = Program.RM.GetString("g056");
         dataGridViewTextBoxColumn7.HeaderText = Program.RM.GetString("g056");
         btnDeviceProfileImport.Text = Program.RM.GetString("g058");//import From device
         label40.Text = Program.RM.GetString("g062");
         lblLevel1.Text = Program.RM.GetString("g062");
         label38.Text = Program.RM.GetString("g064");
         lblLevel2.Text = Program.RM.GetString("g064");
         epProfileLocal.TitleText = Program.RM.GetString("g069");
         label8.Text = Program.RM.GetString("g070");
         lblLowAlarmEnabled.Text = Program.RM.GetString("g070");
         label13.Text = Program.RM.GetString("g071");
         lblLowAlarmTemperature.Text = Program.RM.GetString("g071");
         label42.Text = Program.RM.GetString("g153");
         lblProfileLocalName.Text = Program.RM.GetString("g153");
         btnProfileLocalNew.Text = Program.RM.GetString("g076");
         // settingsToolStripMenuItem1 already received g112 above; this later g152 assignment is
         // the text that stays.
         settingsToolStripMenuItem1.Text = Program.RM.GetString("g152");
         label1.Text = Program.RM.GetString("g082");
         btnRealPauseUpdate.Text = Program.RM.GetString("g158");
         TrendPointNumber.HeaderText = Program.RM.GetString("g159");

         TabMainProfile.Text = Program.RM.GetString("g089");
         lblTitle.Text = Program.RM.GetString("g093");
         TabMainRealTime.Text = Program.RM.GetString("g097");
         label2.Text = Program.RM.GetString("g098");
         label3.Text = Program.RM.GetString("g098");
         epRealTimeReplay.TitleText = Program.RM.GetString("g100");
         btnProfileLocalSave.Text = Program.RM.GetString("g160");
         btnRealTimeSetting.Text = Program.RM.GetString("g112");
         btnProfileDeviceDownload.Text = Program.RM.GetString("g114");
         toolStripMenuSimulator.Text = Program.RM.GetString("g115");
         btnDisplayStartMeasuring.Text = Program.RM.GetString("g117");
         btnStartRecording.Text = Program.RM.GetString("g118");
         dataGridViewTextBoxColumn10.HeaderText = Program.RM.GetString("g121");
         dataGridViewTextBoxColumn3.HeaderText = Program.RM.GetString("g121");
         dataGridViewTextBoxColumn8.HeaderText = Program.RM.GetString("g121");
         label5.Text = Program.RM.GetString("g121");
         Temperature.HeaderText = Program.RM.GetString("g121");
         TempValue.HeaderText = Program.RM.GetString("g121");
         label37.Text = Program.RM.GetString("g122");
         lblTestPoint.Text = Program.RM.GetString("g122");
         lblTrendTimeSpan.Text = Program.RM.GetString("g131");
         dataGridViewTextBoxColumn2.HeaderText = Program.RM.GetString("g130");
         dataGridViewTextBoxColumn9.HeaderText = Program.RM.GetString("g130");
         label28.Text = Program.RM.GetString("g130");
         Time.HeaderText = Program.RM.GetString("g130");
         label24.Text = Program.RM.GetString("g133");
         label29.Text = Program.RM.GetString("g133");
         lblTransmittanceCompensationEnabled.Text = Program.RM.GetString("g133");
         label25.Text = Program.RM.GetString("g134");
         label35.Text = Program.RM.GetString("g134");
         lblTransmittanceCompensationParameters.Text = Program.RM.GetString("g134");
         TransmittanceEnabled.HeaderText = Program.RM.GetString("g136");
         Transmittance.HeaderText = Program.RM.GetString("g161");
         TabMainTrend.Text = Program.RM.GetString("g155");
         label7.Text = Program.RM.GetString("g139");
         lblUnitType.Text = Program.RM.GetString("g139");
         btnProfileLocalUpload.Text = Program.RM.GetString("g142");//upload
         TemperatureValue.HeaderText = Program.RM.GetString("g143");
         btnReplayExport.Text = Program.RM.GetString("g048");

         // The three live-display user controls take their caption through LabelTitle rather than
         // Text.
         mcDisplayCurrent.LabelTitle = Program.RM.GetString("g028");
         mcDisplayTable.LabelTitle = Program.RM.GetString("g120");
         mcDisplayGraph.LabelTitle = Program.RM.GetString("g052");
         btnProfileLocalExport.Text = Program.RM.GetString("g048");
         displayToolStripMenuItem.Text = Program.RM.GetString("g249");
      }


      /// <summary>
      /// Form-level profile instance. bwProfileUpload_DoWork declares a local with the same name,
      /// which hides this field there, so the worker reads the profile passed as its argument.
      /// </summary>
      private Seltenor.DB.Profile tProfile = new Seltenor.DB.Profile();

      /// <summary>
      /// Tells btnProfileLocalSave_Click which update to run. NOTHING means no edit is open,
      /// EDITLEVEL2 means a whole profile node at tree level 1, and EDITTESTPOINT means a single
      /// test point at tree level 2.
      /// </summary>
      private enum SaveButtonControl { NOTHING, EDITLEVEL2, EDITTESTPOINT }

      /// <summary>
      /// Node that was selected when editing began; btnProfileLocalCancel_Click selects it again.
      /// </summary>
      private DevComponents.AdvTree.Node currentSelected = null;
      /// <summary>
      /// Set by btnProfileEdit_Click and reset to NOTHING by both Save and Cancel.
      /// </summary>
      private SaveButtonControl sbc = SaveButtonControl.NOTHING;

      /// <summary>
      /// Loop condition for bwRealTime_DoWork. It is set true before RunWorkerAsync and false by
      /// btnDisplayEndMeasuring_Click, which ends polling after the current cycle.
      /// btnRealTimeSetting_Click also reads it to refuse opening settings while polling runs.
      /// </summary>
      private bool realExecute = false;
      /// <summary>
      /// True between the start and the pause of a recording. bwRealTime_ProgressChanged passes it
      /// to AddRealRecord together with savedID, and measuring cannot be ended while it is set.
      /// </summary>
      private bool startSave = false;
      /// <summary>
      /// True while the simulator feeds random readings. It lets start-measuring and
      /// start-recording proceed without a connection, and both connect and disconnect clear it.
      /// </summary>
      private bool simulateRun = false;
      /// <summary>
      /// GUID of the recording in progress. It is created when recording starts, tags each stored
      /// reading and identifies the title row that is named on pause.
      /// </summary>
      private string savedID = "";
      /// <summary>
      /// ID of the recording loaded in the replay panel. btnOpenReplay_Click sets it, and the
      /// replay worker, the replay export and the bottom-gauge range reload read it.
      /// </summary>
      private string recordedTitleID = "";

      /// <summary>
      /// Complete point table of the selected trend curve. Range filtering on the bottom gauge
      /// always starts from this copy, so narrowing and then widening the range never loses rows.
      /// </summary>
      private System.Data.DataTable tempTrendGraph = new System.Data.DataTable();

      /// <summary>
      /// Order matters here. Controls must exist before SwitchLanguage writes their text, and the
      /// trend tree is filled from the database before the splash screen closes, so the window
      /// opens with stored curves already listed. The unit check mark follows Program.DisplayUnit;
      /// any value other than C checks the F item.
      /// </summary>
      public formMain()
      {
         InitializeComponent();

         Program.log.Create();
         SwitchLanguage();
         //load trend treeview
         UpdateTrendList();
         Program.fs.CloseSplash();

         if (Program.DisplayUnit == UnitType.C)
         {
            cToolStripMenuItem.Checked = true;
         }
         else
         {
            fToolStripMenuItem.Checked = true;
         }
      }

      private void btnCBMin_Click(object sender, EventArgs e)
      {
         WindowState = FormWindowState.Minimized;
      }

      /// <summary>
      /// Toggles between maximized and normal; btnCBWindow is shown only while maximized. Any state
      /// other than Normal, Minimized included, leads to Normal. btnCBMax_Click below runs the
      /// identical toggle.
      /// </summary>
      private void btnCBWindow_Click(object sender, EventArgs e)
      {
         if (WindowState == FormWindowState.Normal)
         {
            WindowState = FormWindowState.Maximized;
            btnCBWindow.Visible = true;
         }
         else
         {
            WindowState = FormWindowState.Normal;
            btnCBWindow.Visible = false;
         }
      }

      private void btnCBMax_Click(object sender, EventArgs e)
      {
         if (WindowState == FormWindowState.Normal)
         {
            WindowState = FormWindowState.Maximized;
            btnCBWindow.Visible = true;
         }
         else
         {
            WindowState = FormWindowState.Normal;
            btnCBWindow.Visible = false;
         }
      }

      /// <summary>
      /// Hands the press on the status bar to Windows. Capture is released, and WM_SYSCOMMAND is
      /// sent with WMSZ_BOTTOMRIGHT as its command, so the system carries out the rest of the mouse
      /// operation.
      /// </summary>
      private void StatusBarButtom_MouseDown(object sender, MouseEventArgs e)
      {
         ReleaseCapture();
         SendMessage(this.Handle, WM_SYSCOMMAND, WMSZ_BOTTOMRIGHT, 0);
      }

      private void btnCBClose_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Same technique as the status-bar handler; SC_MOVE + HTCAPTION moves the window as a drag
      /// of its caption does.
      /// </summary>
      private void panelTop_MouseDown(object sender, MouseEventArgs e)
      {
         ReleaseCapture();
         SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
      }

      /// <summary>
      /// Limits the maximized size to the primary screen's working area, which excludes the
      /// taskbar.
      /// </summary>
      private void formMain_Load(object sender, EventArgs e)
      {
         this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
      }

      //profile manage level 1 and level 2
      private void btnProfileLocalAnalysis_Click(object sender, EventArgs e)
      {
         // Opens the analysis report for the selected node. Tree level 1 is a profile and gives a
         // profile report: the level-1 name comes from the parent's text and the level-2 name from
         // the node's own text. Level 2 is a test point and gives a test-point report, and the
         // root level gets no report. TestPointAmount is the node's child count. Children are
         // filled only once atProfileLocalName_AfterExpand has run for that node, so an unexpanded
         // profile reports zero.
         if (atProfileLocalName.SelectedNode == null)
         {
            return;
         }

         if (atProfileLocalName.SelectedNode.Level == 1)
         {
            FormDataAnalysisReport formDataAnalysisReport = new FormDataAnalysisReport();

            formDataAnalysisReport.ShowReportType = ReportType.PROFILES;
            formDataAnalysisReport.ProfileLevel1 = atProfileLocalName.SelectedNode.Parent.Text;
            formDataAnalysisReport.ProfileLevel2 = atProfileLocalName.SelectedNode.Text;
            formDataAnalysisReport.TestPointAmount = atProfileLocalName.SelectedNode.Nodes.Count;
            formDataAnalysisReport.ShowDialog();
         }

         if (atProfileLocalName.SelectedNode.Level == 2)
         {
            FormDataAnalysisReport formDataAnalysisReport = new FormDataAnalysisReport();
            formDataAnalysisReport.ShowReportType = ReportType.TESTPOINT;
            formDataAnalysisReport.ProfileLevel1 = atProfileLocalName.SelectedNode.Parent.Parent.Text;
            formDataAnalysisReport.ProfileLevel2 = atProfileLocalName.SelectedNode.Parent.Text;
            // DataKey holds the decimal test-point ID set in atProfileLocalName_AfterExpand; it is
            // converted to int for the report.
            formDataAnalysisReport.TestPointID = System.Convert.ToInt32(atProfileLocalName.SelectedNode.DataKey);
            formDataAnalysisReport.ShowDialog();
         }
      }

      /// <summary>
      /// Reloads the top level of the local tree only when the dialog returns OK. The reload
      /// rebuilds the level-1 nodes, so branches that were expanded before stay empty until they
      /// are expanded again.
      /// </summary>
      private void btnProfileNew_Click(object sender, EventArgs e)
      {
         FormCreateProfile form = new FormCreateProfile();
         if (form.ShowDialog() == DialogResult.OK)
         {
            RefreshProfileLocalTreeRoot();
         }
      }

      /// <summary>
      /// Unlocks the detail fields for the selected profile (tree level 1) or test point (level 2)
      /// and records which save path btnProfileLocalSave_Click will take.
      /// ChangeProfileTabReadonly(false) also disables the tree. That keeps SelectedNode fixed
      /// until Save or Cancel, which matters because Save reads its keys from that node. The top
      /// level holds only level-1 names and cannot be edited.
      /// </summary>
      private void btnProfileEdit_Click(object sender, EventArgs e)
      {
         if (atProfileLocalName.SelectedNode == null)
         {
            return;
         }

         switch (atProfileLocalName.SelectedNode.Level)
         {
            case 1:
               ChangeProfileTabReadonly(false);
               currentSelected = atProfileLocalName.SelectedNode;
               btnProfileLocalSave.Enabled = true;
               btnProfileLocalCancel.Enabled = true;
               sbc = SaveButtonControl.EDITLEVEL2;
               break;

            case 2: //test point
               ChangeProfileTabReadonly(false);
               currentSelected = atProfileLocalName.SelectedNode;
               btnProfileLocalSave.Enabled = true;
               btnProfileLocalCancel.Enabled = true;
               sbc = SaveButtonControl.EDITTESTPOINT;
               break;

            default:
               MessageBox.Show(Program.RM.GetString("g154"));//Can't edit root
               break;
         }
      }

      /// <summary>
      /// Deletes a stored profile after confirmation. Only tree level 1 nodes qualify, because only
      /// they carry the profile GUID in DataKeyString. The prompt shows the parent's level-1 name
      /// and the node's level-2 name. Selecting a test point or a root name does nothing.
      /// </summary>
      private void btnProfileLocalDelete_Click(object sender, EventArgs e)
      {
         if (atProfileLocalName.SelectedNode == null)
         {
            return;
         }

         DevComponents.AdvTree.Node node = atProfileLocalName.SelectedNode;
         if (node.Level == 1 && MessageBox.Show(string.Format(Program.RM.GetString("g150"), node.Parent.Text, node.Text), lblTitle.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)//Do you want to delete
         {
            Seltenor.Helper.SQLiteHelper.DeleteProfile(atProfileLocalName.SelectedNode.DataKeyString);

            RefreshProfileLocalTreeRoot();
         }
      }

      /// <summary>
      /// Runs on the worker thread and writes one local profile to the device. It first sets the
      /// device unit to the app's display unit, then selects point 1 of the profile by its names.
      /// After the $PO step, $PC announces the names and the test-point count. Each point is then
      /// selected in turn and its eight settings are sent one command at a time. Every command
      /// overwrites strReceive, so each reply is checked before the next send.
      /// </summary>
      private void bwProfileUpload_DoWork(object sender, DoWorkEventArgs e)
      {
         Seltenor.DB.Profile tProfile = (Seltenor.DB.Profile)e.Argument;
         string strReceive = "";
         bool result = true;

         string strCmd = "";

         if (Program.DisplayUnit == UnitType.F)
         {
            Program.SendDataX("$CUF", ref strReceive);
         }
         else
         {
            Program.SendDataX("$CUC", ref strReceive);
         }

         // The pause separates the unit command from the profile commands; the same 120 ms wait
         // follows the unit command in every download worker.
         System.Threading.Thread.Sleep(120);

         //create profile and Enter Edit Mode
         int i;
         strCmd = "$PX" + tProfile.Level1 + "#" + tProfile.Level2 + "#1";
         Program.SendDataX(strCmd, ref strReceive);

         // A reply containing PXT leads to $PO for these names, the same command
         // btnDeviceDeleteProfile_Click sends. If that send fails, the worker returns at once and
         // the remaining steps are not sent.
         if (strReceive.Contains("PXT"))
         {
            strCmd = "$PO" + tProfile.Level1 + "#" + tProfile.Level2;
            result = Program.SendDataX(strCmd, ref strReceive);

            if (!result)
            {
               // The worker thread may not touch the button; the window enables it.
               Invoke((MethodInvoker)delegate { btnProfileLocalUpload.Enabled = true; });
               return;
            }
         }

         //send PC
         strCmd = "$PC" + tProfile.Level1 + "#" + tProfile.Level2 + "#" + tProfile.TestPoint.ToString();
         // $PC carries level 1, level 2 and the test-point count separated by #, the same layout
         // bwProfile_DoWork reads back from ?PC.
         Program.SendDataX(strCmd, ref strReceive);

         //send test point values
         for (i = 1; i <= tProfile.TestPoint; i++)
         {
            // Device test points are numbered from 1 while ProfilePoints is zero-based, hence i -
            // 1 below. A reply containing PXF skips that point entirely, including its progress
            // report.
            strCmd = "$PX" + tProfile.Level1 + "#" + tProfile.Level2 + "#" + i;
            Program.SendDataX(strCmd, ref strReceive);

            if (!strReceive.Contains("PXF"))
            {
               //E
               strCmd = "$PE" + tProfile.ProfilePoints[i - 1].Emissivity;
               Program.SendDataX(strCmd, ref strReceive);

               //t
               strCmd = "$Pt" + tProfile.ProfilePoints[i - 1].TransmittanceCompensationParameters.ToString("####");
               // The $Pt value just built uses the custom format ####, which prints the number
               // without padding or decimals; for example, 850.0 becomes 850.
               Program.SendDataX(strCmd, ref strReceive);
               //t
               strCmd = "$pt" + tProfile.ProfilePoints[i - 1].TransmittanceCompensationEnable.ToString().Substring(0, 1);
               // bool.ToString() yields True or False, so the first character sends T or F, the
               // same letters the download worker tests for.
               Program.SendDataX(strCmd, ref strReceive);

               //B
               strCmd = "$PB" + tProfile.ProfilePoints[i - 1].BackgroundCompensationParameters.ToString("##00.0") + tProfile.UnitType.ToString();
               // ##00.0 keeps at least two integer digits and one decimal: 5 becomes 05.0 and
               // 1234.56 becomes 1234.6. The profile's unit letter, C or F, is appended. The alarm
               // commands below use the same format.
               Program.SendDataX(strCmd, ref strReceive);
               //b
               strCmd = "$pB" + tProfile.ProfilePoints[i - 1].BackgroundCompensationEnabled.ToString().Substring(0, 1);
               Program.SendDataX(strCmd, ref strReceive);

               //H
               strCmd = "$PH" + tProfile.ProfilePoints[i - 1].HighAlarmTemperature.ToString("##00.0") + tProfile.UnitType.ToString();
               Program.SendDataX(strCmd, ref strReceive);
               //h
               strCmd = "$pH" + tProfile.ProfilePoints[i - 1].HighAlarmEnable.ToString().Substring(0, 1);
               Program.SendDataX(strCmd, ref strReceive);

               //g
               strCmd = "$Pg" + tProfile.ProfilePoints[i - 1].LowAlarmTemperature.ToString("##00.0") + tProfile.UnitType.ToString();
               Program.SendDataX(strCmd, ref strReceive);
               //g
               strCmd = "$pg" + tProfile.ProfilePoints[i - 1].LowAlarmEnable.ToString().Substring(0, 1);
               Program.SendDataX(strCmd, ref strReceive);

               //Exit EditMode
               strCmd = "$PS";
               Program.SendDataX(strCmd, ref strReceive);

               // The reported value is the point number, not a percentage. It fits tpProgress
               // because btnProfileLocalUpload_Click sets Maximum to the test-point count.
               bwProfileUpload.ReportProgress(i);
            }
         }
      }

      /// <summary>
      /// Runs on the UI thread. All workers in this form share tpProgress, and each sets its
      /// Maximum before starting.
      /// </summary>
      private void bwProfileUpload_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         tpProgress.Value = e.ProgressPercentage;
      }

      /// <summary>
      /// Shows the completion message, re-enables the upload button and hides the shared progress
      /// bar; an early return in DoWork also ends here.
      /// </summary>
      private void bwProfileUpload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         MessageBox.Show(Program.RM.GetString("g141"));
         btnProfileLocalUpload.Enabled = true;
         tpProgress.Visible = false;
      }

      /// <summary>
      /// Starts an upload for the selected profile (tree level 1) when connected. The profile is
      /// loaded from the database on the UI thread and passed as the worker argument, so the worker
      /// does not query SQLite itself. The button stays disabled until RunWorkerCompleted. Any
      /// other level shows a selection message.
      /// </summary>
      private void btnProfileLocalUpload_Click(object sender, EventArgs e)
      {
         if (!KCommon.Connected)
         {
            MessageBox.Show(Program.RM.GetString("g072"));
            return;
         }

         if (RefusedWhileMeasuring())
         {
            return;
         }

         if (atProfileLocalName.SelectedNode == null)
         {
            return;
         }
         if (atProfileLocalName.SelectedNode.Level == 1)
         {
            btnProfileLocalUpload.Enabled = false;

            string guid = atProfileLocalName.SelectedNode.DataKeyString;
            Seltenor.DB.Profile dbProfile = Seltenor.Helper.SQLiteHelper.ReturnProfile(guid);

            tpProgress.Maximum = dbProfile.TestPoint;
            tpProgress.Value = 0;
            tpProgress.Visible = true;

            // Start the asynchronous operation.
            bwProfileUpload.RunWorkerAsync(dbProfile);
         }
         else
         {
            MessageBox.Show(Program.RM.GetString("g086"));
         }
      }


      //Edit Levelbutton enable
      private void ChangeProfileTabReadonly(bool enable)
      {
         // Passing true locks the five value fields, disables the four ON/OFF combos and enables
         // the tree; false does the opposite. The tree is therefore usable only while nothing is
         // being edited.
         txtProfileLocalEmissivity.ReadOnly = enable;
         txtProfileLocalTransCompPara.ReadOnly = enable;
         txtProfileLocalBackCompPara.ReadOnly = enable;
         txtProfileLocalHighAlarmTemp.ReadOnly = enable;
         txtProfileLocalLowAlarmTemp.ReadOnly = enable;

         cboProfileLocalTransCompEnable.Enabled = !enable;
         cboProfileLocalBackCompEnable.Enabled = !enable;
         cboProfileLocalHighAlarmEnable.Enabled = !enable;
         cboProfileLocalLowAlarmEnable.Enabled = !enable;

         atProfileLocalName.Enabled = enable;
      }

      private void btnProfileLocalCancel_Click(object sender, EventArgs e)
      {
         // Abandons the edit without reloading values, so the fields keep whatever was typed until
         // another node is clicked. The saved node is selected again and the edit mode reset
         // before the tree is re-enabled.
         btnProfileLocalSave.Enabled = false;
         btnProfileLocalCancel.Enabled = false;

         atProfileLocalName.SelectedNode = currentSelected;

         sbc = SaveButtonControl.NOTHING;

         ChangeProfileTabReadonly(true);
      }

      /// <summary>
      /// Collects the field text unparsed, plus the four combo states, and sends them to
      /// SQLiteHelper. In the combos, only the exact text ON counts as enabled. With EDITTESTPOINT,
      /// the profile GUID comes from the parent node and the test point from this node's DataKey.
      /// With EDITLEVEL2, the overload without a test-point ID is called with the profile node's
      /// GUID. When sbc is NOTHING, nothing is written, but the form is still locked again.
      /// </summary>
      private void btnProfileLocalSave_Click(object sender, EventArgs e)
      {
         string emissivity = txtProfileLocalEmissivity.Text;
         string transCompPara = txtProfileLocalTransCompPara.Text; ;
         string backCompPara = txtProfileLocalBackCompPara.Text; ;
         string highAlarmTemp = txtProfileLocalHighAlarmTemp.Text; ;
         string lowAlarmTemp = txtProfileLocalLowAlarmTemp.Text; ;

         bool transCompEnable = CheckCboReturnOnOFF(cboProfileLocalTransCompEnable);
         bool backCompEnable = CheckCboReturnOnOFF(cboProfileLocalBackCompEnable);
         bool highAlarmEnable = CheckCboReturnOnOFF(cboProfileLocalHighAlarmEnable);
         bool lowAlarmEnable = CheckCboReturnOnOFF(cboProfileLocalLowAlarmEnable);

         if (sbc == SaveButtonControl.EDITTESTPOINT)
         {
            // The parent carries the profile GUID in DataKeyString and this node carries the
            // test-point ID in DataKey, both set when the tree was expanded.
            string profileGuid = atProfileLocalName.SelectedNode.Parent.DataKeyString;
            int tpid = System.Convert.ToInt32(atProfileLocalName.SelectedNode.DataKey);
            Seltenor.Helper.SQLiteHelper.UpdateProfileToDB(profileGuid, tpid, emissivity, transCompPara, backCompPara,
                                              highAlarmTemp, lowAlarmTemp, transCompEnable, backCompEnable,
                                              highAlarmEnable, lowAlarmEnable);
         }

         if (sbc == SaveButtonControl.EDITLEVEL2)
         {
            string profileGuid = atProfileLocalName.SelectedNode.DataKeyString;
            Seltenor.Helper.SQLiteHelper.UpdateProfileToDB(profileGuid, emissivity, transCompPara, backCompPara,
                                              highAlarmTemp, lowAlarmTemp, transCompEnable, backCompEnable,
                                              highAlarmEnable, lowAlarmEnable);
         }

         sbc = SaveButtonControl.NOTHING;
         btnProfileLocalSave.Enabled = false;
         btnProfileLocalCancel.Enabled = false;

         ChangeProfileTabReadonly(true);
      }

      /// <summary>
      /// Rebuilds the top level of the local tree from the distinct level-1 names in the database.
      /// Each node's DataKeyString is its own text, which atProfileLocalName_AfterExpand passes on
      /// to look up the level-2 names.
      /// </summary>
      private void RefreshProfileLocalTreeRoot()
      {
         System.Data.DataTable dtLevel1 = Seltenor.Helper.SQLiteHelper.ReturnUniqueProfileLevel1Name();
         atProfileLocalName.Nodes.Clear();
         foreach (System.Data.DataRow row in dtLevel1.Rows)
         {
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            node.FullRowBackground = true;
            node.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            // Styles are taken by index from tvStyleTemplate; reordering its styles in the
            // designer changes the look of every tree built in this form.
            node.Style = tvStyleTemplate.Styles[1];
            node.StyleSelected = tvStyleTemplate.Styles[1];
            node.Text = row["Level1"].ToString();
            node.DataKeyString = node.Text;
            atProfileLocalName.Nodes.Add(node);
         }
      }

      /// <summary>
      /// Fills children each time a node is expanded, clearing them first so repeated expansion
      /// does not add duplicates. Level 0 nodes get their level-2 names, keyed by profile GUID in
      /// DataKeyString. Level 1 nodes get their test points, keyed by the ID as a decimal in
      /// DataKey and as text in DataKeyString. Test-point nodes hide the expand sign because
      /// nothing is loaded below them.
      /// </summary>
      private void atProfileLocalName_AfterExpand(object sender, AdvTreeNodeEventArgs e)
      {
         if (e.Node != null)
         {
            int level = e.Node.Level;

            if (level == 0)
            {
               System.Data.DataTable dtLevel2 = Seltenor.Helper.SQLiteHelper.ReturnUniqueProfileLevel2Names(e.Node.DataKeyString);
               e.Node.Nodes.Clear();

               foreach (System.Data.DataRow row in dtLevel2.Rows)
               {
                  DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                  node.FullRowBackground = true;
                  node.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                  node.Style = tvStyleTemplate.Styles[2];
                  node.StyleSelected = tvStyleTemplate.Styles[0];
                  node.Text = row["Level2"].ToString();
                  node.DataKeyString = row["GUID"].ToString();
                  e.Node.Nodes.Add(node);
               }
            }

            if (level == 1)
            {
               System.Data.DataTable dtTestPointID = Seltenor.Helper.SQLiteHelper.ReturnProfileTestPoint(e.Node.DataKeyString);
               e.Node.Nodes.Clear();

               foreach (System.Data.DataRow row in dtTestPointID.Rows)
               {
                  DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                  node.FullRowBackground = true;
                  node.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
                  node.Style = tvStyleTemplate.Styles[2];
                  node.StyleSelected = tvStyleTemplate.Styles[0];
                  // Node text is the localized g056 prefix followed by the ID; this tree reads the
                  // ID back from DataKey, not from the text.
                  node.Text = Program.RM.GetString("g056") + row["TestPointID"].ToString();
                  node.DataKey = System.Convert.ToDecimal(row["TestPointID"]);
                  node.DataKeyString = node.DataKey.ToString();
                  e.Node.Nodes.Add(node);
               }
            }
         }
      }

      /// <summary>
      /// Shows the stored settings of the clicked node. For a profile (level 1), the fields show
      /// the first test point's values and the value grid is emptied. For a test point (level 2),
      /// they show that point's values, indexed at ID minus 1 because IDs start at 1, and the grid
      /// lists its stored readings. Root nodes change nothing.
      /// </summary>
      private void atProfileLocalName_NodeClick(object sender, TreeNodeMouseEventArgs e)
      {
         if (e.Node.Level == 1)
         {
            string guidid = e.Node.DataKeyString;
            Seltenor.DB.Profile dbProfile = Seltenor.Helper.SQLiteHelper.ReturnProfile(guidid);

            //show param on group box
            txtProfileLocalLevel1.Text = dbProfile.Level1;
            txtProfileLocalLevel2.Text = dbProfile.Level2;
            txtProfileLocalTestPoint.Text = dbProfile.TestPoint.ToString();
            txtProfileLocalUnitType.Text = dbProfile.UnitType.ToString();

            txtProfileLocalEmissivity.Text = dbProfile.ProfilePoints[0].DisplayEmissivity.ToString();
            txtProfileLocalTransCompPara.Text = dbProfile.ProfilePoints[0].DisplayTransmittanceCompensation;
            txtProfileLocalBackCompPara.Text = dbProfile.ProfilePoints[0].BackgroundCompensationParameters.ToString();
            txtProfileLocalHighAlarmTemp.Text = dbProfile.ProfilePoints[0].HighAlarmTemperature.ToString();
            txtProfileLocalLowAlarmTemp.Text = dbProfile.ProfilePoints[0].LowAlarmTemperature.ToString();

            cboProfileLocalTransCompEnable.Text = ReturnComboText(dbProfile.ProfilePoints[0].TransmittanceCompensationEnable);
            cboProfileLocalBackCompEnable.Text = ReturnComboText(dbProfile.ProfilePoints[0].BackgroundCompensationEnabled);
            cboProfileLocalHighAlarmEnable.Text = ReturnComboText(dbProfile.ProfilePoints[0].HighAlarmEnable);
            cboProfileLocalLowAlarmEnable.Text = ReturnComboText(dbProfile.ProfilePoints[0].LowAlarmEnable);

            // DataKey is replaced by the loaded Profile, while DataKeyString keeps the GUID that
            // Save and Delete read.
            e.Node.DataKey = dbProfile;
            e.Node.DataKeyString = guidid;

            dgProfileLocal.AutoGenerateColumns = false;
            dgProfileLocal.DataSource = null;
         }

         if (e.Node.Level == 2)
         {
            string guidid = e.Node.Parent.DataKeyString;
            int testPoint = System.Convert.ToInt32(e.Node.DataKeyString);

            Seltenor.DB.Profile dbProfile = Seltenor.Helper.SQLiteHelper.ReturnProfile(guidid);

            //show param on group box
            txtProfileLocalLevel1.Text = dbProfile.Level1;
            txtProfileLocalLevel2.Text = dbProfile.Level2;
            txtProfileLocalUnitType.Text = dbProfile.UnitType.ToString();
            txtProfileLocalTestPoint.Text = e.Node.DataKeyString;

            txtProfileLocalEmissivity.Text = dbProfile.ProfilePoints[testPoint - 1].DisplayEmissivity.ToString();
            txtProfileLocalTransCompPara.Text = dbProfile.ProfilePoints[testPoint - 1].DisplayTransmittanceCompensation;
            txtProfileLocalBackCompPara.Text = dbProfile.ProfilePoints[testPoint - 1].DisplayBackgroundCompensation;
            txtProfileLocalHighAlarmTemp.Text = dbProfile.ProfilePoints[testPoint - 1].DisplayHighAlarm;
            txtProfileLocalLowAlarmTemp.Text = dbProfile.ProfilePoints[testPoint - 1].DisplayLowAlarm;

            cboProfileLocalTransCompEnable.Text = ReturnComboText(dbProfile.ProfilePoints[testPoint - 1].TransmittanceCompensationEnable);
            cboProfileLocalBackCompEnable.Text = ReturnComboText(dbProfile.ProfilePoints[testPoint - 1].BackgroundCompensationEnabled);
            cboProfileLocalHighAlarmEnable.Text = ReturnComboText(dbProfile.ProfilePoints[testPoint - 1].HighAlarmEnable);
            cboProfileLocalLowAlarmEnable.Text = ReturnComboText(dbProfile.ProfilePoints[testPoint - 1].LowAlarmEnable);

            DataTable data = Seltenor.Helper.SQLiteHelper.GetTestPointValues(guidid, testPoint);
            dgProfileLocal.AutoGenerateColumns = false;
            dgProfileLocal.DataSource = data;
         }
      }

      /// <summary>
      /// Maps a stored flag to the combo text that CheckCboReturnOnOFF reads back.
      /// </summary>
      private string ReturnComboText(bool value)
      {
         if (value)
         {
            return "ON";
         }
         else
         {
            return "OFF";
         }
      }

      /// <summary>
      /// Only the exact text ON gives true; OFF, empty text or any other spelling gives false.
      /// </summary>
      private bool CheckCboReturnOnOFF(System.Windows.Forms.ComboBox cbo)
      {
         if (cbo.Text.Equals("ON"))
         {
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Text equal to OFF yields OFF. Otherwise, SelectedText equal to LEVEL1 yields LEVEL1, and
      /// every other case, empty included, yields LEVEL2.
      /// </summary>
      private BackLightLevel CheckBacklightStatusSetting(System.Windows.Forms.ComboBox cbo)
      {
         if (cbo.Text == "OFF")
         {
            return BackLightLevel.OFF;
         }
         else if (cbo.SelectedText == "LEVEL1")
         {
            return BackLightLevel.LEVEL1;
         }
         else
         {
            return BackLightLevel.LEVEL2;
         }
      }

      /// <summary>
      /// Writes every stored reading of the selected profile (tree level 1) to a CSV file. After a
      /// localized header line comes one row per reading with fifteen columns: level names, test
      /// point, temperature, unit, read time, emissivity, and the compensation and alarm settings
      /// of that reading's test point. Cancel in the dialog writes nothing, and afterwards the
      /// folder holding the file is opened.
      /// </summary>
      private void btnProfileLocalExport_Click(object sender, EventArgs e)
      {
         if (atProfileLocalName.SelectedNode == null)
         {
            return;
         }

         if (atProfileLocalName.SelectedNode.Level == 1)
         {
            string guid = atProfileLocalName.SelectedNode.DataKeyString;
            Seltenor.DB.Profile dbProfile = Seltenor.Helper.SQLiteHelper.ReturnProfile(guid);


            string fileName = "";
            SFD.FileName = "";
            SFD.Filter = "*.CSV|*.CSV";
            if (SFD.ShowDialog() == DialogResult.OK)
            {
               fileName = SFD.FileName;
            }
            else
            {
               return;
            }

            // Create and Write the CSV file that receives your exported data.
            using (StreamWriter output = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
            {
               output.WriteLine(Program.RM.GetString("g192"));

               string level1 = dbProfile.Level1;
               string level2 = dbProfile.Level2;

               string tempNumStr;
               string tempTemp;
               string tempTempType;
               string tempReadtime;
               string tempEmiss;
               string tempTrans;
               string tempTransEn;
               string tempBackComp;
               string tempBackCompEn;
               string tempHighAlarm;
               string tempHighAlarmEn;
               string tempLowAlarm;
               string tempLowAlarmEn;

               // Each test point adds one row per stored value. A point without stored readings
               // adds no row, so its settings do not appear in the file.
               foreach (Seltenor.DB.ProfileTestPoint tp in dbProfile.ProfilePoints)
               {
                  tempTransEn = tp.TransmittanceCompensationEnable.ToString();
                  tempTrans = tp.DisplayTransmittanceCompensation;

                  tempBackCompEn = tp.BackgroundCompensationEnabled.ToString();
                  tempBackComp = tp.DisplayBackgroundCompensation;

                  tempHighAlarm = tp.DisplayHighAlarm;
                  tempHighAlarmEn = tp.HighAlarmEnable.ToString();

                  tempLowAlarm = tp.DisplayLowAlarm;
                  tempLowAlarmEn = tp.LowAlarmEnable.ToString();

                  foreach (ProfileTestPointValue tpv in tp.ProfilePointValue)
                  {
                     tempNumStr = tpv.TestPointID.ToString();
                     // Temperature uses the invariant culture, so a culture with a comma decimal
                     // separator cannot split the value across CSV columns.
                     tempTemp = tpv.Temperature.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                     tempReadtime = tpv.ReadTime;
                     tempEmiss = tpv.DisplayEmissivity;
                     tempTempType = tpv.TemperatureUnit.ToString();

                     output.WriteLine(level1 + "," + level2 + "," + tempNumStr + "," + tempTemp + "," + tempTempType
                        + "," + tempReadtime + "," + tempEmiss + "," +
                        tempTransEn + "," + tempTrans + "," + tempBackCompEn + "," + tempBackComp + "," +
                        tempHighAlarm + "," + tempHighAlarmEn + "," + tempLowAlarm + "," + tempLowAlarmEn);
                  }

                  // The writer is flushed once per test point rather than once per row.
                  output.Flush();
               }
            }

            // Process.Start on a directory path opens that folder through the shell.
            System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName));
         }
         else
         {
            MessageBox.Show(Program.RM.GetString("g163")); //Please select profile
         }
      }

      /// <summary>
      /// Removes the selected profile from the device after confirmation, then mirrors the change
      /// in the tree. The Profile stored in the node supplies the level-1 and level-2 pair sent
      /// with $PO. In the tree, level 0 removes the whole group, each of its profiles deleted with
      /// its own $PO, level 1 removes that profile, and level 2 removes its parent profile.
      /// Nothing happens when disconnected or when no node is selected.
      /// </summary>
      private void btnDeviceDeleteProfile_Click(object sender, EventArgs e)
      {
         string strReceive = "";
         if (KCommon.Connected && atProfileDevice.SelectedNode != null)//Connected
         {
            if (MessageBox.Show(Program.RM.GetString("g007"), lblTitle.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)//Do you want to delete profile from the device
            {
               Seltenor.DB.Profile dbp = (Seltenor.DB.Profile)atProfileDevice.SelectedNode.DataKey;

               string strCmd = "$PO" + dbp.Level1 + "#" + dbp.Level2;
               Program.SendDataX(strCmd, ref strReceive);

               if (atProfileDevice.SelectedNode.Level == 0)
               {
                  // The group's DataKey is its first profile; the group's other profiles go too.
                  foreach (DevComponents.AdvTree.Node node in atProfileDevice.SelectedNode.Nodes)
                  {
                     Seltenor.DB.Profile other = (Seltenor.DB.Profile)node.DataKey;
                     if (other != dbp)
                     {
                        Program.SendDataX("$PO" + other.Level1 + "#" + other.Level2, ref strReceive);
                     }
                  }
                  atProfileDevice.Nodes.Remove(atProfileDevice.SelectedNode);
               }
               else if (atProfileDevice.SelectedNode.Level == 1)
               {
                  atProfileDevice.SelectedNode.Parent.Nodes.Remove(atProfileDevice.SelectedNode);
               }
               else if (atProfileDevice.SelectedNode.Level == 2)
               {
                  atProfileDevice.SelectedNode.Parent.Parent.Nodes.Remove(atProfileDevice.SelectedNode.Parent);
               }

               // Any level-1 group left without profiles is then dropped. The loop runs backwards
               // so that RemoveAt does not shift nodes that are still to be checked.
               for (int i = atProfileDevice.Nodes.Count - 1; i >= 0; i--)
               {
                  if (atProfileDevice.Nodes[i].Nodes.Count == 0)
                  {
                     atProfileDevice.Nodes.RemoveAt(i);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Saves the Profile held by the selected device-tree node to the local database. Every node
      /// level carries that object, so importing from a test-point node imports its whole profile.
      /// No connection is needed because the data was already downloaded.
      /// </summary>
      private void btnDeviceProfileImport_Click(object sender, EventArgs e)
      {
         if (atProfileDevice.SelectedNode != null)
         {
            Seltenor.DB.Profile dbp = (Seltenor.DB.Profile)atProfileDevice.SelectedNode.DataKey;
            Seltenor.Helper.SQLiteHelper.ImportProfileToDB(dbp);
         }
      }

      //get profiles from device and save to db
      private void bwProfile_DoWork(object sender, DoWorkEventArgs e)
      {
         // Reads num profiles from the device on the worker thread and reports each one, fully
         // built, to bwProfile_ProgressChanged. For profile i it sends $Pl plus i and then ?PC. A
         // reply such as PCname1#name2#3 has its prefix removed and is split on #, giving the two
         // level names and a test-point count of 3. A reply without # skips that index. Each test
         // point is then selected with $PX and queried field by field, and every reply is parsed
         // before the next command overwrites strReceive.
         string strCmd = "";
         string strReceive = "";
         string tempStr;
         Seltenor.DB.TemperatureRecord tempRecord;

         if (Program.DisplayUnit == UnitType.F)
         {
            Program.SendData("$CUF");
         }
         else
         {
            Program.SendData("$CUC");
         }

         System.Threading.Thread.Sleep(120);

         int num = System.Convert.ToInt32(e.Argument); //weather got the number of profile

         for (int i = 1; i <= num; i++)
         {
            strCmd = "$Pl" + i.ToString();
            Program.SendDataX(strCmd, ref strReceive);

            strCmd = "?PC";
            Program.SendDataX(strCmd, ref strReceive);

            if (strReceive.Contains("#"))
            {
               Seltenor.DB.Profile profile = new Seltenor.DB.Profile();
               strReceive = strReceive.Replace("PC", "").Trim();

               string[] items = strReceive.Split('#');
               profile.Level1 = items[0];
               profile.Level2 = items[1];
               profile.TestPoint = System.Convert.ToInt32(items[2]);
               // A new GUID is created on every download, so it identifies this downloaded copy,
               // not the profile on the device.
               profile.ProfileGUID = KCommon.CreateGUID();


               for (int j = 1; j <= profile.TestPoint; j++)
               {
                  strCmd = "$PX" + profile.Level1 + "#" + profile.Level2 + "#" + j;
                  Program.SendDataX(strCmd, ref strReceive);


                  Seltenor.DB.ProfileTestPoint tp = new Seltenor.DB.ProfileTestPoint();
                  tp.ProfileID = profile.ProfileGUID;
                  tp.TestPointID = j;

                  //Emissivity
                  strCmd = "?PE";
                  Program.SendDataX(strCmd, ref strReceive);
                  // The raw value is kept, and the display text divides it by 1000 with two
                  // decimals; for example, 950 is shown as 0.95.
                  tp.Emissivity = System.Convert.ToDouble(strReceive.Replace("PE", "").Trim());
                  tp.DisplayEmissivity = (tp.Emissivity / 1000).ToString("0.00");

                  //T
                  strCmd = "?Pt";
                  Program.SendDataX(strCmd, ref strReceive);
                  tp.TransmittanceCompensationParameters = System.Convert.ToDouble(strReceive.Replace("Pt", "").Trim());
                  //t
                  strCmd = "?pt";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("pt", "").Trim();
                  // Only a reply of exactly T, once the prefix is removed and the text trimmed,
                  // counts as enabled; the other flags below follow the same rule.
                  if (tempStr.Equals("T"))
                  {
                     tp.TransmittanceCompensationEnable = true;
                  }
                  else
                  {
                     tp.TransmittanceCompensationEnable = false;
                  }
                  // The display text divides by 10 and appends a percent sign, so 850 becomes 85%
                  // and 855 becomes 85.5%.
                  tp.DisplayTransmittanceCompensation = (tp.TransmittanceCompensationParameters / 10).ToString() + "%";

                  //B
                  strCmd = "?PB";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("PB", "").Trim();
                  tp.DisplayBackgroundCompensation = tempStr;
                  // The trimmed reply is kept for display and also parsed by
                  // KCommon.GetReadingFromString into a number, which is stored as the parameter.
                  tempRecord = KCommon.GetReadingFromString(tempStr);
                  tp.BackgroundCompensationParameters = tempRecord.Temperature;


                  //b
                  strCmd = "?pB";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("pB", "").Trim();
                  if (tempStr.Equals("T"))
                  {
                     tp.BackgroundCompensationEnabled = true;
                  }
                  else
                  {
                     tp.BackgroundCompensationEnabled = false;
                  }

                  //H
                  strCmd = "?PH";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("PH", "").Trim();
                  tp.DisplayHighAlarm = tempStr;

                  tempRecord = KCommon.GetReadingFromString(tempStr);
                  tp.HighAlarmTemperature = tempRecord.Temperature;

                  // The profile's unit comes from the high-alarm reading and is overwritten for
                  // every test point, so the last point decides it.
                  profile.UnitType = tempRecord.TemperatureType;

                  //h
                  strCmd = "?pH";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("pH", "").Trim();
                  if (tempStr.Equals("T"))
                  {
                     tp.HighAlarmEnable = true;
                  }
                  else
                  {
                     tp.HighAlarmEnable = false;
                  }

                  //g
                  strCmd = "?Pg";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("Pg", "").Trim();
                  tp.DisplayLowAlarm = tempStr;
                  tempRecord = KCommon.GetReadingFromString(tempStr);
                  tp.LowAlarmTemperature = tempRecord.Temperature;

                  //g
                  strCmd = "?pg";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("pg", "").Trim();
                  if (tempStr.Equals("T"))
                  {
                     tp.LowAlarmEnable = true;
                  }
                  else
                  {
                     tp.LowAlarmEnable = false;
                  }


                  // Each test point gets at most one stored value from the queries that follow.
                  Seltenor.DB.ProfileTestPointValue tpv = new Seltenor.DB.ProfileTestPointValue();
                  tpv.ProfileGUID = profile.ProfileGUID;
                  tpv.TestPointID = j;


                  //Pc
                  strCmd = "?Pc";
                  Program.SendDataX(strCmd, ref strReceive);

                  tempStr = strReceive.Replace("Pc", "");
                  // When the ?Pc reply contains 8191, the point was never measured: no date,
                  // temperature or status is queried, and its entry keeps a null ReadDate.
                  if (!tempStr.Contains("8191"))
                  {
                     tpv.ReadTime = tempStr.Trim();

                     //Pd
                     strCmd = "?Pd";
                     Program.SendDataX(strCmd, ref strReceive);
                     tpv.ReadDate = strReceive.Replace("Pd", "").Trim();
                     //PT
                     strCmd = "?PT";
                     Program.SendDataX(strCmd, ref strReceive);
                     tempStr = strReceive.Replace("PT", "").Trim();

                     // A dashed reading is stored as the connected model's lowest temperature in
                     // the profile's unit, with status invalid and the dashes kept for display.
                     // The ?pT status query is sent only for readings that parsed.
                     if (tempStr.Contains("----.-"))
                     {
                        if (profile.UnitType == UnitType.C)
                        {
                           tpv.Temperature = Program.LowestTempC;
                           tpv.TemperatureStatus = "invalid";
                           tpv.DisplayTemperature = "----.-C";
                        }
                        else
                        {
                           tpv.Temperature = Program.LowestTempF;
                           tpv.TemperatureStatus = "invalid";
                           tpv.DisplayTemperature = "----.-F";
                        }
                     }
                     else
                     {
                        TemperatureRecord tr = KCommon.GetReadingFromString(tempStr);
                        tpv.Temperature = tr.Temperature;
                        // The display text is rebuilt from the parsed number and unit rather than
                        // copied from the reply.
                        tpv.DisplayTemperature = tr.Temperature.ToString() + tr.TemperatureType.ToString();

                        //cT0
                        strCmd = "?pT";
                        Program.SendDataX(strCmd, ref strReceive);
                        tpv.TemperatureStatus = strReceive.Trim();
                     }
                  }
                  tp.ProfilePointValue.Add(tpv);

                  profile.ProfilePoints.Add(tp);
               }

               // The whole Profile travels as UserState, and the next index builds a fresh Profile
               // object, so the reported object is not changed afterwards.
               bwProfile.ReportProgress(i, profile);
            }
         }
      }

      /// <summary>
      /// Adds one downloaded profile to the device tree on the UI thread. Profiles that share a
      /// level-1 name are grouped under one top node found by Level1Exist; a new top node stores
      /// the first such profile as its DataKey. The profile node and each test-point leaf also
      /// store the Profile, so a click, delete or import at any level can cast DataKey back to it.
      /// </summary>
      private void bwProfile_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         Seltenor.DB.Profile profile = (Seltenor.DB.Profile)e.UserState;

         tpProgress.Value = e.ProgressPercentage;

         DevComponents.AdvTree.Node nodePar1 = Level1Exist(profile.Level1);
         if (nodePar1 == null)
         {
            DevComponents.AdvTree.Node nodeChild1 = new DevComponents.AdvTree.Node();
            nodeChild1.FullRowBackground = true;
            nodeChild1.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            nodeChild1.Style = tvStyleTemplate.Styles[2];
            nodeChild1.StyleSelected = tvStyleTemplate.Styles[0];
            nodeChild1.Text = profile.Level1;
            nodeChild1.DataKey = profile;
            this.atProfileDevice.Nodes.Add(nodeChild1);

            nodePar1 = nodeChild1;
         }

         DevComponents.AdvTree.Node nodePar2 = new DevComponents.AdvTree.Node();
         nodePar2.FullRowBackground = true;
         nodePar2.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
         nodePar2.Style = tvStyleTemplate.Styles[2];
         nodePar2.StyleSelected = tvStyleTemplate.Styles[0];
         nodePar2.Text = profile.Level2;
         nodePar2.DataKey = profile;
         nodePar1.Nodes.Add(nodePar2);

         foreach (Seltenor.DB.ProfileTestPoint tpv in profile.ProfilePoints)
         {
            DevComponents.AdvTree.Node nodeChild = new DevComponents.AdvTree.Node();
            nodeChild.FullRowBackground = true;
            nodeChild.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            nodeChild.Style = tvStyleTemplate.Styles[2];
            nodeChild.StyleSelected = tvStyleTemplate.Styles[0];
            // Leaf text is the localized g056 prefix followed by the point number;
            // atProfileDevice_NodeClick parses the number back out of this text.
            nodeChild.Text = Program.RM.GetString("g056") + tpv.TestPointID.ToString();
            nodeChild.DataKey = profile;
            nodePar2.Nodes.Add(nodeChild);
         }
      }

      /// <summary>
      /// Finds a top-level node by exact text, or returns null when the tree is empty or nothing
      /// matches.
      /// </summary>
      private DevComponents.AdvTree.Node Level1Exist(string level1)
      {
         if (this.atProfileDevice.Nodes.Count == 0)
         {
            return null;
         }

         foreach (DevComponents.AdvTree.Node node in this.atProfileDevice.Nodes)
         {
            if (node.Level == 0 && node.Text == level1)
            {
               return node;
            }
         }
         return null;
      }

      /// <summary>
      /// Shows the completion message, re-enables the download button and hides the shared progress
      /// bar.
      /// </summary>
      private void bwProfile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         MessageBox.Show(Program.RM.GetString("g023"));
         btnProfileDeviceDownload.Enabled = true;
         tpProgress.Visible = false;
      }

      /// <summary>
      /// Downloads all profiles from the device. The tree is cleared first, and ?Pn returns the
      /// count; for example, Pn3 gives 3. The worker starts only for a positive count, and an
      /// unparsable reply counts as zero and shows the no-profiles message. The button stays
      /// disabled while the worker runs, and nothing happens when disconnected.
      /// </summary>
      private void btnProfileDeviceDownload_Click(object sender, EventArgs e)
      {
         if (KCommon.Connected)
         {
            if (RefusedWhileMeasuring())
            {
               return;
            }

            btnProfileDeviceDownload.Enabled = false;

            atProfileDevice.Nodes.Clear();

            bool result = true;
            string strReceive = "";
            string strCmd = "?Pn";
            result = Program.SendDataX(strCmd, ref strReceive);
            if (!result)
            {
               MessageBox.Show(Program.RM.GetString("g164"));//"There is error with downloading profiles!"
               btnProfileDeviceDownload.Enabled = true;
               return;
            }

            strReceive = strReceive.Replace("Pn", "").Trim();
            int num = 0;
            int.TryParse(strReceive, out num);

            if (num > 0)
            {
               tpProgress.Value = 0;
               tpProgress.Maximum = num;
               tpProgress.Visible = true;

               // Start the asynchronous operation.
               bwProfile.RunWorkerAsync(num);
            }
            else
            {
               MessageBox.Show(Program.RM.GetString("g165"));//"There is no profiles on device!"
               btnProfileDeviceDownload.Enabled = true;
            }
         }
      }

      /// <summary>
      /// Shows the Profile held by the clicked device-tree node. Group and profile nodes (levels 0
      /// and 1) show the names, point count and unit, and blank the per-point fields. A test-point
      /// leaf (level 2) shows that point's settings. The point number is read from the leaf text
      /// after its first three characters, so it depends on the g056 prefix being exactly three
      /// characters long. The grid always lists all points of the profile.
      /// </summary>
      private void atProfileDevice_NodeClick(object sender, TreeNodeMouseEventArgs e)
      {
         Seltenor.DB.Profile dbProfile = (Seltenor.DB.Profile)e.Node.DataKey;

         //0 is leve1
         //1 is leve2
         if (e.Node.Level == 0 || e.Node.Level == 1)
         {
            txtProfileDeviceLevel1.Text = dbProfile.Level1;
            txtProfileDeviceLevel2.Text = dbProfile.Level2;
            txtProfileDeviceTestPoint.Text = dbProfile.TestPoint.ToString();
            txtProfileDeviceUnitType.Text = dbProfile.UnitType.ToString();
            txtProfileDeviceTransCompPara.Text = "";
            txtProfileDeviceTransCompEnable.Text = "";
            txtProfileDeviceBackCompPara.Text = "";
            txtProfileDeviceBackCompEnable.Text = "";
            txtProfileDeviceHighAlarmTemp.Text = "";
            txtProfileDeviceHighAlarmEnable.Text = "";
            txtProfileDeviceLowAlarmTemp.Text = "";
            txtProfileDeviceLowAlarmEnable.Text = "";
         }

         if (e.Node.Level == 2)
         {
            txtProfileDeviceLevel1.Text = dbProfile.Level1;
            txtProfileDeviceLevel2.Text = dbProfile.Level2;
            txtProfileDeviceTestPoint.Text = dbProfile.TestPoint.ToString();


            int tp = System.Convert.ToInt32(e.Node.Text.Substring(3));

            txtProfileDeviceTransCompPara.Text = dbProfile.ProfilePoints[tp - 1].DisplayTransmittanceCompensation;
            txtProfileDeviceTransCompEnable.Text = (dbProfile.ProfilePoints[tp - 1].TransmittanceCompensationEnable).ToString();
            txtProfileDeviceBackCompPara.Text = dbProfile.ProfilePoints[tp - 1].DisplayBackgroundCompensation;
            txtProfileDeviceBackCompEnable.Text = (dbProfile.ProfilePoints[tp - 1].BackgroundCompensationEnabled).ToString();
            txtProfileDeviceHighAlarmTemp.Text = dbProfile.ProfilePoints[tp - 1].DisplayHighAlarm;
            txtProfileDeviceHighAlarmEnable.Text = (dbProfile.ProfilePoints[tp - 1].HighAlarmEnable).ToString();
            txtProfileDeviceLowAlarmTemp.Text = dbProfile.ProfilePoints[tp - 1].DisplayLowAlarm;
            txtProfileDeviceLowAlarmEnable.Text = (dbProfile.ProfilePoints[tp - 1].LowAlarmEnable).ToString();
            txtProfileDeviceUnitType.Text = (dbProfile.UnitType).ToString();
         }
         dgProfileDevice.DataSource = dbProfile.ReturnProfilePointsTable();
      }

      /// <summary>
      /// Switches the display unit to Celsius. The check marks change even when C was already
      /// active; only a real change saves the setting and offers a restart. Declining the restart
      /// still leaves Program.DisplayUnit changed, so device workers started later in this session
      /// already send $CUC.
      /// </summary>
      private void cToolStripMenuItem_Click(object sender, EventArgs e)
      {
         fToolStripMenuItem.Checked = false;
         cToolStripMenuItem.Checked = true;
         if (Program.DisplayUnit != UnitType.C)
         {
            Program.DisplayUnit = UnitType.C;

            Settings.Default["DisplayUnit"] = "C";
            Settings.Default.Save();

            if (System.Windows.Forms.MessageBox.Show(Program.RM.GetString("g252"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               Application.Restart();
            }
         }
      }

      /// <summary>
      /// Fahrenheit counterpart of cToolStripMenuItem_Click; it saves F, and workers started
      /// afterwards send $CUF.
      /// </summary>
      private void fToolStripMenuItem_Click(object sender, EventArgs e)
      {
         cToolStripMenuItem.Checked = false;
         fToolStripMenuItem.Checked = true;
         if (Program.DisplayUnit != UnitType.F)
         {
            Program.DisplayUnit = UnitType.F;

            Settings.Default["DisplayUnit"] = "F";
            Settings.Default.Save();

            if (System.Windows.Forms.MessageBox.Show(Program.RM.GetString("g252"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               Application.Restart();
            }
         }
      }

      /// Common Control operaiton
      //common controls
      //once conencts port
      private void connectToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Opens the connection dialog, and on OK initializes the session in a fixed order. The
         // serial number is taken from Program.latestReading 500 ms after ?Cs is sent, so it
         // depends on the reply arriving within that wait. The model's temperature limits are then
         // loaded from the database and copied into Program. The workers use them when they
         // substitute a lowest temperature for invalid readings.
         Program.log.WriteOperation("Connect Menu Click");

         FormConnectForm fcf = new FormConnectForm();
         fcf.StartPosition = FormStartPosition.CenterParent;


         if (fcf.ShowDialog(this) == DialogResult.OK)
         {
            Program.log.WriteInfo("Port Open OK, and connection form is closed!");

            StripStatusLabelConnection.Text = Program.RM.GetString("g022");
            KCommon.Connected = true;
            disconnectToolStripMenuItem.Enabled = true;
            connectToolStripMenuItem.Enabled = false;

            Program.SendData("?Cs");
            Thread.Sleep(500);

            Program.GrampusMeterSN = Program.latestReading.Trim().Replace("Cs", "");

            Seltenor.DB.ModelInfo model = Seltenor.Helper.SQLiteHelper.GetModelInfo(Program.GrampusModelName);
            Program.HighestTempC = model.HighestTempC;
            Program.LowestTempC = model.LowestTempC;
            Program.HighestTempF = model.HighestTempF;
            Program.LowestTempF = model.LowestTempF;

            // The warning bands depend only on whether the model's lowest Celsius limit equals
            // 691: if it does, the first set of values is used; otherwise the second. Each branch
            // sets the Celsius and Fahrenheit values together, so they should be changed in pairs.
            if (Program.LowestTempC == 691)
            {
               Program.LowWarningC = 700;
               Program.HighWarningC = 3000;
               Program.LowWarningF = 1292;
               Program.HighWarningF = 5432;
            }
            else
            {
               Program.LowWarningC = 400;
               Program.HighWarningC = 2000;
               Program.LowWarningF = 752;
               Program.HighWarningF = 3632;
            }

            // Each successful connection is recorded in the database with the model and serial
            // number, and the status line shows both.
            Seltenor.Helper.SQLiteHelper.AddConnectionHistory(model, Program.GrampusMeterSN);
            lblModel.Text = String.Format(Program.RM.GetString("g074"), model.ModelName, Program.GrampusMeterSN);
            // A real connection ends simulation mode.
            simulateRun = false;
         }
      }

      private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Closes and releases the serial port, if there is one, then resets the connection flag,
         // the menus and the status text. An exception of the port calls is logged, and the resets
         // still run.
         try
         {
            simulateRun = false;

            if (Program.CurrentPort != null && Program.CurrentPort.IsOpen)
            {
               Program.CurrentPort.Close();
            }

            Program.CurrentPort?.Dispose();  //if port is open, disposed throw exception
         }
         catch (Exception ex)
         {
            Program.log.Write(ex.ToString());
         }
         finally
         {
            Program.CurrentPort = null;

            KCommon.Connected = false;
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;

            StripStatusLabelConnection.Text = Program.RM.GetString("g039");
         }
      }



      private void debugToolStripMenuItem_Click(object sender, EventArgs e)
      {
         FormDebuger fd = new FormDebuger();
         fd.ShowDialog();
      }

      //close form
      private void exitToolStripMenuItem_Click(object sender, EventArgs e)
      {
         Application.Exit();
      }

      //switch to different main panel
      private void basicToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // The index must match the tab order set in the designer; the four menu handlers here
         // hard-code 0 to 3.
         superTabControlMain.SelectedTabIndex = 1;
      }

      private void realToolStripMenuItem_Click(object sender, EventArgs e)
      {
         superTabControlMain.SelectedTabIndex = 0;
      }

      private void trendToolStripMenuItem_Click(object sender, EventArgs e)
      {
         superTabControlMain.SelectedTabIndex = 2;
      }

      private void profileToolStripMenuItem_Click(object sender, EventArgs e)
      {
         superTabControlMain.SelectedTabIndex = 3;
      }

      private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Opens the help file for the current culture: only zh-cn gets the Chinese file, and
         // every other culture gets the English one. If starting the file throws, Program.HelpPath
         // is opened instead, and an exception from that second call is not caught.
         if (Program.CultureName == "zh-cn")
         {
            try
            {
               System.Diagnostics.Process.Start(Program.HelpFileZhCn);
            }
            catch (Exception)
            {
               System.Diagnostics.Process.Start(Program.HelpPath);
            }
         }
         else
         {
            try
            {
               System.Diagnostics.Process.Start(Program.HelpFileEnUs);
            }
            catch (Exception)
            {
               System.Diagnostics.Process.Start(Program.HelpPath);
            }
         }
      }


      /// <summary>
      /// Keeps whichever profile panel is expanded filling the tab. Its height is the tab height
      /// minus its own title bar and one pixel; for example, a 600-pixel tab with a 26-pixel title
      /// gives 573.
      /// </summary>
      private void superTabProfile_ClientSizeChanged(object sender, EventArgs e)
      {
         if (epProfileLocal.Expanded)
         {
            epProfileLocal.Height = superTabProfile.Height - epProfileLocal.TitleHeight - 1;
         }

         if (epProfileDevice.Expanded)
         {
            epProfileDevice.Height = superTabProfile.Height - epProfileDevice.TitleHeight - 1;
         }
      }

      /// <summary>
      /// The two profile panels act as an accordion: expanding one collapses the other and sizes
      /// itself to the tab minus the collapsed panel's title. Expanding the local panel also
      /// reloads its tree from the database. The analysis button is hidden on every change of
      /// state.
      /// </summary>
      private void epProfileLocal_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
      {
         btnProfileLocalAnalysis.Visible = false;

         if (epProfileLocal.Expanded)
         {
            epProfileDevice.Expanded = false;
            epProfileLocal.Height = superTabProfile.Height - epProfileDevice.TitleHeight - 1;
            RefreshProfileLocalTreeRoot();
         }
      }

      /// <summary>
      /// Device side of the same accordion; the device tree is not reloaded and keeps its last
      /// download.
      /// </summary>
      private void epProfileDevice_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
      {
         if (epProfileDevice.Expanded)
         {
            epProfileLocal.Expanded = false;
            epProfileDevice.Height = superTabProfile.Height - epProfileDevice.TitleHeight - 1;
         }
      }

      /// <summary>
      /// Showing the live display collapses the replay panel. The display table layout takes
      /// panelReplayGraph's height minus 45 pixels, the same offset the replay chart and gauge use.
      /// </summary>
      private void epRealtimeDisplay_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
      {
         if (epRealtimeDisplay.Expanded)
         {
            epRealTimeReplay.Expanded = false;
            epRealtimeDisplay.Height = stcpanelMainRealTime.Height - epRealTimeReplay.TitleHeight - 1;
            tableLayoutPanelDisplayUpDown.Height = panelReplayGraph.Height - 45;
         }
      }

      /// <summary>
      /// Expanding replay collapses the live display, sizes the chart and right gauge, and reloads
      /// the date list so that recordings saved since the last visit appear.
      /// </summary>
      private void epRealTimeReplay_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
      {
         if (epRealTimeReplay.Expanded)
         {
            epRealtimeDisplay.Expanded = false;
            epRealTimeReplay.Height = stcpanelMainRealTime.Height - epRealtimeDisplay.TitleHeight - 1;

            chartReplay.Height = panelReplayGraph.Height - 45;
            gcReplayRight.Height = panelReplayGraph.Height - 45;

            UpdateDateComboBox();
         }
      }

      /// <summary>
      /// Resizes whichever real-time panel is expanded when the tab changes size, using the same
      /// formula as the profile tab.
      /// </summary>
      private void stcpanelMainRealTime_ClientSizeChanged(object sender, EventArgs e)
      {
         if (epRealtimeDisplay.Expanded)
         {
            epRealtimeDisplay.Height = stcpanelMainRealTime.Height - epRealtimeDisplay.TitleHeight - 1;
         }

         if (epRealTimeReplay.Expanded)
         {
            epRealTimeReplay.Height = stcpanelMainRealTime.Height - epRealTimeReplay.TitleHeight - 1;
         }
      }

      /// <summary>
      /// Exports the live table to CSV; it refuses while measuring, because the end button is
      /// enabled only then. The header records the export time and the polling interval. When
      /// connected, the device's current settings are queried one by one through SendData, a 120 ms
      /// wait and Program.latestReading, and written as labelled lines. The using block closes the
      /// file before CSVHelper.ExportRealTimeToCSV receives the same path, and then the folder is
      /// opened.
      /// </summary>
      private void mcDisplayTable_ExportButtonPressed(object sender, EventArgs e)
      {
         if (btnDisplayEndMeasuring.Enabled)
         {
            MessageBox.Show(Program.RM.GetString("g088")); //Pls stop measuring before doing so!
            return;
         }

         string fileName = "";

         SFD.FileName = "";
         SFD.Filter = "*.CSV|*.CSV";
         if (SFD.ShowDialog() == DialogResult.OK)
         {
            fileName = SFD.FileName;
         }
         else
         {
            return;
         }

         if (KCommon.Connected)
         {
            decimal tempDecimal;

            // Create and Write the CSV file that receives your exported data.
            using (StreamWriter output = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
            {
               output.WriteLine(Program.RM.GetString("g168") + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
               output.WriteLine(Program.RM.GetString("g169") + Program.TimeSpanForRealTime + "s");

               Program.SendData("?CU");
               System.Threading.Thread.Sleep(120);
               // Any reply without CUF selects the g171 line, so a late or empty reply also falls
               // to that branch; the flag checks below work the same way.
               if (Program.latestReading.Contains("CUF"))
               {
                  output.WriteLine(Program.RM.GetString("g170"));
               }
               else
               {
                  output.WriteLine(Program.RM.GetString("g171"));
               }


               Program.SendData("?CE");
               System.Threading.Thread.Sleep(120);
               // Raw values are scaled as in the profile download: CE950 is written as 0.95, and
               // Ct855 below as 85.5.
               tempDecimal = System.Convert.ToDecimal(Program.latestReading.Replace("CE", "").Trim()) / 1000;
               output.WriteLine(Program.RM.GetString("g172") + tempDecimal.ToString("G", System.Globalization.CultureInfo.InvariantCulture));


               Program.SendData("?Ct");
               System.Threading.Thread.Sleep(120);
               tempDecimal = System.Convert.ToDecimal(Program.latestReading.Replace("Ct", "").Trim()) / 10;
               output.WriteLine(Program.RM.GetString("g173") + tempDecimal.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
               Program.SendData("?ct");
               System.Threading.Thread.Sleep(120);
               if (Program.latestReading.Contains("ctF"))
               {
                  output.WriteLine(Program.RM.GetString("g174"));
               }
               else
               {
                  output.WriteLine(Program.RM.GetString("g175"));
               }

               Program.SendData("?CB");
               System.Threading.Thread.Sleep(120);
               // Background and alarm replies are parsed with KCommon.GetReadingFromString after
               // the prefix is removed, so only the number is written, without its unit.
               tempDecimal = System.Convert.ToDecimal(KCommon.GetReadingFromString(Program.latestReading.Replace("CB", "")).Temperature);
               output.WriteLine(Program.RM.GetString("g176") + tempDecimal.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
               Program.SendData("?cB");
               System.Threading.Thread.Sleep(120);
               if (Program.latestReading.Contains("cBF"))
               {
                  output.WriteLine(Program.RM.GetString("g177"));
               }
               else
               {
                  output.WriteLine(Program.RM.GetString("g178"));
               }

               Program.SendData("?CH");
               System.Threading.Thread.Sleep(120);
               tempDecimal = System.Convert.ToDecimal(KCommon.GetReadingFromString(Program.latestReading.Replace("CH", "")).Temperature);
               output.WriteLine(Program.RM.GetString("g179") + tempDecimal.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
               Program.SendData("?cH");
               System.Threading.Thread.Sleep(120);
               if (Program.latestReading.Contains("cHF"))
               {
                  output.WriteLine(Program.RM.GetString("g180"));
               }
               else
               {
                  output.WriteLine(Program.RM.GetString("g181"));
               }

               Program.SendData("?Cg");
               System.Threading.Thread.Sleep(120);
               tempDecimal = System.Convert.ToDecimal(KCommon.GetReadingFromString(Program.latestReading.Replace("Cg", "")).Temperature);
               output.WriteLine(Program.RM.GetString("g182") + tempDecimal.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
               Program.SendData("?cg");
               System.Threading.Thread.Sleep(120);
               if (Program.latestReading.Contains("cgF"))
               {
                  output.WriteLine(Program.RM.GetString("g183"));
               }
               else
               {
                  output.WriteLine(Program.RM.GetString("g184"));
               }
               output.WriteLine("");
            }
         }
         else
         {
            // Create and Write the CSV file that receives your exported data.
            using (StreamWriter output = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
            {
               output.WriteLine(Program.RM.GetString("g168") + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
               output.WriteLine(Program.RM.GetString("g169") + Program.TimeSpanForRealTime + "s");
               output.WriteLine("");
            }
         }

         //Export
         Seltenor.Helper.CSVHelper.ExportRealTimeToCSV(fileName);

         System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName));
      }

      //open test simulator
      private void toolStripMenuSimulator_Click(object sender, EventArgs e)
      {
         // Starts polling without a device. Setting simulateRun before RunWorkerAsync makes
         // bwRealTime_DoWork take its random-value branch. Unlike btnDisplayStartMeasuring_Click,
         // it does not clear the stored real-time records. While polling runs it refuses.
         if (RefusedWhileMeasuring())
         {
            return;
         }
         WaitForRealTimeWorkerToEnd();

         simulateRun = true;

         btnDisplayEndMeasuring.Enabled = true;
         btnDisplayStartMeasuring.Enabled = false;
         btnStartRecording.Enabled = true;

         realExecute = true;

         // Start the asynchronous operation.
         bwRealTime.RunWorkerAsync();
      }

      /// <summary>
      /// Live polling sends and reads on its own thread, and another job talking to the meter would
      /// take its replies: while measuring, the upload, the downloads and the simulator are refused.
      /// </summary>
      private bool RefusedWhileMeasuring()
      {
         if (realExecute)
         {
            MessageBox.Show(Program.RM.GetString("g088")); //Pls stop measuring before doing so!
         }
         return realExecute;
      }

      /// <summary>
      /// After End the worker sleeps out its last cycle before it sees realExecute and ends; a
      /// worker still busy cannot be started again.
      /// </summary>
      private void WaitForRealTimeWorkerToEnd()
      {
         while (bwRealTime.IsBusy)
         {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
         }
      }

      /// REAL time operaiton
      //open setting form
      private void btnRealTimeSetting_Click(object sender, EventArgs e)
      {
         // Refuses when disconnected or while realExecute is set, so device settings cannot be
         // opened during live polling.
         if (!KCommon.Connected) //must connected device
         {
            MessageBox.Show(Program.RM.GetString("g248"));
            return;
         }

         if (realExecute)
         {
            MessageBox.Show(Program.RM.GetString("g087"));
            return;
         }
         FormSetting tempForm = new FormSetting();
         tempForm.ShowDialog();
      }

      /// <summary>
      /// Polls the device, or simulates it, until realExecute becomes false, reporting one
      /// CurrentRecord per cycle. The device branch first sets the unit, then sends ?CX and reads
      /// Program.latestReading 140 ms later. The rest of the interval is slept after reporting, so
      /// each cycle lasts about TimeSpanForRealTime seconds; an interval of 1 s gives 140 + 860 ms.
      /// </summary>
      private void bwRealTime_DoWork(object sender, DoWorkEventArgs e)
      {
         if (!simulateRun)
         {
            //send Unit comand
            double lowestTemp;
            UnitType unitType;
            CurrentRecord tempCurrentRecord;
            if (Program.DisplayUnit == UnitType.F)
            {
               Program.SendData("$CUF");
               unitType = UnitType.F;
               lowestTemp = Program.LowestTempF;
            }
            else
            {
               Program.SendData("$CUC");
               unitType = UnitType.C;
               lowestTemp = Program.LowestTempC;
            }

            System.Threading.Thread.Sleep(120);

            int sleepMilliseconds = System.Convert.ToInt32(Program.TimeSpanForRealTime * 1000) - 140;
            while (realExecute)
            {
               tempCurrentRecord = new CurrentRecord();
               tempCurrentRecord.TimeDifferent = Program.TimeSpanForRealTime;
               tempCurrentRecord.TemperatureUnit = unitType;

               Program.SendData("?CX");
               System.Threading.Thread.Sleep(140);
               // After the CT prefix is removed, a remainder longer than three characters ends in
               // a three-character status. With cT0, the rest is the reading: 1234.5CcT0 gives
               // 1234.5C. Any other status is recorded with dashes and the model's lowest
               // temperature. A short remainder is recorded as cT5 with dashes, unless it holds
               // the $Ce or CeT text of the stop command. In that case the record keeps its
               // default creation date, and bwRealTime_ProgressChanged drops it.
               string tempS = Program.latestReading.Trim().Replace("CT", "");
               if (tempS.Length > 3)
               {
                  if (tempS.Contains("cT0"))
                  {
                     tempCurrentRecord.TemperatureStatus = "cT0";
                     tempCurrentRecord.CreationDate = System.DateTime.Now;
                     tempCurrentRecord.DisplayTemperature = tempS.Substring(0, tempS.Length - 3);
                     tempCurrentRecord.Temperature = Seltenor.Helper.KCommon.GetReadingFromString(tempCurrentRecord.DisplayTemperature).Temperature;
                  }
                  else
                  {
                     tempCurrentRecord.TemperatureStatus = tempS.Substring(tempS.Length - 3);
                     tempCurrentRecord.CreationDate = System.DateTime.Now;
                     tempCurrentRecord.DisplayTemperature = "----.-";
                     tempCurrentRecord.Temperature = lowestTemp;
                  }
               }
               else
               {
                  if (!tempS.Contains("$Ce") && !tempS.Contains("CeT"))
                  {
                     tempCurrentRecord.TemperatureStatus = "cT5";
                     tempCurrentRecord.CreationDate = System.DateTime.Now;
                     tempCurrentRecord.DisplayTemperature = "----.-";
                     tempCurrentRecord.Temperature = lowestTemp;
                  }
               }

               bwRealTime.ReportProgress(0, tempCurrentRecord);
               System.Threading.Thread.Sleep(sleepMilliseconds);
            }
         }
         else
         {
            // Simulation always reports Celsius with status cT0. Random.Next excludes its upper
            // bound, so values run from 400 to 1699. The full interval is slept before each
            // report, so the first value appears one interval after the start.
            UnitType tt = UnitType.C;

            int iSleep = System.Convert.ToInt32(Program.TimeSpanForRealTime * 1000);
            Random rd = new Random((int)System.DateTime.Now.Ticks);

            while (realExecute)
            {
               CurrentRecord tempCurrentRecord = new CurrentRecord();
               tempCurrentRecord.TimeDifferent = Program.TimeSpanForRealTime;
               tempCurrentRecord.TemperatureUnit = tt;
               tempCurrentRecord.TemperatureStatus = "cT0";
               tempCurrentRecord.CreationDate = System.DateTime.Now;
               tempCurrentRecord.Temperature = rd.Next(400, 1700);
               tempCurrentRecord.DisplayTemperature = tempCurrentRecord.Temperature.ToString("G", System.Globalization.CultureInfo.InvariantCulture) + "C";

               System.Threading.Thread.Sleep(iSleep);
               bwRealTime.ReportProgress(0, tempCurrentRecord);
            }
         }
      }

      private void bwRealTime_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
      }

      /// <summary>
      /// Runs on the UI thread for each record. A creation date of 0001-01-01, the default
      /// DateTime, marks a record the worker left unfilled, and that record is skipped. Otherwise
      /// the reading goes to the large display, the table and the graph. It is always passed to
      /// AddRealRecord with savedID and startSave, whether or not a recording is open.
      /// </summary>
      private void bwRealTime_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         CurrentRecord cr = ((Seltenor.DB.CurrentRecord)e.UserState);
         if (cr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss.fff").Contains("0001-01-01"))
         {
            return;
         }


         mcDisplayCurrent.DisplayNumber = cr.DisplayTemperature;

         // The table row key is the reading time with milliseconds.
         mcDisplayTable.AddValue(cr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), cr.DisplayTemperature);

         mcDisplayGraph.Add(cr);

         //save the read value
         Seltenor.Helper.SQLiteHelper.AddRealRecord(cr, savedID, startSave);
      }

      /// <summary>
      /// Starts live polling. Without a connection it refuses unless simulating. It then empties
      /// the stored real-time records, sends $Cq and requires CqT in the reply 200 ms later. Only
      /// then are the end and record buttons enabled and the worker started; on a missing CqT the
      /// buttons stay as they were and nothing is polled.
      /// </summary>
      private void btnDisplayStartMeasuring_Click(object sender, EventArgs e)
      {
         if (!KCommon.Connected && !simulateRun)
         {
            MessageBox.Show(Program.RM.GetString("g248"));
            return;
         }

         WaitForRealTimeWorkerToEnd();

         Seltenor.Helper.SQLiteHelper.RemoveEverythingFromReal();

         Program.SendData("$Cq");
         System.Threading.Thread.Sleep(200);

         if (!Program.latestReading.Contains("CqT"))
         {
            MessageBox.Show(Program.RM.GetString("g116"));//Update config fail!
            return;
         }

         btnDisplayEndMeasuring.Enabled = true;
         btnDisplayStartMeasuring.Enabled = false;
         btnStartRecording.Enabled = true;

         realExecute = true;

         // Start the asynchronous operation.
         bwRealTime.RunWorkerAsync();
      }

      /// <summary>
      /// Refuses while a recording is open; btnRealPauseUpdate_Click closes it. Clearing
      /// realExecute ends the worker loop after its current cycle. The $Ce command sent afterwards
      /// is the stop text that the worker's parser ignores.
      /// </summary>
      private void btnDisplayEndMeasuring_Click(object sender, EventArgs e)
      {
         if (startSave)
         {
            MessageBox.Show(Program.RM.GetString("g032"));//Pls stop recording before stop measuring!
            return;
         }
         realExecute = false;
         bwRealTime.CancelAsync();

         btnDisplayStartMeasuring.Enabled = true;
         btnDisplayEndMeasuring.Enabled = false;
         btnStartRecording.Enabled = false;

         Program.SendData("$Ce");
         System.Threading.Thread.Sleep(200);
      }

      /// <summary>
      /// Starts recording. A fresh GUID becomes savedID and a title row is added under it. From
      /// then on, bwRealTime_ProgressChanged passes startSave as true with every reading. The
      /// record button stays disabled until the recording is paused.
      /// </summary>
      private void btnStartRecording_Click(object sender, EventArgs e)
      {
         if (!KCommon.Connected && !simulateRun)
         {
            MessageBox.Show(Program.RM.GetString("g248"));
            return;
         }

         savedID = KCommon.CreateGUID();
         startSave = true;
         btnStartRecording.Enabled = false;
         btnRealPauseUpdate.Enabled = true;
         Seltenor.Helper.SQLiteHelper.AddRealTitle(savedID);
      }

      /// <summary>
      /// Closes the open recording. startSave is cleared before the modal title dialog opens, so
      /// readings arriving meanwhile reach AddRealRecord with false. The title row then gets the
      /// entered name, or an empty name on Cancel. The next recording gets a new GUID.
      /// </summary>
      private void btnRealPauseUpdate_Click(object sender, EventArgs e)
      {
         if (startSave)
         {
            startSave = false;
            FormAddingATitle formAddingTitle = new FormAddingATitle();

            if (formAddingTitle.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
               Seltenor.Helper.SQLiteHelper.UpdateRealTitleName(Program.SavedTitleName, savedID);
            }
            else
            {
               Seltenor.Helper.SQLiteHelper.UpdateRealTitleName("", savedID);
            }

            btnStartRecording.Enabled = true;
            btnRealPauseUpdate.Enabled = false;
         }
      }

      //menu click
      private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
      {
         FormAbout formAbout = new FormAbout();
         formAbout.ShowDialog();
      }



      //manage trend
      private void btnTrendImport_Click(object sender, EventArgs e)
      {
         // Replaces all stored trend curves with the device's. The database and the tree are
         // cleared before the count is even read, so a failed download leaves no curves. ?Gn gives
         // the curve count; any parsable reply, zero included, starts the worker, and anything
         // else just re-enables the button.
         if (KCommon.Connected) //connected
         {
            if (RefusedWhileMeasuring())
            {
               return;
            }

            btnTrendImport.Enabled = false;

            Seltenor.Helper.SQLiteHelper.DeleteAllTrendDataBeforeDownload();
            atTrendTime.Nodes.Clear();

            string strReceive = "";
            string strCmd = "?Gn";


            Program.SendDataX(strCmd, ref strReceive);
            strReceive = strReceive.Replace("Gn", "");
            int num = 0;

            if (int.TryParse(strReceive, out num))
            {
               tpProgress.Maximum = num;
               tpProgress.Value = 0;
               tpProgress.Visible = true;

               // Start the asynchronous operation.
               bwTrend.RunWorkerAsync(num);
            }
            else
            {
               btnTrendImport.Enabled = true;
            }
         }
         else
         {
            MessageBox.Show(Program.RM.GetString("g248"));
         }
      }

      /// <summary>
      /// Downloads each curve on the worker thread. $GX plus i selects a curve, and only a reply
      /// containing GXT continues. Then the interval, emissivity, compensation settings, time and
      /// date are queried, and ?GL gives the point count. Numeric replies use TryParse and fall
      /// back to 0, except ?GP, whose reply must convert to an integer or an exception ends the
      /// worker. Each finished TrendCurvePointer goes to bwTrend_ProgressChanged, which shows and
      /// stores it.
      /// </summary>
      private void bwTrend_DoWork(object sender, DoWorkEventArgs e)
      {
         string strReceive = "";
         string strCmd;

         if (Program.DisplayUnit == UnitType.F)
         {
            Program.SendData("$CUF");
         }
         else
         {
            Program.SendData("$CUC");
         }

         System.Threading.Thread.Sleep(120);

         int num = System.Convert.ToInt32(e.Argument); //weather got the number of profile

         for (int i = 1; i <= num; i++)
         {
            Seltenor.DB.TrendCurvePointer p = new Seltenor.DB.TrendCurvePointer();
            // Each download creates a new GUID in the 32-digit N format; AddTrend and DeleteTrend
            // use it as the curve key.
            p.TrendGuid = System.Guid.NewGuid().ToString("N");

            strCmd = "$GX" + i;
            Program.SendDataX(strCmd, ref strReceive);

            if (strReceive.Contains("GXT"))
            {
               strCmd = "?GP";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("GP", "");
               p.TimeSpan = System.Convert.ToInt32(strReceive);

               strCmd = "?GE";
               Program.SendDataX(strCmd, ref strReceive);
               double d = 0;
               strReceive = strReceive.Replace("GE", "");
               double.TryParse(strReceive, out d);
               p.CurveEmissivity = d;

               strCmd = "?Gt";
               Program.SendDataX(strCmd, ref strReceive);
               d = 0;
               strReceive = strReceive.Replace("Gt", "");
               double.TryParse(strReceive, out d);
               p.CurveTransmittanceCompensationParameters = d;

               strCmd = "?gt";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("gt", "");
               if (strReceive.Equals("T"))
               {
                  p.CurveTransmittanceCompensationEnable = true;
               }
               else
               {
                  p.CurveTransmittanceCompensationEnable = false;
               }

               strCmd = "?GB";
               Program.SendDataX(strCmd, ref strReceive);
               d = 0;
               // The unit letters are stripped from the background value before parsing, so only
               // the number is kept.
               strReceive = strReceive.Replace("GB", "").Replace("C", "").Replace("F", "").Trim();
               double.TryParse(strReceive, out d);
               p.CurveBackgroundCompensationParameters = d;


               strCmd = "?gB";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("gB", "").Trim();
               if (strReceive.Equals("T"))
               {
                  p.CurveBackgroundCompensationEnabled = true;
               }
               else
               {
                  p.CurveBackgroundCompensationEnabled = false;
               }

               //Time
               strCmd = "?Gc";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("Gc", "");
               p.CurveTime = strReceive;

               //Date
               strCmd = "?Gd";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("Gd", "");
               p.CurveDate = strReceive;

               //Point
               strCmd = "?GL";
               Program.SendDataX(strCmd, ref strReceive);
               int pointNum = 0;
               strReceive = strReceive.Replace("GL", "");
               int.TryParse(strReceive, out pointNum);

               if (pointNum > 0)
               {
                  // All points arrive in one ?GA reply, read from Program.latestReading after a
                  // wait scaled to the count. The wait is 50 ms per five points with integer
                  // division, so 100 points wait 1000 ms and fewer than five points do not wait at
                  // all.
                  Program.SendData("?GA");
                  System.Threading.Thread.Sleep(50 * (pointNum / 5));
                  strReceive = Program.latestReading;

                  // Line breaks are removed and every GA prefix becomes a line break, so the reply
                  // splits into one record per point. The empty piece before the first GA fails
                  // the length check below and is dropped.
                  strReceive = strReceive.Replace("\r\n", "");
                  strReceive = strReceive.Replace("\n", "");
                  strReceive = strReceive.Replace("\r", "");
                  strReceive = strReceive.Replace("GA", "\r\n");
                  string[] grampusCurveRecords = strReceive.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                  foreach (string cur in grampusCurveRecords)
                  {
                     TrendCurveRecord tc = new TrendCurveRecord();
                     // Only rec[0], the point number, and rec[1], the temperature text, are used;
                     // a record with fewer than two fields is skipped.
                     string[] rec = cur.Trim().Split('#');
                     //Point number, average number, and temperature and status
                     if (rec.Length > 1)
                     {
                        tc.PointNum = System.Convert.ToInt32(rec[0]);
                        tc.DisplayTemperature = rec[1]; //Temperature
                        TemperatureRecord tempTp = KCommon.GetReadingFromString(rec[1]);
                        tc.TemperatureUnit = tempTp.TemperatureType;
                        // Parsed temperatures below 250, in either unit, are replaced by the
                        // model's lowest temperature for that unit, and the display text is
                        // rebuilt to match.
                        if (tempTp.Temperature < 250)
                        {
                           if (tempTp.TemperatureType == UnitType.C)
                           {
                              tc.Temperature = Program.LowestTempC;
                              tc.DisplayTemperature = tc.Temperature + "C";
                           }
                           else
                           {
                              tc.Temperature = Program.LowestTempF;
                              tc.DisplayTemperature = tc.Temperature + "F";
                           }
                        }
                        else
                        {
                           tc.Temperature = tempTp.Temperature;
                        }
                        p.TrendCurveRecords.Add(tc);
                     }
                  }
               }
               bwTrend.ReportProgress(i, p);
            }
         }
      }

      /// <summary>
      /// Adds the downloaded curve to the tree and saves it, one curve per report, on the UI
      /// thread. The node text is the curve's CreationDate, and its DataKey is the whole
      /// TrendCurvePointer, which the click, delete and export handlers cast back.
      /// </summary>
      private void bwTrend_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         TrendCurvePointer tcp = (Seltenor.DB.TrendCurvePointer)e.UserState;

         tpProgress.Value = e.ProgressPercentage;

         DevComponents.AdvTree.Node nodeChild1 = new DevComponents.AdvTree.Node();
         nodeChild1.FullRowBackground = true;
         nodeChild1.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
         nodeChild1.Style = tvStyleTemplate.Styles[2];
         nodeChild1.StyleSelected = tvStyleTemplate.Styles[0];
         nodeChild1.Text = tcp.CreationDate.ToString("yyyy-MM-dd HH:mm:ss");
         nodeChild1.DataKey = tcp;
         this.atTrendTime.Nodes.Add(nodeChild1);

         Seltenor.Helper.SQLiteHelper.AddTrend(tcp);
      }

      /// <summary>
      /// Adds one node per stored curve without clearing the tree first; callers clear it when they
      /// need a full reload, as btnTrendDelete_Click does.
      /// </summary>
      private void UpdateTrendList()
      {
         System.Collections.Generic.List<TrendCurvePointer> tcps = Seltenor.Helper.SQLiteHelper.ReturnAllTrendsInDB();
         foreach (TrendCurvePointer tcp in tcps)
         {
            DevComponents.AdvTree.Node nodeChild1 = new DevComponents.AdvTree.Node();
            nodeChild1.FullRowBackground = true;
            nodeChild1.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            nodeChild1.Style = tvStyleTemplate.Styles[2];
            nodeChild1.StyleSelected = tvStyleTemplate.Styles[0];
            nodeChild1.Text = tcp.CreationDate.ToString("yyyy-MM-dd HH:mm:ss");
            nodeChild1.DataKey = tcp;
            this.atTrendTime.Nodes.Add(nodeChild1);
         }
      }

      private void epTrendData_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
      {
         if (epTrendData.Expanded)
         {
            epTrendData.Height = stcPanelTrend.Height - 1;
         }
      }

      private void bwTrend_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         btnTrendImport.Enabled = true;
         tpProgress.Visible = false;
         MessageBox.Show(Program.RM.GetString("g023"));
      }

      /// <summary>
      /// Shows the clicked curve's settings and points. Emissivity and transmittance are scaled as
      /// in the profile download, so 950 shows 0.95 and 855 shows 85.5%. The interval is in
      /// milliseconds, so 1500 shows 1.5s. The point column is renumbered 1, 2, 3 in list order
      /// rather than taken from each record's PointNum. The table is kept in tempTrendGraph for
      /// gcTrendBottom_PointerChanged. It is drawn with setXScope true, which also rescales the
      /// right gauge.
      /// </summary>
      private void atTrendTime_NodeClick(object sender, TreeNodeMouseEventArgs e)
      {
         TrendCurvePointer tcp = (TrendCurvePointer)e.Node.DataKey;
         txtTrendEmissivity.Text = (tcp.CurveEmissivity / 1000).ToString("0.00");
         txtTrendTransCompPara.Text = (tcp.CurveTransmittanceCompensationParameters / 10).ToString() + "%";
         txtTrendBackCompPara.Text = tcp.CurveBackgroundCompensationParameters.ToString();
         txtTrendTransCompEnable.Text = tcp.CurveTransmittanceCompensationEnable ? "ON" : "OFF";
         txtTrendBackCompEnable.Text = tcp.CurveBackgroundCompensationEnabled ? "ON" : "OFF";
         txtTrendTimeSpan.Text = (System.Convert.ToDouble(tcp.TimeSpan) / 1000).ToString("0.##") + "s";

         System.Data.DataTable dt = new System.Data.DataTable();
         // The column names are fixed: LoadDataToTrendChart reads mTempValue and mPoint, and
         // gcTrendBottom_PointerChanged filters on mPoint.
         dt.Columns.Add("mPoint", System.Type.GetType("System.Int32"));
         dt.Columns.Add("mTemp");
         dt.Columns.Add("mTempValue", System.Type.GetType("System.Double"));

         int np = 1;
         foreach (TrendCurveRecord tcr in tcp.TrendCurveRecords)
         {
            System.Data.DataRow dr = dt.NewRow();
            dr[0] = np; np++;
            dr[1] = tcr.DisplayTemperature;
            dr[2] = tcr.Temperature;
            dt.Rows.Add(dr);
         }
         tempTrendGraph = dt;
         LoadDataToTrendChart(dt, true);
         dgTrend.DataSource = dt;
         dgTrend.Refresh();
      }

      private void stcPanelTrend_ClientSizeChanged(object sender, EventArgs e)
      {
         epTrendData.Height = stcPanelTrend.Height - 1;
      }

      /// <summary>
      /// Deletes the selected curve after confirmation, then rebuilds the whole tree from the
      /// database instead of removing one node.
      /// </summary>
      private void btnTrendDelete_Click(object sender, EventArgs e)
      {
         if (atTrendTime.SelectedNode != null)
         {
            if (MessageBox.Show(Program.RM.GetString("g008"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               Seltenor.Helper.SQLiteHelper.DeleteTrend(((TrendCurvePointer)atTrendTime.SelectedNode.DataKey).TrendGuid);
               atTrendTime.Nodes.Clear();
               UpdateTrendList();
            }
         }
      }

      /// <summary>
      /// Exports the TrendCurvePointer held by the selected node through CSVHelper; nothing happens
      /// with no selection or on Cancel.
      /// </summary>
      private void btnTrendExport_Click(object sender, EventArgs e)
      {
         if (atTrendTime.SelectedNode == null)
         {
            return;
         }

         string fileName = "";

         SFD.FileName = "";
         SFD.Filter = "*.CSV|*.CSV";
         if (SFD.ShowDialog() == DialogResult.OK)
         {
            fileName = SFD.FileName;
         }
         else
         {
            return;
         }

         Seltenor.DB.TrendCurvePointer tcp = (TrendCurvePointer)atTrendTime.SelectedNode.DataKey;

         Seltenor.Helper.CSVHelper.ExportTrendToCSV(fileName, tcp);
         System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName));
      }

      /// <summary>
      /// Draws a trend table on the chart. The Y axis runs from the table's lowest temperature
      /// minus 10 to its highest plus 10; readings from 500 to 800 give 490 to 810. The X axis is
      /// fixed at 0 to 360. With setXScope true, as on a curve click, the right gauge's scale,
      /// strip and both pointers move to the same limits; range reloads pass false so the gauge
      /// keeps its setting. The series is rebuilt on every call.
      /// </summary>
      private void LoadDataToTrendChart(System.Data.DataTable dttemp, bool setXScope)
      {
         chartTrendGraph.Settings.RenderDevice = Xceed.Chart.GraphicsCore.RenderDevice.GDI;

         Xceed.Chart.Core.Chart c = chartTrendGraph.Charts[0];
         c.Width = 200;
         c.Height = 100;
         c.Depth = 10;

         c.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Auto;
         c.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Manual;
         c.Margins = new RectangleF(10, 10, 80, 80);

         //Turn depth axis off
         c.Axis(StandardAxis.Depth).Visible = false;

         //X Axis
         c.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(Xceed.Chart.Core.ChartWallType.Floor, true);
         c.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
         c.Axis(StandardAxis.PrimaryX).ScaleMode = Xceed.Chart.Core.AxisScaleMode.Numeric;
         c.Axis(StandardAxis.PrimaryX).OuterTickLength = 1.5f;
         c.Axis(StandardAxis.PrimaryX).MinorTickLength = 1.0f;

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).NumericScale).AutoMin = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).NumericScale).AutoMax = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).NumericScale).Min = 0;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).NumericScale).Max = 360;

         //Y axis
         c.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
         c.Axis(StandardAxis.PrimaryY).ScaleMode = Xceed.Chart.Core.AxisScaleMode.Numeric;

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).AutoMin = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).AutoMax = false;

         // A curve of no points has no range: the chart is left empty.
         if (dttemp.Rows.Count == 0)
         {
            c.Series.Clear();
            chartTrendGraph.Refresh();
            return;
         }

         // Compute with an empty filter takes the minimum and maximum over every row of the passed
         // table.
         double minValue = System.Convert.ToDouble(dttemp.Compute("Min(mTempValue)", "")) - 10;
         double maxValue = System.Convert.ToDouble(dttemp.Compute("Max(mTempValue)", "")) + 10;

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).Min = minValue;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).Max = maxValue;

         if (setXScope)
         {
            // The order of assignments keeps the value inside the limit at every step. When the
            // new maximum is at or above the old limit, the limit is raised first; otherwise the
            // value is lowered first. The minimum below mirrors this.
            if (maxValue >= ((GaugeScale)gcTrendRight.LinearScales[0]).MaxLimit)
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).MaxLimit = maxValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).MaxValue = maxValue;
               ((GaugeStrip)((GaugeScale)gcTrendRight.LinearScales[0]).Sections[0]).EndValue = maxValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value = maxValue;
            }
            else
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).MaxValue = maxValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).MaxLimit = maxValue;
               ((GaugeStrip)((GaugeScale)gcTrendRight.LinearScales[0]).Sections[0]).EndValue = maxValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value = maxValue;
            }

            if (minValue >= ((GaugeScale)gcTrendRight.LinearScales[0]).MinLimit)
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).MinValue = minValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).MinLimit = minValue;
               ((GaugeStrip)((GaugeScale)gcTrendRight.LinearScales[0]).Sections[0]).StartValue = minValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value = minValue;
            }
            else
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).MinLimit = minValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).MinValue = minValue;
               ((GaugeStrip)((GaugeScale)gcTrendRight.LinearScales[0]).Sections[0]).StartValue = minValue;
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value = minValue;
            }
         }

         c.Series.Clear(); // to make sure there are no other series in the chart
         //Create the series
         LineSeries l1 = (LineSeries)c.Series.Add(Xceed.Chart.Core.SeriesType.Line);
         l1.Legend.Mode = Xceed.Chart.Core.SeriesLegendMode.SeriesLogic;
         l1.InflateMargins = false;
         l1.LineBorder.Color = Color.Navy;
         l1.Markers.Border.Color = Color.Navy;
         l1.Markers.Style = Xceed.Chart.Core.PointStyle.Circle;
         l1.Markers.Width = 0.7f;
         l1.Markers.Height = 0.7f;
         l1.Markers.AutoDepth = true;
         l1.DataLabels.Mode = Xceed.Chart.Core.DataLabelsMode.SeriesValues;//show xy vlaue
         Xceed.Chart.Standard.StandardFrame frame = l1.DataLabels.Text.Backplane.StandardFrame;
         frame.Border.Color = Color.CornflowerBlue;

         // Y values come from mTempValue and X values from mPoint, both in row order, so the two
         // lists stay aligned point for point.
         l1.Values.FillFromDataTable(dttemp, "mTempValue");//temperature value origional

         //for X is self, must set to true
         l1.UseXValues = true;

         foreach (System.Data.DataRow dr in dttemp.Rows)//point
         {
            l1.XValues.Add(dr["mPoint"]);
         }

         chartTrendGraph.Refresh();
      }

      /// <summary>
      /// Applies a name, colour, markers, tooltip and shadow to a line series, then empties its
      /// values so the caller can fill new ones. The series is passed by ref, but only its members
      /// are changed.
      /// </summary>
      private void SetLineAttribute(ref Xceed.Chart.Core.LineSeries line, string name, Color color)
      {
         line.Name = name;
         line.DataLabels.Mode = Xceed.Chart.Core.DataLabelsMode.SeriesValues;
         line.LineBorder.Color = color;
         line.LineBorder.Width = 2;
         line.LineFillEffect.SetSolidColor(color);
         line.Interactivity.TooltipMode = Xceed.Chart.Core.SeriesTooltipMode.Default;
         line.Markers.Style = Xceed.Chart.Core.PointStyle.SquareFrame;
         line.Markers.Height = 2.0f;
         line.Markers.Width = 2.0f;
         line.Markers.Visible = true;
         line.Markers.FillEffect.Color = Color.FromArgb(179, 217, 41);
         line.Markers.Border.Width = 0;
         line.Shadow.Type = Xceed.Chart.GraphicsCore.ShadowType.Blur;
         line.Shadow.Offset = new PointF(3, 3);
         line.Shadow.FadeArea = 5;
         line.Shadow.Color = Color.FromArgb(55, 0, 0);
         line.Values.Clear();
      }

      //chart
      private void gcTrendRight_PointerValueChanged(object sender, PointerChangedEventArgs e)
      {
         // The right gauge sets the Y range. The code treats the pointer named Pointer2 as
         // Pointers[1], the lower bound, and the other pointer as the upper bound. The moved value
         // goes straight to the axis, and the lower pointer is kept at least 5 below the upper
         // one. For example, dragging it to 810 with the upper pointer at 800 resets it to 795.
         // The chart is redrawn every time.
         if (((GaugePointer)e.Pointer).Name == "Pointer2")
         {
            ((AxisScaleValue)chartTrendGraph.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale).Min = e.Pointer.Value;
            if (((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value >= ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value)
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value = ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value - 5;
            }
         }
         else
         {
            ((AxisScaleValue)chartTrendGraph.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale).Max = e.Pointer.Value;
            if (((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value <= ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value)
            {
               ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[0].Value = ((GaugeScale)gcTrendRight.LinearScales[0]).Pointers[1].Value + 5;
            }
         }

         chartTrendGraph.Refresh();
      }

      private void gcTrendBottom_PointerValueChanged(object sender, PointerChangedEventArgs e)
      {
         // Same rule for the X range on the bottom gauge, with the same gap of 5. Only the axis
         // bound changes here; the data is reloaded in gcTrendBottom_PointerChanged.
         if (((GaugePointer)e.Pointer).Name == "Pointer2")
         {
            ((AxisScaleValue)chartTrendGraph.Charts[0].Axis(StandardAxis.PrimaryX).NumericScale).Min = e.Pointer.Value;
            if (((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value >= ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value)
            {
               ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value = ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value - 5;
            }
         }
         else
         {
            ((AxisScaleValue)chartTrendGraph.Charts[0].Axis(StandardAxis.PrimaryX).NumericScale).Max = e.Pointer.Value;
            if (((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value <= ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value)
            {
               ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value = ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value + 5;
            }
         }

         chartTrendGraph.Refresh();
      }


      private void gcTrendBottom_PointerChanged(object sender, PointerChangedEventArgs e)
      {
         //ReLoad the chart

         System.Data.DataTable tempTable = tempTrendGraph.Clone();
         // Pointer values are truncated to whole point numbers and the range is inclusive, so 10.7
         // to 20.2 keeps points 10 through 20. Rows are copied from the full table in
         // tempTrendGraph. An empty selection leaves the chart as it was, and the redraw passes
         // false so the right gauge is not reset.
         int min = (int)((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value;
         int max = (int)((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value;

         foreach (System.Data.DataRow dr in tempTrendGraph.Rows)
         {
            if (min <= System.Convert.ToInt32(dr["mPoint"]) && System.Convert.ToInt32(dr["mPoint"]) <= max)
            {
               tempTable.ImportRow(dr);
            }
         }

         if (tempTable.Rows.Count == 0)
         {
            return;
         }

         LoadDataToTrendChart(tempTable, false);
      }

      /// <summary>
      /// Widens the bottom range by one point on each side, stopping at the scale's minimum and
      /// maximum.
      /// </summary>
      private void gcTrendBottom_DoubleClick(object sender, EventArgs e)
      {
         if (((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value > ((GaugeScale)gcTrendBottom.LinearScales[0]).MinValue)
         {
            ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[1].Value -= 1;
         }

         if (((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value < ((GaugeScale)gcTrendBottom.LinearScales[0]).MaxValue)
         {
            ((GaugeScale)gcTrendBottom.LinearScales[0]).Pointers[0].Value += 1;
         }
      }

      //read data from instrument for Basic Data
      private void bwBasic_DoWork(object sender, DoWorkEventArgs e)
      {
         // Downloads the stored single readings on the worker thread, one record per index. $RX
         // plus i selects a record, and only a reply containing RXT continues. Then time, date,
         // temperature, emissivity and the compensation settings are queried in order. The
         // temperature and background replies are parsed by KCommon.GetReadingFromString into
         // number and unit, while the raw text is kept for display. Each finished BasicRecord goes
         // to bwBasic_ProgressChanged, which stores it.
         string strCmd;
         string strReceive = "";

         if (Program.DisplayUnit == UnitType.F)
         {
            Program.SendData("$CUF");
         }
         else
         {
            Program.SendData("$CUC");
         }

         System.Threading.Thread.Sleep(120);

         int num = System.Convert.ToInt32(e.Argument); //weather got the amount of basics saved in device

         for (int i = 1; i <= num; i++)
         {

            Seltenor.DB.BasicRecord basic = new BasicRecord();

            strCmd = "$RX" + i;
            Program.SendDataX(strCmd, ref strReceive);
            if (strReceive.Contains("RXT"))
            {
               // The ID is the device index i, so records keep their device numbering and skipped
               // indexes leave gaps.
               basic.ID = i;

               //Time
               strCmd = "?Rc";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("Rc", "");
               basic.BasicTime = strReceive;

               //Date
               strCmd = "?Rd";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("Rd", "");
               basic.BasicDate = strReceive;

               strCmd = "?RT";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("RT", "");
               basic.DisplayTemperature = strReceive;
               Seltenor.DB.TemperatureRecord tempRecord = Seltenor.Helper.KCommon.GetReadingFromString(strReceive);
               basic.Temperature = tempRecord.Temperature;
               basic.TemperatureUnit = tempRecord.TemperatureType;

               strCmd = "?RE";
               Program.SendDataX(strCmd, ref strReceive);
               double d = 0;
               strReceive = strReceive.Replace("RE", "");
               double.TryParse(strReceive, out d);
               basic.Emissivity = d;

               //Tn
               strCmd = "?Rt";
               Program.SendDataX(strCmd, ref strReceive);
               d = 0;
               strReceive = strReceive.Replace("Rt", "");
               double.TryParse(strReceive, out d);
               basic.TransmittanceCompensationParameters = d;

               //tn
               strCmd = "?rt";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("rt", "");
               if (strReceive.Equals("T"))
               {
                  basic.TransmittanceCompensationEnable = true;
               }
               else
               {
                  basic.TransmittanceCompensationEnable = false;
               }

               //B
               strCmd = "?RB";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("RB", "");
               basic.DisplayBackgroundCompensation = strReceive.Trim();
               Seltenor.DB.TemperatureRecord bgTemp = Seltenor.Helper.KCommon.GetReadingFromString(strReceive);
               basic.BackgroundCompensationParameters = bgTemp.Temperature;
               basic.BackgroundCompensationUnit = bgTemp.TemperatureType;

               //b
               strCmd = "?rB";
               Program.SendDataX(strCmd, ref strReceive);
               strReceive = strReceive.Replace("rB", "");
               if (strReceive.Equals("T"))
               {
                  basic.BackgroundCompensationEnabled = true;
               }
               else
               {
                  basic.BackgroundCompensationEnabled = false;
               }

               bwBasic.ReportProgress(i, basic);
            }
         }
      }

      /// <summary>
      /// Replaces the local single readings with the device's. The table is emptied before ?Rn is
      /// read, and only a parsable count starts the worker. Zero is parsable and runs an empty
      /// download that still shows the completion message.
      /// </summary>
      private void btnBasicImport_Click(object sender, EventArgs e)
      {
         if (KCommon.Connected)
         {
            if (RefusedWhileMeasuring())
            {
               return;
            }

            btnBasicImport.Enabled = false;

            Seltenor.Helper.SQLiteHelper.DeleteAllBasicData();//clear original tabel

            string strReceive = "";
            string strCmd = "?Rn";

            Program.SendDataX(strCmd, ref strReceive);
            strReceive = strReceive.Replace("Rn", "");
            int num = 0;

            if (int.TryParse(strReceive, out num))
            {
               tpProgress.Maximum = num;
               tpProgress.Value = 0;
               tpProgress.Visible = true;

               // Start the asynchronous operation.
               bwBasic.RunWorkerAsync(num);
            }
            else
            {
               btnBasicImport.Enabled = true;
            }
         }
         else
         {
            MessageBox.Show(Program.RM.GetString("g248"));
         }
      }

      /// <summary>
      /// Saves one record and reloads the whole grid from the database, so the grid grows as the
      /// download runs and each reload costs more than the last.
      /// </summary>
      private void bwBasic_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         Seltenor.DB.BasicRecord basic = (Seltenor.DB.BasicRecord)e.UserState;

         tpProgress.Value = e.ProgressPercentage;
         Seltenor.Helper.SQLiteHelper.AddBasic(basic);
         UpdateBasicTable();
      }

      private void bwBasic_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         MessageBox.Show(Program.RM.GetString("g023"));
         btnBasicImport.Enabled = true;
         tpProgress.Visible = false;
      }

      /// <summary>
      /// AutoGenerateColumns is off, so the grid shows only the columns defined in the designer.
      /// </summary>
      private void UpdateBasicTable()
      {
         System.Data.DataTable dt = Seltenor.Helper.SQLiteHelper.ReturnBasics();
         dgBasicData.AutoGenerateColumns = false;
         dgBasicData.DataSource = dt;
         dgBasicData.Refresh();
      }

      private void epBasicData_ExpandedChanging(object sender, ExpandedChangeEventArgs e)
      {
         if (epBasicData.Expanded)
         {
            epBasicData.Height = spanelBasic.Height - 1;
         }
      }

      /// <summary>
      /// Exports all stored single readings through CSVHelper; the grid's check boxes do not limit
      /// the export.
      /// </summary>
      private void btnBasicExport_Click(object sender, EventArgs e)
      {
         string fileName = "";

         SFD.FileName = "";
         SFD.Filter = "*.CSV|*.CSV";
         if (SFD.ShowDialog() == DialogResult.OK)
         {
            fileName = SFD.FileName;
         }
         else
         {
            return;
         }
         //Export
         Seltenor.Helper.CSVHelper.ExportBasicToCSV(fileName);
         System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName));
      }

      /// <summary>
      /// Deletes every row whose check box at cell index 1 is ticked, using the ID in colDgBasicID;
      /// a null or unticked cell is skipped. The grid is reloaded and the done message shown after
      /// the prompt, whichever answer was given.
      /// </summary>
      private void btnBasicDelete_Click(object sender, EventArgs e)
      {
         if (MessageBox.Show(Program.RM.GetString("g005"), Program.RM.GetString("g146"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
         {
            foreach (DataGridViewRow row in dgBasicData.Rows)
            {
               DataGridViewCheckBoxCell chk = row.Cells[1] as DataGridViewCheckBoxCell;

               bool isChecked = (chk != null) && (chk.Value != null) && ((bool)chk.Value == true);

               if (isChecked)
               {
                  Seltenor.Helper.SQLiteHelper.DeleteOneBasic(System.Convert.ToInt32(row.Cells["colDgBasicID"].Value.ToString()));
               }
            }
         }

         UpdateBasicTable();
         MessageBox.Show(Program.RM.GetString("g037"));
      }

      /// <summary>
      /// Writes the recording last opened in btnOpenReplay_Click, not whatever the combo now shows.
      /// The title block (name, save date and interval) is written only when the title row exists.
      /// Each reading becomes a line with its time in milliseconds, its temperature and its unit,
      /// after KCommon.ConvertToDisplayUnit has been applied. Temperatures use the invariant
      /// culture so the decimal point cannot clash with the comma separator.
      /// </summary>
      private void btnReplayExport_Click(object sender, EventArgs e)
      {
         string fileName = "";

         SFD.FileName = "";
         SFD.Filter = "*.CSV|*.CSV";
         if (SFD.ShowDialog() == DialogResult.OK)
         {
            fileName = SFD.FileName;
         }
         else
         {
            return;
         }

         DataTable tempData = Seltenor.Helper.SQLiteHelper.GetRecordTitleInfo(recordedTitleID);
         DataTable replayData = Seltenor.Helper.SQLiteHelper.ReturnRealRecord(recordedTitleID);

         // Create and Write the CSV file that receives your exported data.
         using (StreamWriter output = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
         {
            if (tempData.Rows.Count > 0)
            {
               output.WriteLine(Program.RM.GetString("g185") + tempData.Rows[0]["GraphName"]);
               output.WriteLine(Program.RM.GetString("g168") + tempData.Rows[0]["SaveDate"].ToString());
               output.WriteLine(Program.RM.GetString("g169") + tempData.Rows[0]["TimeSpan"].ToString() + "s");
               output.WriteLine("");
               output.Flush();
            }

            if (replayData.Rows.Count > 0)
            {
               output.WriteLine(Program.RM.GetString("g186"));




               foreach (DataRow row in replayData.Rows)
               {
                  TemperatureRecord tr = new TemperatureRecord();
                  tr.TemperatureType = KCommon.GetUnitTypeFromString(row["TemperatureUnit"].ToString());
                  tr.Temperature = System.Convert.ToDouble(row["Temperature"]);

                  KCommon.ConvertToDisplayUnit(tr);

                  output.WriteLine(
                     System.Convert.ToDateTime(row["ReadDate"]).ToString("yyyy-MM-dd HH:mm:ss.fff")
                     + "," + System.Convert.ToDecimal(tr.Temperature).ToString("G", System.Globalization.CultureInfo.InvariantCulture)
                   + "," + tr.TemperatureType.ToString()
                             );
                  output.Flush();
               }
            }
         }

         System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName));
      }



      /// <summary>
      /// Binds the replay date combo to the dates of stored recordings; the recording list follows
      /// through cboReplayDate_SelectedIndexChanged.
      /// </summary>
      private void UpdateDateComboBox()
      {
         System.Data.DataTable dt = Seltenor.Helper.SQLiteHelper.GetRecordTitlesDatePick();
         cboReplayDate.DisplayMember = "DatePick";
         cboReplayDate.DataSource = dt;
      }

      /// <summary>
      /// Loads the recordings saved on the chosen date. The names are shown, and SelectedValue
      /// gives the ID used by the open and delete buttons.
      /// </summary>
      private void cboReplayDate_SelectedIndexChanged(object sender, EventArgs e)
      {
         System.Data.DataTable dt = Seltenor.Helper.SQLiteHelper.GetRecordGraphNameBasedOnDatePick(cboReplayDate.Text);
         cboReplayRecords.DataSource = dt;
         cboReplayRecords.DisplayMember = "GraphName";
         cboReplayRecords.ValueMember = "ID";
      }

      /// <summary>
      /// The chosen ID is copied into recordedTitleID before the worker starts, so later replay
      /// actions keep working on this recording. The button stays disabled until the worker
      /// completes. With no recording listed nothing opens.
      /// </summary>
      private void btnOpenReplay_Click(object sender, EventArgs e)
      {
         if (cboReplayRecords.SelectedValue == null)
         {
            return;
         }
         btnOpenReplay.Enabled = false;
         recordedTitleID = cboReplayRecords.SelectedValue.ToString();
         bwReplay.RunWorkerAsync();
      }

      /// <summary>
      /// Only the database read runs on the worker. The table is passed through ReportProgress, so
      /// every chart and gauge update happens on the UI thread.
      /// </summary>
      private void bwReplay_DoWork(object sender, DoWorkEventArgs e)
      {
         System.Data.DataTable replayData = Seltenor.Helper.SQLiteHelper.ReturnRealRecord(recordedTitleID);
         bwReplay.ReportProgress(0, replayData);
      }

      /// <summary>
      /// Sets the bottom gauge's upper end to the number of readings, and the right gauge to the
      /// lowest temperature minus 10 up to the highest plus 10. For example, 120 readings between
      /// 500 and 800 give a bottom maximum of 120 and a right range of 490 to 810. The right
      /// gauge's pointers must be set before UpdateReplayGraph runs, because it reads its Y range
      /// from them.
      /// </summary>
      private void bwReplay_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         System.Data.DataTable dttemp = (System.Data.DataTable)e.UserState;
         double max = dttemp.Rows.Count;
         // A recording paused before its first reading has no rows and no range: its chart is
         // empty.
         if (dttemp.Rows.Count == 0)
         {
            chartReplay.Charts[0].Series.Clear();
            chartReplay.Refresh();
            return;
         }

         // Same assignment order as in LoadDataToTrendChart, so each value stays within its limit
         // at every step.
         if (max >= ((GaugeScale)gcReplayBottom.LinearScales[0]).MaxLimit)
         {
            ((GaugeScale)gcReplayBottom.LinearScales[0]).MaxLimit = max;
            ((GaugeScale)gcReplayBottom.LinearScales[0]).MaxValue = max;
            ((GaugeStrip)((GaugeScale)gcReplayBottom.LinearScales[0]).Sections[0]).EndValue = max;
            ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value = max;
         }
         else
         {
            ((GaugeScale)gcReplayBottom.LinearScales[0]).MaxValue = max;
            ((GaugeScale)gcReplayBottom.LinearScales[0]).MaxLimit = max;
            ((GaugeStrip)((GaugeScale)gcReplayBottom.LinearScales[0]).Sections[0]).EndValue = max;
            ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value = max;
         }

         double minValue = System.Convert.ToDouble(dttemp.Compute("Min(temperature)", "")) - 10;
         double maxValue = System.Convert.ToDouble(dttemp.Compute("Max(temperature)", "")) + 10;

         if (maxValue >= ((GaugeScale)gcReplayRight.LinearScales[0]).MaxLimit)
         {
            ((GaugeScale)gcReplayRight.LinearScales[0]).MaxLimit = maxValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).MaxValue = maxValue;
            ((GaugeStrip)((GaugeScale)gcReplayRight.LinearScales[0]).Sections[0]).EndValue = maxValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value = maxValue;
         }
         else
         {
            ((GaugeScale)gcReplayRight.LinearScales[0]).MaxValue = maxValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).MaxLimit = maxValue;
            ((GaugeStrip)((GaugeScale)gcReplayRight.LinearScales[0]).Sections[0]).EndValue = maxValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value = maxValue;
         }

         if (minValue >= ((GaugeScale)gcReplayRight.LinearScales[0]).MinLimit)
         {
            ((GaugeScale)gcReplayRight.LinearScales[0]).MinValue = minValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).MinLimit = minValue;
            ((GaugeStrip)((GaugeScale)gcReplayRight.LinearScales[0]).Sections[0]).StartValue = minValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value = minValue;
         }
         else
         {
            ((GaugeScale)gcReplayRight.LinearScales[0]).MinLimit = minValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).MinValue = minValue;
            ((GaugeStrip)((GaugeScale)gcReplayRight.LinearScales[0]).Sections[0]).StartValue = minValue;
            ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value = minValue;
         }

         UpdateReplayGraph(dttemp, true);
      }

      /// <summary>
      /// Draws replay data with time on the X axis. The axis spans the first to the last ReadDate
      /// as OLE Automation dates, labelled HH:mm:ss. The Y range is read from the right gauge's
      /// pointers, Pointers[1] as minimum and Pointers[0] as maximum, so callers must set those
      /// first. Each point's X value is its own ReadDate, so points are spaced by their actual read
      /// times.
      /// </summary>
      private void UpdateReplayGraph(System.Data.DataTable data, bool setXScope)
      {
         chartReplay.Settings.RenderDevice = Xceed.Chart.GraphicsCore.RenderDevice.GDI;

         Xceed.Chart.Core.Chart c = chartReplay.Charts[0];
         c.Width = 200;
         c.Height = 100;
         c.Depth = 10;
         c.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Auto;
         c.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Manual;
         c.Margins = new RectangleF(10, 10, 80, 80);

         //Turn depth axis off
         c.Axis(StandardAxis.Depth).Visible = false;

         //X Axis
         c.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(Xceed.Chart.Core.ChartWallType.Floor, true);
         c.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
         c.Axis(StandardAxis.PrimaryX).ScaleMode = Xceed.Chart.Core.AxisScaleMode.DateTime;
         c.Axis(StandardAxis.PrimaryX).OuterTickLength = 1.5f;
         c.Axis(StandardAxis.PrimaryX).MinorTickLength = 1.0f;

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).DateTimeScale).AutoMin = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).DateTimeScale).AutoMax = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).DateTimeScale).Min = System.Convert.ToDateTime(data.Compute("Min(ReadDate)", "")).ToOADate();
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryX).DateTimeScale).Max = System.Convert.ToDateTime(data.Compute("Max(ReadDate)", "")).ToOADate();

         c.Axis(StandardAxis.PrimaryX).ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.DateTime;
         c.Axis(StandardAxis.PrimaryX).ValueFormatting.CustomFormat = "HH:mm:ss";


         //Y axis
         c.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
         c.Axis(StandardAxis.PrimaryY).ScaleMode = Xceed.Chart.Core.AxisScaleMode.Numeric;

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).AutoMin = false;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).AutoMax = false;

         //Range selector

         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).Min = ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value;
         ((AxisScaleValue)c.Axis(StandardAxis.PrimaryY).NumericScale).Max = ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value;

         c.Series.Clear(); // to make sure there are no other series in the chart
         //Create the series
         LineSeries l1 = (LineSeries)c.Series.Add(Xceed.Chart.Core.SeriesType.Line);
         l1.Legend.Mode = Xceed.Chart.Core.SeriesLegendMode.SeriesLogic;
         l1.InflateMargins = false;
         l1.LineBorder.Color = Color.Navy;
         l1.Markers.Border.Color = Color.Navy;
         l1.Markers.Style = Xceed.Chart.Core.PointStyle.Circle;
         l1.Markers.Width = 0.7f;
         l1.Markers.Height = 0.7f;
         l1.Markers.AutoDepth = true;
         l1.DataLabels.Mode = Xceed.Chart.Core.DataLabelsMode.SeriesValues;//show xy vlaue

         l1.Values.FillFromDataTable(data, "temperature");//temperature value origional

         //for X is self, must set to true
         l1.UseXValues = true;

         foreach (System.Data.DataRow dr in data.Rows)//point
         {
            l1.XValues.Add(System.Convert.ToDateTime(dr["ReadDate"]).ToOADate());
         }

         chartReplay.Refresh();

      }

      private void bwReplay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         btnOpenReplay.Enabled = true;
      }

      /// <summary>
      /// Deletes the recording shown in the records combo, which may differ from the one opened for
      /// replay, then reloads the date list.
      /// </summary>
      private void btnReplayDelete_Click(object sender, EventArgs e)
      {
         if (MessageBox.Show(string.Format(Program.RM.GetString("g166"), cboReplayRecords.Text), lblTitle.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)//delete
         {
            Seltenor.Helper.SQLiteHelper.DeleteReplayStoreData(cboReplayRecords.SelectedValue.ToString());
            UpdateDateComboBox();
         }
      }


      /// <summary>
      /// Bottom-gauge pointers set the time-axis bound directly and are kept at least 1 apart. This
      /// handler does not redraw; gcReplayBottom_PointerChanged reloads and draws the data.
      /// </summary>
      private void gcReplayBottom_PointerValueChanged(object sender, PointerChangedEventArgs e)
      {
         if (((GaugePointer)e.Pointer).Name == "Pointer2")
         {
            ((AxisScaleValue)chartReplay.Charts[0].Axis(StandardAxis.PrimaryX).DateTimeScale).Min = e.Pointer.Value;
            if (((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[1].Value >= ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value)
            {
               ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[1].Value = ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value - 1;
            }
         }
         else
         {
            ((AxisScaleValue)chartReplay.Charts[0].Axis(StandardAxis.PrimaryX).DateTimeScale).Max = e.Pointer.Value;
            if (((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value <= ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[1].Value)
            {
               ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value = ((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[1].Value + 1;
            }
         }
      }

      /// <summary>
      /// Y range of the replay chart, with the same rule as the trend chart but a gap of 1; for
      /// example, the lower pointer moved to 800 with the upper at 800 resets to 799.
      /// </summary>
      private void gcReplayRight_PointerValueChanged(object sender, PointerChangedEventArgs e)
      {
         if (((GaugePointer)e.Pointer).Name == "Pointer2")
         {
            ((AxisScaleValue)chartReplay.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale).Min = e.Pointer.Value;
            if (((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value >= ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value)
            {
               ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value = ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value - 1;
            }
         }
         else
         {
            ((AxisScaleValue)chartReplay.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale).Max = e.Pointer.Value;
            if (((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value <= ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value)
            {
               ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[0].Value = ((GaugeScale)gcReplayRight.LinearScales[0]).Pointers[1].Value + 1;
            }
         }

         chartReplay.Refresh();
      }

      private void gcReplayBottom_PointerChanged(object sender, PointerChangedEventArgs e)
      {
         //ReLoad the chart
         System.Data.DataTable tempTable = Seltenor.Helper.SQLiteHelper.ReturnRealRecord(
            recordedTitleID,
            (int)((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[1].Value,
            (int)((GaugeScale)gcReplayBottom.LinearScales[0]).Pointers[0].Value);
         // Rows for the selected range are fetched again from the database, with the pointer
         // values truncated to whole numbers. They are drawn with the current Y range from the
         // right gauge; an empty range, as of a recording with no readings, leaves the chart as
         // it was.
         if (tempTable.Rows.Count == 0)
         {
            return;
         }

         UpdateReplayGraph(tempTable, false);
      }

      /// <summary>
      /// display the table high and width
      /// </summary>
      private void mcDisplayCurrent_FullScreenButtonPressed(object sender, EventArgs e)
      {
         // The three live panels share a two-by-two layout: the current display top left, the
         // table top right and the graph in the bottom row. When the left column is at 50, this
         // gives the current display the whole area; any other state restores the even split.
         if (tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width == 50)
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 100;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 0;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 100;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 0;
         }
         else
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 50;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 50;
         }
      }

      private void mcDisplayTable_FullScreenButtonPressed(object sender, EventArgs e)
      {
         // Table counterpart: at 50 it takes the full right column and top row; otherwise the even
         // split returns.
         if (tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width == 50)
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 0;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 100;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 100;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 0;
         }
         else
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 50;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 50;
         }
      }

      private void mcDisplayGraph_FullScreenButtonPressed(object sender, EventArgs e)
      {
         // Graph counterpart: at 50 the bottom row gets the full height while the columns stay
         // even; otherwise the even split returns.
         if (tableLayoutPanelDisplayUpDown.RowStyles[1].Height == 50)
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 50;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 0;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 100;
         }
         else
         {
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[0].Width = 50;
            tableLayoutPanelDisplayUpLeftRight.ColumnStyles[1].Width = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[0].Height = 50;
            tableLayoutPanelDisplayUpDown.RowStyles[1].Height = 50;
         }
      }

      private void epProfileLocal_Click(object sender, EventArgs e)
      {

      }

      private void mcDisplayTable_Load(object sender, EventArgs e)
      {

      }

      private void txtProfileLocalUnitType_KeyPress(object sender, KeyPressEventArgs e)
      {
      }

      /// <summary>
      /// Accepts backspace and the digits 0 to 9. A % keystroke is swallowed, and a single % is
      /// moved to the end of the current text instead, so the field holds at most one %, always
      /// last. Any other character is rejected.
      /// </summary>
      private void txtProfileLocalTransCompPara_KeyPress(object sender, KeyPressEventArgs e)
      {
         if (e.KeyChar == 8) //backspace Char
         {
            return;
         }
         if (e.KeyChar < 48 || e.KeyChar > 57 || e.KeyChar == 37)
         { //can input 0-9
            e.Handled = true;
         }
         if (e.KeyChar == 37)//can input only 1 %
         {
            txtProfileLocalTransCompPara.Text = txtProfileLocalTransCompPara.Text.Replace("%", "") + "%";
         }
      }

      /// <summary>
      /// Accepts backspace, the digits 0 to 9 and the decimal point (ASCII 46); everything else is
      /// rejected.
      /// </summary>
      private void txtProfileLocalBackCompPara_KeyPress(object sender, KeyPressEventArgs e)
      {
         if (e.KeyChar == 8) //backspace Char
         {
            return;
         }
         if (e.KeyChar < 48 || e.KeyChar > 57)
         { //can input 0-9
            if (e.KeyChar != 46)
            {
               e.Handled = true;
            }
         }
      }

      /// <summary>
      /// Releases the components created by InitializeComponent, then lets the base form dispose
      /// itself.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.MenuStrip menuMainTop;
      private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem windowsToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem toolStripMenuSimulator;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
      private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label11;
      private DevComponents.DotNetBar.ButtonItem buttonItem1;
      private DevComponents.DotNetBar.StyleManager styleManager1;
      private System.Windows.Forms.StatusStrip StatusBarButtom;
      private System.Windows.Forms.ToolStripStatusLabel StripStatusLabelConnection;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
      private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
      private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
      private System.Windows.Forms.Panel panelTop;
      private System.Windows.Forms.Button btnCBClose;
      private System.Windows.Forms.Button btnCBMax;
      private System.Windows.Forms.Button btnCBMin;
      private System.Windows.Forms.Label lblTitle;
      private System.Windows.Forms.PictureBox pictureBox4;
      private DevComponents.DotNetBar.SuperTabControl superTabControlMain;
      private DevComponents.DotNetBar.SuperTabControlPanel spanelBasic;
      private DevComponents.DotNetBar.SuperTabItem TabMainBasic;
      private DevComponents.DotNetBar.SuperTabControlPanel stcpanelMainRealTime;
      private DevComponents.DotNetBar.SuperTabItem TabMainRealTime;
      private DevComponents.DotNetBar.SuperTabControlPanel stcPanelTrend;
      private DevComponents.DotNetBar.SuperTabItem TabMainTrend;
      private System.Windows.Forms.Label label14;
      private DevComponents.DotNetBar.ExpandablePanel epBasicData;
      private System.Windows.Forms.ContextMenuStrip contentMenuProfile;
      private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
      private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem chineseToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
      private DevComponents.DotNetBar.ButtonX btnBasicDelete;
      private DevComponents.DotNetBar.ButtonX btnBasicExport;
      private DevComponents.DotNetBar.ButtonX btnBasicImport;
      private System.Windows.Forms.Panel panel6;
      private System.Windows.Forms.Label label17;
      /// <summary>
      /// Template tree whose Styles are assigned by index to nodes built in code: 1 for local
      /// level-1 names, 2 for other nodes, and 0 for most selected nodes.
      /// </summary>
      private DevComponents.AdvTree.AdvTree tvStyleTemplate;
      private DevComponents.AdvTree.NodeConnector nodeConnector1;
      private DevComponents.DotNetBar.ElementStyle ParentNodeStyle;
      private DevComponents.DotNetBar.ElementStyle ChildNoteNormal;
      private DevComponents.DotNetBar.ElementStyle ChildNoteStyleSelected;
      private DevComponents.AdvTree.Node node1;
      private DevComponents.AdvTree.Node node2;
      private DevComponents.AdvTree.Node node4;
      private DevComponents.AdvTree.Node node6;
      private DevComponents.AdvTree.Node node5;
      private DevComponents.AdvTree.Node node8;
      private DevComponents.AdvTree.Node node7;
      private DevComponents.AdvTree.Node node3;
      private DevComponents.DotNetBar.ButtonX btnPIEditProfile;
      private System.Windows.Forms.Button btnCBWindow;
      /// <summary>
      /// One save dialog shared by all CSV exports; each export resets FileName and the CSV filter
      /// before showing it.
      /// </summary>
      private System.Windows.Forms.SaveFileDialog SFD;
      private DevComponents.DotNetBar.SuperTabControlPanel superTabProfile;
      private DevComponents.DotNetBar.SuperTabItem TabMainProfile;
      private DevComponents.DotNetBar.ExpandablePanel epTrendData;
      private System.Windows.Forms.Panel panelTrendRight;
      private System.Windows.Forms.Panel panelTrendConfig;
      private System.Windows.Forms.Label label16;
      private System.Windows.Forms.Label label22;
      private System.Windows.Forms.Label label23;
      private System.Windows.Forms.Label label24;
      private System.Windows.Forms.Label label25;
      private System.Windows.Forms.Label label26;
      private DevComponents.AdvTree.AdvTree AdvTreeSample;
      private DevComponents.AdvTree.Node node10;
      private DevComponents.AdvTree.Node node11;
      private DevComponents.DotNetBar.ElementStyle elementStyle3;
      private DevComponents.DotNetBar.ElementStyle elementStyle4;
      private DevComponents.DotNetBar.ElementStyle elementStyle5;
      private DevComponents.AdvTree.Node node12;
      private DevComponents.AdvTree.NodeConnector nodeConnector4;
      private System.Windows.Forms.Panel panel7;
      private System.Windows.Forms.Label label27;
      private System.Windows.Forms.Splitter splitter2;
      private System.Windows.Forms.Panel panel8;
      /// <summary>
      /// Trend curve list; each node's DataKey is a TrendCurvePointer.
      /// </summary>
      private DevComponents.AdvTree.AdvTree atTrendTime;
      private DevComponents.AdvTree.NodeConnector nodeConnector5;
      private DevComponents.DotNetBar.ElementStyle elementStyle6;
      private System.Windows.Forms.Panel panel9;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.Label label28;
      private DevComponents.DotNetBar.ButtonX btnTrendImport;
      private DevComponents.DotNetBar.ButtonX btnTrendDelete;
      private DevComponents.DotNetBar.ButtonX btnTrendExport;
      private System.Windows.Forms.DataGridView dgBasicData;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.Label label5;
      private DevComponents.DotNetBar.ExpandablePanel epRealTimeReplay;
      private DevComponents.DotNetBar.ExpandablePanel epRealtimeDisplay;
      private DevComponents.DotNetBar.ExpandablePanel epProfileLocal;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalAnalysis;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.Panel panel5;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Splitter splitter3;
      private System.Windows.Forms.Panel panel10;
      private System.Windows.Forms.Label lblUnitType;
      private System.Windows.Forms.Label lblLowAlarmEnabled;
      private System.Windows.Forms.Label lblLowAlarmTemperature;
      private System.Windows.Forms.Label lblHighAlarmEnabled;
      private System.Windows.Forms.TextBox txtProfileLocalUnitType;
      private System.Windows.Forms.Label lblTransmittanceCompensationEnabled;
      private System.Windows.Forms.Label label30;
      private System.Windows.Forms.TextBox txtProfileLocalLowAlarmTemp;
      private System.Windows.Forms.TextBox txtProfileLocalHighAlarmTemp;
      private System.Windows.Forms.TextBox txtProfileLocalBackCompPara;
      private System.Windows.Forms.TextBox txtProfileLocalTransCompPara;
      private System.Windows.Forms.TextBox txtProfileLocalTestPoint;
      private System.Windows.Forms.TextBox txtProfileLocalLevel2;
      private System.Windows.Forms.TextBox txtProfileLocalLevel1;
      private System.Windows.Forms.Label lblHighAlarmTemperature;
      private System.Windows.Forms.Label lblBackgroundCompensationEnabled;
      private System.Windows.Forms.Label lblBackgroundCompensationParameters;
      private System.Windows.Forms.Label lblTransmittanceCompensationParameters;
      private System.Windows.Forms.Label lblTestPoint;
      private System.Windows.Forms.Label lblLevel2;
      private System.Windows.Forms.Label lblLevel1;
      private System.Windows.Forms.Panel panel11;
      private System.Windows.Forms.Label label39;
      private System.Windows.Forms.Splitter splitter4;
      private System.Windows.Forms.Panel panel12;
      /// <summary>
      /// Local profile tree: level 0 holds level-1 names, level 1 holds profiles keyed by GUID, and
      /// level 2 holds test points, all filled on expand.
      /// </summary>
      private DevComponents.AdvTree.AdvTree atProfileLocalName;
      private DevComponents.AdvTree.NodeConnector nodeConnector3;
      private DevComponents.DotNetBar.ElementStyle elementStyle8;
      private System.Windows.Forms.Panel panel13;
      private System.Windows.Forms.PictureBox pbProfileLocalShortName;
      private System.Windows.Forms.Label lblProfileLocalName;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalNew;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalDelete;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalUpload;
      private DevComponents.DotNetBar.ButtonX btnProfileEdit;
      private System.Windows.Forms.ComboBox cboProfileLocalLowAlarmEnable;
      private System.Windows.Forms.ComboBox cboProfileLocalHighAlarmEnable;
      private System.Windows.Forms.ComboBox cboProfileLocalBackCompEnable;
      private System.Windows.Forms.ComboBox cboProfileLocalTransCompEnable;
      private System.Windows.Forms.DataGridView dgProfileLocal;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDisplayUpDown;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDisplayUpLeftRight;
      private System.Windows.Forms.DataGridView dgTrend;
      private Xceed.Chart.ChartControl chartReplay;
      private System.Windows.Forms.Label lblReplayDate;
      private System.Windows.Forms.Label lblIconsNoTranslate;
      private System.Windows.Forms.Button btnOpenReplay;
      private System.Windows.Forms.OpenFileDialog OFD;
      private DevComponents.DotNetBar.ExpandablePanel epProfileDevice;
      private System.Windows.Forms.Panel panel14;
      private System.Windows.Forms.DataGridView dgProfileDevice;
      private System.Windows.Forms.Panel panel15;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Splitter splitter5;
      private System.Windows.Forms.Panel panel16;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.Label label29;
      private System.Windows.Forms.Label label31;
      private System.Windows.Forms.Label label32;
      private System.Windows.Forms.Label label33;
      private System.Windows.Forms.Label label34;
      private System.Windows.Forms.Label label35;
      private System.Windows.Forms.Label label37;
      private System.Windows.Forms.Label label38;
      private System.Windows.Forms.Label label40;
      private System.Windows.Forms.Panel panel17;
      private System.Windows.Forms.Label label41;
      private System.Windows.Forms.Splitter splitter6;
      private System.Windows.Forms.Panel panel18;
      /// <summary>
      /// Device profile tree built from the last download; every node's DataKey is a Profile.
      /// </summary>
      private DevComponents.AdvTree.AdvTree atProfileDevice;
      private DevComponents.AdvTree.NodeConnector nodeConnector2;
      private DevComponents.DotNetBar.ElementStyle elementStyle1;
      private System.Windows.Forms.Panel panel19;
      private System.Windows.Forms.PictureBox pictureBox2;
      private System.Windows.Forms.Label label42;
      private DevComponents.DotNetBar.ButtonX btnDeviceDeleteProfile;
      private DevComponents.DotNetBar.ButtonX btnProfileDeviceDownload;
      private DevComponents.DotNetBar.ButtonX btnRealTimeSetting;
      private DevComponents.DotNetBar.ButtonX btnRealPauseUpdate;
      private DevComponents.DotNetBar.ButtonX btnStartRecording;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalCancel;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalSave;
      private System.Windows.Forms.ErrorProvider errorProvider;
      private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
      private System.Windows.Forms.TextBox txtProfileDeviceUnitType;
      private System.Windows.Forms.TextBox txtProfileDeviceLowAlarmTemp;
      private System.Windows.Forms.TextBox txtProfileDeviceHighAlarmTemp;
      private System.Windows.Forms.TextBox txtProfileDeviceBackCompPara;
      private System.Windows.Forms.TextBox txtProfileDeviceTransCompPara;
      private System.Windows.Forms.TextBox txtProfileDeviceTestPoint;
      private System.Windows.Forms.TextBox txtProfileDeviceLevel2;
      private System.Windows.Forms.TextBox txtProfileDeviceLevel1;
      /// <summary>
      /// Live polling worker; its ProgressChanged feeds the three display controls and stores each
      /// reading.
      /// </summary>
      private System.ComponentModel.BackgroundWorker bwRealTime;
      private System.ComponentModel.BackgroundWorker bwTrend;
      private System.Windows.Forms.TextBox txtTrendBackCompPara;
      private System.Windows.Forms.TextBox txtTrendTransCompPara;
      private System.Windows.Forms.TextBox txtTrendEmissivity;
      private System.ComponentModel.BackgroundWorker bwBasic;
      private System.ComponentModel.BackgroundWorker bwReplay;
      private DevComponents.DotNetBar.ButtonX btnDeviceProfileImport;
      private System.ComponentModel.BackgroundWorker bwProfile;
      private System.Windows.Forms.TextBox txtProfileDeviceLowAlarmEnable;
      private System.Windows.Forms.TextBox txtProfileDeviceHighAlarmEnable;
      private System.Windows.Forms.TextBox txtProfileDeviceBackCompEnable;
      private System.Windows.Forms.TextBox txtProfileDeviceTransCompEnable;
      private System.Windows.Forms.Label lblModel;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.TextBox txtTrendTimeSpan;
      private System.Windows.Forms.Label lblTrendTimeSpan;
      private DevComponents.DotNetBar.ButtonX btnDisplayStartMeasuring;
      private DevComponents.DotNetBar.ButtonX btnDisplayEndMeasuring;
      private System.Windows.Forms.Button btnReplayDelete;
      /// <summary>
      /// Read by name in btnBasicDelete_Click to get the ID of each row to delete.
      /// </summary>
      private System.Windows.Forms.DataGridViewTextBoxColumn colDgBasicID;
      /// <summary>
      /// btnBasicDelete_Click reads the check box at cell index 1 rather than by this column's
      /// name, so the column order in the designer matters.
      /// </summary>
      private System.Windows.Forms.DataGridViewCheckBoxColumn colBasicSelected;
      private System.Windows.Forms.DataGridViewTextBoxColumn Time;
      private System.Windows.Forms.DataGridViewTextBoxColumn Temperature;
      private System.Windows.Forms.DataGridViewTextBoxColumn Emissivity;
      private System.Windows.Forms.DataGridViewTextBoxColumn Transmittance;
      private System.Windows.Forms.DataGridViewTextBoxColumn TransmittanceEnabled;
      private System.Windows.Forms.DataGridViewTextBoxColumn BackgroundCompensation;
      private System.Windows.Forms.DataGridViewTextBoxColumn BackgroundCompensationEnabled;
      private System.Windows.Forms.Panel panelTrendRightDown;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox txtTrendBackCompEnable;
      private System.Windows.Forms.TextBox txtTrendTransCompEnable;
      private Xceed.Chart.ChartControl chartTrendGraph;
      private DevComponents.Instrumentation.GaugeControl gcReplayBottom;
      private DevComponents.Instrumentation.GaugeControl gcReplayRight;
      private System.Windows.Forms.Panel panelReplayGraph;
      private System.Windows.Forms.Panel panelReplayControl;
      private System.Windows.Forms.ToolStripMenuItem realToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem basicToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem trendToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem profileToolStripMenuItem;
      private System.Windows.Forms.ComboBox cboReplayRecords;
      private System.Windows.Forms.ComboBox cboReplayDate;
      private System.Windows.Forms.Splitter spliterTrendUpDown;
      private System.Windows.Forms.Panel panelTrendDown;
      private DevComponents.Instrumentation.GaugeControl gcTrendBottom;
      private DevComponents.Instrumentation.GaugeControl gcTrendRight;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
      private System.Windows.Forms.DataGridViewTextBoxColumn TrendPointNumber;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
      private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureValue;
      private System.Windows.Forms.Label lblEmissivity;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
      private System.Windows.Forms.DataGridViewTextBoxColumn TempValue;
      private System.Windows.Forms.DataGridViewTextBoxColumn EmisValue;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
      /// <summary>
      /// A NumericUpDown despite the txt prefix; btnProfileLocalSave_Click sends its Text, and
      /// ChangeProfileTabReadonly toggles its ReadOnly.
      /// </summary>
      private System.Windows.Forms.NumericUpDown txtProfileLocalEmissivity;
      private DevComponents.DotNetBar.ButtonX btnReplayExport;
      private DevComponents.DotNetBar.ButtonX btnProfileLocalExport;
      /// <summary>
      /// Progress bar shared by every download and upload worker. Each worker sets Maximum to its
      /// item count and reports item numbers.
      /// </summary>
      private System.Windows.Forms.ToolStripProgressBar tpProgress;
      private System.ComponentModel.BackgroundWorker bwProfileUpload;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
      private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItem;
      /// <summary>
      /// User controls for the live panels; bwRealTime_ProgressChanged feeds all three, and their
      /// full-screen buttons drive the layout handlers above.
      /// </summary>
      private ucDisplayCurrent mcDisplayCurrent;
      private ucDisplayTable mcDisplayTable;
      private ucDisplayGraph mcDisplayGraph;

   }
}
