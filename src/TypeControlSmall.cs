/*
 * A narrower TypeControl: its constructor runs after the base one and shrinks the group box, the
 * three buttons and the control, so all of its list behavior is inherited unchanged.
 */
namespace RandomRat
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	public class TypeControlSmall : TypeControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TypeControlSmall() {
			InitializeComponent();		//Required
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Size = new System.Drawing.Size(224, 184);
			// 
			// butAddType
			// 
			this.butAddType.Size = new System.Drawing.Size(68, 23);
			// 
			// butClearTypes
			// 
			this.butClearTypes.Size = new System.Drawing.Size(68, 24);
			// 
			// butDelType
			// 
			this.butDelType.Size = new System.Drawing.Size(68, 23);
			// 
			// TypeControlSmall
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox2});
			this.Name = "TypeControlSmall";
			this.Size = new System.Drawing.Size(228, 184);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
