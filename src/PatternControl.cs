/*
 * Lets the user build a list of advanced pattern rules, each a grouping and tolerance pair shown
 * as one row of a two-column list view. LoadAdvancedPatternRules fills the rows from an ArrayList
 * of int[2] pairs, and FillAdvancedPatternRules writes them back, so between those calls the list
 * view itself holds the rule state. Rules are added from the two number boxes by Enter or the Add
 * button. They are edited through an EditRule dialog by double-click, Enter or the Edit menu item,
 * and removed by Delete, Backspace or the context menu. Adding and editing both require a grouping
 * above 2, a tolerance above 0, and a grouping no other row already has.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace RandomRat {
	/// <summary>
	/// Editor for advanced pattern rules (grouping and tolerance pairs).
	/// </summary>
	public class PatternControl : System.Windows.Forms.UserControl {
		private System.Windows.Forms.GroupBox groupBox1;
		private RandomRat.NumberBox numTolerance;
		private RandomRat.NumberBox numGrouping;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button butAdd;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem miRemove;
		private System.Windows.Forms.MenuItem miRename;
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MenuItem miClear;

		public PatternControl() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Each time the menu opens, this enables Clear only when rows exist, and Remove and
			// Edit only when a row is selected.
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
		}
		/// <summary>
		/// Appends to any rows already present; element 0 of each pair becomes the grouping column
		/// and element 1 the tolerance column.
		/// </summary>
		public void LoadAdvancedPatternRules(ArrayList advancedPatternRules) {
			foreach (int[] rule in advancedPatternRules) {
				this.listView1.Items.Add( 
					new ListViewItem(new string[2] {rule[0].ToString(), 
													rule[1].ToString()}));
			}
		}
		public void FillAdvancedPatternRules(ref ArrayList advancedPatternRules) {
			// The caller's list is cleared and refilled in the list view's display order, which is
			// an ascending text sort on the grouping column, so grouping "10" comes before "3".
			advancedPatternRules.Clear();

			//fill up AdvancedPattern list
			foreach (ListViewItem row in this.listView1.Items)
				advancedPatternRules.Add( new int[2] {int.Parse(row.SubItems[0].Text), 
											  int.Parse(row.SubItems[1].Text)} );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numTolerance = new RandomRat.NumberBox();
			this.numGrouping = new RandomRat.NumberBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.butAdd = new System.Windows.Forms.Button();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.miRemove = new System.Windows.Forms.MenuItem();
			this.miRename = new System.Windows.Forms.MenuItem();
			this.miClear = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.numTolerance,
																					this.numGrouping,
																					this.listView1,
																					this.butAdd});
			this.groupBox1.Location = new System.Drawing.Point(1, -1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 190);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Rules";
			// 
			// numTolerance
			// 
			this.numTolerance.Location = new System.Drawing.Point(96, 156);
			this.numTolerance.MaxLength = 9;
			this.numTolerance.Name = "numTolerance";
			this.numTolerance.Size = new System.Drawing.Size(66, 20);
			this.numTolerance.TabIndex = 2;
			this.numTolerance.Text = "";
			this.numTolerance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numBox_KeyDown);
			// 
			// numGrouping
			// 
			this.numGrouping.Location = new System.Drawing.Point(12, 156);
			this.numGrouping.MaxLength = 9;
			this.numGrouping.Name = "numGrouping";
			this.numGrouping.Size = new System.Drawing.Size(85, 20);
			this.numGrouping.TabIndex = 1;
			this.numGrouping.Text = "";
			this.numGrouping.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numBox_KeyDown);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2});
			this.listView1.ContextMenu = this.contextMenu2;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(12, 20);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(200, 136);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 4;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Grouping";
			this.columnHeader1.Width = 85;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Tolerance";
			this.columnHeader2.Width = 85;
			// 
			// butAdd
			// 
			this.butAdd.Location = new System.Drawing.Point(164, 156);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(48, 20);
			this.butAdd.TabIndex = 3;
			this.butAdd.Text = "Add";
			this.butAdd.Click += new System.EventHandler(this.button1_Click);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
			this.miRename.Text = "Edit";
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miClear
			// 
			this.miClear.Index = 2;
			this.miClear.Text = "Clear";
			this.miClear.Click += new System.EventHandler(this.miClear_Click);
			// 
			// PatternControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
			this.Name = "PatternControl";
			this.Size = new System.Drawing.Size(228, 192);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void addRule() {
			bool success = true;
			if (numGrouping.Text == "") {
				success = false;
				numGrouping.Focus();
			}
			else if (numTolerance.Text == "") {
				success = false;
				numTolerance.Focus();
			}
			else if ( (int.Parse(numGrouping.Text) <= 2) || (int.Parse(numTolerance.Text) <= 0) ) {
				success = false;
				MessageBox.Show(this, "Groupings must be greater then 2, and tolerances\nmust be greater than 0.");
				if (int.Parse(numGrouping.Text) <= 2) {
					numGrouping.SelectAll();
					numGrouping.Focus();
				}
				else {
					numTolerance.SelectAll();
					numTolerance.Focus();
				}
			}
			else {
				foreach (ListViewItem item in listView1.Items) {
					// Uniqueness is compared by value, so "3" and "03" are the same grouping.
					if (int.Parse(item.SubItems[0].Text) == int.Parse(numGrouping.Text)) {
						success = false;
						MessageBox.Show(this, "A grouping of " + numGrouping.Text + " already exists." +
							"\nGroupings must be unique.");
						numGrouping.SelectAll();
						numGrouping.Focus();
						break;
					}
				}
			}
			if (success) {
				// The row keeps the text as typed, and FillAdvancedPatternRules later parses it
				// back to ints; the boxes are then emptied for the next entry.
				listView1.Items.Add(new ListViewItem(new string[] {numGrouping.Text, numTolerance.Text}));
				numGrouping.Text = "";
				numTolerance.Text = "";
				numGrouping.Focus();
			}
		}

		private void editRule() {
			// Works on the first selected row only, so a selection must exist; Enter checks for
			// one, and the Edit item is enabled only when there is one.
			string grouping = listView1.SelectedItems[0].SubItems[0].Text;
			string tolerance = listView1.SelectedItems[0].SubItems[1].Text;
			EditRule editRule = new EditRule(grouping, tolerance);
			if (editRule.ShowDialog() == DialogResult.OK) {
				bool success = true;
				if (editRule.Grouping == null || editRule.Grouping == "" || 
					editRule.Tolerance == null || editRule.Tolerance == "") {
					success = false;
					MessageBox.Show(this, "A grouping and tolerance must be provided.\n" +
						"No changes were made.");
				}
				else if (int.Parse(editRule.Grouping) <= 2 || int.Parse(editRule.Tolerance) <= 0) {
					success = false;
					MessageBox.Show(this, "Groupings must be greater then 2, and tolerances must" +
						"\nbe greater than 0.  No changes were made.");
				} 
				else {
					foreach (ListViewItem item in listView1.Items) {
						// The row being edited is skipped, so keeping its own grouping while
						// changing only the tolerance passes the uniqueness check.
						if (item != listView1.SelectedItems[0]) {
							if (int.Parse(item.SubItems[0].Text) == int.Parse(editRule.Grouping)) {
								success = false;
								MessageBox.Show(this, "A grouping of " + editRule.Grouping + " already exists.\n" +
									"Groupings must be unique.");
								break;
							}
						}
					}
				}
				if (success) {
					//update the ruleItem with the edit
					listView1.SelectedItems[0].SubItems[0].Text = editRule.Grouping;
					listView1.SelectedItems[0].SubItems[1].Text = editRule.Tolerance;
				}
			}
			// The dialog is disposed whether or not the edit was accepted.
			editRule.Dispose();
		}
	
		private void listView1_DoubleClick(object sender, System.EventArgs e) {
			editRule();
		}

		private void numBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				addRule();
			}
		}

		private void listView1_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) {
				// Delete and Backspace both remove every selected row.
				foreach (ListViewItem row in listView1.SelectedItems) {
					listView1.Items.Remove(row);
				}
			}
			else if (e.KeyCode == Keys.Return && listView1.SelectedItems.Count > 0) {
				editRule();
			}
		}
		private void button1_Click(object sender, EventArgs e) {
			addRule();
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e) {
			if (listView1.Items.Count > 0) {
				miClear.Enabled = true;
			}
			else {
				miClear.Enabled = false;
			}
			if (listView1.SelectedIndices.Count > 0) {
				miRemove.Enabled = true;
				miRename.Enabled = true;
			}
			else {
				miRemove.Enabled = false;
				miRename.Enabled = false;
			}
		}

		private void miRemove_Click(object sender, System.EventArgs e) {
			foreach (ListViewItem row in listView1.SelectedItems) {
				listView1.Items.Remove(row);
			}
		}

		private void miRename_Click(object sender, System.EventArgs e) {
			editRule();
		}

		private void miClear_Click(object sender, System.EventArgs e) {
			listView1.Items.Clear();
		}
	}
}
