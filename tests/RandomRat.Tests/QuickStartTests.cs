/*
 * Drives the Quick Start window opened from the View menu: generating sets from a saved criteria,
 * acting on them, replaying recorded recent actions, and the buttons that start main-window
 * commands. Some tests build a QuickStart directly to record actions into the DataManager's
 * Actions table before the window is opened.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// View > Quick Start.
	/// </summary>
	public class QuickStartTests
	{
		/// <summary>
		/// Starts a window with slots 12, succession tolerance 2 and types A and B, saved under
		/// each given name in turn.
		/// </summary>
		static Form1 withSaved(params string[] names)
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "2", "", "A", "B");
			foreach (string name in names)
			{
				Ui.Menu(form1, "menFile_Criteria_SaveAs",
					Criteria.Naming(name));
			}
			return form1;
		}

		static void quickStart(Form1 form1, params Action<Form>[] answers)
		{
			Ui.Menu(form1, "menView_QuickStart", answers);
		}

		/// <summary>
		/// The label reads "Select an action" once the generated sets are ready, so actions are
		/// clicked only after this.
		/// </summary>
		static void generated(Form quickStart)
		{
			Ui.WaitFor(delegate { return Ui.Get<Label>(quickStart, "label2").Text == "Select an action"; });
		}

		[Fact]
		public void GeneratedSetsAreCopiedAndTheRecordedActionIsReplayed()
		{
			Form1 form1 = withSaved("Weekly");
			string[] recent = null;
			string[] firstCopy = null;
			string[] replayed = null;
			Form shown = null;
			quickStart(form1,
				delegate(Form quickStart)
				{
					shown = quickStart;
					TabControl pages = Ui.Get<TabControl>(quickStart, "tabControl1");
					// Generate New Sets moves to the second tab; Next then generates four sets of
					// the open saved criteria.
					Ui.Click(quickStart, "Generate New Sets");
					Assert.Equal(1, pages.SelectedIndex);
					Ui.Get<TextBox>(quickStart, "txtSets").Text = "4";
					Ui.Click(quickStart, "Next >");
					generated(quickStart);
					// The copy leaves the sets on the clipboard as lines with the four sets
					// separated by tabs, and shows a message answered by the second delegate.
					Ui.Click(quickStart, "Copy to Clipboard");
					firstCopy = Clipboard.GetText().Split('\n');
					Ui.Click(quickStart, "< Back");
					pages.SelectedIndex = 0;
					ListBox actions = Ui.Get<ListBox>(quickStart, "listRecentActions");
					recent = new string[actions.Items.Count];
					for (int i = 0; i < recent.Length; i++)
						recent[i] = actions.Items[i].ToString();
					// The clipboard is emptied so the replay's copy is seen afresh.
					Clipboard.SetDataObject("", true);
					actions.SelectedIndex = 0;
					// A double-click on the recorded action replays it: four new sets are copied
					// and the third page is shown.
					Ui.Raise(actions, "DoubleClick", EventArgs.Empty);
					Assert.Equal(2, pages.SelectedIndex);
				},
				Ui.Clicking("OK"),
				delegate(Form box)
				{
					// The replay's message box is answered here, after reading the clipboard, and
					// Quick Start is closed from inside it.
					replayed = Clipboard.GetText().Split('\n');
					box.DialogResult = DialogResult.OK;
					Ui.Click(shown, "Close Quick Start");
				});
			Assert.Equal(new string[] {"GEN 4 Sets of 'Weekly'    >>    Copy to clipboard"}, recent);
			Assert.Equal(13, firstCopy.Length);
			Assert.Equal(4, firstCopy[1].Split('\t').Length);
			Assert.Equal(13, replayed.Length);
			Assert.Equal(4, replayed[12].Split('\t').Length);
			Ui.Exit(form1);
			// The recorded action is written to criteria.xml on exit.
			Assert.Contains("<Action>3</Action>", File.ReadAllText("criteria.xml"));
		}

		[Fact]
		public void AReplayedSaveAsWritesTheReplayedCriteriaNotTheSelectedOne()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "6", "", "", "Bench", "Row", "Squat");
			Ui.Menu(form1, "menFile_Criteria_SaveAs", Criteria.Naming("Gym Plan"));
			// Arm Day, saved last with 4 slots, is the open criteria and the one selected in the
			// list.
			Criteria.Box(form1, "txtSlots").Text = "4";
			Ui.Menu(form1, "menFile_Criteria_SaveAs", Criteria.Naming("Arm Day"));
			QuickStart recorder = new QuickStart(Ui.Get<DataManager>(form1, "dataManager"), form1);
			// A Save As action for Gym Plan is recorded through a separate QuickStart before the
			// window opens.
			recorder.addActionItem(new QuickStartActionItem(QuickStartActionSource.Generate, "Gym Plan", 5, QuickStartSetAction.SaveSetsAs));
			recorder.Dispose();
			string path = Path.Combine(Environment.CurrentDirectory, "gym.sets");
			quickStart(form1,
				delegate(Form quickStart)
				{
					CriteriaSummaryControl list = Ui.Get<CriteriaSummaryControl>(quickStart, "criteriaSummaryControl1");
					Assert.Equal("Arm Day", ((DataRowView)list.listBox1.SelectedItem)["CriteriaID"]);
					ListBox actions = Ui.Get<ListBox>(quickStart, "listRecentActions");
					actions.SelectedIndex = 0;
					// Replaying it asks for a file, answered with gym.sets, and writes five sets
					// of Gym Plan's six slots, 30 items, with Gym Plan's criteria.
					Ui.Raise(actions, "DoubleClick", EventArgs.Empty);
					Ui.WaitFor(delegate { return File.Exists(path); });
					Ui.Click(quickStart, "Close Quick Start");
				},
				Ui.ChoosingFile(path));
			RandomRat.Data.RndSetsDataSet file = new RandomRat.Data.RndSetsDataSet();
			file.ReadXml(path);
			Assert.Equal("Gym Plan", file.Tables["Criteria"].Rows[0]["CriteriaID"]);
			Assert.Equal("6", file.Tables["Criteria"].Rows[0]["Slots"]);
			Assert.Equal(30, file.SetItems.Count);
			Ui.Exit(form1);
		}

		[Fact]
		public void RecentActionsKeepTheSevenNewestWithoutRepeats()
		{
			Form1 form1 = withSaved("Weekly");
			QuickStart quickStart = new QuickStart(Ui.Get<DataManager>(form1, "dataManager"), form1);
			// Sets 1 to 8 then 5 again: the newest comes first, 1 falls off when the eighth
			// distinct item arrives, and the older 5 is dropped as a repeat, leaving seven.
			for (int sets = 1; sets <= 8; sets++)
				quickStart.addActionItem(new QuickStartActionItem(QuickStartActionSource.Generate, "Weekly", sets, QuickStartSetAction.Print));
			quickStart.addActionItem(new QuickStartActionItem(QuickStartActionSource.Generate, "Weekly", 5, QuickStartSetAction.Print));
			DataTable actions = Ui.Get<DataManager>(form1, "dataManager").CriteriaDataSet.Tables["Actions"];
			int[] kept = new int[actions.Rows.Count];
			for (int i = 0; i < kept.Length; i++)
				kept[i] = (int)actions.Rows[i]["Sets"];
			Assert.Equal(new int[] {5, 8, 7, 6, 4, 3, 2}, kept);
			quickStart.Dispose();
			Ui.Exit(form1);
		}

		[Fact]
		public void TheButtonsStartTheMainWindowsActions()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "", "", "A", "B");
			bool wizardOpened = false;
			quickStart(form1,
				delegate(Form quickStart)
				{
					// Generate New Sets starts disabled here.
					Assert.False(Ui.Get<Button>(quickStart, "butGenNewSets").Enabled);
					Ui.Get<CheckBox>(quickStart, "chkShowOnStartUp").Checked = true;
					Ui.Click(quickStart, "New Criteria");
				},
				Ui.Clicking("No"));
			// The startup check box's value reaches ApplicationSettings.ShowQuickStart.
			Assert.True(ApplicationSettings.ShowQuickStart);
			Assert.Equal("", Criteria.Box(form1, "txtSlots").Text);
			quickStart(form1,
				delegate(Form quickStart)
				{
					Ui.Get<CheckBox>(quickStart, "chkShowOnStartUp").Checked = false;
					Ui.Click(quickStart, "New Criteria Wizard");
				},
				delegate(Form wizard) { wizardOpened = wizard is CriteriaWizard; Ui.Click(wizard, "Cancel"); });
			Assert.True(wizardOpened);
			Assert.False(ApplicationSettings.ShowQuickStart);
			// Exit RandomRat closes the main window as well.
			quickStart(form1, Ui.Clicking("Exit RandomRat"));
			Assert.False(form1.Visible);
			form1.Dispose();
		}

		[Fact]
		public void RenameAndDeleteInTheCriteriaListWorkRightAfterAStart()
		{
			Form1 form1 = withSaved("Daily", "Weekly");
			Ui.Exit(form1);
			// Rename and delete are tried on a freshly started window whose criteria were saved
			// before the exit.
			form1 = Ui.Restart();
			DataManager store = Ui.Get<DataManager>(form1, "dataManager");
			quickStart(form1,
				delegate(Form quickStart)
				{
					Ui.Click(quickStart, "Generate New Sets");
					CriteriaSummaryControl list = Ui.Get<CriteriaSummaryControl>(quickStart, "criteriaSummaryControl1");
					// Index 1 is Weekly, renamed to Monthly; index 0 is then Daily, deleted after
					// Yes to the confirmation.
					list.listBox1.SelectedIndex = 1;
					Ui.Get<MenuItem>(list, "miRename").PerformClick();
					list.listBox1.SelectedIndex = 0;
					Ui.Get<MenuItem>(list, "miDelete").PerformClick();
					Ui.Click(quickStart, "Close Quick Start");
				},
				Criteria.Naming("Monthly"),
				Ui.Clicking("Yes"));
			Assert.False(store.CriteriaExists("Daily"));
			Assert.False(store.CriteriaExists("Weekly"));
			Assert.True(store.CriteriaExists("Monthly"));
			Ui.Exit(form1);
		}
	}
}
