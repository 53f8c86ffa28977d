/*
 * Runs Generate Sample from the main window: input is checked first and shown through error
 * providers, then a valid criteria is generated on a worker thread that fills the sample list and
 * can be aborted. Tests that generate wait for the list or the thread before checking.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// Generate Sample.
	/// </summary>
	public class GenerateSampleTests
	{
		[Fact]
		public void InputIsCheckedFirst()
		{
			Form1 form1 = Ui.Start();
			Button generate = Ui.Get<Button>(form1, "butGenSample");
			ErrorProvider optionErrors = Ui.Get<ErrorProvider>(Criteria.Options(form1), "errorProvider1");
			TypeControl types = Ui.Get<TypeControl>(form1, "typeControl1");
			TextBox slots = Criteria.Box(form1, "txtSlots");

			// With nothing entered, both the slots box and the type control report errors and
			// nothing is generated.
			generate.PerformClick();
			Assert.Equal("Please provide a value", optionErrors.GetError(slots));
			Assert.Equal("Two or more types are required.", Ui.Get<ErrorProvider>(types, "errorProvider1").GetError(Ui.Get<Label>(types, "labelError")));

			Criteria.Enter(form1, "0", "", "", "A", "B", "C");
			generate.PerformClick();
			Assert.Equal("The 'number in set' must be grater than zero.", optionErrors.GetError(slots));
			Assert.False(Criteria.Check(form1, "chkSuccessionTol").Checked);

			// The leading zeros are dropped, giving 10, and 10 is no multiple of the three types
			// once equal types are forced.
			slots.Text = "0010";
			Criteria.Check(form1, "chkForceEqualTypes").Checked = true;
			generate.PerformClick();
			Assert.Equal("10", slots.Text);
			Assert.Equal("The 'number in set' must be a multiple of the number of types", optionErrors.GetError(slots));

			// The letter O makes the text no int, so it is emptied and reported as missing.
			slots.Text = "1O";
			generate.PerformClick();
			Assert.Equal("", slots.Text);
			Assert.Equal("Please provide a value", optionErrors.GetError(slots));
			Assert.Empty(Criteria.Sample(form1));
			Ui.Exit(form1);
		}

		[Fact]
		public void SampleObeysTheRulesAndDetailsShowTheTimeTaken()
		{
			Form1 form1 = Ui.Start();
			// 60 slots over three forced-equal types gives 20 of each; the checks below ask for no
			// run of one type longer than two, no two-item group repeated back to back, and no
			// three-item group repeated back to back.
			Criteria.Enter(form1, "60", "2", "1", "A", "B", "C");
			Criteria.Check(form1, "chkForceEqualTypes").Checked = true;
			Criteria.AddRules(form1, "3", "1");
			Ui.Get<Button>(form1, "butGenSample").PerformClick();
			Ui.WaitFor(delegate { return Criteria.Sample(form1).Length == 60; });

			string[] sample = Criteria.Sample(form1);
			Assert.False(Criteria.Repeats(sample, 1, 2));
			Assert.False(Criteria.Repeats(sample, 2, 1));
			Assert.False(Criteria.Repeats(sample, 3, 1));
			Assert.Equal(20, Array.FindAll(sample, delegate(string s) { return s == "A"; }).Length);
			Assert.Equal(20, Array.FindAll(sample, delegate(string s) { return s == "B"; }).Length);
			Assert.Equal("  time taken", Ui.Get<StatusBar>(form1, "statusBar1").Panels[0].Text);

			Ui.Get<MenuItem>(form1, "menView_Details").PerformClick();
			Assert.Equal(652, form1.Width);
			Assert.NotEqual("", Ui.Get<TextBox>(form1, "txtTimeTaken").Text);
			Ui.Exit(form1);
		}

		[Fact]
		public void TheGeneratorsCountsReachTheDetailsFromTheWorkerThread()
		{
			Form1 form1 = Ui.Start();
			// With this switch on, a control touched from a thread other than its own throws, so
			// the generator's updates must reach the window on its UI thread; the finally turns it
			// back off for later tests.
			Control.CheckForIllegalCrossThreadCalls = true;
			try
			{
				Criteria.Enter(form1, "3000", "2", "", "A", "B");
				Ui.Get<Button>(form1, "butGenSample").PerformClick();
				Ui.WaitFor(delegate { return !Ui.Get<Thread>(form1, "workerThread").IsAlive; });
			}
			finally
			{
				Control.CheckForIllegalCrossThreadCalls = false;
			}
			Assert.Equal(3000, Criteria.Sample(form1).Length);
			Assert.NotEqual("", Ui.Get<TextBox>(form1, "textBox5").Text);
			Ui.Exit(form1);
		}

		[Fact]
		public void AbortStopsTheGeneration()
		{
			Form1 form1 = Ui.Start();
			// 999999 slots keep the generator busy long enough for the second click, on the button
			// now reading Abort, to stop it.
			Criteria.Enter(form1, "999999", "", "", "A", "B", "C");
			Criteria.Check(form1, "chkForceEqualTypes").Checked = true;
			Button generate = Ui.Get<Button>(form1, "butGenSample");
			generate.PerformClick();
			Ui.WaitFor(delegate { return generate.Text == "Abort"; });
			generate.PerformClick();
			Assert.Equal("Generate Sample", generate.Text);
			Assert.Equal("  process aborted", Ui.Get<StatusBar>(form1, "statusBar1").Panels[0].Text);
			Ui.WaitFor(delegate { return !Ui.Get<Thread>(form1, "workerThread").IsAlive; });
			Assert.Empty(Criteria.Sample(form1));
			Ui.Exit(form1);
		}
	}
}
