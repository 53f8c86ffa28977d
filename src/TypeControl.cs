/*
 * A user control that keeps a sorted list of element type names, without duplicates, which the
 * user adds through the text box, removes, renames through a modal EditType dialog, or clears.
 * Buttons, keys and the context menu all route to the same private helpers. Each helper that edits
 * the list then calls OnChange, which refreshes the button states and the count label and raises
 * Change for the host. The host reads the list back with FillFormState or FillSetArguments, pushes
 * one in with LoadTypes, and calls IsInputValid to require at least two types.
 */
namespace RandomRat
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class TypeControl : System.Windows.Forms.UserControl
	{
		// Error messages for the message boxes:
		private string errorTooFewTypes = "Two or more types are required.";
		/// <summary>
		/// addType joins these two around the rejected name, so a second "Red" reports: The list
		/// already contains 'Red'.
		/// </summary>
		private string msgDuplicateTypeStart = "The list already contains '";
		private string msgDuplicateTypeEnd = "'";
		private string msgNoType = "A type must be provided.";
		private string msgDuplicateType = "The list already contains this type.";
		private string msgNoChanges = "\nNo changes were made.";

		protected System.Windows.Forms.GroupBox groupBox2;
		protected System.Windows.Forms.ListBox listTypes;
		protected System.Windows.Forms.Button butAddType;
		protected System.Windows.Forms.TextBox txtType;
		protected System.Windows.Forms.Button butClearTypes;
		protected System.Windows.Forms.Button butDelType;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem miRemove;
		private System.Windows.Forms.MenuItem miRename;
		private System.Windows.Forms.MenuItem miClear;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised from OnChange after each add attempt, removal, clear, load or real rename, even
		/// an add that changed nothing.
		/// </summary>
		public event ChangeEventHandler Change;

		public TypeControl() {
			InitializeComponent();		//Required
			// label1 shows the item count, and the list starts empty.
			this.label1.Text = "0";
			this.label1.Visible = true;
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
		}

		private void OnChange() {
			this.validateButtons();
			if (Change != null)
				Change(this, new EventArgs());
		}

		private void validateButtons() {

			// Set the buttons to their respective states.

			int itemCount = this.listTypes.Items.Count;
			// Remove is only usable while at least one item is selected.
			this.butDelType.Enabled = (this.listTypes.SelectedIndex == -1 ? false : true);
			this.butClearTypes.Enabled = (itemCount > 0);
			this.label1.Visible = true;
			this.label1.Text = itemCount.ToString();
		}

		/// <summary>
		/// Trims the input first, so " Red " is stored as "Red"; empty text is ignored, and a name
		/// already in the list is refused with a message and left selected for editing.
		/// </summary>
		private void addType(string text) {
			text = text.Trim();
			if (text != "") {
				if (!this.listTypes.Items.Contains(text)) {
					this.listTypes.Items.Add(text);
					this.txtType.Text = "";
				}
				else {
					MessageBox.Show(this, msgDuplicateTypeStart + text + msgDuplicateTypeEnd);
					this.txtType.SelectAll();
				}
			}
			else {
				this.txtType.SelectAll();
			}
			this.txtType.Focus();

			// Process the possible 'change'.
			this.OnChange();
		}

		private void removeSelectedTypes() {

			// Remove the selected string(s) in the ListBox.
			
			// Keep the original selectedIndex in case we need to provide it after
			// the deletion of the selected item(s):
			int index = this.listTypes.SelectedIndex;

			// Remove the selected type(s) from the list:
			ArrayList selectedItems = new ArrayList(this.listTypes.SelectedItems);
			for (int j = 0; j < selectedItems.Count; j++)
				this.listTypes.Items.Remove(selectedItems[j]);

			// Try to select a reasonable spot to move the selection:
			if (this.listTypes.Items.Count > index) {
				this.listTypes.SelectedIndex = index;
				this.listTypes.Focus();
			}
			else if (this.listTypes.Items.Count == 0) {
				this.txtType.Focus();
			}
			else {
				this.listTypes.SelectedIndex = this.listTypes.Items.Count - 1;
				this.listTypes.Focus();
			}

			// Process the possible 'change'.
			this.OnChange();
		}

		private void renameSelectedType() {

			// Let the user change the name of the selected type in the
			// list, if any:

			// Item is used to hold to object being renamed, and as
			// a flag to indicate that there is a type to rename:
			string itemOld = (string)this.listTypes.SelectedItem;

			// SelectedItem is null when nothing is selected; with several selected, only the first
			// one is renamed.
			if (itemOld != null) {

				// Bring up a modal dialog to get the new name:
				EditType editType = new EditType(itemOld);
				editType.ShowDialog();

				// Do something if the user clicked the OK button:
				if (editType.DialogResult == DialogResult.OK) {
					string itemNew = editType.Type.Trim();

					// Only if the user changed the name:
					if (itemOld.CompareTo(itemNew) != 0) {
						if (itemNew == "") {
							MessageBox.Show(this, msgNoType + msgNoChanges);
						}
						else if (this.listTypes.Items.Contains(itemNew)) {
							MessageBox.Show(this, msgDuplicateType + msgNoChanges);
						}
						else {
							// The list is Sorted, so the renamed entry is added again at its place.
							this.listTypes.Items.RemoveAt(this.listTypes.SelectedIndex);
							// On a sorted list Add returns the index where the item was inserted,
							// so the renamed entry is selected at its new place.
							this.listTypes.SelectedIndex = this.listTypes.Items.Add(itemNew);
							// Process the possible 'change'.
							this.OnChange();
						}
					}
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				editType.Dispose();
			}
		}

		private void clearTypes() {
			this.listTypes.Items.Clear();
			// Process the possible 'change'.
			this.OnChange();
		}

		/// <summary>
		/// Returns the names in the list's sorted order, as a new array.
		/// </summary>
		private string[] GetTypes() {

			// Set up a string array of the correct length:
			string[] types = new string[this.listTypes.Items.Count];

			// Put the strings of the ListBox items into the array:
			for (int j = 0; j < this.listTypes.Items.Count; j++)
				types[j] = (string)this.listTypes.Items[j];

			return types;
		}

		public void ClearTypes() {
			this.clearTypes();
		}

		public int TypeCount {
			get {
				return this.listTypes.Items.Count;
			}
		}

		public void FillFormState(ref CriteriaFormState formState) {
			formState.Types = GetTypes();
		}

		public void FillSetArguments(ref SetArguments setArgs) {
			setArgs.Types = this.GetTypes();
		}

		public void LoadTypes(CriteriaFormState formState) {
			LoadTypes(formState.Types);
		}

		/// <summary>
		/// Unlike addType, this skips trimming and duplicate checks; the sorted list reorders the
		/// names.
		/// </summary>
		public void LoadTypes(ArrayList types) {
			this.listTypes.Items.Clear();
			foreach (string type in types)
				listTypes.Items.Add(type);
			// Process the possible 'change'.
			this.OnChange();
		}

		public void LoadTypes(string[] types) {
			this.listTypes.Items.Clear();
			foreach (string type in types)
				listTypes.Items.Add(type);
			// Process the possible 'change'.
			this.OnChange();
		}

		/// <summary>
		/// Requires two or more types; with showError false only the result is returned and the
		/// error mark is left as it was.
		/// </summary>
		public bool IsInputValid(bool showError) {

			// Always at least two types.
			bool noProblems = (this.listTypes.Items.Count >= 2);

			if (showError) {
				if (!noProblems) {
					this.errorProvider1.SetError(this.labelError, errorTooFewTypes);
				}
				else {
					this.errorProvider1.SetError(this.labelError, "");
				}
			}
			return noProblems;
		}

		public void ClearErrors() {
			this.errorProvider1.SetError(this.labelError, "");
		}

		private void listTypes_DoubleClick(object sender, EventArgs e) {
			renameSelectedType();
		}

		private void listTypes_KeyDown(object sender, KeyEventArgs e) {

			// Delete or Backspace removes the selection; Return opens the rename dialog.
			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) {
				removeSelectedTypes();
			}
			else if (e.KeyCode == Keys.Return) {
				renameSelectedType();
			}
		}

		private void listTypes_SelectedIndexChanged(object sender, EventArgs e) {
			validateButtons();
		}

		private void butAddType_Click(object sender, EventArgs e) {
			// Click event
			addType(this.txtType.Text);
		}

		private void butDelType_Click(object sender, EventArgs e) {
			// Click event
			removeSelectedTypes();
		}

		private void butClearTypes_Click(object sender, EventArgs e) {
			// Click event
			clearTypes();
			this.txtType.Focus();
		}

		private void txtType_KeyPress(object sender, KeyPressEventArgs e) {
			// Enter in the text box adds its text, like the Add button.
			if (e.KeyChar == (char)Keys.Enter) {
				addType(this.txtType.Text);
			}
		}

		private void miRemove_Click(object sender, EventArgs e) {
			// Click event
			removeSelectedTypes();
		}

		private void miRename_Click(object sender, EventArgs e) {
			// Click event
			renameSelectedType();
		}

		private void miClear_Click(object sender, EventArgs e) {
			// Click event
			clearTypes();
		}

		/// <summary>
		/// Remove and Rename need a selection, and Clear needs at least one item.
		/// </summary>
		private void contextMenu1_Popup(object sender, EventArgs e) {
			// Popup event
			if (this.listTypes.SelectedIndex != -1) {
				this.miRemove.Enabled = true;
				this.miRename.Enabled = true;
			}
			else {
				this.miRemove.Enabled = false;
				this.miRename.Enabled = false;
			}
			if (this.listTypes.Items.Count > 0)
				this.miClear.Enabled = true;
			else
				this.miClear.Enabled = false;
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets up the list as sorted with multi-item selection, caps typed names at 75 characters
		/// and starts Remove and Clear disabled.
		/// </summary>
		private void InitializeComponent() {
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listTypes = new System.Windows.Forms.ListBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.miRemove = new System.Windows.Forms.MenuItem();
			this.miRename = new System.Windows.Forms.MenuItem();
			this.miClear = new System.Windows.Forms.MenuItem();
			this.butAddType = new System.Windows.Forms.Button();
			this.txtType = new System.Windows.Forms.TextBox();
			this.butClearTypes = new System.Windows.Forms.Button();
			this.butDelType = new System.Windows.Forms.Button();
			this.labelError = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.label1,
																					 this.listTypes,
																					 this.butAddType,
																					 this.txtType,
																					 this.butClearTypes,
																					 this.butDelType,
																					 this.labelError});
			this.groupBox2.Location = new System.Drawing.Point(1, -1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(254, 184);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Element types";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(220, -1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "8";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// listTypes
			// 
			this.listTypes.ContextMenu = this.contextMenu1;
			this.listTypes.Location = new System.Drawing.Point(16, 24);
			this.listTypes.Name = "listTypes";
			this.listTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listTypes.Size = new System.Drawing.Size(120, 121);
			this.listTypes.Sorted = true;
			this.listTypes.TabIndex = 10;
			this.listTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listTypes_KeyDown);
			this.listTypes.DoubleClick += new System.EventHandler(this.listTypes_DoubleClick);
			this.listTypes.SelectedIndexChanged += new System.EventHandler(this.listTypes_SelectedIndexChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miRemove,
																						  this.miRename,
																						  this.miClear});
			// 
			// miRemove
			// 
			this.miRemove.Index = 0;
			this.miRemove.Text = "Remove";
			this.miRemove.Click += new System.EventHandler(this.miRemove_Click);
			// 
			// miRename
			// 
			this.miRename.Index = 1;
			this.miRename.Text = "Rename";
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miClear
			// 
			this.miClear.Index = 2;
			this.miClear.Text = "Clear";
			this.miClear.Click += new System.EventHandler(this.miClear_Click);
			// 
			// butAddType
			// 
			this.butAddType.Location = new System.Drawing.Point(147, 152);
			this.butAddType.Name = "butAddType";
			this.butAddType.Size = new System.Drawing.Size(88, 23);
			this.butAddType.TabIndex = 9;
			this.butAddType.Text = "Add";
			this.butAddType.Click += new System.EventHandler(this.butAddType_Click);
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(16, 152);
			this.txtType.MaxLength = 75;
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(120, 20);
			this.txtType.TabIndex = 8;
			this.txtType.Text = "";
			this.txtType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtType_KeyPress);
			// 
			// butClearTypes
			// 
			this.butClearTypes.Enabled = false;
			this.butClearTypes.Location = new System.Drawing.Point(147, 96);
			this.butClearTypes.Name = "butClearTypes";
			this.butClearTypes.Size = new System.Drawing.Size(88, 24);
			this.butClearTypes.TabIndex = 11;
			this.butClearTypes.Text = "Clear";
			this.butClearTypes.Click += new System.EventHandler(this.butClearTypes_Click);
			// 
			// butDelType
			// 
			this.butDelType.Enabled = false;
			this.butDelType.Location = new System.Drawing.Point(147, 120);
			this.butDelType.Name = "butDelType";
			this.butDelType.Size = new System.Drawing.Size(88, 23);
			this.butDelType.TabIndex = 12;
			this.butDelType.Text = "Remove";
			this.butDelType.Click += new System.EventHandler(this.butDelType_Click);
			// 
			// labelError
			// 
			this.labelError.BackColor = System.Drawing.Color.Transparent;
			this.labelError.Location = new System.Drawing.Point(100, 25);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(36, 20);
			this.labelError.TabIndex = 13;
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.DataMember = null;
			// 
			// TypeControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox2});
			this.Name = "TypeControl";
			this.Size = new System.Drawing.Size(256, 184);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
