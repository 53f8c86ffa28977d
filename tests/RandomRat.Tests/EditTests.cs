/*
 * Edits a criteria in the main window without saving it: element types through the type list and
 * its edit dialog, pattern rules through their settings dialog, and key presses in a number box.
 * Each test starts its own window and ends with Ui.Exit.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// The criteria is edited in the main window's options and element types.
	/// </summary>
	public class EditTests
	{
		/// <summary>
		/// Copies a list box's items into a string array so whole lists can be compared.
		/// </summary>
		static string[] items(ListBox list)
		{
			string[] items = new string[list.Items.Count];
			list.Items.CopyTo(items, 0);
			return items;
		}

		[Fact]
		public void TypesAreAddedRenamedRemovedAndCleared()
		{
			Form1 form1 = Ui.Start();
			Ui.Get<TextBox>(Ui.Get(form1, "optionsControl1"), "txtSlots").Text = "12";
			TypeControl types = Ui.Get<TypeControl>(form1, "typeControl1");
			TextBox txtType = Ui.Get<TextBox>(types, "txtType");
			ListBox list = Ui.Get<ListBox>(types, "listTypes");
			// Types are trimmed and kept sorted, so " Bear " lands as "Bear" between Apple and
			// Cat.
			foreach (string type in new string[] {"Cat", "Apple", " Bear "})
			{
				txtType.Text = type;
				Ui.Get<Button>(types, "butAddType").PerformClick();
			}
			Assert.Equal(new string[] {"Apple", "Bear", "Cat"}, items(list));
			Assert.Equal("3", Ui.Get<Label>(types, "label1").Text);
			// label1 counts the types, and the asterisk in the title shows the criteria has
			// unsaved changes.
			Assert.Equal("RandomRat v0.8.0 - Untitled Criteria*", form1.Text);

			string refused = null;
			txtType.Text = "Cat";
			Ui.Answering(delegate { Ui.Get<Button>(types, "butAddType").PerformClick(); },
				delegate(Form box) { refused = Ui.Message(box); box.DialogResult = DialogResult.OK; });
			Assert.Equal("The list already contains 'Cat'", refused);

			list.SelectedIndex = 0;
			// A double-click opens the edit dialog for the selected type; its text box is found by
			// the old name, and " Ant " is stored trimmed.
			Ui.Answering(delegate { Ui.Raise(list, "DoubleClick", EventArgs.Empty); },
				delegate(Form editType) { Ui.Find<TextBox>(editType, "Apple").Text = " Ant "; Ui.Click(editType, "OK"); });
			Assert.Equal("Ant", list.Items[0]);
			list.SelectedIndex = 0;
			Ui.Answering(delegate { Ui.Raise(list, "DoubleClick", EventArgs.Empty); },
				delegate(Form editType) { Ui.Find<TextBox>(editType, "Ant").Text = "Bear"; Ui.Click(editType, "OK"); },
				delegate(Form box) { refused = Ui.Message(box); box.DialogResult = DialogResult.OK; });
			Assert.Equal("The list already contains this type.\nNo changes were made.", refused);
			Assert.Equal(new string[] {"Ant", "Bear", "Cat"}, items(list));

			// ClearSelected first, so that only Bear is selected when Delete runs.
			list.ClearSelected();
			list.SelectedIndex = 1;
			Ui.Get<Button>(types, "butDelType").PerformClick();
			Assert.Equal(new string[] {"Ant", "Cat"}, items(list));
			Ui.Get<Button>(types, "butClearTypes").PerformClick();
			Assert.Empty(items(list));
			Assert.Equal("0", Ui.Get<Label>(types, "label1").Text);
			Ui.Exit(form1);
		}

		[Fact]
		public void PatternRulesAreEditedInTheirDialogAndCountedBesideTheCheckBox()
		{
			Form1 form1 = Ui.Start();
			OptionsControl options = Ui.Get<OptionsControl>(form1, "optionsControl1");
			Ui.Get<CheckBox>(options, "chkAdvPatTol").Checked = true;
			string refused = null;
			// Answers come in order: the refusal of the rule 2, 1, raised while adding, then the
			// edit dialog from the double-click. Rules 3, 1 and 4, 2 are kept, and setting the
			// first rule's tolerance box, found by its text "1", to 5 makes it 3, 5.
			Ui.Answering(delegate { Ui.Get<Button>(options, "butViewAdvPattTol").PerformClick(); },
				delegate(Form settings)
				{
					PatternControl rules = Ui.Get<PatternControl>(settings, "patternControl1");
					foreach (string[] rule in new string[][] {new string[] {"2", "1"}, new string[] {"3", "1"}, new string[] {"4", "2"}})
					{
						Ui.Get<TextBox>(rules, "numGrouping").Text = rule[0];
						Ui.Get<TextBox>(rules, "numTolerance").Text = rule[1];
						Ui.Get<Button>(rules, "butAdd").PerformClick();
					}
					ListView list = Ui.Get<ListView>(rules, "listView1");
					list.Items[0].Selected = true;
					Ui.Raise(list, "DoubleClick", EventArgs.Empty);
					Ui.Click(settings, "OK");
				},
				delegate(Form box) { refused = Ui.Message(box); box.DialogResult = DialogResult.OK; },
				delegate(Form editRule) { Ui.Find<TextBox>(editRule, "1").Text = "5"; Ui.Click(editRule, "OK"); });
			Assert.Equal("Groupings must be greater then 2, and tolerances\nmust be greater than 0.", refused);
			Assert.Equal("2", Ui.Get<Label>(options, "label2").Text);
			// The options hold the rules as int pairs, grouping then tolerance.
			ArrayList kept = Ui.Get<ArrayList>(options, "advancedPatternRules");
			Assert.Equal(new int[] {3, 5}, kept[0]);
			Assert.Equal(new int[] {4, 2}, kept[1]);

			Ui.Answering(delegate { Ui.Get<Button>(options, "butViewAdvPattTol").PerformClick(); },
				delegate(Form settings)
				{
					// Cancel after emptying the dialog's list leaves the kept rules as they were.
					Ui.Get<ListView>(Ui.Get(settings, "patternControl1"), "listView1").Items.Clear();
					Ui.Click(settings, "Cancel");
				});
			Assert.Equal(2, kept.Count);
			Ui.Exit(form1);
		}

		[Fact]
		public void NumberBoxesTakeDigitsOnly()
		{
			Form1 form1 = Ui.Start();
			TextBox slots = Ui.Get<TextBox>(Ui.Get(form1, "optionsControl1"), "txtSlots");
			KeyPressEventArgs letter = new KeyPressEventArgs('x');
			KeyPressEventArgs digit = new KeyPressEventArgs('7');
			// KeyPress is raised directly; a letter is marked handled and so refused, a digit
			// passes.
			Ui.Raise(slots, "KeyPress", letter);
			Ui.Raise(slots, "KeyPress", digit);
			Assert.True(letter.Handled);
			Assert.False(digit.Handled);
			Ui.Exit(form1);
		}
	}
}
