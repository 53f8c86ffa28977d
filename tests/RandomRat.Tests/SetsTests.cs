/*
 * Drives File > Generate..., the copy and save commands for the current sets and sample, and the
 * Sets Viewer through the main window. The sets kept in the form's lastRndSetGenerated field are
 * checked against what reaches the clipboard, the files and the viewer.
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
	/// File > Generate..., the current sets and sample, and the Sets Viewer.
	/// </summary>
	public class SetsTests
	{
		/// <summary>
		/// Builds a dialog answer for Ui.Menu that types the number of sets into the Generate
		/// dialog and presses OK; other test classes reuse it.
		/// </summary>
		internal static Action<Form> generating(string sets)
		{
			return delegate(Form dialog)
			{
				Ui.Get<TextBox>(dialog, "txtSets").Text = sets;
				Ui.Click(dialog, "OK");
			};
		}

		[Fact]
		public void GenerateMakesTheCurrentSetsThatAreCopiedInColumns()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "10", "2", "", "A", "B");
			string refused = null;
			// One answer serves the dialog twice. The blank count is refused with the error
			// provider's message and the dialog stays open, so the same answer then enters 5.
			Ui.Menu(form1, "menFile_Generate", delegate(Form dialog)
			{
				Ui.Get<TextBox>(dialog, "txtSets").Text = "";
				Ui.Click(dialog, "OK");
				refused = Ui.Get<ErrorProvider>(dialog, "errorProvider1").GetError(Ui.Get<TextBox>(dialog, "txtSets"));
				generating("5")(dialog);
			});
			Assert.Equal("Please provide a value.", refused);
			ArrayList sets = Ui.Get<ArrayList>(form1, "lastRndSetGenerated");
			Assert.Equal(5, sets.Count);
			foreach (string[] set in sets)
				Assert.False(Criteria.Repeats(set, 1, 2));
			Assert.Equal("5", Ui.Get<CriteriaFormState>(form1, "curFormState").Sets);

			Ui.Menu(form1, "menFile_CurSets_CopyToClip");
			string[] lines = Clipboard.GetText().Split('\n');
			Assert.Equal("n = 10   S-Tol = 2   ", lines[0]);
			Assert.Equal(11, lines.Length);
			Assert.Equal(string.Join("\t", new string[] {((string[])sets[0])[9], ((string[])sets[1])[9], ((string[])sets[2])[9], ((string[])sets[3])[9], ((string[])sets[4])[9]}), lines[10]);
			Ui.Exit(form1);
		}

		[Fact]
		public void CancelStopsAGenerationAndKeepsNoSets()
		{
			Form1 form1 = Ui.Start();
			// The large slot count is paired with a Cancel click right after OK. Ui.Click asserts
			// the button is enabled, and the cancelled run leaves lastRndSetGenerated null.
			Criteria.Enter(form1, "999999", "", "", "A", "B", "C");
			Ui.Menu(form1, "menFile_Generate", delegate(Form dialog)
			{
				generating("50")(dialog);
				Ui.Click(dialog, "Cancel");
			});
			Assert.Null(Ui.Get(form1, "lastRndSetGenerated"));
			Ui.Exit(form1);
		}

		[Fact]
		public void SavedSetsOpenInTheSetsViewerSetBySet()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "6", "", "", "Ant", "Bee");
			Ui.Menu(form1, "menFile_Generate", generating("3"));
			string path = Path.Combine(Environment.CurrentDirectory, "three.sets");
			Ui.Menu(form1, "menFile_CurSets_SaveAs", Ui.ChoosingFile(path));
			Assert.True(File.Exists(path));
			ArrayList sets = Ui.Get<ArrayList>(form1, "lastRndSetGenerated");

			Ui.Menu(form1, "menView_SetsViewer", delegate(Form viewer)
			{
				Ui.Menu(viewer, "menFile_Open", Ui.ChoosingFile(path));
				DataView view = Ui.Get<DataView>(viewer, "view");
				// The viewer reads all three saved sets and opens on set 1. Next moves to set 2,
				// whose six rows match the second generated set slot by slot.
				Assert.Equal(3, Ui.Get<int>(viewer, "maxSetID"));
				Assert.Equal("Number in set:\t6\n\nElement types:\tAnt\n\t\tBee\n", Ui.Get<RichTextBox>(viewer, "richTextBox1").Text);
				Ui.Get<Button>(viewer, "butNext").PerformClick();
				Assert.Equal("2", Ui.Get<TextBox>(viewer, "numberBox1").Text);
				Assert.Equal(6, view.Count);
				for (int slot = 0; slot < 6; slot++)
					Assert.Equal(((string[])sets[1])[slot], view[slot]["Type"]);
				Ui.Get<Button>(viewer, "butLast").PerformClick();
				Assert.False(Ui.Get<Button>(viewer, "butNext").Enabled);
				// A set number past the last one, entered with Return, is expected to settle on 3,
				// the last set.
				Ui.Get<TextBox>(viewer, "numberBox1").Text = "9";
				Ui.Raise(Ui.Get<TextBox>(viewer, "numberBox1"), "KeyDown", new KeyEventArgs(Keys.Return));
				Assert.Equal("3", Ui.Get<TextBox>(viewer, "numberBox1").Text);
				Ui.Get<Button>(viewer, "butFirst").PerformClick();
				Assert.Equal(((string[])sets[0])[0], view[0]["Type"]);

				Ui.Menu(viewer, "menFile_PrintPreview", PrintTests.Previewed);
				Assert.Equal(1, PrintTests.Pages);
				Ui.Get<MenuItem>(viewer, "menView_ItemNumbers").PerformClick();
				Assert.Equal(2, Ui.Get<DataGrid>(viewer, "dataGrid1").TableStyles[0].GridColumnStyles.Count);
				Ui.Get<MenuItem>(viewer, "menView_Summary").PerformClick();
				Assert.Equal(256, viewer.Width);
				Ui.Get<MenuItem>(viewer, "menFile_Close").PerformClick();
			});
			Ui.Exit(form1);
		}

		[Fact]
		public void TheSampleIsSavedAsOneSetAndCopiedAsOneColumn()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "4", "", "", "Ant", "Bee");
			Ui.Get<Button>(form1, "butGenSample").PerformClick();
			Ui.WaitFor(delegate { return Criteria.Sample(form1).Length == 4; });
			string[] sample = Criteria.Sample(form1);

			Ui.Menu(form1, "menFile_CurSample_CopyToClip");
			Assert.Equal("n = 4   \n" + string.Join("\n", sample), Clipboard.GetText());

			// The slot count is edited after the sample is made, yet the saved file is expected to
			// record the 4 slots the sample was made with.
			Criteria.Box(form1, "txtSlots").Text = "6";
			string path = Path.Combine(Environment.CurrentDirectory, "one.samp");
			Ui.Menu(form1, "menFile_CurSample_SaveAs", Ui.ChoosingFile(path));
			RandomRat.Data.RndSetsDataSet file = new RandomRat.Data.RndSetsDataSet();
			file.ReadXml(path);
			Assert.Equal(1, file.Sets.Count);
			Assert.Equal(4, file.SetItems.Count);
			Assert.Equal(sample[3], file.SetItems.Rows[3]["Type"]);
			Assert.Equal("4", file.Tables["Criteria"].Rows[0]["Slots"]);
			Ui.Exit(form1);
		}
	}
}
