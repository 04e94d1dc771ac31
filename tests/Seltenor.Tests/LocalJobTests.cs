/*
 * Runs the main window's local-database jobs from its own menus, buttons and tree events, and
 * checks both the database and what the window lists. Each instance owns its own level-1 name,
 * whose profiles Purge deletes when the instance is built and again in Dispose, so runs do not see
 * each other's leftovers. A test sets a one-shot fill action before clicking New, and the timer
 * runs it on the next new-profile dialog; message boxes get answer. Open builds the window only
 * when a test needs it, and Dispose closes it with the log and restores Celsius and English.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The main window's jobs on the local database, run from its buttons, menus and trees with no
    /// device: new, edited and deleted local profiles, deleting ticked single readings and trend
    /// curves, and the unit and language menus. A timer fills the new-profile dialog and answers
    /// each question with <see cref="answer"/>.
    /// </summary>
    [Collection("Program")]
    public class LocalJobTests : IDisposable
    {
        /// <summary>
        /// Null until Open runs, so Dispose closes the window and the log only for the tests that
        /// made one.
        /// </summary>
        private formMain form;
        private readonly Timer dialogs = new Timer { Interval = 100 };
        /// <summary>
        /// Setting DialogResult on a form shown modally closes it with that result, so each message
        /// box raised while this is Yes is answered Yes, and while it is No, No.
        /// </summary>
        private DialogResult answer = DialogResult.Yes;
        /// <summary>
        /// Set by a test just before it clicks New.
        /// </summary>
        private Action<FormCreateProfile> fill;
        private readonly string level1 = "L" + Guid.NewGuid().ToString("N").Substring(0, 2).ToUpperInvariant();

        public LocalJobTests()
        {
            Purge();
            dialogs.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (open is FormCreateProfile create && fill != null)
                    {
                        // The action is cleared before it runs, so a later tick while the same
                        // dialog is still open does not fill it a second time.
                        Action<FormCreateProfile> run = fill;
                        fill = null;
                        run(create);
                    }
                    else if (open.GetType().Name == "MessageBoxForm")
                    {
                        // Message boxes are found by type name only; any other visible form is
                        // left alone.
                        open.DialogResult = answer;
                    }
                }
            };
            dialogs.Start();
        }

        public void Dispose()
        {
            dialogs.Dispose();
            Purge();
            if (form != null)
            {
                form.Dispose();
                Program.log.Close();
            }
            Program.DisplayUnit = UnitType.C;
            Program.CultureName = "en-us";
            // Program.RM is rebuilt for English along with the culture, so a later test reads
            // English strings whatever a test here left set.
            Program.RM = new ResourceManager("Seltenor.Resources.en-us", typeof(formMain).Assembly);
        }

        private void Purge()
        {
            foreach (System.Data.DataRow row in SQLiteHelper.ReturnUniqueProfileLevel2Names(level1).Rows)
            {
                SQLiteHelper.DeleteProfile(row["GUID"].ToString());
            }
        }

        private void Open()
        {
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            Program.CultureName = "en-us";
            Program.DisplayUnit = UnitType.C;
            form = new formMain();
            form.Show();
        }

        private void Click(string name)
        {
            // Menu items are clicked as menu items, and anything else is cast to Button, so a name
            // holding another kind of control throws InvalidCastException.
            object item = Field<object>(form, name);
            if (item is ToolStripMenuItem menu)
            {
                menu.PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        /// <summary>Selects the node and raises the tree's NodeClick, as a click on its row does.</summary>
        private void ClickNode(Node node)
        {
            AdvTree tree = Field<AdvTree>(form, "atProfileLocalName");
            tree.SelectedNode = node;
            Field<TreeNodeMouseEventHandler>(tree, "NodeClick").Invoke(tree, new TreeNodeMouseEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>Opens the profile tab's local panel, which lists the stored level-1 names.</summary>
        private void ShowLocal()
        {
            Click("profileToolStripMenuItem");
            Field<ExpandablePanel>(form, "epProfileDevice").Expanded = true;
            Field<ExpandablePanel>(form, "epProfileLocal").Expanded = true;
        }

        /// <summary>The test's level-1 node, expanded so that it lists its profiles.</summary>
        private Node Root()
        {
            // Single fails the test when the level-1 name is missing or listed twice.
            Node root = Field<AdvTree>(form, "atProfileLocalName").Nodes.Cast<Node>().Single(n => n.Text == level1);
            root.Expanded = true;
            return root;
        }

        private string[] Level2Names()
        {
            return Root().Nodes.Cast<Node>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void NewProfilesFromTheDialogAreStoredAndListed()
        {
            Open();
            ShowLocal();
            // One profile from the first tab, then two from the second tab's grid, one without a count.
            fill = dialog =>
            {
                Field<TextBox>(dialog, "txtProfileLocalLevel1").Text = level1;
                Field<TextBox>(dialog, "txtProfileLocalLevel2").Text = "A01";
                Field<NumericUpDown>(dialog, "txtTestPoint").Value = 3;
                Field<Button>(dialog, "btnCreate").PerformClick();
            };
            // The click opens the dialog modally; the timer fills it while it waits, and Create
            // closes it, here asking for three points under A01.
            Click("btnProfileLocalNew");
            fill = dialog =>
            {
                Field<TextBox>(dialog, "txtProfileLocalLevel1").Text = level1;
                Field<TabControl>(dialog, "tabCreateNew").SelectedIndex = 1;
                DataGridView grid = Field<DataGridView>(dialog, "dgBatch");
                // B01 asks for two points, and B02 leaves the count empty, which is stored as one,
                // as the check below reads.
                grid.Rows.Add("B01", 2);
                grid.Rows.Add("B02");
                Field<Button>(dialog, "btnCreate").PerformClick();
            };
            Click("btnProfileLocalNew");

            Node root = Root();
            Assert.Equal(new[] { "A01", "B01", "B02" }, root.Nodes.Cast<Node>().Select(n => n.Text));
            // Each node's DataKeyString is its profile's GUID, by which the profile is read back.
            Assert.Equal(new[] { 3, 2, 1 }, root.Nodes.Cast<Node>().Select(n => SQLiteHelper.ReturnProfile(n.DataKeyString).TestPoint));
        }

        [Fact]
        public void EditedTestPointOrProfileIsSavedAndACancelledEditIsNot()
        {
            // A two-point profile whose alarm temperatures all start at 1000, as the checks below
            // read them.
            SQLiteHelper.CreateProfile(level1, "E01", 2);
            Open();
            ShowLocal();
            Node profile = Root().Nodes[0];
            profile.Expanded = true;
            string guid = profile.DataKeyString;
            TextBox high = Field<TextBox>(form, "txtProfileLocalHighAlarmTemp");
            TextBox low = Field<TextBox>(form, "txtProfileLocalLowAlarmTemp");

            // A test point's edit is stored for that point alone.
            ClickNode(profile.Nodes[1]);
            // The second point's node was clicked, so this edit applies to point 2 alone: its high
            // alarm becomes 1200 while point 1 keeps 1000.
            Click("btnProfileEdit");
            high.Text = "1200.0C";
            Field<ComboBox>(form, "cboProfileLocalHighAlarmEnable").Text = "ON";
            Click("btnProfileLocalSave");
            Assert.Equal(new[] { 1000.0, 1200 }, SQLiteHelper.ReturnProfile(guid).ProfilePoints.Select(p => p.HighAlarmTemperature));
            Assert.Equal(new[] { false, true }, SQLiteHelper.ReturnProfile(guid).ProfilePoints.Select(p => p.HighAlarmEnable));
            // Saving locks the fields again.
            Assert.True(high.ReadOnly);

            // A cancelled edit stores nothing and locks the fields again.
            ClickNode(profile);
            Click("btnProfileEdit");
            low.Text = "600.0C";
            Click("btnProfileLocalCancel");
            Assert.True(low.ReadOnly);
            Assert.True(Field<AdvTree>(form, "atProfileLocalName").Enabled);
            // Low alarms still read 1000 on both points, as they were created.
            Assert.All(SQLiteHelper.ReturnProfile(guid).ProfilePoints, p => Assert.Equal(1000, p.LowAlarmTemperature));

            // A profile's edit is stored for every point, the shown point 1 values included.
            ClickNode(profile);
            // Clicking the profile node shows point 1's values, and Save writes the shown fields
            // to every point. Point 2's high alarm, set to 1200 above, reads 1000 again, and both
            // low alarms become 600.
            Click("btnProfileEdit");
            low.Text = "600.0C";
            Click("btnProfileLocalSave");
            Assert.All(SQLiteHelper.ReturnProfile(guid).ProfilePoints, p => Assert.Equal(new[] { 1000.0, 600 }, new[] { p.HighAlarmTemperature, p.LowAlarmTemperature }));
        }

        [Fact]
        public void DeletedLocalProfileLeavesTheTreeAndTheDatabase()
        {
            // Every profile under every level-1 name is deleted first, so once this test's two are
            // gone the tree has nothing left to list.
            foreach (System.Data.DataRow other in SQLiteHelper.ReturnUniqueProfileLevel1Name().Rows)
            {
                foreach (System.Data.DataRow row in SQLiteHelper.ReturnUniqueProfileLevel2Names(other["Level1"].ToString()).Rows)
                {
                    SQLiteHelper.DeleteProfile(row["GUID"].ToString());
                }
            }
            SQLiteHelper.CreateProfile(level1, "D01", 1);
            SQLiteHelper.CreateProfile(level1, "D02", 1);
            Open();
            ShowLocal();
            Node deleted = Root().Nodes.Cast<Node>().Single(n => n.Text == "D01");
            ClickNode(deleted);

            // answer still holds its first value, Yes, for any message box this raises.
            Click("btnProfileLocalDelete");

            Assert.Null(SQLiteHelper.ReturnProfile(deleted.DataKeyString));
            Assert.Equal(new[] { "D02" }, Level2Names());

            // Deleting the last profile of all empties the tree.
            ClickNode(Root().Nodes[0]);
            Click("btnProfileLocalDelete");
            Assert.Empty(Field<AdvTree>(form, "atProfileLocalName").Nodes);
        }

        [Fact]
        public void BasicDeleteRemovesExactlyTheTickedRecords()
        {
            SQLiteHelper.DeleteAllBasicData();
            foreach (double temperature in new[] { 1000, 1100, 1200 })
            {
                // Three records that differ only in temperature, 1000, 1100 and 1200, all with the
                // same creation time.
                BasicRecord record = new BasicRecord { Temperature = temperature, DisplayTemperature = temperature + "C", TemperatureUnit = UnitType.C, Emissivity = 950, TransmittanceCompensationParameters = 1000, DisplayBackgroundCompensation = "25.0C", BackgroundCompensationUnit = UnitType.C };
                record.CreationDate = new DateTime(2026, 1, 2, 3, 4, 5);
                SQLiteHelper.AddBasic(record);
            }
            Open();
            Click("basicToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(form, "dgBasicData");

            // The grid is listed after a delete; with nothing ticked nothing goes.
            Click("btnBasicDelete");
            Assert.Equal(3, grid.Rows.Count);
            // Column 1 holds the ticks. Rows 0 and 2, the 1000 and 1200 records in the order they
            // were added, are ticked, so only 1100 stays.
            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[2].Cells[1].Value = true;
            Click("btnBasicDelete");

            Assert.Equal(new object[] { 1100.0 }, SQLiteHelper.ReturnBasics().Rows.Cast<System.Data.DataRow>().Select(r => (object)Convert.ToDouble(r["Temperature"])));
            Assert.Equal(1, grid.Rows.Count);
            SQLiteHelper.DeleteAllBasicData();
        }

        [Fact]
        public void DeletedTrendCurveLeavesTheTreeAndTheDatabase()
        {
            SQLiteHelper.DeleteAllTrendDataBeforeDownload();
            // Nodes and stored curves are told apart by TrendGuid, both when picking the node to
            // delete and in the checks below.
            TrendCurvePointer kept = DatabaseTests.Trend(800), deleted = DatabaseTests.Trend(900);
            SQLiteHelper.AddTrend(kept);
            SQLiteHelper.AddTrend(deleted);
            Open();
            Click("trendToolStripMenuItem");
            AdvTree curves = Field<AdvTree>(form, "atTrendTime");
            curves.SelectedNode = curves.Nodes.Cast<Node>().Single(n => ((TrendCurvePointer)n.DataKey).TrendGuid == deleted.TrendGuid);

            Click("btnTrendDelete");

            Assert.Equal(kept.TrendGuid, ((TrendCurvePointer)Assert.Single(curves.Nodes.Cast<Node>()).DataKey).TrendGuid);
            Assert.Equal(kept.TrendGuid, Assert.Single(SQLiteHelper.ReturnAllTrendsInDB()).TrendGuid);
            SQLiteHelper.DeleteAllTrendDataBeforeDownload();
        }

        [Fact]
        public void UnitAndLanguageMenusSaveTheirSetting()
        {
            // Each item ends in Application.Restart, which this test domain, having no entry
            // assembly, refuses with NotSupportedException before it exits or starts anything.
            Assert.Null(Assembly.GetEntryAssembly());
            Properties.Settings settings = Properties.Settings.Default;
            // Both settings are set before Open, so the window starts from English and Celsius.
            settings.CurrentLanguage = "en-us";
            settings.DisplayUnit = "C";
            Open();
            ToolStripMenuItem c = Field<ToolStripMenuItem>(form, "cToolStripMenuItem"), f = Field<ToolStripMenuItem>(form, "fToolStripMenuItem");

            // The unit is saved, read back here, before the restart question, so No keeps it.
            answer = DialogResult.No;
            Click("fToolStripMenuItem");
            // Reload drops the in-memory values and rereads the stored ones, so an F read back
            // here shows the setting was written, not only changed.
            settings.Reload();
            Assert.Equal(new object[] { "F", UnitType.F, true, false }, new object[] { settings.DisplayUnit, Program.DisplayUnit, f.Checked, c.Checked });
            // Switching back to C, still with No, swaps both check marks and returns the unit to
            // Celsius.
            Click("cToolStripMenuItem");
            Assert.Equal(new object[] { "C", UnitType.C, false, true }, new object[] { settings.DisplayUnit, Program.DisplayUnit, f.Checked, c.Checked });

            // The language is saved only when the restart is accepted.
            Click("chineseToolStripMenuItem");
            // With answer still No, the Chinese item changes neither the saved language nor
            // Program.CultureName.
            Assert.Equal(new[] { "en-us", "en-us" }, new[] { settings.CurrentLanguage, Program.CultureName });
            answer = DialogResult.Yes;
            // With Yes, the item saves zh-cn and sets the culture, then throws from
            // Application.Restart, which is what Throws catches.
            Assert.Throws<NotSupportedException>(() => Click("chineseToolStripMenuItem"));
            settings.Reload();
            Assert.Equal(new[] { "zh-cn", "zh-cn" }, new[] { settings.CurrentLanguage, Program.CultureName });
            // The English item likewise saves before it throws, and the check reads en-us without
            // a Reload.
            Assert.Throws<NotSupportedException>(() => Click("englishToolStripMenuItem"));
            Assert.Equal(new[] { "en-us", "en-us" }, new[] { settings.CurrentLanguage, Program.CultureName });
        }
    }
}
