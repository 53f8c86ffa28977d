/*
 * Lists the criteria rows of the data manager's "Criteria" table, sorted by ID, and shows an
 * abbreviated summary of the selected one. LoadData must be called before anything else, because
 * RefreshView and validateControls both dereference dataManager and view. SetForm1 is optional;
 * when set, rename and delete check whether the selected criteria is the one the form has open and
 * saved. Selection changes, double-click or Return, and an emptied table are reported through the
 * Action event, using the ID and form state cached in _selectedCriteriaID and _formState.
 */
namespace RandomRat
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CriteriaSummaryControl.
	/// </summary>
	public class CriteriaSummaryControl : System.Windows.Forms.UserControl
	{
		public event UserActionHandaler Action;
		private DataManager dataManager;
		private System.Data.DataView view;
		/// <summary>
		/// Cached form state of the selected row, set on each selection change and reset to null by
		/// validateControls when the table is empty.
		/// </summary>
		private CriteriaFormState _formState;
		private string _selectedCriteriaID;

		//controls
		private System.Windows.Forms.RichTextBox richTextBox1;
		public System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MenuItem miRename;
		private System.ComponentModel.Container components = null;
		private Form1 form1;

		public CriteriaSummaryControl()
		{
			this.InitializeComponent();
			// Popup is wired here, outside the designer method, so Delete and Rename are enabled
			// only when a row is selected.
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
		}

		/// <summary>
		/// Load data into list box
		/// </summary>
		/// <param name="dataManager"></param>
		public void LoadData(DataManager dataManager)
		{
			this.dataManager = dataManager;

			// dataManager has to be assigned before RefreshView, which reads its CriteriaDataSet.
			this.RefreshView();
			this.validateControls();
		}

		public void SetForm1(Form1 form1)
		{
			this.form1 = form1;
		}

		/// <summary>
		/// Reload the list box
		/// </summary>
		public void RefreshView()
		{
			// Each refresh builds a new DataView and rebinds the list box, so miRename_Click saves
			// the selected index before the call and restores it after.
			this.view = new System.Data.DataView(this.dataManager.CriteriaDataSet.Tables["Criteria"]);
			this.view.AllowDelete = true;
			this.view.AllowEdit = true;
			// The list box shows the view in this sorted order, which lets deleteSelection pass
			// the list index straight to view.Delete.
			this.view.Sort = "CriteriaID ASC";
			this.listBox1.DataSource = view;
			this.listBox1.DisplayMember = "CriteriaID";
		}

		/// <summary>
		/// Fire Action event
		/// </summary>
		private void OnAction(UserActionArgs e)
		{
			if(this.Action != null)
			{
				this.Action(this, e);
			}
		}




		#region Properties
		public string SelectedCritieriaID
		{
			get{return this._selectedCriteriaID;}
		}

		public CriteriaFormState SelectedFormState
		{
			get{return this._formState;}
		}
		#endregion

		private string getSelectedCritieriaID()
		{
			// Relies on the items being DataRowView objects from the bound view; the caller checks
			// for no selection first.
			System.Data.DataRow dr = ((System.Data.DataRowView)this.listBox1.SelectedItem).Row;
			return (String)dr["CriteriaID"];
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.listBox1.SelectedItem == null)
			{
				// With no selection the cached ID and form state keep their previous values.
				return;
			}

			this._selectedCriteriaID = this.getSelectedCritieriaID();
			// The form state is fetched from the data manager, summarised into the text box, and
			// then announced with SelectionChanged.
			this._formState = this.dataManager.GetCriteriaFormState(this._selectedCriteriaID);

			richTextBox1.Text = CriteriaFormState.GetSummary(_formState, SummaryType.AbbreviatedNames, false);
			this.OnAction(new UserActionArgs(UserAction.SelectionChanged, this._selectedCriteriaID, this._formState));
		}

		private void miRename_Click(object sender, System.EventArgs e)
		{
			CriteriaName n = new CriteriaName(this.dataManager.CriteriaDataSet, this._selectedCriteriaID,CriteriaNameDialogType.Rename);
			if(n.ShowDialog(this) == DialogResult.OK)
			{
				int selIndex = this.listBox1.SelectedIndex;

				//form1 may need to rename the current crit because it will not be rename by the DataManager
				//if the crit hasn't been saved
				if(this.form1 == null || this.form1.CurCriteriaHasBeenSaved == false || this.form1.CurCriteriaID.CompareTo(this._selectedCriteriaID) != 0)
				{
					// The data manager renames the stored row; the else branch leaves the rename
					// to form1 when it has this criteria open and saved.
					this.dataManager.RenameCriteria(this.SelectedCritieriaID, n.CriteriaID);
				}
				else
				{
					this.form1.RenameCriteria(n.CriteriaID);
				}

				this.RefreshView();
				this.listBox1.SelectedIndex = selIndex;
			}
			// The dialog is disposed whether the user confirmed or cancelled.
			n.Dispose();
		}

		private void deleteSelection()
		{
			// Does nothing when the table has no rows.
			if(this.view.Table.Rows.Count > 0)
			{
				//must be a different crit thats selected or the one
				//selected hasn't been saved yet
				if(this.form1 == null || this.form1.CurCriteriaHasBeenSaved == false || this.form1.CurCriteriaID.CompareTo(this._selectedCriteriaID) != 0)
				{
					string mesg = string.Format("Are you sure you want to delete '{0}'?", this.SelectedCritieriaID);
					if(MessageBox.Show(this.Parent, mesg, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// Deleting the last row makes validateControls clear the summary and raise
						// DeletedAllCriteria.
						this.view.Delete(this.listBox1.SelectedIndex);
						this.validateControls();
					}
				}
				else
				{
					// Reached only when form1 is set, its current criteria is saved and its ID
					// matches the selected one.
					MessageBox.Show(this, "This criteria is currently open.\nIt cannot be deleted.");
				}
			}
		}

		private void selectionMade()
		{
			// The action carries the ID and state cached by the last selection change, not a fresh
			// lookup.
			if(this.view.Table.Rows.Count != 0)
			{
				this.OnAction(new UserActionArgs(UserAction.SelectionMade, this._selectedCriteriaID, this._formState));
			}
		}

		private void validateControls()
		{
			// When the table is empty, the summary is blanked and disabled, the cache is cleared,
			// and DeletedAllCriteria is raised with a null ID and state.
			if(this.view.Table.Rows.Count == 0)
			{
				this.richTextBox1.Text = "";
				this.richTextBox1.Enabled = false;
				this._selectedCriteriaID = null;
				this._formState = null;
				this.OnAction(new UserActionArgs(UserAction.DeletedAllCriteria, this._selectedCriteriaID, this._formState));
			}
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
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.miRename = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(141, 17);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.richTextBox1.Size = new System.Drawing.Size(252, 172);
			this.richTextBox1.TabIndex = 34;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "Number in set: \t10 (equal types)\n\nElement types:\tA\n\t\tB\n\nSuccession tol: \t3" +
				"\nEvery-other tol: \t4\n\nAdv pattern tol:\t3, 2\n\t\t44, 44";
			this.richTextBox1.WordWrap = false;
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.listBox1.ContextMenu = this.contextMenu1;
			this.listBox1.DisplayMember = "CriteriaID";
			this.listBox1.Location = new System.Drawing.Point(1, 17);
			this.listBox1.Name = "listBox1";
			this.listBox1.ScrollAlwaysVisible = true;
			this.listBox1.Size = new System.Drawing.Size(136, 173);
			this.listBox1.TabIndex = 32;
			this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.miDelete,
																						 this.miRename});
			// 
			// miDelete
			// 
			this.miDelete.Index = 0;
			this.miDelete.Text = "Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// miRename
			// 
			this.miRename.Index = 1;
			this.miRename.Text = "Rename";
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(1, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 33;
			this.label1.Text = "Criteria:";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(141, 1);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(100, 16);
			this.label24.TabIndex = 35;
			this.label24.Text = "Summary:";
			// 
			// CriteriaSummaryControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.richTextBox1,
																		  this.listBox1,
																		  this.label1,
																		  this.label24});
			this.Name = "CriteriaSummaryControl";
			this.Size = new System.Drawing.Size(396, 192);
			this.ResumeLayout(false);

		}
		#endregion

		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{
			this.selectionMade();
		}

		private void listBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete and Backspace both delete the selection; Return confirms it, the same as a
			// double-click.
			if(e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				this.deleteSelection();
			}
			else if(e.KeyCode == Keys.Return)
			{
				this.selectionMade();
			}
		}

		private void miDelete_Click(object sender, System.EventArgs e)
		{
			this.deleteSelection();
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected.
			if(this.listBox1.SelectedIndex != -1)
			{
				this.miDelete.Enabled = true;
				this.miRename.Enabled = true;
			}
			else
			{
				this.miDelete.Enabled = false;
				this.miRename.Enabled = false;
			}
		}

	}
}
