using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RandomRat.Data;

namespace RandomRat
{
	/// <summary>
	/// Asks for the name under which a criteria is saved, or its new name.
	/// </summary>
	public class CriteriaName : System.Windows.Forms.Form
	{
		private CriteriaDataSet criteriaDataSet;
		private string oldCriteriaID;
		private CriteriaNameDialogType dialogType;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The data set tells which names are already stored.
		/// </summary>
		public CriteriaName(CriteriaDataSet criteriaDataSet, string criteriaID, CriteriaNameDialogType dialogType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.criteriaDataSet = criteriaDataSet;
			this.oldCriteriaID = criteriaID;
			this.dialogType = dialogType;
			this.txtName.Text = criteriaID;
			if (dialogType == CriteriaNameDialogType.Rename)
			{
				this.Text = "Rename Criteria";
			}
		}

		public CriteriaName(CriteriaDataSet criteriaDataSet, CriteriaNameDialogType dialogType)
			: this(criteriaDataSet, "", dialogType)
		{
		}

		public string CriteriaID
		{
			get { return this.txtName.Text.Trim(); }
		}

		/// <summary>
		/// A blank name keeps the dialog open, and so does No to replacing a stored criteria of
		/// that name. Renaming to the same name changes nothing and closes as Cancel.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			string criteriaID = this.CriteriaID;
			if (criteriaID == "")
			{
				MessageBox.Show(this, "Please provide a name for the criteria.");
				this.txtName.Focus();
				return;
			}
			if (this.dialogType == CriteriaNameDialogType.Rename && criteriaID == this.oldCriteriaID)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			foreach (DataRow row in this.criteriaDataSet.Criteria.Rows)
			{
				if (criteriaID.CompareTo(row["CriteriaID"]) == 0)
				{
					string mesg = "Criteria '" + criteriaID + "' already exists.\n\nDo you want to replace it?";
					if (MessageBox.Show(this, mesg, this.Text, MessageBoxButtons.YesNo) == DialogResult.No)
					{
						this.txtName.SelectAll();
						this.txtName.Focus();
						return;
					}
					break;
				}
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Criteria name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(92, 10);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(140, 40);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(220, 40);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// CriteriaName
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(300, 72);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.txtName,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CriteriaName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Criteria As";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
