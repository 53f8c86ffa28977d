using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Asks for the new name of an element type.
	/// </summary>
	public class EditType : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditType(string type)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.txtType.Text = type;
		}

		/// <summary>
		/// The text as typed; the caller trims it and checks it.
		/// </summary>
		public string Type
		{
			get { return this.txtType.Text; }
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
			this.txtType = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Type:";
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(48, 10);
			this.txtType.MaxLength = 75;
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(172, 20);
			this.txtType.TabIndex = 0;
			this.txtType.Text = "";
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(68, 40);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(72, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(148, 40);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(72, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// EditType
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(228, 72);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.txtType,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditType";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename Type";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
