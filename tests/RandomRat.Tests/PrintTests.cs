/*
 * Prints and previews sets from the main window, and checks how RandomSetPrinter lays sets out as
 * text lines. Previewed is passed as the answer for a print preview window; it records the page
 * count in Pages for the test to check.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RandomRat.Tests
{
	/// <summary>
	/// File > Print and Print Preview, through PrintSets and RandomSetPrinter. Needs the
	/// printer stand-in, stubs/printer.
	/// </summary>
	public class PrintTests
	{
		/// <summary>
		/// The number of pages that the last print preview showed.
		/// </summary>
		public static int Pages;

		/// <summary>
		/// Answers a print preview: counts its pages and closes it.
		/// </summary>
		public static void Previewed(Form preview)
		{
			PrintPreviewControl control = ((PrintPreviewDialog)preview).PrintPreviewControl;
			// The preview sets its page_infos member once pages are laid out, so the count is read
			// only after it appears.
			Ui.WaitFor(delegate { return Ui.Get(control, "page_infos") != null; });
			PrintTests.Pages = Ui.Get<Array>(control, "page_infos").Length;
			preview.Close();
		}

		[Fact]
		public void PreviewShowsTheCurrentSampleAndSaysWhenTheCriteriaDiffers()
		{
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "30", "", "", "A", "B");
			Ui.Get<Button>(form1, "butGenSample").PerformClick();
			Ui.WaitFor(delegate { return Criteria.Sample(form1).Length == 30; });
			// Changing slots after generating makes the criteria differ from the sample's, which
			// the dialog notes in label2.
			Criteria.Box(form1, "txtSlots").Text = "31";
			string differs = null;
			Ui.Menu(form1, "menFile_PrintPreview",
				delegate(Form printSets)
				{
					Assert.Equal("Print Preview", printSets.Text);
					Assert.True(Ui.Get<RadioButton>(printSets, "radioButton3").Checked);
					Assert.False(Ui.Get<RadioButton>(printSets, "radioButton2").Enabled);
					differs = Ui.Get<Label>(printSets, "label2").Text;
					Ui.Get<RadioButton>(printSets, "radioButton1").Checked = true;
					Ui.Click(printSets, "OK");
				},
				PrintTests.Previewed);
			Assert.Equal("( current criteria differs )", differs);
			Assert.Equal(1, PrintTests.Pages);
			Ui.Exit(form1);
		}

		[Fact]
		public void PrintingNewSetsLandsOnThePrinterAndKeepsThemAsTheCurrentSets()
		{
			// The printed PDF is looked for in the PDF folder under the user profile, newer than
			// one second before the test began.
			string printed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			DateTime before = DateTime.Now.AddSeconds(-1);
			Form1 form1 = Ui.Start();
			Criteria.Enter(form1, "8", "1", "", "A", "B");
			Ui.Menu(form1, "menFile_Print",
				delegate(Form printSets)
				{
					Ui.Get<TextBox>(printSets, "txtSets").Text = "12";
					Ui.Click(printSets, "OK");
				},
				Ui.Clicking("OK"));
			// Printing 12 new sets keeps them as the window's last generated sets and records 12
			// in its form state.
			Assert.Equal(12, Ui.Get<ArrayList>(form1, "lastRndSetGenerated").Count);
			Assert.Equal("12", Ui.Get<CriteriaFormState>(form1, "curFormState").Sets);
			Ui.WaitFor(delegate
			{
				return Directory.Exists(printed) && Array.Exists(Directory.GetFiles(printed, "*.pdf"),
					delegate(string pdf) { return File.GetLastWriteTime(pdf) > before; });
			});
			Ui.Exit(form1);
		}

		[Fact]
		public void SetsAreLaidOutInColumnsWithABlankLineBetweenRowsOfSets()
		{
			// 14 sets of two items, Ape0 to Ape9 then Ape0 to Ape3. Columns are six characters,
			// the four-letter items padded by two spaces; the first row holds 13 sets, 78
			// characters, and the last set goes to a second row after a blank line, five lines in
			// all.
			ArrayList sets = new ArrayList();
			for (int i = 0; i < 14; i++)
				sets.Add(new string[] {"Ape" + (i % 10), "B"});
			string[] lines = RandomSetPrinter.getLines(sets, new SetArguments(2, new string[] {"Ape0", "B"}));
			Assert.Equal(5, lines.Length);
			Assert.Equal(13 * 6, lines[0].Length);
			Assert.Equal("Ape0  Ape1  ", lines[0].Substring(0, 12));
			Assert.Equal("B     B     ", lines[1].Substring(0, 12));
			Assert.Equal("", lines[2]);
			Assert.Equal("Ape3  ", lines[3]);
			Assert.Equal("B     ", lines[4]);
		}
	}
}
