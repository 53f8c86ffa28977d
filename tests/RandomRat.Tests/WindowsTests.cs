/*
 * Checks the Summary window, the startup criteria chosen in Settings, and the About box.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// View > Summary, View > Settings and Help > About.
	/// </summary>
	public class WindowsTests
	{
		[Fact]
		public void TheSummaryFollowsTheCriteriaWhileItIsEdited()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "", "", "A", "B");
			Ui.Get<MenuItem>(form1, "menView_Summary").PerformClick();
			ViewSummary summary = Ui.Get<ViewSummary>(form1, "viewSummary");
			RichTextBox text = Ui.Get<RichTextBox>(summary, "richTextBox1");
			Assert.True(summary.Visible);
			Assert.Equal("Criteria name:\t'Untitled Criteria'\n\nNumber in set:\t12\n\nElement types:\tA\n\t\tB\n", text.Text);
			// Ticking a box on the main window is expected to change the summary text straight
			// away, without reopening it.
			Criteria.Check(form1, "chkForceEqualTypes").Checked = true;
			Assert.Contains("Number in set:\t12  (force equal types)", text.Text);
			// The View menu's Popup handler is called directly before the second Summary click,
			// which then hides the window.
			Ui.Call(form1, "menView_Popup", null, EventArgs.Empty);
			Ui.Get<MenuItem>(form1, "menView_Summary").PerformClick();
			Assert.False(summary.Visible);
			Ui.Exit(form1);
		}

		[Fact]
		public void TheStartupCriteriaChosenInSettingsOpensAtTheNextStart()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "12", "", "", "A", "B");
			Ui.Menu(form1, "menFile_Criteria_SaveAs",
				Criteria.Naming("Weekly"));
			Ui.Menu(form1, "menFile_Criteria_New");
			string selectorTitle = null;
			// The settings dialog is the first answer. Its Select button opens the Criteria
			// Selector, which the timer in Ui.Answering hands to the second answer while the first
			// still waits.
			Ui.Menu(form1, "menView_Options",
				delegate(Form settings)
				{
					Ui.Get<RadioButton>(settings, "radSavedCriteria").Checked = true;
					Ui.Click(settings, "Select");
					Ui.Click(settings, "OK");
				},
				delegate(Form selector) { selectorTitle = selector.Text; Ui.Click(selector, "OK"); });
			Assert.Equal("Criteria Selector", selectorTitle);
			Assert.Equal(StartupCriteriaType.Specified, ApplicationSettings.StartupCriteria);
			Ui.Exit(form1);

			// Ui.Restart keeps the working directory, so the new window finds the saved criteria.
			// When the named criteria cannot be found, it starts blank and the setting falls back
			// to Blank.
			form1 = Ui.Restart();
			Assert.Equal("RandomRat v0.8.0 - Weekly", form1.Text);
			Assert.Equal("12", Criteria.Box(form1, "txtSlots").Text);
			Assert.True(form1.CurCriteriaHasBeenSaved);
			Ui.Exit(form1);

			ApplicationSettings.SpecifiedCriteria = "Gone";
			form1 = Ui.Restart();
			Assert.Equal("RandomRat v0.8.0 - Untitled Criteria", form1.Text);
			Assert.Equal(StartupCriteriaType.Blank, ApplicationSettings.StartupCriteria);
			Ui.Exit(form1);
		}

		[Fact]
		public void TheAboutBoxNamesTheProgramAndItsVersion()
		{
			Form1 form1 = Ui.Start();
			bool named = false;
			Ui.Menu(form1, "menHelp_About",
				delegate(Form about) { named = Ui.Find<Label>(about, "RandomRat v0.8.0") != null; Ui.Click(about, "OK"); });
			Assert.True(named);
			Ui.Exit(form1);
		}
	}
}
