/*
 * Lists the stored criteria through a summary control and returns the one picked. The constructor
 * fills the control from the data manager before reading its item count, so OK starts disabled
 * when nothing is stored. The dialog closes as OK from the button or from the control's selection
 * action, and the caller then reads SelectedCritieriaID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Lists the stored criteria with a summary and picks one.
	/// </summary>
	public class CriteriaSelector : System.Windows.Forms.Form
	{
		private RandomRat.CriteriaSummaryControl criteriaSummaryControl1;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// form1 tells the list which criteria is open, so that it is not deleted.
		/// </summary>
		public CriteriaSelector(DataManager dataManager, Form1 form1)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Loading must come before the count check below, or the list would still be empty and
			// OK would always start disabled.
			this.criteriaSummaryControl1.LoadData(dataManager);
			this.criteriaSummaryControl1.SetForm1(form1);
			this.butOK.Enabled = (this.criteriaSummaryControl1.listBox1.Items.Count != 0);
		}

		public string SelectedCritieriaID
		{
			get { return this.criteriaSummaryControl1.SelectedCritieriaID; }
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form; butOK has no DialogResult of its own,
			// unlike butCancel.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void criteriaSummaryControl1_Action(object sender, UserActionArgs e)
		{
			// A double-click or Enter picks the criteria as OK does.
			if (e.UserAction == UserAction.SelectionMade)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else if (e.UserAction == UserAction.DeletedAllCriteria)
			{
				// Nothing is left to pick, so only Cancel can close the dialog; other actions
				// change nothing here.
				this.butOK.Enabled = false;
			}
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
			this.criteriaSummaryControl1 = new RandomRat.CriteriaSummaryControl();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// criteriaSummaryControl1
			// 
			this.criteriaSummaryControl1.Location = new System.Drawing.Point(8, 8);
			this.criteriaSummaryControl1.Name = "criteriaSummaryControl1";
			this.criteriaSummaryControl1.Size = new System.Drawing.Size(396, 192);
			this.criteriaSummaryControl1.TabIndex = 0;
			this.criteriaSummaryControl1.Action += new RandomRat.UserActionHandaler(this.criteriaSummaryControl1_Action);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(252, 208);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(332, 208);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// CriteriaSelector
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(412, 240);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.criteriaSummaryControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CriteriaSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load Criteria";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
