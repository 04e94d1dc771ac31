/*
 * Reads the thermometer's settings into a modal dialog and writes edited values back as a fixed
 * sequence of text commands. On Load, LoadSettingValue sends one query per setting, waits 120 ms,
 * then parses the reply left in Program.latestReading; SetLimitValue then narrows the alarm
 * ranges. OK calls SaveSettingsToDevice, which sends each value with a 120 ms pause between
 * commands. Temperatures are always shown and sent in the unit held in Program.DisplayUnit. All
 * device traffic runs on the UI thread, so the dialog freezes for about 1.2 s on open and again on
 * OK.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using DevComponents.DotNetBar;
using Seltenor.Helper;

#endregion

namespace Seltenor
{

	/// <summary>
	/// Holds no device state of its own. Every value on open comes from Program's shared fields or
	/// from replies left in Program.latestReading. OK writes the values back to the device and to
	/// Program.TimeSpanForRealTime.
	/// </summary>
	public class FormSetting : System.Windows.Forms.Form
	{

		#region Private Fields

		/// <summary>
		/// InitializeComponent never assigns this field, so the null check in Dispose is what keeps
		/// disposal from failing when it is still null.
		/// </summary>
		private IContainer components;

		private Label label1;

		private Label label2;

		private ComboBox cboUnit;

		private ComboBox cboLowAlarm;

		private ComboBox cboHighAlarm;

		private ComboBox cboBackComp;

		private ComboBox cboTransComp;

		private Label lblLowAlarmEnabled;

		private Label lblLowAlarmTemperature;

		private Label lblHighAlarmEnabled;

		private Label lblTransmittanceCompensationEnabled;

		private Label lblHighAlarmTemperature;

		private Label lblBackgroundCompensationEnabled;

		private Label lblBackgroundCompensationParameters;

		private Label lblTransmittanceCompensationParameters;

		private Label label3;

		private Button btnOK;

		private Button btnCancel;

		/// <summary>
		/// The designer sets this to two decimal places, stepping by 0.1 between 0.3 and 3000000.
		/// Its value round-trips through Program.TimeSpanForRealTime, not through the device.
		/// </summary>
		private NumericUpDown txtTimeSpan;

		/// <summary>
		/// The designer range is 0.01 to 1 in steps of 0.01, so a device reply is only accepted if
		/// it scales into that range.
		/// </summary>
		private NumericUpDown txtEmissivity;

		private Label label4;

		/// <summary>
		/// This control has no designer Minimum or Maximum, so it keeps NumericUpDown's default
		/// range of 0 to 100 with one decimal place.
		/// </summary>
		private NumericUpDown txtTransmittance;

		/// <summary>
		/// The designer Maximum of 7000 is only a placeholder; LoadSettingValue resets the range to
		/// 0..tempMax before a reading is assigned.
		/// </summary>
		private NumericUpDown txtBackground;

		/// <summary>
		/// The designer range of 400 to 5500 is replaced twice on Load: first by LoadSettingValue's
		/// fixed limits, then by SetLimitValue's warning limits.
		/// </summary>
		private NumericUpDown txtHighAlarm;

		private NumericUpDown txtLowAlarm;

		#endregion

		#region Public Constructors

		/// <summary>
		/// SwitchLanguage must run after InitializeComponent, because it overwrites the Text of
		/// controls that only exist once the designer code has created them.
		/// </summary>
		public FormSetting()
		{
			this.InitializeComponent();
			this.SwitchLanguage();
		}

		#endregion

		#region Public Properties

		public bool IsSimulateRun { get; set; }

		#endregion

		#region Private Methods

		/// <summary>
		/// Every setting is sent to the device before the dialog closes with OK, whether or not it
		/// was edited.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			this.SaveSettingsToDevice();

			// DialogResult is set only after all ten commands have gone out, so an exception from
			// SendData leaves the method before the dialog is marked OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Nothing is sent, so the device and Program.TimeSpanForRealTime keep their earlier
		/// values.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Each command is a fixed prefix plus a value or a T/F flag. The 120 ms sleep after every
		/// send spaces the commands apart; ten sleeps make the save last about 1.2 s.
		/// </summary>
		private void SaveSettingsToDevice()
		{
			// The time span is kept in the application only and is not part of the command
			// sequence sent below.
			Program.TimeSpanForRealTime = this.txtTimeSpan.Value;

			// Emissivity is sent as an integer count of thousandths, so 0.95 × 1000 becomes 950
			// after "$CE".
			Program.SendData("$CE" + Convert.ToInt32(this.txtEmissivity.Value * 1000m).ToString());
			Thread.Sleep(120);
			// This letter is appended to the background and alarm temperatures so that they go out
			// in the same unit the controls display.
			string unit = "F";
			// Only the Fahrenheit value picks "F"; every other DisplayUnit value sends "$CUC" and
			// suffixes "C".
			if (Program.DisplayUnit == DB.UnitType.F)
			{
				Program.SendData("$CUF");
				unit = "F";
			}
			else
			{
				Program.SendData("$CUC");
				unit = "C";
			}
			Thread.Sleep(120);
			// Transmittance is sent in tenths of a percent, so 85.5 becomes 855 after "$Ct".
			Program.SendData("$Ct" + Convert.ToInt32(this.txtTransmittance.Value * 10m).ToString());
			Thread.Sleep(120);
			// Only the exact text "OFF" sends the disabled flag; any other combo text sends the
			// enabled flag.
			if (this.cboTransComp.Text == "OFF")
			{
				Program.SendData("$ctF");
			}
			else
			{
				Program.SendData("$ctT");
			}
			Thread.Sleep(120);
			// The decimal's ToString is followed by the unit letter, so a background of 1000 in
			// Fahrenheit goes out as "$CB1000F".
			Program.SendData("$CB" + this.txtBackground.Value.ToString() + unit);
			Thread.Sleep(120);
			if (this.cboBackComp.Text == "OFF")
			{
				Program.SendData("$cBF");
			}
			else
			{
				Program.SendData("$cBT");
			}
			Thread.Sleep(120);
			Program.SendData("$CH" + this.txtHighAlarm.Value.ToString() + unit);
			Thread.Sleep(120);
			if (this.cboHighAlarm.Text == "OFF")
			{
				Program.SendData("$cHF");
			}
			else
			{
				Program.SendData("$cHT");
			}
			Thread.Sleep(120);
			// The low alarm uses a lowercase "g" in both its value prefix "$Cg" and its flag
			// prefix "$cg", unlike the other settings.
			Program.SendData("$Cg" + this.txtLowAlarm.Value.ToString() + unit);
			Thread.Sleep(120);
			if (this.cboLowAlarm.Text == "OFF")
			{
				Program.SendData("$cgF");
			}
			else
			{
				Program.SendData("$cgT");
			}
			Thread.Sleep(120);
		}

		/// <summary>
		/// Each query works the same way: send "?xx", sleep 120 ms, then read
		/// Program.latestReading. The reply must arrive within that pause, or the previous reply
		/// gets parsed instead.
		/// </summary>
		private void LoadSettingValue()
		{
			// The time span is taken from the application, not queried from the device.
			this.txtTimeSpan.Value = Program.TimeSpanForRealTime;

			// The reply to this query is not parsed; the branch below goes by Program.DisplayUnit
			// instead.
			Program.SendData("?CU");
			Thread.Sleep(120);

			decimal tempMax;
			decimal tempMin;

			// The range is chosen by comparing the device's highest temperature against a
			// threshold. The fixed limits assigned here replace the values just read from Program.
			if (Program.DisplayUnit == DB.UnitType.F)
			{
				tempMax = Convert.ToDecimal(Program.HighestTempF);
				tempMin = Convert.ToDecimal(Program.LowestTempF);
				// For example, a HighestTempF of 5400 is above 5000 and selects 1292..5432, while
				// 3600 selects 752..3632. These Fahrenheit pairs match the Celsius pairs below
				// after conversion.
				if (Program.HighestTempF > 5000)
				{
					tempMax = 5432;
					tempMin = 1292;
				}
				else
				{
					tempMax = 3632;
					tempMin = 752;
				}
			}
			else
			{
				tempMax = Convert.ToDecimal(Program.HighestTempC);
				tempMin = Convert.ToDecimal(Program.LowestTempC);
				// For example, a HighestTempC of 3000 is above 2500 and selects 700..3000, while
				// 2000 selects 400..2000.
				if (Program.HighestTempC > 2500)
				{
					tempMax = 3000;
					tempMin = 700;
				}
				else
				{
					tempMax = 2000;
					tempMin = 400;
				}
			}

			// Background compensation may go down to 0, unlike the alarms, which use the lower
			// bound chosen above.
			this.txtBackground.Maximum = tempMax;
			this.txtBackground.Minimum = 0;

			this.txtHighAlarm.Maximum = tempMax;
			this.txtHighAlarm.Minimum = tempMin;

			this.txtLowAlarm.Maximum = tempMax;
			this.txtLowAlarm.Minimum = tempMin;



			Program.SendData("?CE");
			Thread.Sleep(120);

			// The echoed prefix is stripped and the remaining thousandths are scaled back, so
			// "CE950" becomes 0.95.
			decimal reading = Convert.ToDecimal(Program.latestReading.Replace("CE", "").Trim()) / 1000m;
			// Unlike transmittance, emissivity is not clamped, so the reply must be between 10 and
			// 1000 thousandths to fit the control's 0.01..1 range.
			this.txtEmissivity.Value = reading;



			Program.SendData("?Ct");
			Thread.Sleep(120);

			// For example, a reply of "Ct855" loses its prefix and is divided by 10, giving 85.5.
			reading = Convert.ToDecimal(Program.latestReading.Replace("Ct", "").Trim()) / 10m;
			// The reply is clamped because the control keeps its default range of 0 to 100, and a
			// Value outside that range would be rejected.
			if (reading < 0)
			{
				this.txtTransmittance.Value = 0;
			}
			else if (reading > 100)
			{
				this.txtTransmittance.Value = 100;
			}
			else
			{
				this.txtTransmittance.Value = reading;
			}

			Program.SendData("?ct");
			Thread.Sleep(120);

			// Any reply without "ctF" shows ON, including a late or empty one. The same rule
			// applies to the other three flags.
			if (Program.latestReading.Contains("ctF"))
			{
				this.cboTransComp.Text = "OFF";
			}
			else
			{
				this.cboTransComp.Text = "ON";
			}

			Program.SendData("?CB");
			Thread.Sleep(120);

			// The text after "CB" goes through KCommon.GetReadingFromString and then
			// ConvertToDisplayUnit, and the resulting Temperature is shown.
			reading = Convert.ToDecimal(KCommon.ConvertToDisplayUnit(KCommon.GetReadingFromString(Program.latestReading.Replace("CB", ""))).Temperature);

			// This reading is not clamped, unlike the alarms, so it must already lie between 0 and
			// tempMax for the control to accept it.
			this.txtBackground.Value = reading;

			Program.SendData("?cB");
			Thread.Sleep(120);

			if (Program.latestReading.Contains("cBF"))
			{
				this.cboBackComp.Text = "OFF";
			}
			else
			{
				this.cboBackComp.Text = "ON";
			}

			Program.SendData("?CH");
			Thread.Sleep(120);

			reading = Convert.ToDecimal(KCommon.ConvertToDisplayUnit(KCommon.GetReadingFromString(Program.latestReading.Replace("CH", ""))).Temperature);

			// The alarm is clamped to the tempMin..tempMax range just applied to this control, so
			// a reply outside the range is shown at the nearest limit.
			if (reading < tempMin)
			{
				this.txtHighAlarm.Value = tempMin;
			}
			else if (reading > tempMax)
			{
				this.txtHighAlarm.Value = tempMax;
			}
			else
			{
				this.txtHighAlarm.Value = reading;
			}

			Program.SendData("?cH");
			Thread.Sleep(120);

			if (Program.latestReading.Contains("cHF"))
			{
				this.cboHighAlarm.Text = "OFF";
			}
			else
			{
				this.cboHighAlarm.Text = "ON";
			}

			Program.SendData("?Cg");
			Thread.Sleep(120);

			reading = Convert.ToDecimal(KCommon.ConvertToDisplayUnit(KCommon.GetReadingFromString(Program.latestReading.Replace("Cg", ""))).Temperature);

			// The low alarm follows the same clamping as the high alarm, against the same
			// tempMin..tempMax range.
			if (reading < tempMin)
			{
				this.txtLowAlarm.Value = tempMin;
			}
			else if (reading > tempMax)
			{
				this.txtLowAlarm.Value = tempMax;
			}
			else
			{
				this.txtLowAlarm.Value = reading;
			}

			Program.SendData("?cg");
			Thread.Sleep(120);

			if (Program.latestReading.Contains("cgF"))
			{
				this.cboLowAlarm.Text = "OFF";
			}
			else
			{
				this.cboLowAlarm.Text = "ON";
			}


		}

		/// <summary>
		/// SetLimitValue runs after loading, so its warning limits replace the alarm ranges.
		/// NumericUpDown moves any loaded Value that falls outside a new Minimum or Maximum to that
		/// bound.
		/// </summary>
		private void FormSetting_Load(object sender, EventArgs e)
		{
			// The order matters: LoadSettingValue must fill the controls before SetLimitValue
			// narrows them, or the warning limits would be overwritten by the fixed ranges.
			this.LoadSettingValue();
			this.SetLimitValue();
		}

		/// <summary>
		/// Both alarm controls take the high and low warning limits for the current display unit.
		/// </summary>
		private void SetLimitValue()
		{
			decimal maxTemp;
			decimal minTemp;

			if (Program.DisplayUnit == DB.UnitType.F)
			{
				maxTemp = Convert.ToDecimal(Program.HighWarningF);
				minTemp = Convert.ToDecimal(Program.LowWarningF);
			}
			else
			{
				maxTemp = Convert.ToDecimal(Program.HighWarningC);
				minTemp = Convert.ToDecimal(Program.LowWarningC);
			}
			// Both alarm controls get the same bounds, so the low alarm can be set anywhere up to
			// the high warning limit.
			this.txtHighAlarm.Maximum = maxTemp;
			this.txtHighAlarm.Minimum = minTemp;

			this.txtLowAlarm.Maximum = maxTemp;
			this.txtLowAlarm.Minimum = minTemp;
		}

		/// <summary>
		/// This mirrors SetLimitValue but chooses the unit from the combo's index rather than
		/// Program.DisplayUnit. An index of -1 (no selection) falls through to Celsius.
		/// </summary>
		private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			decimal maxTemp;
			decimal minTemp;

			// Index 1 is the "F" entry in the control's item list ("C", "F").
			if (cboUnit.SelectedIndex == 1)
			{
				// fahrenheit
				maxTemp = Convert.ToDecimal(Program.HighWarningF);
				minTemp = Convert.ToDecimal(Program.LowWarningF);
			}
			else
			{
				// celsius
				maxTemp = Convert.ToDecimal(Program.HighWarningC);
				minTemp = Convert.ToDecimal(Program.LowWarningC);
			}
			this.txtHighAlarm.Maximum = maxTemp;
			this.txtHighAlarm.Minimum = minTemp;

			this.txtLowAlarm.Maximum = maxTemp;
			this.txtLowAlarm.Minimum = minTemp;
		}

		/// <summary>
		/// Each caption is replaced with Program.RM.GetString for a fixed key, covering the
		/// designer's default text.
		/// </summary>
		private void SwitchLanguage()
		{
			// The OFF/ON combo items are not localized here, so their text stays the literal "OFF"
			// and "ON" that SaveSettingsToDevice compares against.
			this.lblBackgroundCompensationEnabled.Text = Program.RM.GetString("g149");
			this.lblBackgroundCompensationParameters.Text = Program.RM.GetString("g012");
			this.btnCancel.Text = Program.RM.GetString("g017");
			this.label4.Text = Program.RM.GetString("g045");
			this.lblHighAlarmEnabled.Text = Program.RM.GetString("g053");
			this.lblHighAlarmTemperature.Text = Program.RM.GetString("g054");
			this.lblLowAlarmEnabled.Text = Program.RM.GetString("g070");
			this.lblLowAlarmTemperature.Text = Program.RM.GetString("g071");
			this.btnOK.Text = Program.RM.GetString("g080");
			this.Text = Program.RM.GetString("g113");
			this.label1.Text = Program.RM.GetString("g132");
			this.lblTransmittanceCompensationEnabled.Text = Program.RM.GetString("g133");
			this.lblTransmittanceCompensationParameters.Text = Program.RM.GetString("g135");
			this.label2.Text = Program.RM.GetString("g138");
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer-owned components together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The values set here are only defaults until the Load event replaces them with device
		/// readings. cboUnit and label2 are created hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetting));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboUnit = new System.Windows.Forms.ComboBox();
			this.cboLowAlarm = new System.Windows.Forms.ComboBox();
			this.cboHighAlarm = new System.Windows.Forms.ComboBox();
			this.cboBackComp = new System.Windows.Forms.ComboBox();
			this.cboTransComp = new System.Windows.Forms.ComboBox();
			this.lblLowAlarmEnabled = new System.Windows.Forms.Label();
			this.lblLowAlarmTemperature = new System.Windows.Forms.Label();
			this.lblHighAlarmEnabled = new System.Windows.Forms.Label();
			this.lblTransmittanceCompensationEnabled = new System.Windows.Forms.Label();
			this.lblHighAlarmTemperature = new System.Windows.Forms.Label();
			this.lblBackgroundCompensationEnabled = new System.Windows.Forms.Label();
			this.lblBackgroundCompensationParameters = new System.Windows.Forms.Label();
			this.lblTransmittanceCompensationParameters = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtTimeSpan = new System.Windows.Forms.NumericUpDown();
			this.txtEmissivity = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTransmittance = new System.Windows.Forms.NumericUpDown();
			this.txtBackground = new System.Windows.Forms.NumericUpDown();
			this.txtHighAlarm = new System.Windows.Forms.NumericUpDown();
			this.txtLowAlarm = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.txtTimeSpan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTransmittance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackground)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHighAlarm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLowAlarm)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label1.Location = new System.Drawing.Point(21, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Time Span (Second):";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label2.Location = new System.Drawing.Point(21, 291);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Unit";
			this.label2.Visible = false;
			// 
			// cboUnit
			// 
			this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnit.Font = new System.Drawing.Font("Arial", 8.25F);
			this.cboUnit.FormattingEnabled = true;
			this.cboUnit.Items.AddRange(new object[] {
            "C",
            "F"});
			this.cboUnit.Location = new System.Drawing.Point(271, 287);
			this.cboUnit.Name = "cboUnit";
			this.cboUnit.Size = new System.Drawing.Size(100, 22);
			this.cboUnit.TabIndex = 3;
			this.cboUnit.Visible = false;
			this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
			// 
			// cboLowAlarm
			// 
			this.cboLowAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLowAlarm.Font = new System.Drawing.Font("Arial", 8.25F);
			this.cboLowAlarm.FormattingEnabled = true;
			this.cboLowAlarm.Items.AddRange(new object[] {
            "OFF",
            "ON"});
			this.cboLowAlarm.Location = new System.Drawing.Point(271, 260);
			this.cboLowAlarm.Name = "cboLowAlarm";
			this.cboLowAlarm.Size = new System.Drawing.Size(100, 22);
			this.cboLowAlarm.TabIndex = 39;
			// 
			// cboHighAlarm
			// 
			this.cboHighAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHighAlarm.Font = new System.Drawing.Font("Arial", 8.25F);
			this.cboHighAlarm.FormattingEnabled = true;
			this.cboHighAlarm.Items.AddRange(new object[] {
            "OFF",
            "ON"});
			this.cboHighAlarm.Location = new System.Drawing.Point(271, 206);
			this.cboHighAlarm.Name = "cboHighAlarm";
			this.cboHighAlarm.Size = new System.Drawing.Size(100, 22);
			this.cboHighAlarm.TabIndex = 35;
			// 
			// cboBackComp
			// 
			this.cboBackComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBackComp.Font = new System.Drawing.Font("Arial", 8.25F);
			this.cboBackComp.FormattingEnabled = true;
			this.cboBackComp.Items.AddRange(new object[] {
            "OFF",
            "ON"});
			this.cboBackComp.Location = new System.Drawing.Point(271, 152);
			this.cboBackComp.Name = "cboBackComp";
			this.cboBackComp.Size = new System.Drawing.Size(100, 22);
			this.cboBackComp.TabIndex = 31;
			// 
			// cboTransComp
			// 
			this.cboTransComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTransComp.Font = new System.Drawing.Font("Arial", 8.25F);
			this.cboTransComp.FormattingEnabled = true;
			this.cboTransComp.Items.AddRange(new object[] {
            "OFF",
            "ON"});
			this.cboTransComp.Location = new System.Drawing.Point(271, 98);
			this.cboTransComp.Name = "cboTransComp";
			this.cboTransComp.Size = new System.Drawing.Size(100, 22);
			this.cboTransComp.TabIndex = 27;
			// 
			// lblLowAlarmEnabled
			// 
			this.lblLowAlarmEnabled.AutoSize = true;
			this.lblLowAlarmEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblLowAlarmEnabled.Location = new System.Drawing.Point(21, 264);
			this.lblLowAlarmEnabled.Name = "lblLowAlarmEnabled";
			this.lblLowAlarmEnabled.Size = new System.Drawing.Size(100, 14);
			this.lblLowAlarmEnabled.TabIndex = 38;
			this.lblLowAlarmEnabled.Text = "Low Alarm Enabled";
			// 
			// lblLowAlarmTemperature
			// 
			this.lblLowAlarmTemperature.AutoSize = true;
			this.lblLowAlarmTemperature.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblLowAlarmTemperature.Location = new System.Drawing.Point(21, 237);
			this.lblLowAlarmTemperature.Name = "lblLowAlarmTemperature";
			this.lblLowAlarmTemperature.Size = new System.Drawing.Size(122, 14);
			this.lblLowAlarmTemperature.TabIndex = 36;
			this.lblLowAlarmTemperature.Text = "Low Alarm Temperature";
			// 
			// lblHighAlarmEnabled
			// 
			this.lblHighAlarmEnabled.AutoSize = true;
			this.lblHighAlarmEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblHighAlarmEnabled.Location = new System.Drawing.Point(21, 210);
			this.lblHighAlarmEnabled.Name = "lblHighAlarmEnabled";
			this.lblHighAlarmEnabled.Size = new System.Drawing.Size(99, 14);
			this.lblHighAlarmEnabled.TabIndex = 34;
			this.lblHighAlarmEnabled.Text = "High Alarm Enabled";
			// 
			// lblTransmittanceCompensationEnabled
			// 
			this.lblTransmittanceCompensationEnabled.AutoSize = true;
			this.lblTransmittanceCompensationEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblTransmittanceCompensationEnabled.Location = new System.Drawing.Point(21, 102);
			this.lblTransmittanceCompensationEnabled.Name = "lblTransmittanceCompensationEnabled";
			this.lblTransmittanceCompensationEnabled.Size = new System.Drawing.Size(187, 14);
			this.lblTransmittanceCompensationEnabled.TabIndex = 26;
			this.lblTransmittanceCompensationEnabled.Text = "Transmittance Compensation Enabled";
			// 
			// lblHighAlarmTemperature
			// 
			this.lblHighAlarmTemperature.AutoSize = true;
			this.lblHighAlarmTemperature.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblHighAlarmTemperature.Location = new System.Drawing.Point(21, 183);
			this.lblHighAlarmTemperature.Name = "lblHighAlarmTemperature";
			this.lblHighAlarmTemperature.Size = new System.Drawing.Size(121, 14);
			this.lblHighAlarmTemperature.TabIndex = 32;
			this.lblHighAlarmTemperature.Text = "High Alarm Temperature";
			// 
			// lblBackgroundCompensationEnabled
			// 
			this.lblBackgroundCompensationEnabled.AutoSize = true;
			this.lblBackgroundCompensationEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblBackgroundCompensationEnabled.Location = new System.Drawing.Point(21, 156);
			this.lblBackgroundCompensationEnabled.Name = "lblBackgroundCompensationEnabled";
			this.lblBackgroundCompensationEnabled.Size = new System.Drawing.Size(177, 14);
			this.lblBackgroundCompensationEnabled.TabIndex = 30;
			this.lblBackgroundCompensationEnabled.Text = "Background Compensation Enabled";
			// 
			// lblBackgroundCompensationParameters
			// 
			this.lblBackgroundCompensationParameters.AutoSize = true;
			this.lblBackgroundCompensationParameters.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblBackgroundCompensationParameters.Location = new System.Drawing.Point(21, 129);
			this.lblBackgroundCompensationParameters.Name = "lblBackgroundCompensationParameters";
			this.lblBackgroundCompensationParameters.Size = new System.Drawing.Size(194, 14);
			this.lblBackgroundCompensationParameters.TabIndex = 28;
			this.lblBackgroundCompensationParameters.Text = "Background Compensation Parameters";
			// 
			// lblTransmittanceCompensationParameters
			// 
			this.lblTransmittanceCompensationParameters.AutoSize = true;
			this.lblTransmittanceCompensationParameters.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblTransmittanceCompensationParameters.Location = new System.Drawing.Point(21, 75);
			this.lblTransmittanceCompensationParameters.Name = "lblTransmittanceCompensationParameters";
			this.lblTransmittanceCompensationParameters.Size = new System.Drawing.Size(225, 14);
			this.lblTransmittanceCompensationParameters.TabIndex = 24;
			this.lblTransmittanceCompensationParameters.Text = "Transmittance Compensation Parameters (%)";
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(17, 322);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(358, 3);
			this.label3.TabIndex = 40;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnOK.Location = new System.Drawing.Point(47, 339);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(113, 30);
			this.btnOK.TabIndex = 41;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnCancel.Location = new System.Drawing.Point(223, 339);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(113, 30);
			this.btnCancel.TabIndex = 42;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtTimeSpan
			// 
			this.txtTimeSpan.DecimalPlaces = 2;
			this.txtTimeSpan.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtTimeSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.txtTimeSpan.Location = new System.Drawing.Point(271, 18);
			this.txtTimeSpan.Maximum = new decimal(new int[] {
            3000000,
            0,
            0,
            0});
			this.txtTimeSpan.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            65536});
			this.txtTimeSpan.Name = "txtTimeSpan";
			this.txtTimeSpan.Size = new System.Drawing.Size(100, 20);
			this.txtTimeSpan.TabIndex = 43;
			this.txtTimeSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtTimeSpan.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
			// 
			// txtEmissivity
			// 
			this.txtEmissivity.DecimalPlaces = 2;
			this.txtEmissivity.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtEmissivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.txtEmissivity.Location = new System.Drawing.Point(271, 44);
			this.txtEmissivity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtEmissivity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.txtEmissivity.Name = "txtEmissivity";
			this.txtEmissivity.Size = new System.Drawing.Size(100, 20);
			this.txtEmissivity.TabIndex = 45;
			this.txtEmissivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtEmissivity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label4.Location = new System.Drawing.Point(21, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 14);
			this.label4.TabIndex = 44;
			this.label4.Text = "Emissivity:";
			// 
			// txtTransmittance
			// 
			this.txtTransmittance.DecimalPlaces = 1;
			this.txtTransmittance.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtTransmittance.Location = new System.Drawing.Point(271, 72);
			this.txtTransmittance.Name = "txtTransmittance";
			this.txtTransmittance.Size = new System.Drawing.Size(100, 20);
			this.txtTransmittance.TabIndex = 46;
			this.txtTransmittance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtTransmittance.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// txtBackground
			// 
			this.txtBackground.DecimalPlaces = 1;
			this.txtBackground.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtBackground.Location = new System.Drawing.Point(271, 126);
			this.txtBackground.Maximum = new decimal(new int[] {
            7000,
            0,
            0,
            0});
			this.txtBackground.Name = "txtBackground";
			this.txtBackground.Size = new System.Drawing.Size(100, 20);
			this.txtBackground.TabIndex = 47;
			this.txtBackground.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtBackground.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// txtHighAlarm
			// 
			this.txtHighAlarm.DecimalPlaces = 1;
			this.txtHighAlarm.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtHighAlarm.Location = new System.Drawing.Point(271, 180);
			this.txtHighAlarm.Maximum = new decimal(new int[] {
            5500,
            0,
            0,
            0});
			this.txtHighAlarm.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.txtHighAlarm.Name = "txtHighAlarm";
			this.txtHighAlarm.Size = new System.Drawing.Size(100, 20);
			this.txtHighAlarm.TabIndex = 48;
			this.txtHighAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtHighAlarm.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// txtLowAlarm
			// 
			this.txtLowAlarm.DecimalPlaces = 1;
			this.txtLowAlarm.Font = new System.Drawing.Font("Arial", 8.25F);
			this.txtLowAlarm.Location = new System.Drawing.Point(271, 234);
			this.txtLowAlarm.Maximum = new decimal(new int[] {
            5500,
            0,
            0,
            0});
			this.txtLowAlarm.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.txtLowAlarm.Name = "txtLowAlarm";
			this.txtLowAlarm.Size = new System.Drawing.Size(100, 20);
			this.txtLowAlarm.TabIndex = 49;
			this.txtLowAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtLowAlarm.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// FormSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(397, 388);
			this.Controls.Add(this.txtLowAlarm);
			this.Controls.Add(this.txtHighAlarm);
			this.Controls.Add(this.txtBackground);
			this.Controls.Add(this.txtTransmittance);
			this.Controls.Add(this.txtEmissivity);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtTimeSpan);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboLowAlarm);
			this.Controls.Add(this.cboHighAlarm);
			this.Controls.Add(this.cboBackComp);
			this.Controls.Add(this.cboTransComp);
			this.Controls.Add(this.lblLowAlarmEnabled);
			this.Controls.Add(this.lblLowAlarmTemperature);
			this.Controls.Add(this.lblHighAlarmEnabled);
			this.Controls.Add(this.lblTransmittanceCompensationEnabled);
			this.Controls.Add(this.lblHighAlarmTemperature);
			this.Controls.Add(this.lblBackgroundCompensationEnabled);
			this.Controls.Add(this.lblBackgroundCompensationParameters);
			this.Controls.Add(this.lblTransmittanceCompensationParameters);
			this.Controls.Add(this.cboUnit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.FormSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtTimeSpan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTransmittance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackground)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHighAlarm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLowAlarm)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
