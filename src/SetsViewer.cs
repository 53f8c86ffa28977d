/*
 * A Windows Forms dialog that saves generated random sets, with the criteria that produced them,
 * to an XML file, and reopens such files to browse them one set at a time. saveSets fills a fresh
 * RndSetsDataSet with Criteria, Types, Patterns, Sets and SetItems rows and writes it out.
 * loadSets reads a file back, links the tables, and rebuilds the criteria summary; it also points
 * the grid at a DataView of SetItems filtered to the current set. The setID property is the single
 * navigation point: each assignment updates the arrow buttons, the row filter and the number box.
 * Printing needs a loaded file and rebuilds the per-set slot arrays from SetItems on demand.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace RandomRat
{
	public class SetsViewer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Widths used by the Summary toggle; the narrow width ends where the summary group box
		/// begins (x = 256), so only the sets group stays visible.
		/// </summary>
		private const int formWidthWithoutSum = 256;
		private const int formWidthWithSum = 548;

		private RandomRat.Data.RndSetsDataSet rndSetsDataSet;
		private System.Data.DataView view;
		/// <summary>
		/// Current set number, 1-based to match the SetID values that saveSets writes.
		/// </summary>
		private int _setID = 1;
		/// <summary>
		/// Row count of the loaded Sets table; navigation keeps setID within 1..maxSetID.
		/// </summary>
		private int maxSetID = 1;
		/// <summary>
		/// Stays null until a file is loaded; menFile_Popup uses that to disable printing.
		/// </summary>
		private CriteriaFormState formState;
		/// <summary>
		/// Cached slot arrays for printing, one string[] per set; loadSets resets it to null so
		/// getSets rebuilds it from the new file.
		/// </summary>
		private System.Collections.ArrayList rndSets;
		private bool _viewItemNumber;
		
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private NumberBox numberBox1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button butLast;
		private System.Windows.Forms.Button butNext;
		private System.Windows.Forms.Button butBack;
		private System.Windows.Forms.Button butFirst;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menFile;
		private System.Windows.Forms.MenuItem menFile_Open;
		private System.Windows.Forms.MenuItem menFile_Print;
		private System.Windows.Forms.MenuItem menFile_PrintPreview;
		private System.Windows.Forms.MenuItem menFile_Close;
		private System.Windows.Forms.MenuItem menView;
		private System.Windows.Forms.MenuItem menView_Summary;
		private System.Windows.Forms.MenuItem menView_ItemNumbers;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetsViewer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			rndSetsDataSet = new RandomRat.Data.RndSetsDataSet();
			numberBox1.Text = setID.ToString();
		}
		/// <summary>
		/// Setting this rebuilds the grid columns at once, so the Slot column appears or disappears
		/// immediately.
		/// </summary>
		private bool viewItemNumber
		{
			get
			{
				return _viewItemNumber;
			}
			set
			{
				_viewItemNumber = value;
				setUpColums();
			}
		}
		/// <summary>
		/// The setter does no bounds check; callers clamp the value first. It calls
		/// SyncSetIndx_View, which needs view to exist, and only loadSets creates view.
		/// </summary>
		private int setID 
		{
			get
			{
				return _setID;
			}
			set
			{
				_setID = value;
				validateButtons();
				SyncSetIndx_View();
				numberBox1.Text = value.ToString();
			}
		}
		private void SyncSetIndx_View()
		{
			// Shows only the current set's items, e.g. setID 3 gives the filter "SetID = '3'".
			view.RowFilter = "SetID = '" + setID + "'";
		}
		/// <summary>
		/// Rebuilds the grid's table style from scratch on every call. The Type column narrows from
		/// 175 to 125 when the 50-wide Slot column is shown, keeping the total width at 175.
		/// </summary>
		private void setUpColums()
		{
			dataGrid1.TableStyles.Clear();

			// Create a formatting Style for the DataGrid control and its TableStyles
			DataGridTableStyle TableStyle1 = new DataGridTableStyle();

			TableStyle1.DataGrid = dataGrid1;
			// The style applies only while this name matches the bound table, SetItems.
			TableStyle1.MappingName = "SetItems";

			// Set other properties.
			TableStyle1.RowHeadersVisible = false; 
		
			// Create DataGridTextBoxColumn objects for the table.
			DataGridTextBoxColumn column;
			if (viewItemNumber)
			{
				column = new DataGridTextBoxColumn();
				column.MappingName = "Slot";
				column.NullText = "";
				column.Width = 50;
				TableStyle1.GridColumnStyles.Add(column);
			}
			column = new DataGridTextBoxColumn();
			column.MappingName = "Type";
			column.NullText = "";
			if (viewItemNumber)
			{
				column.Width = 125;
			}
			else
			{
				column.Width = 175;
			}

			TableStyle1.GridColumnStyles.Add(column);

			// Add the DataGridTableStyle instances to 
			// the GridTableStylesCollection.
			dataGrid1.TableStyles.Add(TableStyle1);

		}
		/// <summary>
		/// Writes to a new dataset, so the viewer's own loaded data is untouched. rndSets must hold
		/// one string[] per set. Nothing is written if the dialog is cancelled.
		/// </summary>
		public void saveSets(System.Collections.ArrayList rndSets, CriteriaFormState formState, SetsFileType setsFileType)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
 
			// If setsFileType matches none of these cases, no filter is set.
			if (setsFileType == SetsFileType.Sample)
			{
				saveFileDialog.Filter = "RandomRat sample files (*.samp)|*.samp";
			}
			else if (setsFileType == SetsFileType.Multiple)
			{
				saveFileDialog.Filter = "RandomRat sets files (*.sets)|*.sets";
			}
			else if (setsFileType == SetsFileType.MultipleOrSample)
			{
				saveFileDialog.Filter = "RandomRat sets files (*.sets)|*.sets|RandomRat sample files (*.samp)|*.samp";
			}
			
			// Index 1 is the first filter entry, so .sets is preselected for MultipleOrSample.
			saveFileDialog.FilterIndex = 1 ;
			saveFileDialog.RestoreDirectory = true ;

			// The Criteria row's column order (ID, Slots, Sets, the two tolerances, then four
			// flags) is what loadSets reads back by position 1 to 8.
			if( saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				
				// Save Document.
				RandomRat.Data.RndSetsDataSet dset = new RandomRat.Data.RndSetsDataSet();

				// Get table in DataSet
				System.Data.DataTable table = dset.Tables["Criteria"];
				// Add a new row to the collection.
				table.Rows.Add(new object[] {formState.CriteriaID,
											formState.Slots,
											formState.Sets,
											formState.SuccessionTol, 
											formState.EveryOtherTol,
											formState.checkedSuccessionTol,
											formState.checkedEveryOtherTol,
											formState.checkedPatternRules,
											formState.checkedForceEqualTypes});

				// Get table in DataSet
				System.Data.DataTable typeTable = dset.Tables["Types"];
				foreach (string st in formState.Types)
				{
					// Add a new row to the collection.
					typeTable.Rows.Add(new object[] {formState.CriteriaID,st});
				}

				// Get table in DataSet
				System.Data.DataTable patternTable = dset.Tables["Patterns"];
				// Each pattern rule is an int pair stored as grouping and tolerance.
				foreach (int[] ints in formState.advancedPatternRules)
				{
					// Add a new row to the collection.
					patternTable.Rows.Add(new object[] {formState.CriteriaID,ints[0],ints[1]});
				}


				// Get table in DataSet
				System.Data.DataTable setTable = dset.Tables["Sets"];

				// Get table in DataSet
				System.Data.DataTable setItemsTable = dset.Tables["SetItems"];

						

				int setCount;
				int itemCount;
				string[] slotArray; 
				// Rows are written set by set, item by item, so SetItems comes out grouped in the
				// order getSets expects, with set and slot numbers 1-based as it reads them.
				for (setCount = 0; setCount < rndSets.Count; setCount++)
				{
					// Add a new row to the collection.
					setTable.Rows.Add(new object[] {formState.CriteriaID,setCount+1});
					// Every element of rndSets must be a string[], or this cast throws.
					slotArray = (string[])rndSets[setCount];
					for (itemCount = 0; itemCount < slotArray.Length; itemCount++)
					{
						// Add a new row to the collection.
						setItemsTable.Rows.Add(new object[] {setCount+1,itemCount+1,slotArray[itemCount]});
					}
				}

				// Write DataSet data
				dset.WriteXml(saveFileDialog.FileName);

			}
		}
		/// <summary>
		/// Cancelling the dialog leaves the current file, view and state as they were.
		/// </summary>
		private void loadSets()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.Filter = "RandomRat sets files (*.sets)|*.sets|RandomRat sample files (*.samp)|*.samp";
			
			openFileDialog.FilterIndex = 1 ;
			openFileDialog.RestoreDirectory = true ;
			if( openFileDialog.ShowDialog() == DialogResult.OK )
			{
				rndSetsDataSet = new RandomRat.Data.RndSetsDataSet();
				// Clearing the cache makes the next print call getSets on the new file.
				rndSets = null;
				rndSetsDataSet.ReadXml(openFileDialog.FileName);
				rndSetsDataSet.Relations.Add(rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"],rndSetsDataSet.Tables["Sets"].Columns["CriteriaID"]);
				rndSetsDataSet.Relations.Add(rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"],rndSetsDataSet.Tables["Types"].Columns["CriteriaID"]);
				rndSetsDataSet.Relations.Add(rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"],rndSetsDataSet.Tables["Patterns"].Columns["CriteriaID"]);
				// The relations are added after ReadXml, on the freshly created dataset, so none
				// of them exist yet.
				rndSetsDataSet.Relations.Add(rndSetsDataSet.Tables["Sets"].Columns["SetID"],rndSetsDataSet.Tables["SetItems"].Columns["SetID"]);
				
				view = new DataView(rndSetsDataSet.SetItems);
				// Assumes SetIDs run 1..count, as saveSets writes them.
				maxSetID = rndSetsDataSet.Tables["Sets"].Rows.Count;
				
				
				// Must follow the creation of view and maxSetID, because the setter refilters the
				// view and re-enables the buttons against maxSetID.
				setID = 1;
				formState = new CriteriaFormState();

				System.Data.DataTable critTable = rndSetsDataSet.Tables["Criteria"];
				System.Data.DataTable typeTable = rndSetsDataSet.Tables["Types"];
				System.Data.DataTable patternTable = rndSetsDataSet.Tables["Patterns"];
				// Only the first Criteria row is read.
				int critIndx = 0;

				//Sets form state from datasource
				formState.Slots = (string)critTable.Rows[critIndx][1];
				formState.Sets = (string)critTable.Rows[critIndx][2];
				formState.SuccessionTol = (string)critTable.Rows[critIndx][3];
				formState.EveryOtherTol = (string)critTable.Rows[critIndx][4];
				formState.checkedSuccessionTol = (bool)critTable.Rows[critIndx][5];
				formState.checkedEveryOtherTol = (bool)critTable.Rows[critIndx][6];
				formState.checkedPatternRules = (bool)critTable.Rows[critIndx][7]; 
				formState.checkedForceEqualTypes = (bool)critTable.Rows[critIndx][8];

				System.Collections.ArrayList tmpTypes = new System.Collections.ArrayList();
				foreach (System.Data.DataRow dr in typeTable.Rows)
				{
					tmpTypes.Add(dr["type"]);
				}
				// Types keep the order of the rows in the file.
				formState.Types = (string[])tmpTypes.ToArray(typeof(string));

				// Rules are appended to the new formState's list in file row order.
				foreach (System.Data.DataRow dr in patternTable.Rows)
				{
					//advancedPatherRules format: first element = grouping, second element = pErrors (Tolerance)
					formState.advancedPatternRules.Add(new int[] {(int)dr["Grouping"], (int)dr["Tolerance"]});
				}

    			richTextBox1.Text = CriteriaFormState.GetSummary(formState,SummaryType.AbbreviatedNames, false);
				dataGrid1.DataSource = view; 
				// The number box stays disabled until a file is open, so typed navigation cannot
				// run before view exists.
				numberBox1.Enabled = true;
				setUpColums();
			}
		}
		/// <summary>
		/// Relies on SetItems being grouped by set in ascending order, with slot 1 first in each
		/// group. A new array of length Slots is appended at every slot-1 row, so set n lands at
		/// index n-1. For example, rows (1,1,A), (1,2,B), (2,1,C) give [[A,B], [C,…]].
		/// </summary>
		private void getSets()
		{
			rndSets = new System.Collections.ArrayList(rndSetsDataSet.Sets.Count);
			
			int setID;
			int slot;
			// Slots is stored as a string in Criteria, hence the parse; it sizes each set's array.
			int slots = Int32.Parse((string)rndSetsDataSet.Tables["Criteria"].Rows[0]["Slots"]);
			foreach (System.Data.DataRow dr in rndSetsDataSet.SetItems.Rows)
			{
				setID = (int)dr["SetID"]-1;

				slot = (int)dr["Slot"]-1;
				if (slot == 0)
				{

					rndSets.Add(new String[slots]);
				}
				
				((string[])rndSets[setID])[slot] = (string)dr["Type"];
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numberBox1 = new RandomRat.NumberBox();
            this.butLast = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.butBack = new System.Windows.Forms.Button();
            this.butFirst = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menFile = new System.Windows.Forms.MenuItem();
            this.menFile_Open = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menFile_Print = new System.Windows.Forms.MenuItem();
            this.menFile_PrintPreview = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menFile_Close = new System.Windows.Forms.MenuItem();
            this.menView = new System.Windows.Forms.MenuItem();
            this.menView_ItemNumbers = new System.Windows.Forms.MenuItem();
            this.menView_Summary = new System.Windows.Forms.MenuItem();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(12, 19);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.richTextBox1.Size = new System.Drawing.Size(252, 321);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numberBox1);
            this.groupBox1.Controls.Add(this.butLast);
            this.groupBox1.Controls.Add(this.butNext);
            this.groupBox1.Controls.Add(this.butBack);
            this.groupBox1.Controls.Add(this.butFirst);
            this.groupBox1.Controls.Add(this.dataGrid1);
            this.groupBox1.Location = new System.Drawing.Point(10, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 353);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sets";
            // 
            // numberBox1
            // 
            this.numberBox1.Enabled = false;
            this.numberBox1.Location = new System.Drawing.Point(92, 319);
            this.numberBox1.MaxLength = 9;
            this.numberBox1.Name = "numberBox1";
            this.numberBox1.Size = new System.Drawing.Size(44, 20);
            this.numberBox1.TabIndex = 13;
            this.numberBox1.Text = "";
            this.numberBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numberBox1_KeyDown);
            this.numberBox1.Leave += new System.EventHandler(this.numberBox1_Leave);
            // 
            // butLast
            // 
            this.butLast.Enabled = false;
            this.butLast.Location = new System.Drawing.Point(180, 319);
            this.butLast.Name = "butLast";
            this.butLast.Size = new System.Drawing.Size(36, 23);
            this.butLast.TabIndex = 12;
            this.butLast.Text = ">>";
            this.butLast.Click += new System.EventHandler(this.butLast_Click);
            // 
            // butNext
            // 
            this.butNext.Enabled = false;
            this.butNext.Location = new System.Drawing.Point(140, 319);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(36, 23);
            this.butNext.TabIndex = 11;
            this.butNext.Text = ">";
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // butBack
            // 
            this.butBack.Enabled = false;
            this.butBack.Location = new System.Drawing.Point(52, 319);
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(36, 23);
            this.butBack.TabIndex = 10;
            this.butBack.Text = "<";
            this.butBack.Click += new System.EventHandler(this.butBack_Click);
            // 
            // butFirst
            // 
            this.butFirst.Enabled = false;
            this.butFirst.Location = new System.Drawing.Point(12, 319);
            this.butFirst.Name = "butFirst";
            this.butFirst.Size = new System.Drawing.Size(36, 23);
            this.butFirst.TabIndex = 9;
            this.butFirst.Text = "<<";
            this.butFirst.Click += new System.EventHandler(this.butFirst_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowSorting = false;
            this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.ColumnHeadersVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(12, 18);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ParentRowsVisible = false;
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(204, 296);
            this.dataGrid1.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTextBox1);
            this.groupBox2.Location = new System.Drawing.Point(256, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(276, 352);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Summary";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menFile,
                                                                                      this.menView});
            // 
            // menFile
            // 
            this.menFile.Index = 0;
            this.menFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.menFile_Open,
                                                                                    this.menuItem8,
                                                                                    this.menFile_Print,
                                                                                    this.menFile_PrintPreview,
                                                                                    this.menuItem7,
                                                                                    this.menFile_Close});
            this.menFile.Text = "&File";
            this.menFile.Popup += new System.EventHandler(this.menFile_Popup);
            // 
            // menFile_Open
            // 
            this.menFile_Open.Index = 0;
            this.menFile_Open.Text = "&Open";
            this.menFile_Open.Click += new System.EventHandler(this.menFile_Open_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // menFile_Print
            // 
            this.menFile_Print.Index = 2;
            this.menFile_Print.Text = "&Print";
            this.menFile_Print.Click += new System.EventHandler(this.menFile_Print_Click);
            // 
            // menFile_PrintPreview
            // 
            this.menFile_PrintPreview.Index = 3;
            this.menFile_PrintPreview.Text = "Print Pre&view";
            this.menFile_PrintPreview.Click += new System.EventHandler(this.menFile_PrintPreview_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 4;
            this.menuItem7.Text = "-";
            // 
            // menFile_Close
            // 
            this.menFile_Close.Index = 5;
            this.menFile_Close.Text = "&Close";
            this.menFile_Close.Click += new System.EventHandler(this.menFile_Close_Click);
            // 
            // menView
            // 
            this.menView.Index = 1;
            this.menView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.menView_ItemNumbers,
                                                                                    this.menView_Summary});
            this.menView.Text = "&View";
            this.menView.Popup += new System.EventHandler(this.menView_Popup);
            // 
            // menView_ItemNumbers
            // 
            this.menView_ItemNumbers.Index = 0;
            this.menView_ItemNumbers.Text = "&Item numbers";
            this.menView_ItemNumbers.Click += new System.EventHandler(this.menView_ItemNumbers_Click);
            // 
            // menView_Summary
            // 
            this.menView_Summary.Checked = true;
            this.menView_Summary.Index = 1;
            this.menView_Summary.Text = "&Summary";
            this.menView_Summary.Click += new System.EventHandler(this.menView_Summary_Click);
            // 
            // SetsViewer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(542, 371);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.groupBox2,
                                                                           this.groupBox1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "SetsViewer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sets Viewer";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// At set 1, Back and First are disabled; at maxSetID, Next and Last are disabled. With a
		/// single set, all four are off.
		/// </summary>
		private void validateButtons()
		{
			butNext.Enabled = (setID != maxSetID);
			butBack.Enabled = (setID != 1);

			butLast.Enabled = (setID != maxSetID);
			butFirst.Enabled = (setID != 1);
		}
		private void menFile_Open_Click(object sender, System.EventArgs e)
		{
			loadSets();
		}

		/// <summary>
		/// No bound check is needed because validateButtons disables this button at the last set.
		/// </summary>
		private void butNext_Click(object sender, System.EventArgs e)
		{
			setID++;
		}

		private void butBack_Click(object sender, System.EventArgs e)
		{
			setID--;
		}

		private void butFirst_Click(object sender, System.EventArgs e)
		{
			setID = 1;
		}

		private void butLast_Click(object sender, System.EventArgs e)
		{
			setID = maxSetID;
		}

		/// <summary>
		/// Toggling goes through the property, so the columns are rebuilt.
		/// </summary>
		private void menView_ItemNumbers_Click(object sender, System.EventArgs e)
		{
			viewItemNumber = !viewItemNumber;
		}

		/// <summary>
		/// The check mark is synced when the menu opens, not when the value changes.
		/// </summary>
		private void menView_Popup(object sender, System.EventArgs e)
		{
			menView_ItemNumbers.Checked = viewItemNumber;
		}

		private void numberBox1_Leave(object sender, System.EventArgs e)
		{
			numberBox1_UpdateView();
		}
		/// <summary>
		/// Text that fails to parse leaves iSetID at -1 and, like 0, goes to set 1. A number above
		/// maxSetID goes to the last set, e.g. 40 with 25 sets shows set 25.
		/// </summary>
		private void numberBox1_UpdateView()
		{
			int iSetID = -1;
			try 
			{
				iSetID = Int32.Parse(numberBox1.Text);
			} 
			catch 
			{
			}
			//if set 0, go to first set
			if (iSetID == -1 || iSetID == 0)
			{
				setID = 1;
			}
				//if set past last set, go to last set
			else if (iSetID > maxSetID)
			{
				setID = maxSetID;
			} 
				//if normal set, update. 
			else 
			{
				setID = iSetID;
			}
			// Selecting the text lets the user type the next number straight over it.
			numberBox1.SelectAll();
		}
		/// <summary>
		/// Return takes the same path as leaving the box, so Enter navigates without moving focus.
		/// </summary>
		private void numberBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				numberBox1_UpdateView();
			}
		}

		private void menFile_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menView_Summary_Click(object sender, System.EventArgs e)
		{
			// Checked means the summary is currently shown, so a click narrows the form to hide
			// the summary, or widens it to show it again.
			if (menView_Summary.Checked)
			{
				this.Width = formWidthWithoutSum;
			}
			else
			{
				this.Width = formWidthWithSum;
			}
			menView_Summary.Checked = !menView_Summary.Checked;
		}

		/// <summary>
		/// The slot arrays are built only on first print after a load and reused afterwards.
		/// </summary>
		private void menFile_Print_Click(object sender, System.EventArgs e)
		{
			if (rndSets == null)
			{
				getSets();
			}
			RandomSetPrinter printObj = new RandomSetPrinter(rndSets,formState.ToSetArguments(), this);
			printObj.Print(RandomSetPrintMode.PrintWithDiolog,this);
		}

		private void menFile_PrintPreview_Click(object sender, System.EventArgs e)
		{
			if (rndSets == null)
			{
				getSets();
			}
			RandomSetPrinter printObj = new RandomSetPrinter(rndSets,formState.ToSetArguments(), this);
			printObj.Print(RandomSetPrintMode.PrintPreview,this);
		}

		/// <summary>
		/// Print items are enabled only after loadSets has set formState.
		/// </summary>
		private void menFile_Popup(object sender, System.EventArgs e)
		{
			if (formState == null)
			{
				menFile_Print.Enabled = false;
				menFile_PrintPreview.Enabled = false;
			}
			else
			{
				menFile_Print.Enabled = true;
				menFile_PrintPreview.Enabled = true;
			}

		}
	}
}
