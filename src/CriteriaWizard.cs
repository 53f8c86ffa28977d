using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// Builds a new criteria in three steps: its name, its element types and its options. It has
	/// no AcceptButton, because Enter in the type box adds a type.
	/// </summary>
	public class CriteriaWizard : System.Windows.Forms.Form
	{
		private static readonly string[] stepTitles = new string[] {
			"Step 1 of 3:  Name the criteria",
			"Step 2 of 3:  Add the element types",
			"Step 3 of 3:  Set the options"};

		private int step;
		private CriteriaFormState _criteria;

		private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private RandomRat.TypeControlSmall typeControlSmall1;
		private RandomRat.OptionsControl optionsControl1;
		private System.Windows.Forms.Button butBack;
		private System.Windows.Forms.Button butNext;
		private System.Windows.Forms.Button butFinish;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CriteriaWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.showStep(0);
		}

		/// <summary>
		/// Filled by Finish; null until then.
		/// </summary>
		public CriteriaFormState Criteria
		{
			get { return this._criteria; }
		}

		private void showStep(int step)
		{
			this.step = step;
			this.labelStep.Text = CriteriaWizard.stepTitles[step];
			this.label1.Visible = (step == 0);
			this.txtName.Visible = (step == 0);
			this.typeControlSmall1.Visible = (step == 1);
			this.optionsControl1.Visible = (step == 2);
			this.butBack.Enabled = (step > 0);
			this.butNext.Enabled = (step < 2);
			this.butFinish.Enabled = (step == 2);
		}

		private void butNext_Click(object sender, System.EventArgs e)
		{
			if (this.step == 0 && this.txtName.Text.Trim() == "")
			{
				MessageBox.Show(this, "Please provide a name for the criteria.");
				this.txtName.Focus();
			}
			else if (this.step == 0 || this.typeControlSmall1.IsInputValid(true))
			{
				this.showStep(this.step + 1);
			}
		}

		private void butBack_Click(object sender, System.EventArgs e)
		{
			this.showStep(this.step - 1);
		}

		private void butFinish_Click(object sender, System.EventArgs e)
		{
			if (this.optionsControl1.IsInputValid(true, this.typeControlSmall1.TypeCount))
			{
				CriteriaFormState criteria = new CriteriaFormState();
				criteria.CriteriaID = this.txtName.Text.Trim();
				this.optionsControl1.FillFormState(ref criteria);
				this.typeControlSmall1.FillFormState(ref criteria);
				this._criteria = criteria;
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			this.labelStep = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.typeControlSmall1 = new RandomRat.TypeControlSmall();
			this.optionsControl1 = new RandomRat.OptionsControl();
			this.butBack = new System.Windows.Forms.Button();
			this.butNext = new System.Windows.Forms.Button();
			this.butFinish = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStep
			// 
			this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep.Location = new System.Drawing.Point(8, 8);
			this.labelStep.Name = "labelStep";
			this.labelStep.Size = new System.Drawing.Size(264, 20);
			this.labelStep.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Criteria name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(96, 42);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(172, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "";
			// 
			// typeControlSmall1
			// 
			this.typeControlSmall1.Location = new System.Drawing.Point(26, 34);
			this.typeControlSmall1.Name = "typeControlSmall1";
			this.typeControlSmall1.Size = new System.Drawing.Size(228, 184);
			this.typeControlSmall1.TabIndex = 1;
			// 
			// optionsControl1
			// 
			this.optionsControl1.Location = new System.Drawing.Point(12, 34);
			this.optionsControl1.Name = "optionsControl1";
			this.optionsControl1.Size = new System.Drawing.Size(256, 160);
			this.optionsControl1.TabIndex = 2;
			// 
			// butBack
			// 
			this.butBack.Location = new System.Drawing.Point(8, 228);
			this.butBack.Name = "butBack";
			this.butBack.Size = new System.Drawing.Size(62, 23);
			this.butBack.TabIndex = 3;
			this.butBack.Text = "< Back";
			this.butBack.Click += new System.EventHandler(this.butBack_Click);
			// 
			// butNext
			// 
			this.butNext.Location = new System.Drawing.Point(74, 228);
			this.butNext.Name = "butNext";
			this.butNext.Size = new System.Drawing.Size(62, 23);
			this.butNext.TabIndex = 4;
			this.butNext.Text = "Next >";
			this.butNext.Click += new System.EventHandler(this.butNext_Click);
			// 
			// butFinish
			// 
			this.butFinish.Location = new System.Drawing.Point(142, 228);
			this.butFinish.Name = "butFinish";
			this.butFinish.Size = new System.Drawing.Size(62, 23);
			this.butFinish.TabIndex = 5;
			this.butFinish.Text = "Finish";
			this.butFinish.Click += new System.EventHandler(this.butFinish_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(210, 228);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(62, 23);
			this.butCancel.TabIndex = 6;
			this.butCancel.Text = "Cancel";
			// 
			// CriteriaWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(280, 260);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butFinish,
																		  this.butNext,
																		  this.butBack,
																		  this.optionsControl1,
																		  this.typeControlSmall1,
																		  this.txtName,
																		  this.label1,
																		  this.labelStep});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CriteriaWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Criteria Wizard";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
