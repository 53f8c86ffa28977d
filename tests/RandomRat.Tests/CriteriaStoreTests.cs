/*
 * Drives the main window's File menu to create, save, load, rename and discard criteria, and
 * checks both the window title and the DataManager store behind it. Most tests begin from saved,
 * which leaves one criteria with slots 12, succession tolerance 2, types A and B and one pattern
 * rule of grouping 3 and tolerance 1. Dialogs raised by a menu command are answered by the
 * delegates given to Ui.Menu, in the order the dialogs appear. The tests find criteria.xml written
 * only once the program exits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// New, save, load and rename criteria, and the store in criteria.xml.
	/// </summary>
	public class CriteriaStoreTests
	{
		/// <summary>
		/// The main window's criteria store, looked up on the window under the name dataManager.
		/// </summary>
		static DataManager store(Form1 form1)
		{
			return Ui.Get<DataManager>(form1, "dataManager");
		}

		/// <summary>
		/// Returns a window whose criteria is saved under name with no unsaved changes, so the
		/// title carries no trailing asterisk.
		/// </summary>
		static Form1 saved(string name)
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "2", "", "A", "B");
			Criteria.AddRules(form1, "3", "1");
			Ui.Menu(form1, "menFile_Criteria_SaveAs", Criteria.Naming(name));
			return form1;
		}

		[Fact]
		public void SavedCriteriaIsKeptInCriteriaXmlForTheNextStart()
		{
			Form1 form1 = saved("Weekly");
			Assert.Equal("RandomRat v0.8.0 - Weekly", form1.Text);
			// Any edit marks the title with an asterisk until Save stores the criteria under its
			// current name.
			Criteria.Box(form1, "txtSlots").Text = "24";
			Assert.Equal("RandomRat v0.8.0 - Weekly*", form1.Text);
			Ui.Menu(form1, "menFile_Criteria_Save");
			Assert.Equal("RandomRat v0.8.0 - Weekly", form1.Text);
			// Save As takes the edited form, so both Weekly and Fortnightly hold 24 slots after
			// the restart.
			Ui.Menu(form1, "menFile_Criteria_SaveAs", Criteria.Naming("Fortnightly"));
			Assert.Equal("RandomRat v0.8.0 - Fortnightly", form1.Text);
			Ui.Exit(form1);
			Assert.True(File.Exists("criteria.xml"));

			form1 = Ui.Restart();
			CriteriaFormState state = store(form1).GetCriteriaFormState("Weekly");
			Assert.Equal("24", state.Slots);
			Assert.Equal("2", state.SuccessionTol);
			Assert.Equal(new string[] {"A", "B"}, state.Types);
			// Each pattern rule is kept as an int pair, grouping then tolerance.
			Assert.Equal(new int[] {3, 1}, state.advancedPatternRules[0]);
			Assert.True(state.checkedPatternRules);
			Assert.Equal("24", store(form1).GetCriteriaFormState("Fortnightly").Slots);
			Ui.Exit(form1);
		}

		[Fact]
		public void TheNameDialogRefusesABlankNameAndAsksBeforeReplacing()
		{
			Form1 form1 = saved("Weekly");
			Ui.Menu(form1, "menFile_Criteria_New");
			Criteria.Enter(form1, "6", "", "", "X", "Y");
			string blank = null;
			string replace = null;
			// Three tries at the name dialog: a blank name is refused with a message; "Weekly "
			// matches the stored Weekly, so the replace question comes and No leaves the dialog
			// open; the last OK gets Yes and replaces it.
			Ui.Menu(form1, "menFile_Criteria_SaveAs",
				delegate(Form dialog)
				{
					Ui.Get<TextBox>(dialog, "txtName").Text = "  ";
					Ui.Click(dialog, "OK");
					Ui.Get<TextBox>(dialog, "txtName").Text = "Weekly ";
					Ui.Click(dialog, "OK");
					Assert.True(dialog.Visible);
					Ui.Click(dialog, "OK");
				},
				delegate(Form box) { blank = Ui.Message(box); box.DialogResult = DialogResult.OK; },
				delegate(Form box) { replace = Ui.Message(box); box.DialogResult = DialogResult.No; },
				Ui.Clicking("Yes"));
			Assert.Equal("Please provide a name for the criteria.", blank);
			Assert.Equal("Criteria 'Weekly' already exists.\n\nDo you want to replace it?", replace);
			Assert.Equal("RandomRat v0.8.0 - Weekly", form1.Text);
			// The replacement takes the new types, and the store still holds one criteria rather
			// than two.
			Assert.Equal(new string[] {"X", "Y"}, store(form1).GetCriteriaFormState("Weekly").Types);
			Assert.Equal(1, store(form1).CriteriaDataSet.Criteria.Count);
			Ui.Exit(form1);
		}

		[Fact]
		public void LoadShowsTheStoredCriteriaAndLoadsTheChosenOne()
		{
			Form1 form1 = saved("Weekly");
			Ui.Menu(form1, "menFile_Criteria_New");
			Criteria.Enter(form1, "9", "", "", "X", "Y", "Z");
			Ui.Menu(form1, "menFile_Criteria_SaveAs", Criteria.Naming("Daily"));
			Ui.Menu(form1, "menFile_Criteria_New");

			string[] listed = null;
			string summary = null;
			Ui.Menu(form1, "menFile_Criteria_Load",
				delegate(Form selector)
				{
					CriteriaSummaryControl list = Ui.Get<CriteriaSummaryControl>(selector, "criteriaSummaryControl1");
					// The selector lists Daily before Weekly; index 1 picks Weekly, whose summary
					// shows its slots, types, succession tolerance and rule as "3, 1".
					listed = new string[] {list.listBox1.GetItemText(list.listBox1.Items[0]), list.listBox1.GetItemText(list.listBox1.Items[1])};
					list.listBox1.SelectedIndex = 1;
					summary = Ui.Get<RichTextBox>(list, "richTextBox1").Text;
					Ui.Raise(list.listBox1, "DoubleClick", EventArgs.Empty);
				});
			Assert.Equal(new string[] {"Daily", "Weekly"}, listed);
			Assert.Equal("Number in set:\t12\n\nElement types:\tA\n\t\tB\n\nSuccession tol:\t2\nAdv pattern tol:\t3, 1", summary);
			Assert.Equal("RandomRat v0.8.0 - Weekly", form1.Text);
			Assert.Equal("12", Criteria.Box(form1, "txtSlots").Text);
			// label2 in the options shows the number of pattern rules, one here.
			Assert.Equal("1", Ui.Get<Label>(Criteria.Options(form1), "label2").Text);
			Assert.Equal(2, Ui.Get<TypeControl>(form1, "typeControl1").TypeCount);

			string refused = null;
			// Weekly is now the open criteria, so deleting it from the selector is refused with a
			// message and the store keeps it.
			Ui.Menu(form1, "menFile_Criteria_Load",
				delegate(Form selector)
				{
					CriteriaSummaryControl list = Ui.Get<CriteriaSummaryControl>(selector, "criteriaSummaryControl1");
					list.listBox1.SelectedIndex = 1;
					Ui.Get<MenuItem>(list, "miDelete").PerformClick();
					Ui.Click(selector, "Cancel");
				},
				delegate(Form box) { refused = Ui.Message(box); box.DialogResult = DialogResult.OK; });
			Assert.Equal("This criteria is currently open.\nIt cannot be deleted.", refused);
			Assert.True(store(form1).CriteriaExists("Weekly"));
			Ui.Exit(form1);
		}

		[Fact]
		public void RenameCarriesTheTypesAndRulesAlong()
		{
			Form1 form1 = saved("Weekly");
			string title = null;
			Ui.Menu(form1, "menFile_Rename", delegate(Form dialog) { title = dialog.Text; Criteria.Naming("Monthly")(dialog); });
			Assert.Equal("Rename Criteria", title);
			Assert.Equal("RandomRat v0.8.0 - Monthly", form1.Text);
			Assert.False(store(form1).CriteriaExists("Weekly"));
			CriteriaFormState state = store(form1).GetCriteriaFormState("Monthly");
			Assert.Equal(new string[] {"A", "B"}, state.Types);
			Assert.Equal(new int[] {3, 1}, state.advancedPatternRules[0]);

			// Renaming to the same name keeps the criteria, both through the dialog and through
			// RenameCriteria called directly.
			Ui.Menu(form1, "menFile_Rename", Criteria.Naming("Monthly"));
			Assert.True(store(form1).CriteriaExists("Monthly"));
			store(form1).RenameCriteria("Monthly", "Monthly");
			Assert.Equal(new string[] {"A", "B"}, store(form1).GetCriteriaFormState("Monthly").Types);
			Ui.Exit(form1);
		}

		[Fact]
		public void NewAsksToSaveChangesFirst()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "", "", "A", "B");
			string asked = null;
			// Cancel on the save question leaves the form untouched.
			Ui.Menu(form1, "menFile_Criteria_New", delegate(Form box) { asked = Ui.Message(box); box.DialogResult = DialogResult.Cancel; });
			Assert.Equal("Criteria 'Untitled Criteria' has changed.\n\nDo you want to save the changes?", asked);
			Assert.Equal("12", Criteria.Box(form1, "txtSlots").Text);
			// Yes on an untitled criteria first asks for a name; cancelling that naming also
			// leaves the form as it was.
			Ui.Menu(form1, "menFile_Criteria_New", Ui.Clicking("Yes"), Ui.Clicking("Cancel"));
			Assert.Equal("12", Criteria.Box(form1, "txtSlots").Text);

			// Naming it Kept stores it, then the form is cleared to a new Untitled Criteria with
			// no slots and no types.
			Ui.Menu(form1, "menFile_Criteria_New", Ui.Clicking("Yes"), Criteria.Naming("Kept"));
			Assert.True(store(form1).CriteriaExists("Kept"));
			Assert.Equal("RandomRat v0.8.0 - Untitled Criteria", form1.Text);
			Assert.Equal("", Criteria.Box(form1, "txtSlots").Text);
			Assert.Equal(0, Ui.Get<TypeControl>(form1, "typeControl1").TypeCount);

			Criteria.Enter(form1, "5", "", "", "C", "D");
			// No discards the edits without storing them, so the store still holds only Kept.
			Ui.Menu(form1, "menFile_Criteria_New", Ui.Clicking("No"));
			Assert.Equal("", Criteria.Box(form1, "txtSlots").Text);
			Assert.Equal(1, store(form1).CriteriaDataSet.Criteria.Count);
			Ui.Exit(form1);
		}

		[Fact]
		public void ExitAsksToSaveChangesAndCancelKeepsTheWindowOpen()
		{
			Form1 form1 = saved("Weekly");
			Criteria.Box(form1, "txtSlots").Text = "30";
			// Cancel on the exit question keeps the window open and writes nothing to disk.
			Ui.Menu(form1, "menFile_Exit", Ui.Clicking("Cancel"));
			Assert.True(form1.Visible);
			Assert.False(File.Exists("criteria.xml"));
			Ui.Menu(form1, "menFile_Exit", Ui.Clicking("Yes"));
			Assert.False(form1.Visible);
			Assert.Contains("<Slots>30</Slots>", File.ReadAllText("criteria.xml"));
			// Closed through the menu, the window is disposed here directly.
			form1.Dispose();
		}
	}
}
