/*
 * Collects new profile definitions, checks them and passes them to SQLiteHelper for saving. The
 * selected tab chooses the mode. The first tab takes one second-level code and a test-point count.
 * The second tab lists many second-level codes in a grid. The first-level code box sits outside
 * the tabs, so both modes share it. btnCreate_Click always runs CheckValues first, and it saves
 * and closes with OK only when that passes.
 */
using Seltenor.DB;
using Seltenor.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
namespace Seltenor
{
public class FormCreateProfile : Form
{
	/// <summary>
	/// Owns styleManager1, because the style manager is built with this container in
	/// InitializeComponent, and it is released in Dispose.
	/// </summary>
	private IContainer components;

	private TextBox txtProfileLocalLevel2;

	private TextBox txtProfileLocalLevel1;

	private Label lblTestPoint;

	private Label lblLevel2;

	private Label lblLevel1;

	/// <summary>
	/// Limited to 1–999 and starts at 20, so the single-profile path can never send a count outside
	/// that range.
	/// </summary>
	private NumericUpDown txtTestPoint;

	private DevComponents.DotNetBar.StyleManager styleManager1;

	private TabControl tabCreateNew;

	private TabPage tabPageSequential;

	private TabPage tabPageBatch;

	private DataGridView dgBatch;

	private DataGridViewTextBoxColumn colLevel2;

	/// <summary>
	/// Grid counts are limited to 1–300 with at most three digits. An empty cell is saved as 1 by
	/// btnCreate_Click.
	/// </summary>
	private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn colTestPoint;

	private Label label2;

	private Button btnCancel;

	private Button btnCreate;

	public FormCreateProfile()
	{
		InitializeComponent();
		// Must run after InitializeComponent, because it writes captions onto the controls created
		// there.
		SwitchLanguage();
	}

	private void btnCreate_Click(object sender, EventArgs e)
	{
		if (!CheckValues())
		{
			return;
		}
		// Tab 0 saves a single profile, and tab 1 builds a list from the grid rows.
		if (tabCreateNew.SelectedIndex == 0)
		{
			// The Text values are passed unchanged. With MaxLength 3 and CheckValues needing a
			// trimmed length of 3, typed text that reaches here is exactly three characters with
			// no spaces at either end.
			SQLiteHelper.CreateProfile(txtProfileLocalLevel1.Text, txtProfileLocalLevel2.Text, this.txtTestPoint.Value);
		}
		else
		{
			if (tabCreateNew.SelectedIndex != 1)
			{
				return;
			}
			List<ProfileCreateType> list = new List<ProfileCreateType>();
			foreach (DataGridViewRow dataGridViewRow in this.dgBatch.Rows)
			{
				// Rows without a second-level code are skipped, including the grid's blank
				// new-entry row. For example, a row "A01" with no count and a row "B02" with 5
				// give two profiles under the same first-level code, with test points 1 and 5.
				if (dataGridViewRow.Cells[0].Value != null)
				{
					ProfileCreateType profileCreateType = new ProfileCreateType();
					profileCreateType.Level1 = this.txtProfileLocalLevel1.Text;
					profileCreateType.Level2 = dataGridViewRow.Cells[0].Value.ToString();
					if (dataGridViewRow.Cells[1].Value == null)
					{
						profileCreateType.TestPoint = 1m;
					}
					else
					{
						// The integer column stores its value as a number, so Convert.ToDecimal
						// turns it into the decimal type that ProfileCreateType uses.
						profileCreateType.TestPoint = Convert.ToDecimal(dataGridViewRow.Cells[1].Value);
					}
					list.Add(profileCreateType);
				}
			}
			SQLiteHelper.CreateProfile(list);
		}
		// OK tells the caller that a save happened, while the Cancel button sets Cancel instead.
		base.DialogResult = DialogResult.OK;
		base.Close();
	}

	private void btnCancel_Click_1(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
		base.Close();
	}

