/*
 * Walks the New Criteria Wizard through its three steps and checks what it hands back to the main
 * window.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// File > New Criteria Wizard.
	/// </summary>
	public class WizardTests
	{
		[Fact]
		public void TheWizardBuildsACriteriaStepByStepForTheMainWindow()
		{
			Form1 form1 = Ui.Start();
			string noName = null;
			string[] steps = new string[3];
			Ui.Menu(form1, "menFile_SetCriteriaWizard",
				delegate(Form wizard)
				{
					Label step = Ui.Get<Label>(wizard, "labelStep");
					steps[0] = step.Text;
					// Pressing Next with the name still blank raises the message box that the
					// second answer reads and accepts.
					Ui.Click(wizard, "Next >");
					Ui.Get<TextBox>(wizard, "txtName").Text = " Wizard made ";
					Ui.Click(wizard, "Next >");
					steps[1] = step.Text;
					TypeControl types = Ui.Get<TypeControl>(wizard, "typeControlSmall1");
					Ui.Get<TextBox>(types, "txtType").Text = "Heads";
					Ui.Get<Button>(types, "butAddType").PerformClick();
					// With a single type, Next is expected to stay on step 2; only after a second
					// type is added does it move on.
					Ui.Click(wizard, "Next >");
					Assert.Equal(steps[1], step.Text);
					Ui.Get<TextBox>(types, "txtType").Text = "Tails";
					Ui.Get<Button>(types, "butAddType").PerformClick();
					Ui.Click(wizard, "Next >");
					steps[2] = step.Text;
					OptionsControl options = Ui.Get<OptionsControl>(wizard, "optionsControl1");
					Ui.Get<TextBox>(options, "txtSlots").Text = "7";
					Ui.Get<CheckBox>(options, "chkForceEqualTypes").Checked = true;
					// Finish with 7 slots and two forced-equal types leaves the wizard open, and 8
					// slots lets it close.
					Ui.Click(wizard, "Finish");
					Assert.True(wizard.Visible);
					Ui.Get<TextBox>(options, "txtSlots").Text = "8";
					Ui.Click(wizard, "Finish");
				},
				delegate(Form box) { noName = Ui.Message(box); box.DialogResult = DialogResult.OK; });
			Assert.Equal(new string[] {"Step 1 of 3:  Name the criteria", "Step 2 of 3:  Add the element types", "Step 3 of 3:  Set the options"}, steps);
			Assert.Equal("Please provide a name for the criteria.", noName);
			// The name loses its surrounding spaces in the title, and the trailing asterisk goes
			// with CurCriteriaHasBeenSaved being false.
			Assert.Equal("RandomRat v0.8.0 - Wizard made*", form1.Text);
			Assert.Equal("8", Criteria.Box(form1, "txtSlots").Text);
			Assert.True(Criteria.Check(form1, "chkForceEqualTypes").Checked);
			Assert.Equal(2, Ui.Get<TypeControl>(form1, "typeControl1").TypeCount);
			Assert.False(form1.CurCriteriaHasBeenSaved);
			Ui.Exit(form1);
		}
	}
}
