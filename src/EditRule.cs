using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Edits the grouping and tolerance of an advanced pattern rule.
	/// </summary>
	public class EditRule : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private RandomRat.NumberBox numGrouping;
		private RandomRat.NumberBox numTolerance;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditRule(string grouping, string tolerance)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.numGrouping.Text = grouping;
			this.numTolerance.Text = tolerance;
		}

		/// <summary>
		/// Digits only, possibly empty; PatternControl checks the values.
		/// </summary>
		public string Grouping
		{
			get { return this.numGrouping.Text; }
		}

		public string Tolerance
		{
			get { return this.numTolerance.Text; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			this.label2 = new System.Windows.Forms.Label();
			this.numGrouping = new RandomRat.NumberBox();
			this.numTolerance = new RandomRat.NumberBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Grouping:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Tolerance:";
			// 
			// numGrouping
			// 
			this.numGrouping.Location = new System.Drawing.Point(76, 10);
			this.numGrouping.MaxLength = 9;
			this.numGrouping.Name = "numGrouping";
			this.numGrouping.Size = new System.Drawing.Size(66, 20);
			this.numGrouping.TabIndex = 0;
			this.numGrouping.Text = "";
			// 
			// numTolerance
			// 
			this.numTolerance.Location = new System.Drawing.Point(76, 36);
			this.numTolerance.MaxLength = 9;
			this.numTolerance.Name = "numTolerance";
			this.numTolerance.Size = new System.Drawing.Size(66, 20);
			this.numTolerance.TabIndex = 1;
			this.numTolerance.Text = "";
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(152, 8);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(152, 36);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			// 
			// EditRule
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(232, 66);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.numTolerance,
																		  this.numGrouping,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditRule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Rule";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