	/// <summary>
	/// Checks run in order and stop at the first failure. Each failure shows one localized message
	/// and returns false, so btnCreate_Click saves nothing and the form stays open.
	/// </summary>
	private bool CheckValues()
	{
		// Trimming first rejects padded input. For example, "AB " trims to "AB", which has length
		// 2 and fails.
		if (txtProfileLocalLevel1.Text.Trim().Length != 3)
		{
			MessageBox.Show(Program.RM.GetString("g063"));
			return false;
		}
		if (tabCreateNew.SelectedIndex == 0)
		{
			if (txtProfileLocalLevel2.Text.Trim().Length != 3)
			{
				MessageBox.Show(Program.RM.GetString("g066"));
				return false;
			}
		}
		else
		{
			if (tabCreateNew.SelectedIndex != 1)
			{
				// Only the two tabs are valid modes. Any other index fails silently, with no
				// message.
				return false;
			}
			// Rows without a second-level code are not saved, so at least one row must hold a code.
			if (dgBatch.Rows.Cast<DataGridViewRow>().All(row => row.Cells[0].Value == null))
			{
				MessageBox.Show(Program.RM.GetString("g129"));
				return false;
			}
			foreach (DataGridViewRow dataGridViewRow in dgBatch.Rows)
			{
				// Grid codes are checked without trimming, unlike the text boxes. colLevel2 caps
				// input at three characters, so only shorter codes fail here, such as "A1".
				if (dataGridViewRow.Cells[0].Value != null && dataGridViewRow.Cells[0].Value.ToString().Length != 3)
				{
					MessageBox.Show(Program.RM.GetString("g065"));
					return false;
				}
			}
		}
		return true;
	}

