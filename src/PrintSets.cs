/*
 * Lets the user print or preview sets from one of three sources: the sample list passed in, a list
 * of previously generated sets, or a number of new sets made with the current criteria. The
 * constructor enables only the sources that have data and flags those whose saved criteria text
 * differs from the current criteria. OK either hands an existing list straight to RandomSetPrinter
 * on the UI thread, or starts a worker thread running doWork, which generates the sets, updates
 * the progress bar through Invoke and then prints. Both paths close the dialog with OK, while
 * Cancel aborts a running worker and returns Cancel.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text;
using System.Threading;

namespace RandomRat
{
	/// <summary>
	/// Summary description for PrintSets.
	/// </summary>
	public class PrintSets : System.Windows.Forms.Form
	{
		/// <summary>
		/// Criteria for the chosen source, picked in butOK_Click and read by the worker thread when
		/// it generates and prints.
		/// </summary>
		private SetArguments setArgs;
		private System.Threading.Thread workerThread;
		private RandomSetGenerator rndSetGen;
		private bool printPreview;
		/// <summary>
		/// Filled only by genRndSets on the worker thread, so it stays null when an existing list
		/// was printed.
		/// </summary>
		private System.Collections.ArrayList rndSets;

		private SetArguments curSetArgs;
		private ArrayList previouslyGenSets;
		private ListBox sampleSet;
		private SetArguments setArgsForPreviouslyGenSets;
		private SetArguments setArgsForPreviouslyGenSample;
		private bool printDiologOpen;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private NumberBox txtSets;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Count text returned through Sets; it is filled only when new sets are requested and is
		/// cleared on Cancel.
		/// </summary>
		private string _sets = "";
		/// <summary>
		/// Number of sets to generate, read from txtSets on the UI thread inside
		/// preGenRndSets_UIWork so the worker never reads the control itself.
		/// </summary>
		private int lastSetsToPrint = -1;

		public PrintSets(SetArguments curSetArgs, bool printPreview, string sets, int radioSelection
			, ListBox sampleSet, SetArguments setArgsForPreviouslyGenSample, ArrayList previouslyGenSets, SetArguments setArgsForPreviouslyGenSets)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			txtSets.Text = sets;
			this.sampleSet = sampleSet;
			this.previouslyGenSets = previouslyGenSets;
			this.setArgsForPreviouslyGenSets = setArgsForPreviouslyGenSets;
			this.setArgsForPreviouslyGenSample = setArgsForPreviouslyGenSample;
			this.curSetArgs = curSetArgs;

			// An empty sample list leaves option 1 disabled.
			if(sampleSet.Items.Count <= 0)
			{
				radioButton1.Enabled = false;
			}

			if(previouslyGenSets == null || previouslyGenSets.Count <= 0)
			{
				radioButton2.Enabled = false;
				label1.Enabled = false;
			}

			// A requested choice is used only if its option is enabled; otherwise no option is
			// checked and OK does nothing until the user picks one.
			if(radioSelection == 1 && radioButton1.Enabled)
			{
				radioButton1.Checked = true;
			}
			else if(radioSelection == 2 && radioButton2.Enabled)
			{
				radioButton2.Checked = true;
			}
			else if(radioSelection == 3)
			{
				radioButton3.Checked = true;
			}

			label2.Text = "";
			// Criteria are compared by their ToString text, and the warning shows only when saved
			// criteria exist and differ from the current ones.
			if(sampleSet.Items.Count > 0 
				&& setArgsForPreviouslyGenSample != null
				&& setArgsForPreviouslyGenSample.ToString() != curSetArgs.ToString())
			{
				label2.Text = "( current criteria differs )";
			}
			label1.Text = "";
			if( previouslyGenSets != null
				&& setArgsForPreviouslyGenSets != null
				&& setArgsForPreviouslyGenSets.ToString() != curSetArgs.ToString())
			{
				label1.Text = "( current criteria differs )";
			}

			rndSetGen = new RandomSetGenerator();

			this.printPreview = printPreview;
			if(printPreview)
			{
				this.Text = "Print Preview";
			}
		}

		public System.Collections.ArrayList RndSetsGenerated
		{
			get{return rndSets;}
		}

		public string Sets
		{
			get{return _sets;}
		}

		/// <summary>
		/// The range runs from 1 to count+1, so one increment per set ends with the bar full; with
		/// 10 sets it goes from 1 to 11.
		/// </summary>
		private void preGenRndSets_UIWork()
		{
			lastSetsToPrint = int.Parse(txtSets.Text);
			progressBar1.Minimum = 1;
			progressBar1.Maximum = lastSetsToPrint+1;
			progressBar1.Value = 1;
		}

		private void genRndSets_UIProgInc()
		{
			progressBar1.Value++;
		}

		/// <summary>
		/// Runs on the worker thread, and each UI step goes through Invoke, which blocks until the
		/// UI thread has run it, so lastSetsToPrint is set before the loop reads it.
		/// </summary>
		private System.Collections.ArrayList genRndSets()
		{
			this.Invoke(new UIWork(preGenRndSets_UIWork));

			rndSets = new System.Collections.ArrayList();
			for(int i=0; i<lastSetsToPrint; i++)
			{
				rndSets.Add(rndSetGen.GetValidList(setArgs));
				this.Invoke(new UIWork(genRndSets_UIProgInc));
			}

			return rndSets;
		}

		private void preDoWorkUI()
		{
			butCancel.Enabled = false;
		}

		private void postDoWorkUI()
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}


		/// <summary>
		/// Worker thread body: generate the sets, disable Cancel before printing starts, print
		/// through Print (which hands the work back to the UI thread), then close with OK.
		/// </summary>
		public void doWork()
		{
			System.Collections.ArrayList rndSets = genRndSets();
			this.Invoke(new UIWork(preDoWorkUI));

			RandomSetPrinter rndSetPrinter = new RandomSetPrinter(rndSets, setArgs, this);
			if(printPreview)
			{
				rndSetPrinter.Print(RandomSetPrintMode.PrintPreview, this);
			}
			else
			{
				rndSetPrinter.Print(RandomSetPrintMode.PrintWithDiolog, this);
			}
			this.Invoke(new UIWork(postDoWorkUI));
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// The click is ignored while the worker is running, when no source is chosen, or when
			// the count is invalid.
			if(butOK.Text == "OK"
				&& (workerThread == null || !workerThread.IsAlive)
				&& (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked)
				&& inputIsValid() )
			{
				bool genSetsInThread = false;
				RandomSetPrinter rndSetPrinter = null;

				// The sample becomes one set, with its items copied in list order into a single
				// string array.
				if(radioButton1.Checked)
				{
					setArgs = setArgsForPreviouslyGenSample;
					System.Collections.ArrayList rndSets = new System.Collections.ArrayList();
					string[] rndSet = new string[sampleSet.Items.Count];
					int i=0;
					foreach(string item in sampleSet.Items)
					{
						rndSet[i++] = item;
					}
					rndSets.Add(rndSet);
					rndSetPrinter = new RandomSetPrinter(rndSets, setArgs, this);
				}
				else if(radioButton2.Checked)
				{
					setArgs = setArgsForPreviouslyGenSets;
					rndSetPrinter = new RandomSetPrinter(previouslyGenSets, setArgs, this);
				}
				else if(radioButton3.Checked)
				{
					setArgs = curSetArgs;
					genSetsInThread = true;
					_sets = txtSets.Text;
				}

				// Every input is locked so the choice cannot change while printing or generating.
				butOK.Enabled = false;
				txtSets.Enabled = false;
				label1.Enabled = false;
				label2.Enabled = false;
				label4.Enabled = false;
				radioButton1.Enabled = false;
				radioButton2.Enabled = false;
				radioButton3.Enabled = false;

				// Existing lists print synchronously here, and the dialog closes afterwards
				// whatever Print returned.
				if(!genSetsInThread)
				{
					if(printPreview)
					{
						rndSetPrinter.Print(RandomSetPrintMode.PrintPreview, this);
					}
					else
					{
						rndSetPrinter.Print(RandomSetPrintMode.PrintWithDiolog, this);
					}
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.Close();
				}
				else
				{
					this.Text = "Generating Sets...";
					workerThread = new System.Threading.Thread( new ThreadStart(doWork) );
					workerThread.Start();
				}
			}
		}

		/// <summary>
		/// Aborts a running worker; the result is Cancel and Sets becomes empty.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			if(workerThread != null && workerThread.IsAlive)
			{
				workerThread.Abort();
			}

			_sets = "";

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Returns true without any check when txtSets is disabled, as it is for options 1 and 2.
		/// Otherwise non-integer text gets the message from isIntInput and a value below 1 gets its
		/// own message; an empty error string clears the marker.
		/// </summary>
		private bool inputIsValid()
		{
			int sets = -1;
			bool valid = false;
			StringBuilder sbErrors = new StringBuilder();

			errorProvider1.SetError(txtSets, "");

			if(!txtSets.Enabled)
			{
				return true;
			}

			valid = isIntInput(txtSets);
			if(valid)
			{
				sets = int.Parse(txtSets.Text);
			}

			bool valResult = true;

			if(valid && sets < 1)
			{
				valResult = false;
				addError(sbErrors, "The number of sets must be greater than 0.");
			}

			if(valid)
			{
				errorProvider1.SetError(txtSets, sbErrors.ToString());
			}

			if(!valid)
			{
				valResult = false;
			}

			return valResult;
		}

		/// <summary>
		/// Joins messages with newlines, with no leading newline before the first.
		/// </summary>
		private void addError(StringBuilder sbErrors, string error)
		{
			if(sbErrors.Length == 0)
			{
				sbErrors.Append(error);
			}
			else
			{
				sbErrors.Append("\n" + error);
			}
		}

		/// <summary>
		/// Any parse failure, including empty or overflowing text, marks the box and returns false.
		/// </summary>
		private bool isIntInput(TextBox textBox)
		{
			try
			{
				int.Parse(textBox.Text);
			}
			catch
			{
				errorProvider1.SetError(textBox, "Please provide a value.");
				return false;
			}

			return true;
		}

		/// <summary>
		/// All three options share this handler, so the count box is enabled only while option 3 is
		/// checked.
		/// </summary>
		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSets.Enabled = radioButton3.Checked;
			label4.Enabled = radioButton3.Checked;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				// A worker still running when the form is disposed is aborted.
				if(workerThread != null && workerThread.IsAlive)
				{
					workerThread.Abort();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label4 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.butCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.txtSets = new NumberBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(6, 152);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(296, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "Sets to print:";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(148, 12);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(228, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label2,
																					this.label1,
																					this.radioButton3,
																					this.radioButton2,
																					this.radioButton1});
			this.groupBox1.Location = new System.Drawing.Point(8, 43);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(292, 96);
			this.groupBox1.TabIndex = 21;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Use:";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.DarkRed;
			this.label2.Location = new System.Drawing.Point(103, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(124, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "( current criteria differs )";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DarkRed;
			this.label1.Location = new System.Drawing.Point(126, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(124, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "( current criteria differs )";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(9, 69);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(200, 16);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "New sets based on current criteria";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(9, 45);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(127, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Last generated sets";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(9, 21);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(104, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "Current sample";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// txtSets
			// 
			this.txtSets.Location = new System.Drawing.Point(86, 13);
			this.txtSets.Name = "txtSets";
			this.txtSets.Size = new System.Drawing.Size(44, 20);
			this.txtSets.TabIndex = 22;
			this.txtSets.Text = "";
			// 
			// PrintSets
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(308, 180);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtSets,
																		  this.groupBox1,
																		  this.butCancel,
																		  this.butOK,
																		  this.label4,
																		  this.progressBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "PrintSets";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Sets";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
