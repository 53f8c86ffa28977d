/*
 * Edits the options for generating a set: number in set, succession tolerance, every-other
 * tolerance, an optional list of advanced pattern rules, and force equal types. Every text or
 * check box edit goes through OnChange, which enables controls to match their check boxes, updates
 * the rule-count label and raises Change. The settings are copied to and from a CriteriaFormState
 * as raw text and flags. FillSetArguments turns them into a SetArguments with parsed integers, -1
 * for unset values and an int[][] of rules. IsInputValid checks the text fields and can mark
 * errors with the ErrorProvider.
 */
namespace RandomRat
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for OptionsControl.
	/// </summary>
	public class OptionsControl : System.Windows.Forms.UserControl
	{
		private const string errorNoValue = "Please provide a value";
		private const string errorNotMultipleOfTypes = "The 'number in set' must be a multiple of the number of types";
		private const string errorSuccessionTolZero = "Succession tolerance must be grater than zero.";
		private const string errorEveryOtherTolZero = "Every-other tolerance must be grater than zero.";
		private const string errorSlotsZero = "The 'number in set' must be grater than zero.";


		public event ChangeEventHandler Change; 
		/// <summary>
		/// Holds int[] rules edited in the PatternSettings dialog. It is shared by reference with
		/// any form state passed to FillFormState or LoadSettings.
		/// </summary>
		private ArrayList advancedPatternRules;

		private System.Windows.Forms.GroupBox groupBox1;
		private NumberBox txtEveryOtherTol;
		private NumberBox txtSuccessionToler;
		private NumberBox txtSlots;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkEveryOtherTol;
		private System.Windows.Forms.CheckBox chkSuccessionTol;
		private System.Windows.Forms.Button butViewAdvPattTol;
		private System.Windows.Forms.CheckBox chkAdvPatTol;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkForceEqualTypes;
		private System.Windows.Forms.ErrorProvider errorProvider1;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionsControl()
		{
			InitializeComponent();
			this.advancedPatternRules = new ArrayList(10);
			// Clears the designer's placeholder count; the real count is set by
			// validateAdvPatternIndicator.
			this.label2.Text = "";
		}

		/// <summary>
		/// Fire change event
		/// </summary>
		private void OnChange()
		{
			// Controls are re-enabled before Change is raised, so listeners see the updated state.
			this.validateControl();

			// change is an event
			if(Change != null)
			{
				Change(this, new EventArgs());
			}
		}

		/// <summary>
		/// Enable and disable controls
		/// </summary>
		private void validateControl()
		{
			// Everything is enabled first and each unchecked box then disables its partner, so the
			// result depends only on the current check states.
			this.txtSuccessionToler.Enabled = true;
			this.txtEveryOtherTol.Enabled = true;
			this.butViewAdvPattTol.Enabled = true;
			this.label2.Enabled = true;

			if(this.chkSuccessionTol.Checked == false)
			{
				this.txtSuccessionToler.Enabled = false;
			}

			if(this.chkEveryOtherTol.Checked == false)
			{
				this.txtEveryOtherTol.Enabled = false;
			}

			if(this.chkAdvPatTol.Checked == false)
			{
				this.butViewAdvPattTol.Enabled = false;
				this.label2.Enabled = false;
			}

			this.validateAdvPatternIndicator();
		}

		/// <summary>
		/// Set the advanced pattern group indicator label according
		/// to the number of rules in the array list
		/// </summary>
		private void validateAdvPatternIndicator()
		{
			// The null check covers a null list taken from a form state in LoadSettings. With 3
			// rules the label reads "3"; with none it is blank.
			if(this.advancedPatternRules != null && this.advancedPatternRules.Count > 0)
			{
				this.label2.Text = this.advancedPatternRules.Count.ToString();
			}
			else
			{
				this.label2.Text = "";
			}
		}

		/// <summary>
		/// Clear all settings
		/// </summary>
		public void ClearSettings()
		{
			this.txtSlots.Text = "";
			this.txtSuccessionToler.Text = "";
			this.txtEveryOtherTol.Text = "";

			// These defaults match the designer's initial check states.
			this.chkSuccessionTol.Checked = true;
			this.chkEveryOtherTol.Checked = true;
			this.chkAdvPatTol.Checked = false;
			this.chkForceEqualTypes.Checked = false;

			// Clears the list in place, which also empties the list of any form state that shares
			// it.
			this.advancedPatternRules.Clear();

			this.OnChange();
		}

		/// <summary>
		/// Fill form state object with settings
		/// </summary>
		/// <param name="formState"></param>
		public void FillFormState(ref CriteriaFormState formState)
		{
			// Values are stored as typed text, not parsed, so an empty box round-trips as empty.
			formState.Slots = this.txtSlots.Text;
			formState.checkedSuccessionTol = this.chkSuccessionTol.Checked;
			formState.SuccessionTol = this.txtSuccessionToler.Text;

			formState.checkedEveryOtherTol = this.chkEveryOtherTol.Checked;
			formState.EveryOtherTol = this.txtEveryOtherTol.Text;
			
			// The list itself is stored, not a copy, so later edits in this control also show in
			// formState.
			formState.advancedPatternRules = this.advancedPatternRules;
			formState.checkedPatternRules = this.chkAdvPatTol.Checked;

			formState.checkedForceEqualTypes = this.chkForceEqualTypes.Checked;
		}

		/// <summary>
		/// Fill set arguments object with configured settings
		/// </summary>
		/// <param name="setArgs"></param>
		public void FillSetArguments(ref SetArguments setArgs)
		{
			// slots
			setArgs.Slots = -1;
			if(this.txtSlots.Text != "")
			{
				// int.Parse throws FormatException on non-numeric text, so this relies on the
				// input having been checked.
				setArgs.Slots = int.Parse(this.txtSlots.Text);
			}

			// succession
			if(this.chkSuccessionTol.Checked && this.txtSuccessionToler.Text != "")
			{
				setArgs.SuccessionTol = int.Parse(this.txtSuccessionToler.Text);
			}
			else
			{
				// An unchecked box or an empty value is passed on as -1.
				setArgs.SuccessionTol = -1;
			}

			// pattern rules
			ArrayList rules = new ArrayList();
			if(this.chkEveryOtherTol.Checked && this.txtEveryOtherTol.Text != "")
			{
				// Every-other tolerance is sent as a rule whose first element is 2, placed ahead
				// of any advanced rules; a tolerance of 4 gives {2, 4}.
				rules.Add(new int[2]{2, int.Parse(this.txtEveryOtherTol.Text)});
			}
			// Advanced rules are included only when the box is checked and the list is non-empty.
			if(this.advancedPatternRules.Count > 0 && this.chkAdvPatTol.Checked == true)
			{
				rules.AddRange(this.advancedPatternRules);
			}
			// ToArray with typeof(int[]) needs every element to be an int[]; with no rules the
			// result is an empty array.
			setArgs.patternRules = (int[][])rules.ToArray(typeof(int[]));

			//force equal types
			setArgs.forceEqualTypes = this.chkForceEqualTypes.Checked;
		}

		/// <summary>
		/// Fill form with a saved state
		/// </summary>
		/// <param name="formState"></param>
		public void LoadSettings(CriteriaFormState formState)
		{
			// Setting Text and Checked raises the change handlers only for values that differ, so
			// the final OnChange makes sure one update always runs.
			this.txtSlots.Text = formState.Slots;

			this.chkSuccessionTol.Checked = formState.checkedSuccessionTol;
			this.txtSuccessionToler.Text = formState.SuccessionTol;

			this.chkEveryOtherTol.Checked = formState.checkedEveryOtherTol;
			this.txtEveryOtherTol.Text = formState.EveryOtherTol;

			// Takes the form state's list by reference, so dialog edits change that state's list.
			this.advancedPatternRules = formState.advancedPatternRules;
			this.chkAdvPatTol.Checked = formState.checkedPatternRules;

			this.chkForceEqualTypes.Checked = formState.checkedForceEqualTypes;

			this.OnChange();
		}

		public void LoadSettings(SetArguments setArgs)
		{

		}

		/// <summary>
		/// Check the user input
		/// </summary>
		/// <returns></returns>
		public bool IsInputValid(bool showError, int numOfTypes)
		{
			// Each check can set isValid to false, but checking continues, so with showError every
			// failing field is marked at the same time.
			bool isValid = true;

			//make sure there are valid ints
			this.txtSlots.ValidateAsInt();
			this.txtSuccessionToler.ValidateAsInt();
			this.txtEveryOtherTol.ValidateAsInt();
			
			// Marks from an earlier call are removed before new checks run.
			this.ClearErrors();

			//validate number in set
			if(this.txtSlots.Text == "")
			{
				isValid = false;
				if(showError)
				{
					this.errorProvider1.SetError(this.txtSlots, errorNoValue);
				}
			}
			//make sure its not zero
			else if(this.txtSlots.Text == "0")
			{
				// This compares the exact text "0", not the parsed value.
				isValid = false;
				if(showError)
				{
					this.errorProvider1.SetError(this.txtSlots, errorSlotsZero);
				}
			}
			//if forcing equal types, must be a multiple of the number of types
			else if(numOfTypes > 0 &&
					this.chkForceEqualTypes.Checked == true &&
					int.Parse(this.txtSlots.Text)%numOfTypes != 0)
			{
				// Guarded by numOfTypes > 0 so the modulo never divides by zero; with 3 types,
				// forcing equal types and a set of 10, 10 % 3 = 1 fails.
				isValid = false;
				if(showError)
				{
					this.errorProvider1.SetError(this.txtSlots, errorNotMultipleOfTypes);
				}
			}

			//validate succession tolerance
			if(this.chkSuccessionTol.Checked == true && this.txtSuccessionToler.Text == "")
			{
				// A checked tolerance with no value unchecks its box instead of failing. This
				// happens even when showError is false, and it raises Change through
				// CheckedChanged.
				this.chkSuccessionTol.Checked = false;
			}
			if(this.chkSuccessionTol.Checked == true && this.txtSuccessionToler.Text == "0")
			{
				isValid = false;
				if(showError)
				{
					this.errorProvider1.SetError(this.txtSuccessionToler, errorSuccessionTolZero);
				}
			}

			//validate every other tol
			if(this.chkEveryOtherTol.Checked == true && this.txtEveryOtherTol.Text == "")
			{
				// Same unchecking rule as for succession tolerance.
				this.chkEveryOtherTol.Checked = false;
			}
			if(this.chkEveryOtherTol.Checked == true && this.txtEveryOtherTol.Text == "0")
			{
				isValid = false;
				if(showError)
				{
					this.errorProvider1.SetError(this.txtEveryOtherTol, errorEveryOtherTolZero);
				}
			}

			return isValid;
		}


		/// <summary>
		/// Clear the error providers
		/// </summary>
		public void ClearErrors()
		{
			// An empty message removes the error icon from that control.
			this.errorProvider1.SetError(this.txtSlots, "");
			this.errorProvider1.SetError(this.txtSuccessionToler, "");
			this.errorProvider1.SetError(this.txtEveryOtherTol, "");
		}

		/// <summary>
		/// Show dialog to edit the advanced pattern groupings
		/// </summary>
		private void showAdvPatternTolDialog()
		{
			// The dialog edits the shared list directly. OnChange runs after it closes, whatever
			// the result, so the count label is refreshed.
			PatternSettings ps = new PatternSettings(this.advancedPatternRules);

			ps.ShowDialog();
			ps.Dispose();
			this.OnChange();
		}

		private void butViewAdvPattTol_Click(object sender, System.EventArgs e)
		{
			this.showAdvPatternTolDialog();
		}

		/// <summary>
		/// Shared handler for the TextChanged and CheckedChanged events of every text and check
		/// box.
		/// </summary>
		private void someControlChanged(object sender, System.EventArgs e)
		{
			this.OnChange();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtEveryOtherTol = new RandomRat.NumberBox();
			this.txtSuccessionToler = new RandomRat.NumberBox();
			this.txtSlots = new RandomRat.NumberBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkEveryOtherTol = new System.Windows.Forms.CheckBox();
			this.chkSuccessionTol = new System.Windows.Forms.CheckBox();
			this.butViewAdvPattTol = new System.Windows.Forms.Button();
			this.chkAdvPatTol = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.chkForceEqualTypes = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.txtEveryOtherTol,
																					 this.txtSuccessionToler,
																					 this.txtSlots,
																					 this.label1,
																					 this.chkEveryOtherTol,
																					 this.chkSuccessionTol,
																					 this.butViewAdvPattTol,
																					 this.chkAdvPatTol,
																					 this.label2,
																					 this.chkForceEqualTypes});
			this.groupBox1.Location = new System.Drawing.Point(1, -1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(254, 160);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// txtEveryOtherTol
			// 
			this.txtEveryOtherTol.Location = new System.Drawing.Point(184, 76);
			this.txtEveryOtherTol.MaxLength = 6;
			this.txtEveryOtherTol.Name = "txtEveryOtherTol";
			this.txtEveryOtherTol.Size = new System.Drawing.Size(48, 20);
			this.txtEveryOtherTol.TabIndex = 3;
			this.txtEveryOtherTol.Text = "";
			this.txtEveryOtherTol.TextChanged += new System.EventHandler(this.someControlChanged);
			// 
			// txtSuccessionToler
			// 
			this.txtSuccessionToler.Location = new System.Drawing.Point(184, 50);
			this.txtSuccessionToler.MaxLength = 6;
			this.txtSuccessionToler.Name = "txtSuccessionToler";
			this.txtSuccessionToler.Size = new System.Drawing.Size(48, 20);
			this.txtSuccessionToler.TabIndex = 2;
			this.txtSuccessionToler.Text = "";
			this.txtSuccessionToler.TextChanged += new System.EventHandler(this.someControlChanged);
			// 
			// txtSlots
			// 
			this.txtSlots.Location = new System.Drawing.Point(184, 24);
			this.txtSlots.MaxLength = 6;
			this.txtSlots.Name = "txtSlots";
			this.txtSlots.Size = new System.Drawing.Size(48, 20);
			this.txtSlots.TabIndex = 1;
			this.txtSlots.Text = "";
			this.txtSlots.TextChanged += new System.EventHandler(this.someControlChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Number in set:";
			// 
			// chkEveryOtherTol
			// 
			this.chkEveryOtherTol.Checked = true;
			this.chkEveryOtherTol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEveryOtherTol.Location = new System.Drawing.Point(16, 78);
			this.chkEveryOtherTol.Name = "chkEveryOtherTol";
			this.chkEveryOtherTol.Size = new System.Drawing.Size(136, 16);
			this.chkEveryOtherTol.TabIndex = 6;
			this.chkEveryOtherTol.Text = "Every-other tolerance:";
			this.chkEveryOtherTol.CheckedChanged += new System.EventHandler(this.someControlChanged);
			// 
			// chkSuccessionTol
			// 
			this.chkSuccessionTol.Checked = true;
			this.chkSuccessionTol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSuccessionTol.Location = new System.Drawing.Point(16, 52);
			this.chkSuccessionTol.Name = "chkSuccessionTol";
			this.chkSuccessionTol.Size = new System.Drawing.Size(136, 16);
			this.chkSuccessionTol.TabIndex = 5;
			this.chkSuccessionTol.Text = "Succession tolerance:";
			this.chkSuccessionTol.CheckedChanged += new System.EventHandler(this.someControlChanged);
			// 
			// butViewAdvPattTol
			// 
			this.butViewAdvPattTol.Enabled = false;
			this.butViewAdvPattTol.Location = new System.Drawing.Point(184, 104);
			this.butViewAdvPattTol.Name = "butViewAdvPattTol";
			this.butViewAdvPattTol.Size = new System.Drawing.Size(48, 20);
			this.butViewAdvPattTol.TabIndex = 4;
			this.butViewAdvPattTol.Text = "View...";
			this.butViewAdvPattTol.Click += new System.EventHandler(this.butViewAdvPattTol_Click);
			// 
			// chkAdvPatTol
			// 
			this.chkAdvPatTol.Location = new System.Drawing.Point(16, 106);
			this.chkAdvPatTol.Name = "chkAdvPatTol";
			this.chkAdvPatTol.Size = new System.Drawing.Size(168, 16);
			this.chkAdvPatTol.TabIndex = 7;
			this.chkAdvPatTol.Text = "Advanced pattern tolerance:";
			this.chkAdvPatTol.CheckedChanged += new System.EventHandler(this.someControlChanged);
			// 
			// label2
			// 
			this.label2.Enabled = false;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(232, 107);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(18, 16);
			this.label2.TabIndex = 39;
			this.label2.Text = "2";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkForceEqualTypes
			// 
			this.chkForceEqualTypes.Location = new System.Drawing.Point(16, 132);
			this.chkForceEqualTypes.Name = "chkForceEqualTypes";
			this.chkForceEqualTypes.Size = new System.Drawing.Size(120, 16);
			this.chkForceEqualTypes.TabIndex = 40;
			this.chkForceEqualTypes.Text = "Force equal types";
			this.chkForceEqualTypes.CheckedChanged += new System.EventHandler(this.someControlChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			// 
			// OptionsControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
			this.Name = "OptionsControl";
			this.Size = new System.Drawing.Size(256, 160);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