	private void dgBatch_CellContentClick(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void SwitchLanguage()
	{
		// Replaces the application-wide resource manager with one for Program.CultureName, so
		// later GetString calls, including the messages in CheckValues, use this culture.
		Program.RM = new System.Resources.ResourceManager("Seltenor.Resources." + Program.CultureName, Assembly.GetExecutingAssembly());
		this.btnCancel.Text = Program.RM.GetString("g017");
		this.btnCreate.Text = Program.RM.GetString("g026");
		this.colLevel2.HeaderText = Program.RM.GetString("g064");
		this.colTestPoint.HeaderText = Program.RM.GetString("g122");
		this.lblLevel1.Text = Program.RM.GetString("g062");
		this.lblLevel2.Text = Program.RM.GetString("g064");
		this.lblTestPoint.Text = Program.RM.GetString("g122");
		this.tabPageBatch.Text = Program.RM.GetString("g015");
		this.tabPageSequential.Text = Program.RM.GetString("g162");
		this.Text = Program.RM.GetString("g027");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			// components owns styleManager1, so disposing it also releases the style manager.
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The first-level box and its label are added to the form itself rather than to a tab page, so
	/// they stay visible in both modes. Each BeginInit and SuspendLayout is paired with an EndInit
	/// or ResumeLayout at the end, so layout runs once after all properties are set.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormCreateProfile));
		this.txtProfileLocalLevel2 = new TextBox();
		this.txtProfileLocalLevel1 = new TextBox();
		this.lblTestPoint = new Label();
		this.lblLevel2 = new Label();
		this.lblLevel1 = new Label();
		this.txtTestPoint = new NumericUpDown();
		this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
		this.tabCreateNew = new TabControl();
		this.tabPageSequential = new TabPage();
		this.tabPageBatch = new TabPage();
		this.dgBatch = new DataGridView();
		this.colLevel2 = new DataGridViewTextBoxColumn();
		this.colTestPoint = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
		this.label2 = new Label();
		this.btnCancel = new Button();
		this.btnCreate = new Button();
		((ISupportInitialize)this.txtTestPoint).BeginInit();
		this.tabCreateNew.SuspendLayout();
		this.tabPageSequential.SuspendLayout();
		this.tabPageBatch.SuspendLayout();
		((ISupportInitialize)this.dgBatch).BeginInit();
		base.SuspendLayout();
		this.txtProfileLocalLevel2.BackColor = Color.White;
		this.txtProfileLocalLevel2.Location = new Point(129, 18);
		this.txtProfileLocalLevel2.MaxLength = 3;
		this.txtProfileLocalLevel2.Name = "txtProfileLocalLevel2";
		this.txtProfileLocalLevel2.Size = new Size(148, 21);
		this.txtProfileLocalLevel2.TabIndex = 29;
		this.txtProfileLocalLevel2.TabStop = false;
		this.txtProfileLocalLevel1.BackColor = Color.White;
		this.txtProfileLocalLevel1.Location = new Point(90, 16);
		this.txtProfileLocalLevel1.MaxLength = 3;
		this.txtProfileLocalLevel1.Name = "txtProfileLocalLevel1";
		this.txtProfileLocalLevel1.Size = new Size(107, 21);
		this.txtProfileLocalLevel1.TabIndex = 27;
		this.txtProfileLocalLevel1.TabStop = false;
		this.lblTestPoint.AutoSize = true;
		this.lblTestPoint.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
		this.lblTestPoint.Location = new Point(14, 46);
		this.lblTestPoint.Name = "lblTestPoint";
		this.lblTestPoint.Size = new Size(53, 14);
		this.lblTestPoint.TabIndex = 30;
		this.lblTestPoint.Text = "Test Point";
		this.lblLevel2.AutoSize = true;
		this.lblLevel2.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
		this.lblLevel2.Location = new Point(14, 20);
		this.lblLevel2.Name = "lblLevel2";
		this.lblLevel2.Size = new Size(42, 14);
		this.lblLevel2.TabIndex = 28;
		this.lblLevel2.Text = "Level 2";
		this.lblLevel1.AutoSize = true;
		this.lblLevel1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
		this.lblLevel1.Location = new Point(13, 18);
		this.lblLevel1.Name = "lblLevel1";
		this.lblLevel1.Size = new Size(42, 14);
		this.lblLevel1.TabIndex = 26;
		this.lblLevel1.Text = "Level 1";
		this.txtTestPoint.Location = new Point(129, 45);
		this.txtTestPoint.Maximum = new decimal(new int[]
		{
			999,
			0,
			0,
			0
		});
		this.txtTestPoint.Minimum = new decimal(new int[]
		{
			1,
			0,
			0,
			0
		});
		this.txtTestPoint.Name = "txtTestPoint";
		this.txtTestPoint.Size = new Size(148, 21);
		this.txtTestPoint.TabIndex = 32;
		this.txtTestPoint.Value = new decimal(new int[]
		{
			20,
			0,
			0,
			0
		});
		this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)5;
		this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.White, Color.FromArgb(255, 163, 26));
		this.tabCreateNew.Controls.Add(this.tabPageSequential);
		this.tabCreateNew.Controls.Add(this.tabPageBatch);
		this.tabCreateNew.ImeMode = ImeMode.Disable;
		this.tabCreateNew.Location = new Point(12, 53);
		this.tabCreateNew.Name = "tabCreateNew";
		this.tabCreateNew.SelectedIndex = 0;
		this.tabCreateNew.Size = new Size(314, 215);
		this.tabCreateNew.TabIndex = 33;
		this.tabPageSequential.Controls.Add(this.txtProfileLocalLevel2);
		this.tabPageSequential.Controls.Add(this.txtTestPoint);
		this.tabPageSequential.Controls.Add(this.lblLevel2);
		this.tabPageSequential.Controls.Add(this.lblTestPoint);
		this.tabPageSequential.Location = new Point(4, 22);
		this.tabPageSequential.Name = "tabPageSequential";
		this.tabPageSequential.Padding = new Padding(3);
		this.tabPageSequential.Size = new Size(306, 189);
		this.tabPageSequential.TabIndex = 0;
		this.tabPageSequential.Text = "Sequential";
		this.tabPageSequential.UseVisualStyleBackColor = true;
		this.tabPageBatch.Controls.Add(this.dgBatch);
		this.tabPageBatch.Location = new Point(4, 22);
		this.tabPageBatch.Name = "tabPageBatch";
		this.tabPageBatch.Padding = new Padding(3);
		this.tabPageBatch.Size = new Size(306, 189);
		this.tabPageBatch.TabIndex = 1;
		this.tabPageBatch.Text = "Batch";
		this.tabPageBatch.UseVisualStyleBackColor = true;
		this.dgBatch.AllowUserToResizeColumns = false;
		this.dgBatch.AllowUserToResizeRows = false;
		this.dgBatch.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dgBatch.Columns.AddRange(new DataGridViewColumn[]
		{
			this.colLevel2,
			this.colTestPoint
		});
		this.dgBatch.Dock = DockStyle.Fill;
		this.dgBatch.Location = new Point(3, 3);
		this.dgBatch.Name = "dgBatch";
		dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle.BackColor = SystemColors.Control;
		dataGridViewCellStyle.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
		dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
		this.dgBatch.RowHeadersDefaultCellStyle = dataGridViewCellStyle;
		this.dgBatch.RowHeadersWidth = 25;
		this.dgBatch.RowTemplate.Height = 23;
		this.dgBatch.Size = new Size(300, 183);
		this.dgBatch.TabIndex = 0;
		this.dgBatch.CellContentClick += new DataGridViewCellEventHandler(this.dgBatch_CellContentClick);
		this.colLevel2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.colLevel2.HeaderText = "Level 2";
		this.colLevel2.MaxInputLength = 3;
		this.colLevel2.Name = "colLevel2";
		this.colTestPoint.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.colTestPoint.BackgroundStyle.BackColor = SystemColors.Window;
		this.colTestPoint.BackgroundStyle.Class = "DataGridViewNumericBorder";
		this.colTestPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.colTestPoint.BackgroundStyle.TextColor = SystemColors.ControlText;
		dataGridViewCellStyle2.Format = "##0";
		this.colTestPoint.DefaultCellStyle = dataGridViewCellStyle2;
		this.colTestPoint.HeaderText = "Test Point";
		this.colTestPoint.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
		this.colTestPoint.MaxInputLength = 3;
		this.colTestPoint.MaxValue = 300;
		this.colTestPoint.MinValue = 1;
		this.colTestPoint.Name = "colTestPoint";
		this.colTestPoint.Resizable = DataGridViewTriState.True;
		this.colTestPoint.ShowUpDown = true;
		this.label2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.label2.BorderStyle = BorderStyle.Fixed3D;
		this.label2.Location = new Point(9, 285);
		this.label2.Name = "label2";
		this.label2.Size = new Size(318, 3);
		this.label2.TabIndex = 36;
		this.btnCancel.Location = new Point(183, 303);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(126, 29);
		this.btnCancel.TabIndex = 35;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new EventHandler(this.btnCancel_Click_1);
		this.btnCreate.Location = new Point(30, 303);
		this.btnCreate.Name = "btnCreate";
		this.btnCreate.Size = new Size(126, 29);
		this.btnCreate.TabIndex = 37;
		this.btnCreate.Text = "Create";
		this.btnCreate.UseVisualStyleBackColor = true;
		this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(335, 349);
		base.Controls.Add(this.btnCreate);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.tabCreateNew);
		base.Controls.Add(this.txtProfileLocalLevel1);
		base.Controls.Add(this.lblLevel1);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FormCreateProfile";
		this.Text = "Create New Profile";
		((ISupportInitialize)this.txtTestPoint).EndInit();
		this.tabCreateNew.ResumeLayout(false);
		this.tabPageSequential.ResumeLayout(false);
		this.tabPageSequential.PerformLayout();
		this.tabPageBatch.ResumeLayout(false);
		((ISupportInitialize)this.dgBatch).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
}
