/*
 * Checks the main window's first state and that Quick Start appears on its first activation only.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartsReadyWithTheBlankUntitledCriteria()
		{
			Form1 form1 = Ui.Start();
			Assert.Equal("RandomRat v0.8.0 - Untitled Criteria", form1.Text);
			Assert.Equal("  Ready", Ui.Get<StatusBar>(form1, "statusBar1").Panels[0].Text);
			Assert.Equal("", Ui.Get<TextBox>(Ui.Get(form1, "optionsControl1"), "txtSlots").Text);
			Assert.Equal(0, Ui.Get<TypeControl>(form1, "typeControl1").TypeCount);
			Ui.Exit(form1);
		}

		[Fact]
		public void QuickStartOpensOnTheFirstActivationOnly()
		{
			Form1 form1 = Ui.Start();
			// The second activation runs with no answers, so any dialog it opened would be
			// cancelled and fail Ui.Answering. The setting is put back to false afterwards because
			// the tests share one registry store.
			ApplicationSettings.ShowQuickStart = true;
			string title = null;
			Ui.Answering(delegate { Ui.Call(form1, "Form1_Activated", form1, EventArgs.Empty); },
				delegate(Form quickStart) { title = quickStart.Text; Ui.Click(quickStart, "Close Quick Start"); });
			Assert.Equal("RandomRat - Quick Start", title);
			Ui.Answering(delegate { Ui.Call(form1, "Form1_Activated", form1, EventArgs.Empty); });
			ApplicationSettings.ShowQuickStart = false;
			Ui.Exit(form1);
		}
	}
}
