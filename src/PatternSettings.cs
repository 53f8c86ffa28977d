using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Edits the advanced pattern rules on a PatternControl. It has no AcceptButton, because
	/// Enter in the number boxes adds a rule.
	/// </summary>
	public class PatternSettings : System.Windows.Forms.Form
	{
		private ArrayList advancedPatternRules;

		private RandomRat.PatternControl patternControl1;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The list is the caller's own: OK writes the edited rules back into it, Cancel leaves it
		/// as it was.
		/// </summary>
		public PatternSettings(ArrayList advancedPatternRules)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.advancedPatternRules = advancedPatternRules;
			this.patternControl1.LoadAdvancedPatternRules(advancedPatternRules);
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			this.patternControl1.FillAdvancedPatternRules(ref this.advancedPatternRules);
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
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
			this.patternControl1 = new RandomRat.PatternControl();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// patternControl1
			// 
			this.patternControl1.Location = new System.Drawing.Point(6, 6);
			this.patternControl1.Name = "patternControl1";
			this.patternControl1.Size = new System.Drawing.Size(228, 192);
			this.patternControl1.TabIndex = 0;
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(82, 204);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(160, 204);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// PatternSettings
			// 
			this.CancelButton = this.butCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 234);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.patternControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PatternSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pattern Rules";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
