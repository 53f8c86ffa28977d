using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace RandomRat
{
	/// <summary>
	/// Generates a number of sets from a criteria, with progress.
	/// </summary>
	public class GenerateSets : System.Windows.Forms.Form
	{
		private SetArguments setArgs;
		private RandomSetGenerator rndSetGen;
		private System.Threading.Thread workerThread;
		private int setsToGenerate;
		private ArrayList rndSets;
		private bool generatedSets;
		private string sets = "";

		private System.Windows.Forms.Label label1;
		private NumberBox txtSets;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GenerateSets(CriteriaFormState formState, Form1 form1)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.txtSets.Text = formState.Sets;
			this.setArgs = formState.ToSetArguments();
			this.rndSetGen = new RandomSetGenerator();
		}

		public bool GeneratedSets
		{
			get { return this.generatedSets; }
		}

		/// <summary>
		/// Each element is a string[] of one set.
		/// </summary>
		public ArrayList RndSets
		{
			get { return this.rndSets; }
		}

		/// <summary>
		/// The number of sets generated, or "" when none were.
		/// </summary>
		public string Sets
		{
			get { return this.sets; }
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			this.errorProvider1.SetError(this.txtSets, "");
			if (!int.TryParse(this.txtSets.Text, out this.setsToGenerate))
			{
				this.errorProvider1.SetError(this.txtSets, "Please provide a value.");
			}
			else if (this.setsToGenerate < 1)
			{
				this.errorProvider1.SetError(this.txtSets, "The number of sets must be greater than 0.");
			}
			else
			{
				this.butOK.Enabled = false;
				this.txtSets.Enabled = false;
				this.progressBar1.Maximum = this.setsToGenerate;
				this.Text = "Generating Sets...";
				this.workerThread = new System.Threading.Thread(new ThreadStart(this.genRndSets));
				this.workerThread.Start();
			}
		}

		/// <summary>
		/// Runs on the worker thread; the controls are reached through Invoke only.
		/// </summary>
		private void genRndSets()
		{
			ArrayList rndSets = new ArrayList();
			for (int i = 0; i < this.setsToGenerate; i++)
			{
				rndSets.Add(this.rndSetGen.GetValidList(this.setArgs));
				this.Invoke(new UIWork(this.genRndSets_UIProgInc));
			}
			this.rndSets = rndSets;
			this.Invoke(new UIWork(this.postGenRndSets_UIWork));
		}

		private void genRndSets_UIProgInc()
		{
			this.progressBar1.Value++;
		}

		private void postGenRndSets_UIWork()
		{
			this.generatedSets = true;
			this.sets = this.setsToGenerate.ToString();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			if (this.workerThread != null && this.workerThread.IsAlive)
			{
				this.workerThread.Abort();
			}
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (this.workerThread != null && this.workerThread.IsAlive)
				{
					this.workerThread.Abort();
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtSets = new NumberBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Sets to generate:";
			// 
			// txtSets
			// 
			this.txtSets.Location = new System.Drawing.Point(100, 13);
			this.txtSets.MaxLength = 9;
			this.txtSets.Name = "txtSets";
			this.txtSets.Size = new System.Drawing.Size(44, 20);
			this.txtSets.TabIndex = 0;
			this.txtSets.Text = "";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(160, 12);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(68, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(234, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(68, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(6, 44);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(296, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			// 
			// GenerateSets
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(308, 82);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.progressBar1,
																		  this.butCancel,
																		  this.butOK,
																		  this.txtSets,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "GenerateSets";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate Sets";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
