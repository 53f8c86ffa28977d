/*
 * A read-only window that shows a criteria summary. SetFormState fills the rich text box from
 * CriteriaFormState.GetSummary with full labels and the criteria name; the box stretches with the
 * window, never wraps lines and always shows a vertical scroll bar.
 */
namespace RandomRat
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ViewSummary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ViewSummary() {
			InitializeComponent();	// Required for GUI
		}

		/// <summary>
		/// Fill the form with the specified parameters.
		/// </summary>
		public void SetFormState(CriteriaFormState formState) {
			this.richTextBox1.Text = CriteriaFormState.GetSummary(formState, SummaryType.FullNames, true);
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.richTextBox1.Size = new System.Drawing.Size(276, 312);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// ViewSummary
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(276, 312);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.richTextBox1});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewSummary";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Summary";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
