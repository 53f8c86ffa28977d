/*
 * Lays out a list of sets as fixed-width text lines and prints them through a PrintDocument, in a
 * preview window, after a print dialog, or directly. The constructor builds every line once with
 * getLines. Each print run restarts at the first line in BeginPrint, and pd_PrintPage draws up to
 * 55 lines per page plus a footer. Print runs printHelper on the host control's thread and returns
 * whether EndPrint was reached.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Summary description for RandomSetPrinter.
	/// </summary>
	public class RandomSetPrinter
	{
		public RandomSetPrinter(ArrayList rndSets, SetArguments setArgs, Form parent)
		{
			this.parent = parent;
			this.setArgs = setArgs;
			lines = getLines(rndSets, setArgs);
		}

		public bool PrintDiologOpen
		{
			get{return printDiologOpen;}
		}

		private delegate void PrintHelperDelegate(RandomSetPrintMode printMode);

		/// <summary>
		/// success starts false and only pd_EndPrint sets it, so a print dialog closed without OK
		/// leaves the result false.
		/// </summary>
		public void printHelper(RandomSetPrintMode printMode)
		{
			success = false;
			PrintDocument pd = new PrintDocument();
			pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
			pd.EndPrint += new PrintEventHandler(this.pd_EndPrint);

			if(printMode == RandomSetPrintMode.PrintPreview)
			{
				PrintPreviewDialog PPD = new PrintPreviewDialog();
				PPD.Width = 380;
				PPD.Height = 475;
				PPD.Document = pd;
            
				printDiologOpen = true;
				PPD.ShowDialog(parent);
				printDiologOpen = false;
				PPD.Dispose();
			}
			else if(printMode == RandomSetPrintMode.PrintWithDiolog)
			{
				PrintDialog PD = new PrintDialog();
				PD.UseEXDialog = true;
				PD.AllowSelection = false;
				PD.AllowSomePages = true;
				PD.Document = pd;
            
				printDiologOpen = true;
				DialogResult result = PD.ShowDialog();
				printDiologOpen = false;

				if(result == DialogResult.OK)
				{
					PD.Document.Print();
				}
				PD.Dispose();
			}
			else if (printMode == RandomSetPrintMode.PrintWithOutDiolog)
			{
				pd.Print();
			}

			pd.Dispose();
			printHelperResult = success;
		}

		bool printHelperResult;
		/// <summary>
		/// Invoke is synchronous, so printHelperResult is already set when it is read; a call from
		/// a worker thread blocks until printing ends.
		/// </summary>
		public bool Print(RandomSetPrintMode printMode, Control hostControl)
		{
			if (hostControl.InvokeRequired)
			{
				hostControl.Invoke(new PrintHelperDelegate(printHelper), new object[] {printMode});
			}
			else
			{
				printHelper(printMode);
			}

			return printHelperResult;
		}

		public bool Print(Control hostControl)
		{
			return Print(RandomSetPrintMode.PrintWithDiolog, hostControl);
		}

		private Form parent;
		private SetArguments setArgs;

		private string[] lines;
		private int curLine;
		private bool printDiologOpen;
		private bool success;

		/// <summary>
		/// Each column is as wide as the longest type name plus 2, or 5 for names of up to 3
		/// characters, and 80 characters fit on a line. For example, 2-character names give width 5
		/// and 16 sets per block, and 20 sets give (2000/16)/100+1 = 2 blocks holding 16 and 4
		/// sets. Each block yields one line per slot with that slot's value from every set in the
		/// block, followed by a blank line.
		/// </summary>
		public static string[] getLines(ArrayList rndSets, SetArguments setArgs)
		{
			int slotsPerSet = setArgs.Slots;
			string[] types = setArgs.Types;
			int	setCount			= rndSets.Count;

			int	length					= 0;
			int	setsPerCol				= 0;
			int	setsPerPage				= 0;
			int	maxLength=-1;
			foreach(string s in types)
			{
				if(maxLength == -1 || s.Length > maxLength)
				{
					maxLength = s.Length;
				}
			}
			if(maxLength <= 3)
			{
				length = 5;
			}
			else
			{
				length = maxLength + 2;
			}

			int usableWidth;
			if(maxLength <= 2)
			{
				usableWidth = 85;
			}
			else
			{
				usableWidth = 80;
			}
			usableWidth = 80;

			setsPerCol = usableWidth/length;

			setsPerPage = ((setCount*100) / setsPerCol)/100;
			setsPerPage++;

			string[][][] rndSetsOrganized = new string[setsPerPage][][];
			int curSet = 0;
			for(int pg=0; pg<setsPerPage; pg++)
			{
				rndSetsOrganized[pg] = new string[setsPerCol][];
				for(int col=0; col<setsPerCol; col++)
				{
					// When the sets run out, both loop counters are pushed past their ends so
					// filling stops, and the remaining entries stay null.
					if(curSet < setCount)
					{
						rndSetsOrganized[pg][col] = (string[])rndSets[curSet];
						curSet++;
					}
					else
					{
						pg = setsPerPage;
						col = setsPerCol;
						break;
					}
				}
			}

			ArrayList pageLines = new ArrayList();

			for(int pg=0; pg<setsPerPage; pg++)
			{
				for(int set=0; set<slotsPerSet; set++)
				{
					StringBuilder sb = new StringBuilder();
					for(int col=0; col<setsPerCol; col++)
					{
						// A null entry marks the end of the filled part of the last block; a block
						// with no sets produces no rows, only a blank line.
						if(rndSetsOrganized[pg][col] == null)
						{
							break;
						}
						sb.Append(rndSetsOrganized[pg][col][set]);

						// A value longer than the column width gets no padding.
						int addThisManySpaces = length-rndSetsOrganized[pg][col][set].Length;
						for(int i=0; i<addThisManySpaces; i++)
						{
							sb.Append(" ");
						}
					}
					if(sb.Length > 0)
					{
						pageLines.Add(sb.ToString());
					}
				}
				pageLines.Add("");
			}
			// Trailing blank separators are dropped so the output ends with a set row.
			while(pageLines.Count > 0 && ((string)pageLines[pageLines.Count-1]).Trim() == "")
			{
				pageLines.RemoveAt(pageLines.Count-1);
			}

			string[] lines = new string[pageLines.Count];
			for(int i=0; i<lines.Length; i++)
			{
				lines[i] = (string)pageLines[i];
			}

			return lines;
		}
		
		/// <summary>
		/// Returns null once every line has been read, which ends the page loop.
		/// </summary>
		private string readLine()
		{
			if(curLine >= lines.Length)
			{
				return null;
			}
			else
			{
				return lines[curLine++];
			}
		}

		private void pd_BeginPrint(object sender, PrintEventArgs ev)
		{
			curLine = 0;
		}

		private void pd_EndPrint(object sender, PrintEventArgs ev)
		{
			success = true;
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs ev) 
		{
			Font printFont	= new Font("Courier New", 11);
			float linesPerPage		= 0.0f;
			float yPosition				= 0.0f;
			int lineCount					= 0;
			float leftMargin = 35;
			float topMargin = 35;
			string line=null;

			linesPerPage = 55;

			while ((lineCount < linesPerPage))
			{
				if((line=readLine()) == null)
				{
					break;
				}

				//space between sets in print outs
				if(line == "" && ((linesPerPage-lineCount-1) < setArgs.Slots))
				{
					lineCount = ((int)linesPerPage)+1;
					continue;
				}

				yPosition = topMargin + (lineCount * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPosition, new StringFormat());
				lineCount++;  
			}

			//Print footer
			Font footerFont	= new Font("Courier New", 9);
			// The footer sits two lines below the 55-line area and shows the current time and the
			// criteria text.
			yPosition = topMargin + (linesPerPage+2) * printFont.GetHeight(ev.Graphics);
			ev.Graphics.DrawString(DateTime.Now.ToString() + "   " + setArgs.ToString(), footerFont, Brushes.Black, leftMargin, yPosition, new StringFormat());

			// A non-null last line means reading stopped because the page filled, so more pages
			// follow.
			if(line != null)
			{
				//goto printing next page
				ev.HasMorePages = true; 
			}
			else
			{
				ev.HasMorePages = false;
			}
			printFont.Dispose();
			footerFont.Dispose();
		}

	}
}
