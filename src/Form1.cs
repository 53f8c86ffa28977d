/*
 * Edits one criteria (options plus types), tracks whether it differs from its last clean snapshot,
 * and generates samples on a background thread. Each edit in the two user controls raises Change,
 * which rebuilds a CriteriaFormState snapshot and compares its string form with the clean baseline
 * to set the title asterisk. A sample run starts a worker thread that uses Invoke to run its setup
 * and finish steps on the UI thread. The generator's progress events feed two handlers that fill
 * the status bar, the detail boxes and a log of statistics for each cleanup loop. Generated sets
 * and samples are kept together with the SetArguments that produced them, so copying, saving and
 * printing describe the right list. New, Load and Close all pass through one prompt that offers to
 * save unsaved changes first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.IO;
using System.Xml;
using RandomRat.Data;
using System.Collections;
using System.Text;

namespace RandomRat
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Collapsed width of the window. The Details group box starts at x=401, so it is visible
		/// only at the expanded width; menView_Details_Click switches between the two widths.
		/// </summary>
		private const int formWidth = 406 ;
		private const int formHeight = 431 ;
		private const int formWidthExpanded = 652 ;
		private const string aboutBoxMesg = "" ;
		/// <summary>
		/// Title prefix. The save prompt uses the text before the last space as its caption, so
		/// "RandomRat v0.8.0" gives "RandomRat".
		/// </summary>
		private const string formBaseText = "RandomRat v0.8.0" ;
		private const bool debuging = true ;

		/// <summary>
		/// Generator whose progress events are subscribed in the constructor; GetValidList is
		/// called on the worker thread.
		/// </summary>
		private RandomSetGenerator rndSetGen ;
		/// <summary>
		/// Runs genSampleList. butGenSample_Click checks IsAlive so that a second run cannot start
		/// while one is still going.
		/// </summary>
		private Thread workerThread ;
		private Thread workerThread2 ;
		/// <summary>
		/// Backing field. Assign through curCriteriaID so the title and the clean status are
		/// refreshed.
		/// </summary>
		private string _curCriteriaID ;

		private DataManager dataManager ;
		/// <summary>
		/// Each element is a string[] holding one set. It is kept together with
		/// setArgsForLastGeneratedSet, which holds the arguments that produced it.
		/// </summary>
		private ArrayList lastRndSetGenerated ;
		/// <summary>
		/// Captured on the UI thread before a run and read by the worker thread; it moves into
		/// setArgsForLastGeneratedSample only when the run finishes.
		/// </summary>
		private SetArguments lastSetArgs ;
		private SetArguments setArgsForLastGeneratedSet ;
		private SetArguments setArgsForLastGeneratedSample ;
		/// <summary>
		/// The worker's result, handed to postGenSampleUIWork through this field.
		/// </summary>
		private string[] lastGenSampleList_rndSet ;
		private DateTime lastGenSampleList_startTime ;
		/// <summary>
		/// Latest snapshot taken by updateCleanStatus. The summary window, "save sets" and the
		/// generate dialog all read it.
		/// </summary>
		private CriteriaFormState curFormState ;
		private CriteriaFormState lastSampleFormState ;
		private CriteriaFormState formStateForLastGeneratedSample ;
		/// <summary>
		/// Baseline for the dirty check. While it is null the criteria always counts as unsaved.
		/// </summary>
		private CriteriaFormState formStateForCleanCriteria ;
		private bool _criteriaClean = true ;			
		/// <summary>
		/// Decides where the sets text lives: in the dataManager store under the current ID once
		/// saved, otherwise in the sets field below.
		/// </summary>
		private bool criteriaHasBeenSaved ;
		private bool _criteriaDataLoaded ;
		/// <summary>
		/// Sets text for a criteria that has not been saved yet.
		/// </summary>
		private string sets = "" ;

		// List of process which can be referenced from the Form1.progressHandler2
		private int curSuccessionSwappingCnt ;
		private int groupingViolation_SUC ;
		private int setTypeViolation_SUC ;
		private int curPatternSwappingCnt ;
		private int groupingViolation_PAT ;
		private int setTypeViolation_PAT ;
		private int totalLoops ;
		/// <summary>
		/// The last swapping phase seen, so that index-exhausted counts are credited to either
		/// succession or pattern.
		/// </summary>
		private Process curProcess = Process.SuccessionSwapping ;	// hang on to what the current process
		
		private ViewSummary viewSummary ;

		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menFile;
		private System.Windows.Forms.MenuItem menFile_Exit;
		private System.Windows.Forms.MenuItem menFile_Print;
		private System.Windows.Forms.MenuItem menHelp;
		private System.Windows.Forms.MenuItem menHelp_About;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button butTest;
		private System.Windows.Forms.Button butGenSample;
		private System.Windows.Forms.TextBox txtTimeTaken;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem menView;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.RichTextBox richTextStats;
		private System.Windows.Forms.MenuItem menView_Details;
		private System.Windows.Forms.MenuItem menFile_PrintPreview;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menFile_SetCriteriaWizard;
		private System.Windows.Forms.MenuItem menFile_Criteria;
		private System.Windows.Forms.MenuItem menFile_Criteria_Load;
		private System.Windows.Forms.MenuItem menFile_Criteria_Save;
		private System.Windows.Forms.MenuItem menFile_Criteria_SaveAs;
		private System.Windows.Forms.GroupBox Detailes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.MenuItem menFile_Rename;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menFile_Criteria_New;
		private System.Windows.Forms.MenuItem menFile_CurSample;
		private System.Windows.Forms.MenuItem menFile_CurSample_SaveAs;
		private System.Windows.Forms.MenuItem menFile_CurSample_CopyToClip;
		private System.Windows.Forms.MenuItem menFile_CurSets_SaveAs;
		private System.Windows.Forms.MenuItem menFile_CurSets_CopyToClip;
		private System.Windows.Forms.MenuItem menView_QuickStart;
		private System.Windows.Forms.MenuItem menuItem6;
		private RandomRat.TypeControl typeControl1;
		private RandomRat.OptionsControl optionsControl1;

		/// <summary>
		/// Lets Form1_Activated show Quick Start only on the first activation.
		/// </summary>
		public bool firstActivation = true ;
		private System.Windows.Forms.MenuItem menView_Summary;
		private System.Windows.Forms.MenuItem menView_SetsViewer;
		private System.Windows.Forms.MenuItem menView_Options;
		private System.Windows.Forms.MenuItem menFile_CurSets;
		private System.Windows.Forms.MenuItem menFile_Generate;
		private System.ComponentModel.IContainer components;


#region Constructor

		public Form1()
		{
			// Criteria data is read before the controls are built, so Form1_Load can query the
			// store.
			this.dataManager = new DataManager() ;
			this.dataManager.ReadInCriteriaData( ) ;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			rndSetGen = new RandomSetGenerator() ;
        
			// Every edit in either control runs updateCleanStatus through changeHandaler.
			optionsControl1.Change += new ChangeEventHandler( changeHandaler ) ;
			typeControl1.Change +=new ChangeEventHandler( changeHandaler ) ;

			this.Text = Form1.formBaseText ;



			// Each generator event can have several handlers. progressHandler drives the status
			// bar and the count boxes.
			rndSetGen.CleanUp					+= new ProgressEventHandler( this.progressHandler ) ;
			rndSetGen.PatternSwapping			+= new ProgressEventHandler( this.progressHandler ) ;
			rndSetGen.SetGeneration				+= new ProgressEventHandler( this.progressHandler ) ;
			rndSetGen.SuccessionSwapping		+= new ProgressEventHandler( this.progressHandler ) ;

			// The exhausted counts go to textBox5 and textBox6 through this handler.
			rndSetGen.ViolationGroupingIndexesExhausted	+= new ProgressEventHandler( this.indexesExhaustedHandler ) ;
			rndSetGen.SetTypeIndexesExhausted			+= new ProgressEventHandler( this.indexesExhaustedHandler ) ;


			// A second subscription to the same events, so both handlers run for each one.
			// SetGeneration is not routed to progressHandler2.
			rndSetGen.CleanUp					+= new ProgressEventHandler( this.progressHandler2 ) ;
			rndSetGen.PatternSwapping			+= new ProgressEventHandler( this.progressHandler2 ) ;
			rndSetGen.SuccessionSwapping		+= new ProgressEventHandler( this.progressHandler2 ) ;
			rndSetGen.ViolationGroupingIndexesExhausted	+= new ProgressEventHandler( this.progressHandler2 ) ;
			rndSetGen.SetTypeIndexesExhausted			+= new ProgressEventHandler( this.progressHandler2 ) ;
			
		}

#endregion
		
#region Properties

		/// <summary>
		/// Current criteria ID.
		/// </summary>
		private string curCriteriaID 
		{
			// Private setter below. Outside callers only get the read-only CurCriteriaID.
			get	{ return _curCriteriaID ; }
			
			// Setting the ID recomputes clean status from whatever the controls hold at that
			// moment. Callers that load new settings afterwards finish with setCleanState to take
			// a new baseline.
			set 
			{ 
				_curCriteriaID = value ;
				updateFormText() ;
				updateCleanStatus() ;
			}
		}

		public string CurCriteriaID 
		{
			get	{ return _curCriteriaID ; }
		}

		public bool CurCriteriaHasBeenSaved 
		{
			get { return this.criteriaHasBeenSaved ; }
		}

#endregion

#region CriteriaHandling

		/// <summary>
		/// Builds the title as prefix, then " - ID", then "*" when dirty, e.g. "RandomRat v0.8.0 -
		/// Untitled Criteria*". The asterisk appears only when an ID is set.
		/// </summary>
		private void updateFormText()
		{
			StringBuilder title = new StringBuilder( ) ;
			title.Append( formBaseText ) ;
			// The non-short-circuit & evaluates both tests, which is harmless here because
			// comparing null with "" does not throw.
			if ( (_curCriteriaID != null) & ( _curCriteriaID != "" ) )
			{
				title.Append( " - "+_curCriteriaID ) ;
				if ( !_criteriaClean )
				{
					title.Append("*") ;
				}	
			}
			this.Text = title.ToString() ;
		}

		/// <summary>
		/// Returns false when the caller must stop. Choosing No discards the changes and returns
		/// true.
		/// </summary>
		private bool canProceedWith_NewLoadClose( )
		{
			bool canProceed = true ;

			// Nothing is prompted when no criteria is active. Yes saves first and then proceeds
			// only if the save was made. Cancel stops the caller.
			if ( _curCriteriaID != null )
			{
				// Refreshes the dirty flag so the prompt reflects the latest edits.
				updateCleanStatus() ;
			

				if (!this.criteriaClean )
				{
					string mesg = "Criteria '" + curCriteriaID + "' has changed.\n\nDo you want to save the changes?" ;
					DialogResult w = MessageBox.Show( this, mesg, 
						Form1.formBaseText.Substring(0, Form1.formBaseText.LastIndexOf(' ')), 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation ) ;
					
					if ( w == DialogResult.Yes )
					{
						this.saveCriteria( false ) ;
						// If the name dialog inside saveCriteria is cancelled, or the data is not
						// loaded, the criteria stays dirty and the caller is stopped.
						canProceed = this.criteriaClean ;
					}
					else if ( w == DialogResult.Cancel )
					{
						canProceed = false ;
					}
				}
			}

			return canProceed ;
		}

		/// <summary>
		/// The setter redraws the title only when the value actually changes.
		/// </summary>
		private bool criteriaClean
		{
			get { return (_criteriaClean) ; }
			set 
			{
				if ( _criteriaClean != value )
				{
					_criteriaClean = value ;
					updateFormText() ;
				}
			}
		}

		/// <summary>
		/// Takes a fresh snapshot, pushes it to a visible summary window, then decides clean
		/// against the baseline by comparing ToString() results.
		/// </summary>
		private void updateCleanStatus()
		{
			curFormState = getFormState() ;

			if ( viewSummary != null )
				if ( viewSummary.Visible )
				{
					viewSummary.SetFormState( curFormState ) ;
				}			

			// A null baseline, as left by the wizard, forces dirty. A form that IsBlank reports as
			// blank counts as clean whatever the baseline is.
			if ( formStateForCleanCriteria == null )
				criteriaClean = false ;
			else if ( ( CriteriaFormState.IsBlank(curFormState) )
				|| ( ( formStateForCleanCriteria.ToString().CompareTo( curFormState.ToString() ) == 0 ) ) )
				 	criteriaClean = true ;
			else
				criteriaClean = false ;
		}

		/// <summary>
		/// Makes the form's current contents the new clean baseline.
		/// </summary>
		private void setCleanState()
		{
			formStateForCleanCriteria = getFormState() ;
			curFormState = formStateForCleanCriteria ;
			criteriaClean = true ;
		}

		/// <summary>
		/// Passing null marks the criteria unsaved and leaves no baseline, so every later check
		/// reports dirty.
		/// </summary>
		private void setCleanState(CriteriaFormState formState)
		{
			formStateForCleanCriteria = formState ;
			if (formState != null)
				criteriaClean = true ;
			else
				criteriaClean = false ;
		}

		private void showNewCriteriaWizardDialog()
		{
			// Unsaved changes are offered for saving first. Cancel leaves everything as it was.
			if ( !canProceedWith_NewLoadClose() )
				return ;

			CriteriaWizard criteriaWiz = new CriteriaWizard() ;
			criteriaWiz.ShowDialog() ;

			if (criteriaWiz.DialogResult == DialogResult.OK)
			{
				CriteriaFormState criteria = criteriaWiz.Criteria ;
				// The ID is set before the controls load. The setCleanState(null) below then
				// replaces whatever clean status that produced.
				this.curCriteriaID = criteria.CriteriaID ;

				this.optionsControl1.LoadSettings( criteria ) ;
				this.typeControl1.LoadTypes( criteria ) ;
				this.clearAndReadyForm() ;
				// A wizard-made criteria shows the asterisk until it is saved under a name.
				this.setCleanState(null) ;
				this.criteriaHasBeenSaved = false ;
			}
			// The wizard is disposed whether or not OK was chosen.
			criteriaWiz.Dispose() ;

		}

		private void newCriteria()
		{
			if ( !canProceedWith_NewLoadClose() )
				return ;
			
			// A blank criteria gets a placeholder ID. setCleanState() below treats it as clean, so
			// the title shows no asterisk.
			this.curCriteriaID = "Untitled Criteria" ;
			this.optionsControl1.ClearSettings() ;
			this.typeControl1.ClearTypes() ;
			this.clearAndReadyForm() ;
			this.setCleanState() ;
			this.criteriaHasBeenSaved = false ;

		}

		private void loadCriteria()
		{

			if ( !canProceedWith_NewLoadClose() )
				return ;

			// Shows a "still loading" message and does nothing if the store is not ready.
			if (isCriteriaDataLoaded())
			{
				// load settings and types
				CriteriaSelector cs = new CriteriaSelector( this.dataManager, this ) ;
				cs.ShowDialog() ;
				if ( cs.DialogResult == DialogResult.OK )
				{
					this.curCriteriaID = cs.SelectedCritieriaID ;
					this.optionsControl1.ClearErrors() ;
					this.typeControl1.ClearErrors() ;
					this.clearAndReadyForm( ) ;

					// The stored state is loaded into the controls. The setCleanState() below then
					// replaces this baseline with a snapshot read back from the controls, so the
					// baseline matches what they actually hold.
					this.formStateForCleanCriteria = dataManager.GetCriteriaFormState( curCriteriaID ) ;
					optionsControl1.LoadSettings( formStateForCleanCriteria ) ;
					typeControl1.LoadTypes( formStateForCleanCriteria ) ;
					this.criteriaHasBeenSaved = true ;

					this.setCleanState() ;
				}
				
				// The selector is disposed whether or not a criteria was picked.
				cs.Dispose() ;
			}
		}

		private void saveCriteria( bool saveAs )
		{
			if (!this.isCriteriaDataLoaded())
				return ;

			// A name is asked for on Save As, when there is no ID, or when this criteria has never
			// been stored. Otherwise it is overwritten under its current ID.
			if ( saveAs || curCriteriaID == null || !criteriaHasBeenSaved )
			{
				CriteriaName criteriaName ;
				// The dialog is pre-filled with the current ID when there is one.
				if ( curCriteriaID != null )
					criteriaName = new CriteriaName( dataManager.CriteriaDataSet, curCriteriaID, CriteriaNameDialogType.SaveAs ) ;
				else
					criteriaName = new CriteriaName( dataManager.CriteriaDataSet, CriteriaNameDialogType.SaveAs ) ;
					
				// put up dialog to define critiria name
				criteriaName.ShowDialog( this ) ;

				if ( criteriaName.DialogResult == DialogResult.OK )
				{
					// The snapshot is taken before the ID changes, so the sets text is read under
					// the name it is stored under.
					CriteriaFormState formState = getFormState() ;
					curCriteriaID = criteriaName.CriteriaID ;
					// The snapshot taken before the ID change is stored under the new name.
					dataManager.SaveCriteria( curCriteriaID, formState ) ;
					this.setCleanState() ;
					criteriaHasBeenSaved = true ;
				}
				criteriaName.Dispose() ;
			}
			else // save the criteria
			{
				// The snapshot's sets text comes from the store, since criteriaHasBeenSaved is
				// already true here.
				dataManager.SaveCriteria( curCriteriaID, getFormState() ) ;
				this.setCleanState() ;
				criteriaHasBeenSaved = true ;
				
			}
		}

		private void renameCriteria()
		{
			// The dialog receives the criteria data set along with the current ID.
			CriteriaName criteriaName = new CriteriaName( dataManager.CriteriaDataSet, curCriteriaID, CriteriaNameDialogType.Rename ) ;
					
			if ( criteriaName.ShowDialog( this ) == DialogResult.OK )
			{
				// The store is renamed first, then the ID. Setting the ID refreshes the title and
				// clean status.
				this.dataManager.RenameCriteria( curCriteriaID, criteriaName.CriteriaID ) ;
				this.curCriteriaID = criteriaName.CriteriaID ;
			}
			criteriaName.Dispose() ;
		}

		/// <summary>
		/// Renames without a dialog; the new ID is used as given.
		/// </summary>
		public void RenameCriteria( string newCriteriaID )
		{
			this.dataManager.RenameCriteria( curCriteriaID, newCriteriaID ) ;
			this.curCriteriaID = newCriteriaID ;
		}

		/// <summary>
		/// Gets CriteriaFormState representing the forms current state
		/// </summary>
		/// <returns></returns>
		private CriteriaFormState getFormState()
		{
			// Each control copies its own part into the snapshot. Its ToString() is what the dirty
			// check compares.
			CriteriaFormState formState = new CriteriaFormState() ;
			
			formState.CriteriaID = curCriteriaID ;
			optionsControl1.FillFormState( ref formState ) ;
			typeControl1.FillFormState( ref formState ) ;
			// The sets text is read from the store under curCriteriaID once saved, so that ID must
			// already match the stored name.
			if ( criteriaHasBeenSaved )
				formState.Sets = dataManager.GetSets( curCriteriaID ) ;
			else
				formState.Sets = sets ;
			
			return formState ;
		}

		/// <summary>
		/// Clears the sets text, the status bar, the detail boxes and the sample list. It also
		/// drops the last sets and the arguments of the last sets and sample, so no old result is
		/// paired with the new criteria.
		/// </summary>
		private void clearAndReadyForm()
		{
			sets		= "" ;
			this.setStatusBarReadyState() ;
			this.clearDetails() ;
			listBox1.Items.Clear() ;
			lastRndSetGenerated = null ;
			setArgsForLastGeneratedSet = null ;
			setArgsForLastGeneratedSample = null ;
		}

#endregion

#region MenuStuff

		/// <summary>
		/// Copies the last generated sets together with the arguments that produced them.
		/// </summary>
		private void menFile_CurSets_CopyToClip_Click(object sender, System.EventArgs e)
		{
			DataManager.CopySetsToClipboard( lastRndSetGenerated, setArgsForLastGeneratedSet ) ;
		}

		/// <summary>
		/// Only when the sample list has items. The list is wrapped as one string[] inside an
		/// ArrayList, the same shape as lastRndSetGenerated, so one helper serves both.
		/// </summary>
		private void menFile_CurSample_CopyToClip_Click(object sender, System.EventArgs e)
		{
			if (listBox1.Items.Count > 0)
			{
				// put it into an arraylist
				ArrayList sets = new ArrayList();
				string[] thisSet = new string[listBox1.Items.Count] ;
				for(int i=0; i < thisSet.Length ; i++) 
				{
					thisSet[i] = (string)listBox1.Items[i] ;
				}
				sets.Add( thisSet ) ;
				DataManager.CopySetsToClipboard( sets, setArgsForLastGeneratedSample ) ;
			}
		}


		/// <summary>
		/// Saves the shown sample with the criteria captured when it was generated, not the current
		/// one.
		/// </summary>
		private void menFile_CurSample_SaveAs_Click(object sender, System.EventArgs e)
		{
			if (listBox1.Items.Count > 0)
			{
				// put it into an arraylist
				ArrayList sets = new ArrayList();
				string[] thisSet = new string[listBox1.Items.Count] ;
				for(int i=0; i < thisSet.Length ; i++) 
				{
					thisSet[i] = (string)listBox1.Items[i] ;
				}
				sets.Add( thisSet ) ;
				DataManager.SaveSetsToFile( sets, formStateForLastGeneratedSample, SetsFileType.Sample ) ;
			}
		}

		/// <summary>
		/// Reads a .samp XML file back into the sample list and rebuilds the matching SetArguments.
		/// </summary>
		private void menFile_CurSample_Load_Click(object sender, System.EventArgs e)
		{

			OpenFileDialog saveFileDialog1 = new OpenFileDialog();
			saveFileDialog1.Filter = "RandomRat sample files (*.samp)|*.samp" ;
			saveFileDialog1.FilterIndex = 1 ;
			saveFileDialog1.RestoreDirectory = true ;
			
			if( saveFileDialog1.ShowDialog() == DialogResult.OK ) 
			{
				// get data
				RndSetsDataSet _rndSetsDataSet = new RndSetsDataSet() ;
				// DTDs are prohibited and no resolver is set, so no external resources are fetched
				// while reading the file.
				XmlReaderSettings readerSettings = new XmlReaderSettings() ;
				readerSettings.DtdProcessing = DtdProcessing.Prohibit ;
				readerSettings.XmlResolver = null ;
				using ( XmlReader reader = XmlReader.Create( saveFileDialog1.FileName, readerSettings ) )
				{
					_rndSetsDataSet.ReadXml( reader ) ;
				}
				// Relations are added after ReadXml, once the tables and columns exist.
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"], _rndSetsDataSet.Tables["Sets"].Columns["CriteriaID"] ) ;
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Sets"].Columns["SetID"], _rndSetsDataSet.Tables["SetItems"].Columns["SetID"] ) ;
				
				// display it
				this.listBox1.Items.Clear() ;
				DataTable setItems = _rndSetsDataSet.Tables["SetItems"] ;
				foreach(DataRow sltm in setItems.Rows) 
				{
					// Items are shown in row order from the Type column.
					this.listBox1.Items.Add( sltm["Type"] ) ;
				}

				// get required data for last set sample generate
				DataTable criteria	= _rndSetsDataSet.Tables["Criteria"] ;
				DataTable types		= _rndSetsDataSet.Tables["Types"] ;
				DataTable patterns	= _rndSetsDataSet.Tables["Patterns"] ;

				// Rows[0] requires at least one Criteria row. Slots and EqualTypes come from that
				// row.
				int slots = (int)criteria.Rows[0]["Slots"] ;
				ArrayList temp = new ArrayList() ;
				foreach(DataRow tp in types.Rows)
				{
					temp.Add( tp["Type"] ) ;		
				}
				string[] _types = (string[])temp.ToArray( typeof( string ) ) ;
				
				// Stays -1 when no Grouping 1 row exists. For example, rows (1,3) and (2,1) give
				// succession 3 and patternRules {{2,1}}.
				int succession = -1 ;
				ArrayList pat = new ArrayList() ;
				foreach( DataRow pt in patterns.Rows )
				{
					if ( (int)pt["Grouping"] == 1 ) // this is the required succession
						succession = (int)pt["Tolerance"] ;
					else
						pat.Add( new int[] { (int)pt["Grouping"], (int)pt["Tolerance"] } ) ;
					
				}

				setArgsForLastGeneratedSample = new SetArguments( slots, _types, succession ) ;
				setArgsForLastGeneratedSample.patternRules = (int[][])pat.ToArray( typeof( int[] ) ) ;
				setArgsForLastGeneratedSample.forceEqualTypes = (bool)(criteria.Rows[0]["EqualTypes"]) ;
				
				

			}


		}

		private void menFile_CurSets_SaveAs_Click(object sender, System.EventArgs e)
		{
			// Only non-empty sets are saved, together with the latest criteria snapshot.
			if ( lastRndSetGenerated != null )
				if ( lastRndSetGenerated.Count > 0 )
					DataManager.SaveSetsToFile( this.lastRndSetGenerated, this.curFormState, SetsFileType.Multiple ) ;
		}

		/// <summary>
		/// Reads a .sets XML file into lastRndSetGenerated and rebuilds setArgsForLastGeneratedSet
		/// from the Criteria, Types and Patterns tables.
		/// </summary>
		private void menFile_CurSets_Load_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog saveFileDialog1 = new OpenFileDialog();
			saveFileDialog1.Filter = "RandomRat sets files (*.sets)|*.sets" ;
			saveFileDialog1.FilterIndex = 1 ;
			saveFileDialog1.RestoreDirectory = true ;
			
			if( saveFileDialog1.ShowDialog() == DialogResult.OK ) 
			{
				// get data
				RndSetsDataSet _rndSetsDataSet = new RndSetsDataSet() ;
				XmlReaderSettings readerSettings = new XmlReaderSettings() ;
				readerSettings.DtdProcessing = DtdProcessing.Prohibit ;
				readerSettings.XmlResolver = null ;
				using ( XmlReader reader = XmlReader.Create( saveFileDialog1.FileName, readerSettings ) )
				{
					_rndSetsDataSet.ReadXml( reader ) ;
				}
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"], _rndSetsDataSet.Tables["Sets"].Columns["CriteriaID"] ) ;
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"], _rndSetsDataSet.Tables["Types"].Columns["CriteriaID"] ) ;
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Criteria"].Columns["CriteriaID"], _rndSetsDataSet.Tables["Patterns"].Columns["CriteriaID"] ) ;
				_rndSetsDataSet.Relations.Add( _rndSetsDataSet.Tables["Sets"].Columns["SetID"], _rndSetsDataSet.Tables["SetItems"].Columns["SetID"] ) ;
				
				// display it
				if (this.lastRndSetGenerated == null)
					this.lastRndSetGenerated = new ArrayList() ;
				// Replaces any sets already held.
				this.lastRndSetGenerated.Clear() ;

				// One buffer is reused for every set. ToArray copies it into a new string[] each
				// time, so clearing it does not affect sets already added.
				ArrayList aSingleSet = new ArrayList() ;

				DataTable _sets = _rndSetsDataSet.Tables["Sets"] ;
				foreach(DataRow st in _sets.Rows) 
				{
					aSingleSet.Clear() ;
					DataTable setItems = _rndSetsDataSet.Tables["SetItems"] ;
					foreach(DataRow sltm in setItems.Rows) 
					{
						// Every item row is scanned for each set and matched by SetID. The work
						// grows with sets × items.
						if ( (int)sltm["SetID"] == (int)st["SetID"] )
							aSingleSet.Add( sltm["Type"] ) ;
					}
					this.lastRndSetGenerated.Add( aSingleSet.ToArray( typeof( string ) ) ) ;
				}

				// get required data for last set generate
				DataTable criteria	= _rndSetsDataSet.Tables["Criteria"] ;
				DataTable types		= _rndSetsDataSet.Tables["Types"] ;
				DataTable patterns	= _rndSetsDataSet.Tables["Patterns"] ;

				int slots = (int)criteria.Rows[0]["Slots"] ;
				ArrayList temp = new ArrayList() ;
				foreach(DataRow tp in types.Rows)
				{
					temp.Add( tp["Type"] ) ;		
				}
				string[] _types = (string[])temp.ToArray( typeof( string ) ) ;
				
				int succession = -1 ;
				ArrayList pat = new ArrayList() ;
				foreach( DataRow pt in patterns.Rows )
				{
					// Same decoding as the sample loader: Grouping 1 gives the succession
					// tolerance, and every other row becomes a {Grouping, Tolerance} pattern rule.
					if ( (int)pt["Grouping"] == 1 ) // this is the required succession
						succession = (int)pt["Tolerance"] ;
					else
						pat.Add( new int[] { (int)pt["Grouping"], (int)pt["Tolerance"] } ) ;
					
				}

				setArgsForLastGeneratedSet = new SetArguments( slots, _types, succession ) ;
				setArgsForLastGeneratedSet.patternRules = (int[][])pat.ToArray( typeof( int[] ) ) ;
				setArgsForLastGeneratedSet.forceEqualTypes = (bool)(criteria.Rows[0]["EqualTypes"]) ;


			}
		}

		private void showQuickStartDialog()
		{
			// The form is passed to the dialog only when the criteria has been saved; otherwise
			// null is passed.
			QuickStart qs;
			if (criteriaHasBeenSaved)
				qs = new QuickStart(this.dataManager, this) ;
			else
				qs = new QuickStart(this.dataManager, null) ;

			qs.ShowDialog(this) ;

			// The chosen action is read before Dispose and acted on afterwards.
			QuickStartAction result = qs.Action ;
			qs.Dispose() ;
			this.Focus() ;
			if (result == QuickStartAction.NewCriteria)
			{
				newCriteria() ;
			}
			else if (result == QuickStartAction.NewCriteriaWizard)
			{
				this.showNewCriteriaWizardDialog() ;
			}
			else if (result == QuickStartAction.ExitRandomRat)
			{
				// Closing goes through Form1_Closing, which can still cancel if the user chooses
				// Cancel at the save prompt.
				Close() ;
				return ;
			}

		}


		private void butTest_Click(object sender, System.EventArgs e)
		{
		}


		private void butGenSample_Click(object sender, System.EventArgs e)
		{
			// The button text acts as its state: "Generate Sample" starts a run and "Abort" stops
			// it.
			if ( ( ((Button)sender).Text == "Generate Sample" ) )
			{
				// No second run starts while the worker is alive.
				if ( ( workerThread == null ) || (!workerThread.IsAlive ) )
				{

					if( this.isInputValid() )
					{
						this.richTextStats.Clear() ;

						workerThread = new Thread(new ThreadStart(this.genSampleList)) ;
						workerThread.Start() ;
						// On its first tick the timer switches the button to "Abort" if the worker
						// is still running.
						timer1.Enabled = true ;
					}
				}
				
			}
			else if ( ( ((Button)sender).Text == "Abort" ) )
			{
				// When the thread has already finished, nothing is aborted and only the console
				// gets a line.
				if ( workerThread.IsAlive )
					workerThread.Abort() ;
				else
					Console.WriteLine("Something is wrong") ;

                ((Button)sender).Text = "Generate Sample" ;
				this.statusBar1.Panels[0].Text = "  process aborted" ;

				this.statusBar1.Panels[1].Text = "" ;
				this.statusBar1.Panels[2].Text = "" ;
			}
		}

		/// <summary>
		/// Do the work GenSampleList before the worker thread runs.
		/// </summary>
		private void preGenSampleUIWork()
		{
			// Runs on the UI thread, called by the worker through Invoke, so it may touch
			// controls.
			this.statusBar1.Panels[2].Text = "" ;
			this.textBox1.Text = "0" ;
			this.textBox2.Text = "0" ;
			this.textBox3.Text = "0" ;
			this.textBox4.Text = "0" ;
			this.txtTimeTaken.Text = "" ;
			this.textBox5.Text = "" ;
			this.textBox6.Text = "" ;
			
			// Start time for the elapsed time shown in postGenSampleUIWork.
			lastGenSampleList_startTime = DateTime.Now ;
			lastSetArgs = getUserInputtedArguments() ;		// refer to this instance is inside a worker thread
			// The criteria is kept too, with a copy of its rule list, for saving the sample.
			lastSampleFormState = getFormState() ;
			lastSampleFormState.advancedPatternRules = new ArrayList( lastSampleFormState.advancedPatternRules ) ;
		}

		/// <summary>
		/// Do the work GenSampleList after the worker thread finishes.
		/// </summary>
		private void postGenSampleUIWork()
		{
			// Runs on the UI thread after GetValidList returns.
			string[] thisSet = this.lastGenSampleList_rndSet ;
			this.timer1.Enabled = false ;
			this.butGenSample.Text = "Generate Sample" ;

			// special case > filling in the listbox is so slow we have to put up a status text
			if (thisSet.Length >= 10000)
			{
				this.statusBar1.Panels[0].Text = "  filling listbox . . ." ;
				this.statusBar1.Panels[1].Text = "" ;
			}

			// add set to the list box
			this.listBox1.Items.Clear() ;
			this.listBox1.Items.AddRange( thisSet );

			// show statusBar info
			TimeSpan ts = DateTime.Now - lastGenSampleList_startTime ;
			this.statusBar1.Panels[0].Text = "  time taken" ;
			// The status bar shows seconds rounded to two places, e.g. 3.14159 s shows as "3.14s".
			// txtTimeTaken shows the unrounded value.
			this.statusBar1.Panels[1].Text = "  " + Math.Round(ts.TotalSeconds,2) + "s" ;

			// show details info
			this.txtTimeTaken.Text = ts.TotalSeconds.ToString() ;

			// The loaded sample, its arguments and its criteria are paired here so that copy, save
			// and print later describe the list that is actually shown.
			this.setArgsForLastGeneratedSample = this.lastSetArgs ;
			this.formStateForLastGeneratedSample = this.lastSampleFormState ;
		}

		/// <summary>
		/// Worker thread method.
		/// </summary>
		private void genSampleList()
		{
			// do the UI work before the processing
			this.Invoke( new UIWork( preGenSampleUIWork ) ) ;
			
			// Invoke blocks until the UI work is done, so lastSetArgs is set before this call
			// reads it.
			this.lastGenSampleList_rndSet = rndSetGen.GetValidList( this.lastSetArgs ) ;

			// do the UI work after the processing.
			this.Invoke( new UIWork( postGenSampleUIWork ) ) ;

		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// A one-shot check: the timer disables itself after its first tick.
			if( this.workerThread.IsAlive ) 
			{
            	this.butGenSample.Text = "Abort" ;
			}

			((System.Windows.Forms.Timer)sender).Enabled = false ;
		}



		/// <summary>
		/// Signature used to re-invoke the progress handlers on the UI thread.
		/// </summary>
		private delegate void ProgressHandler( object sender, ProgressEventArgs e  ) ;
		
		/// <summary>
		/// Handler to update the process details.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void progressHandler2( object sender, ProgressEventArgs e )
		{
			// for putting up information in the details panel
			if (this.InvokeRequired)
			{
				// Events arrive on the worker thread. The call is repeated on the UI thread
				// through Invoke, and the controls are touched only in the else branch.
				ProgressHandler p = new ProgressHandler(this.progressHandler2) ;
				this.Invoke( p, new object[] {sender, e} ) ;
			}
			else
			{
				// when we sensed that we're entering cleanup, we clear the richtext box
				if ( ( e.CurProcess == Process.CleanUp ) && ( e.WorkCompleted == 0 ) )
				{
					this.richTextStats.Clear() ;
				}

				// keep track of the process
				if ( ( this.curProcess != e.CurProcess ) && ( ( e.CurProcess == Process.SuccessionSwapping ) || ( e.CurProcess == Process.PatternSwapping ) ) )
				{
					this.curProcess = e.CurProcess ;
				}

				// at some point during a clean up, we print out all the swaps we made
				if ( ( e.CurProcess == Process.CleanUp ) && ( e.WorkCompleted != 0 ) )
				{
					// One log entry per loop, e.g. "Succession 12 FE(3, 0)" followed by "Pattern 5
					// FE(0, 2)". All six counters then restart at zero.
					StringBuilder Stats = new StringBuilder( ) ;
					Stats.Append("Succession\t" + this.curSuccessionSwappingCnt.ToString()) ;
					Stats.Append("  FE(" + this.groupingViolation_SUC.ToString() + ", " 
						+ this.setTypeViolation_SUC.ToString() + ")\n") ;
					Stats.Append("Pattern\t\t" + this.curPatternSwappingCnt.ToString() ) ;
					Stats.Append("  FE(" + this.groupingViolation_PAT.ToString() + ", " 
						+ this.setTypeViolation_PAT.ToString() + ") \n") ;
					
					this.richTextStats.AppendText(Stats.ToString()) ;

					this.curSuccessionSwappingCnt = 0 ;
					this.groupingViolation_SUC = 0;
					this.setTypeViolation_SUC = 0 ;
					this.curPatternSwappingCnt = 0 ;
					this.groupingViolation_PAT = 0 ;
					this.setTypeViolation_PAT = 0 ;
				}

				// Stores the latest count for the phase. Exhausted counts go to the SUC or PAT
				// field depending on curProcess.
				if ( e.CurProcess == Process.CleanUp )
					this.totalLoops = e.WorkCompleted ;
				else if ( e.CurProcess == Process.SuccessionSwapping )
					this.curSuccessionSwappingCnt = e.WorkCompleted ;
				else if ( e.CurProcess == Process.PatternSwapping )
					this.curPatternSwappingCnt = e.WorkCompleted ;
				else if ( e.CurProcess == Process.ViolationGroupingIndexesExhausted )
				{
					if ( this.curProcess == Process.SuccessionSwapping )
						this.groupingViolation_SUC = e.WorkCompleted ;
					else if ( this.curProcess == Process.PatternSwapping )
						this.groupingViolation_PAT = e.WorkCompleted ;
				}
				else if ( e.CurProcess == Process.SetTypeIndexesExhausted )
				{
					if ( this.curProcess == Process.SuccessionSwapping )
						this.setTypeViolation_SUC = e.WorkCompleted ;
					else if ( this.curProcess == Process.PatternSwapping )
						this.setTypeViolation_PAT = e.WorkCompleted ;
				}

			}
		}

		/// <summary>
		/// Handler to update the status bar panel and some bottom level textboxes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void progressHandler( object sender, ProgressEventArgs e 	)
		{
            // for putting up information in the status bar and stuff
			if (this.InvokeRequired)
			{
				// Same UI-thread re-invoke as in progressHandler2.
				ProgressHandler p = new ProgressHandler(progressHandler) ;
				this.Invoke( p, new object[] {sender, e} ) ;
			}
			else
			{
				
				if ( ( e.CurProcess == Process.CleanUp ) ) 	
				{
					this.textBox1.Text = e.WorkCompleted.ToString() ;
					
					// The cleanup count reaches the third status panel only above 5.
					if (e.WorkCompleted > 5)
					{
						this.statusBar1.Panels[2].Text = "  " + e.WorkCompleted.ToString() ;
					}
					
				}
				// synch text boxes with statusbar for pattern swapping
				else if ( ( e.CurProcess == Process.PatternSwapping ) || ( e.CurProcess == Process.PatternCorrection ) ) 	
				{
                    this.textBox3.Text = e.WorkCompleted.ToString() ;
					
					// The status bar changes only after more than 30 units of work, so short
					// phases leave it alone.
					if (e.WorkCompleted > 30)
					{
						string text = "";


						if ( e.CurProcess == Process.PatternSwapping )
							text = "  pattern swap";
						else if ( e.CurProcess == Process.PatternCorrection )
							text = "  pattern correction";

						this.setStatusBarText(text, e.WorkCompleted.ToString()) ;
					}
					
				}
			    // synch text box for raw set generation
				else if ( ( e.CurProcess == Process.SetGeneration ) )
				{
					
					// 500000 too slow, so we update less often.
					if ( ( ( e.SetArgs.Slots >= 20000 ) && ( e.WorkCompleted % 100 == 0 ) )  
						|| ( ( e.SetArgs.Slots >= 500000 ) && ( e.WorkCompleted % 5 == 0 ) ) )
					{

						this.textBox4.Text = e.WorkCompleted.ToString() ;

						// The status text shows progress as "done / Slots", e.g. "  300 / 60000".
						if ( e.WorkCompleted > 30 || ( e.SetArgs.Slots >= 50000 ) )
						{
						
							string gettingRawSetText = "  generating raw set" ;

							if ( this.statusBar1.Panels[0].Text != gettingRawSetText )
							{
								this.statusBar1.Panels[0].Text = gettingRawSetText ;
							}

							this.statusBar1.Panels[1].Text = "  " + e.WorkCompleted.ToString()
								+ " / " + e.SetArgs.Slots.ToString() ;

						}
					}
				}
				
				// synch text boxes with statusbar for SwapSucList
				else if ( ( e.CurProcess == Process.SuccessionSwapping ) 
					|| ( e.CurProcess == Process.SuccessionCorrection ) ) 	
				{
					this.textBox2.Text = e.WorkCompleted.ToString() ;

					// we only keep track of the swaps when there was some work being done with it
					if ( e.WorkCompleted > 30 )
					{
						string text = "" ;
						
						if ( e.CurProcess == Process.SuccessionSwapping )
							text = "  succession swap";
						else if ( e.CurProcess == Process.SuccessionCorrection )
							text = "  succession correction";

						this.setStatusBarText(text, e.WorkCompleted.ToString()) ;
						
						
					}
		
				}
			}
		}

		/// <summary>
		/// Textbox indexesExhausted handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void indexesExhaustedHandler( object sender, ProgressEventArgs e )
		{
			// raised on the worker thread, so the controls are reached on the UI thread
			if (this.InvokeRequired)
			{
				// The method returns after the re-invoke so the rest runs only on the UI thread.
				this.Invoke( new ProgressHandler(this.indexesExhaustedHandler), new object[] {sender, e} ) ;
				return ;
			}
			if ( e.CurProcess == Process.ViolationGroupingIndexesExhausted ) 	
			{
				this.textBox5.Text = e.WorkCompleted.ToString() ;
			} else if ( e.CurProcess == Process.SetTypeIndexesExhausted ) 	
			{
				this.textBox6.Text = e.WorkCompleted.ToString() ;
			}

			// show the following text
			if ( ( e.WorkCompleted > 30 ) 
				&& ((this.statusBar1.Panels[0].Text != "  Generating set . . .") 
				&& !this.getUserInputtedArguments().forceEqualTypes ))
			{
				this.statusBar1.Panels[0].Text = "  Generating set . . ." ;

				// empty the count
				this.statusBar1.Panels[1].Text = "" ;

			}

		}

		/// <summary>
		/// Reset all the TextBoxes on the details panel.
		/// </summary>
		private void clearDetails()
		{
			// Empties every detail box and the statistics log.
			richTextStats.Clear() ;
			textBox1.Text = "" ;
			textBox2.Text = "" ;
			textBox3.Text = "" ;
			textBox4.Text = "" ;
			textBox5.Text = "" ;
			textBox6.Text = "" ;
			txtTimeTaken.Text = "" ;
		}

		
		private void setStatusBarText( string processText, string workCompleated )
		{
			// Panel 0 is written only when its text differs. Panel 1 is always updated with the
			// count.
			if ( this.statusBar1.Panels[0].Text != processText )
			{
				this.statusBar1.Panels[0].Text = processText ;
			}
	
			this.statusBar1.Panels[1].Text = "  " + workCompleated ;

		}

		private void setStatusBarReadyState()
		{
			this.statusBar1.Panels[0].Text = "  Ready" ;
			this.statusBar1.Panels[1].Text = "" ;
			this.statusBar1.Panels[2].Text = "" ;
		}

#endregion

#region Print

		private void showPrintDiolog( bool printPreview )
		{
					
			// Nothing is printed unless both controls validate.
			if (this.isInputValid())
			{
				SetArguments argsForSetToPrint = this.getUserInputtedArguments() ;
				int printOptionGuess = this.getPrintOptionsGuess() ;

				PrintSets printSets ;
				
				// The sets text comes from the store when the criteria is saved, otherwise from
				// the local field.
				if (this.criteriaHasBeenSaved)
				{
					printSets = 
						new PrintSets( argsForSetToPrint, printPreview, 
						this.dataManager.GetSets( this.curCriteriaID ), printOptionGuess, 
						this.listBox1, this.setArgsForLastGeneratedSample,
						this.lastRndSetGenerated, this.setArgsForLastGeneratedSet ) ;
				}
				else
				{
					printSets = 
						new PrintSets( argsForSetToPrint, printPreview, sets, 
						printOptionGuess, 
						this.listBox1, this.setArgsForLastGeneratedSample,
						this.lastRndSetGenerated, this.setArgsForLastGeneratedSet ) ;	

				}
				printSets.ShowDialog() ;
				if ( printSets.DialogResult == DialogResult.OK )
				{
					// Sets text returned by the dialog is kept in the snapshot and in the same
					// store that getFormState reads.
					if ( printSets.Sets != "" )
					{
						this.curFormState.Sets = printSets.Sets ;
						if (this.criteriaHasBeenSaved)
							this.dataManager.SaveSets( this.curCriteriaID, printSets.Sets ) ;
						else
							sets = printSets.Sets ;
					}

					// Sets generated inside the print dialog become the current sets, paired with
					// the arguments used to print them.
					if ( printSets.RndSetsGenerated != null )
					{
						this.lastRndSetGenerated = printSets.RndSetsGenerated ;
						setArgsForLastGeneratedSet = argsForSetToPrint ;
					}
				}
			
				printSets.Dispose() ;
			}
		
		
		}

		/// <summary>
		/// Returns 2 when the last generated sets were made from arguments whose ToString() equals
		/// the current inputs, otherwise 3.
		/// </summary>
		public int getPrintOptionsGuess()
		{
			SetArguments args = getUserInputtedArguments() ;

			// The & evaluates both null checks. ToString() is called only after both pass.
			if ( (this.lastRndSetGenerated != null) 
				& (this.setArgsForLastGeneratedSet != null ) )
				if (args.ToString() == this.setArgsForLastGeneratedSet.ToString() )
					return 2 ;

			return 3 ;
		}

#endregion

		private void menFile_Exit_Click(object sender, System.EventArgs e)
		{
			this.Close() ;
		}

		private void menFile_PrintPreview_Click(object sender, System.EventArgs e)
		{
			this.showPrintDiolog( true ) ;
		}

		private void menFile_Print_Click(object sender, System.EventArgs e)
		{
			this.showPrintDiolog( false ) ;
		}

		private void menHelp_About_Click(object sender, System.EventArgs e)
		{
			AboutBox ab = new AboutBox() ;
			ab.ShowDialog( this ) ;
			ab.Dispose() ;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// initial form size
			this.FormBorderStyle = FormBorderStyle.FixedSingle ;
			// Starts collapsed, with the details panel out of view.
			this.Width = Form1.formWidth ;
			this.Height = Form1.formHeight ;
			

			// Startup depends on the stored setting: Blank starts a new criteria, and Specified
			// loads the named criteria if it still exists.
			if( ApplicationSettings.StartupCriteria == StartupCriteriaType.Blank )
			{
				this.newCriteria( ) ;
			}
			else if( ApplicationSettings.StartupCriteria == StartupCriteriaType.Specified )
			{
				string specified = ApplicationSettings.SpecifiedCriteria ;
				if( this.dataManager.CriteriaExists( specified ) )
				{
					// Same steps as loadCriteria, without the selector dialog or the save prompt.
					this.curCriteriaID = specified ;
					this.optionsControl1.ClearErrors() ;
					this.typeControl1.ClearErrors() ;
					this.clearAndReadyForm( ) ;

					this.formStateForCleanCriteria = dataManager.GetCriteriaFormState( curCriteriaID ) ;
					optionsControl1.LoadSettings( formStateForCleanCriteria ) ;
					typeControl1.LoadTypes( formStateForCleanCriteria ) ;
					this.criteriaHasBeenSaved = true ;

					this.setCleanState() ;
				}
				else
				{
					// reset
					ApplicationSettings.StartupCriteria = StartupCriteriaType.Blank ;
					ApplicationSettings.SpecifiedCriteria = "" ;

					// blank default
					this.newCriteria( ) ;
				}
			}


		}

		private bool isCriteriaDataLoaded( )
		{
			// Shows a message and returns false until the data manager reports the data as loaded.
			if ( !dataManager.CriteriaDataLoaded )
			{
				MessageBox.Show( this, "Criteria data is still being loaded.\nPlease wait a moment and then try again.") ;	
				return false ;
			}
			else
				return true ;

		}

		private void menView_Details_Click(object sender, System.EventArgs e)
		{
			((MenuItem)sender).Checked = !((MenuItem)sender).Checked ;

			// Toggles the check mark and widens the form to show the Details group box, or narrows
			// it to hide it.
			if (((MenuItem)sender).Checked)
			{
				this.Width = Form1.formWidthExpanded ;
			}
			else
			{
				this.Width = Form1.formWidth ;
			}
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Criteria data is written to disk only when closing is allowed; Cancel at the prompt
			// keeps the form open.
			if( this.canProceedWith_NewLoadClose() )
			{
				this.dataManager.WriteOutCriteriaData( ) ;
			}
			else
			{
				e.Cancel = true ;
			}

			// The worker threads are aborted only when the close goes ahead.
			if ( !e.Cancel && ( workerThread != null ) && ( workerThread.IsAlive ) )
			{
                workerThread.Abort( ) ;
			}
			if ( !e.Cancel && ( workerThread2 != null ) && ( workerThread2.IsAlive ) )
			{
                workerThread2.Abort( ) ;
			}

		}

		/// <summary>
		/// Writes every item on its own line, with an empty line after each set; an existing file
		/// is overwritten.
		/// </summary>
		public void WriteSetsAsText( SetArguments setArgs, ArrayList rndSets, string path )
		{
			StreamWriter writer = null ;
			try
			{
				// Create an instance of StreamWriter 
				writer = new StreamWriter( path, false ) ;
			
				foreach( string[] randomRatSet in rndSets )
				{
					foreach( string set in randomRatSet )
					{
						writer.WriteLine( set ) ;
					}
					writer.WriteLine("") ;
				}
			
				// close the file
				writer.Close() ;
			}
			catch( Exception e)
			{
				// The writer is closed before the exception is rethrown.
				if ( writer != null )
					writer.Close() ;
				throw(e) ;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Running workers are aborted before the components are disposed.
				if ( ( this.workerThread != null ) && ( this.workerThread.IsAlive ) )
					this.workerThread.Abort() ;
				if ( ( this.workerThread2 != null ) && ( this.workerThread2.IsAlive ) )
					this.workerThread2.Abort() ;
				if ( this.viewSummary != null )
					this.viewSummary.Dispose() ;
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.butGenSample = new System.Windows.Forms.Button();
			this.butTest = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menFile = new System.Windows.Forms.MenuItem();
			this.menFile_SetCriteriaWizard = new System.Windows.Forms.MenuItem();
			this.menFile_Criteria = new System.Windows.Forms.MenuItem();
			this.menFile_Criteria_New = new System.Windows.Forms.MenuItem();
			this.menFile_Criteria_Load = new System.Windows.Forms.MenuItem();
			this.menFile_Criteria_Save = new System.Windows.Forms.MenuItem();
			this.menFile_Criteria_SaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menFile_Rename = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menFile_Generate = new System.Windows.Forms.MenuItem();
			this.menFile_CurSets = new System.Windows.Forms.MenuItem();
			this.menFile_CurSets_SaveAs = new System.Windows.Forms.MenuItem();
			this.menFile_CurSets_CopyToClip = new System.Windows.Forms.MenuItem();
			this.menFile_CurSample = new System.Windows.Forms.MenuItem();
			this.menFile_CurSample_SaveAs = new System.Windows.Forms.MenuItem();
			this.menFile_CurSample_CopyToClip = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menFile_PrintPreview = new System.Windows.Forms.MenuItem();
			this.menFile_Print = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menFile_Exit = new System.Windows.Forms.MenuItem();
			this.menView = new System.Windows.Forms.MenuItem();
			this.menView_QuickStart = new System.Windows.Forms.MenuItem();
			this.menView_SetsViewer = new System.Windows.Forms.MenuItem();
			this.menView_Summary = new System.Windows.Forms.MenuItem();
			this.menView_Details = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menView_Options = new System.Windows.Forms.MenuItem();
			this.menHelp = new System.Windows.Forms.MenuItem();
			this.menHelp_About = new System.Windows.Forms.MenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.txtTimeTaken = new System.Windows.Forms.TextBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.richTextStats = new System.Windows.Forms.RichTextBox();
			this.Detailes = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.optionsControl1 = new RandomRat.OptionsControl();
			this.typeControl1 = new RandomRat.TypeControl();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.Detailes.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 12);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(120, 316);
			this.listBox1.TabIndex = 13;
			this.listBox1.TabStop = false;
			// 
			// butGenSample
			// 
			this.butGenSample.Location = new System.Drawing.Point(8, 336);
			this.butGenSample.Name = "butGenSample";
			this.butGenSample.Size = new System.Drawing.Size(120, 23);
			this.butGenSample.TabIndex = 2;
			this.butGenSample.Text = "Generate Sample";
			this.butGenSample.Click += new System.EventHandler(this.butGenSample_Click);
			// 
			// butTest
			// 
			this.butTest.Enabled = false;
			this.butTest.Location = new System.Drawing.Point(172, 272);
			this.butTest.Name = "butTest";
			this.butTest.Size = new System.Drawing.Size(48, 23);
			this.butTest.TabIndex = 14;
			this.butTest.TabStop = false;
			this.butTest.Text = "Test";
			this.butTest.Click += new System.EventHandler(this.butTest_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menFile,
																					  this.menView,
																					  this.menHelp});
			// 
			// menFile
			// 
			this.menFile.Index = 0;
			this.menFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menFile_SetCriteriaWizard,
																					this.menFile_Criteria,
																					this.menuItem4,
																					this.menFile_Generate,
																					this.menFile_CurSets,
																					this.menFile_CurSample,
																					this.menuItem18,
																					this.menFile_PrintPreview,
																					this.menFile_Print,
																					this.menuItem1,
																					this.menFile_Exit});
			this.menFile.Text = "&File";
			this.menFile.Popup += new System.EventHandler(this.menFile_Popup);
			// 
			// menFile_SetCriteriaWizard
			// 
			this.menFile_SetCriteriaWizard.Index = 0;
			this.menFile_SetCriteriaWizard.Text = "New Criteria &Wizard";
			this.menFile_SetCriteriaWizard.Click += new System.EventHandler(this.menFile_SetCriteriaWizard_Click);
			// 
			// menFile_Criteria
			// 
			this.menFile_Criteria.Index = 1;
			this.menFile_Criteria.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menFile_Criteria_New,
																							 this.menFile_Criteria_Load,
																							 this.menFile_Criteria_Save,
																							 this.menFile_Criteria_SaveAs,
																							 this.menuItem9,
																							 this.menFile_Rename});
			this.menFile_Criteria.Text = "&Criteria";
			this.menFile_Criteria.Popup += new System.EventHandler(this.menFile_Criteria_Popup);
			// 
			// menFile_Criteria_New
			// 
			this.menFile_Criteria_New.Index = 0;
			this.menFile_Criteria_New.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menFile_Criteria_New.Text = "&New";
			this.menFile_Criteria_New.Click += new System.EventHandler(this.menFile_Criteria_New_Click);
			// 
			// menFile_Criteria_Load
			// 
			this.menFile_Criteria_Load.Index = 1;
			this.menFile_Criteria_Load.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.menFile_Criteria_Load.Text = "&Load";
			this.menFile_Criteria_Load.Click += new System.EventHandler(this.menFile_Criteria_Load_Click);
			// 
			// menFile_Criteria_Save
			// 
			this.menFile_Criteria_Save.Index = 2;
			this.menFile_Criteria_Save.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menFile_Criteria_Save.Text = "&Save";
			this.menFile_Criteria_Save.Click += new System.EventHandler(this.menFile_Criteria_Save_Click);
			// 
			// menFile_Criteria_SaveAs
			// 
			this.menFile_Criteria_SaveAs.Index = 3;
			this.menFile_Criteria_SaveAs.Text = "Save &As...";
			this.menFile_Criteria_SaveAs.Click += new System.EventHandler(this.menFile_Criteria_SaveAs_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 4;
			this.menuItem9.Text = "-";
			// 
			// menFile_Rename
			// 
			this.menFile_Rename.Index = 5;
			this.menFile_Rename.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.menFile_Rename.Text = "&Rename";
			this.menFile_Rename.Click += new System.EventHandler(this.menFile_Rename_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menFile_Generate
			// 
			this.menFile_Generate.Index = 3;
			this.menFile_Generate.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.menFile_Generate.Text = "Generate...";
			this.menFile_Generate.Click += new System.EventHandler(this.menFile_Generate_Click);
			// 
			// menFile_CurSets
			// 
			this.menFile_CurSets.Index = 4;
			this.menFile_CurSets.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menFile_CurSets_SaveAs,
																							this.menFile_CurSets_CopyToClip});
			this.menFile_CurSets.Text = "Current Sets";
			// 
			// menFile_CurSets_SaveAs
			// 
			this.menFile_CurSets_SaveAs.Index = 0;
			this.menFile_CurSets_SaveAs.Text = "Save As...";
			this.menFile_CurSets_SaveAs.Click += new System.EventHandler(this.menFile_CurSets_SaveAs_Click);
			// 
			// menFile_CurSets_CopyToClip
			// 
			this.menFile_CurSets_CopyToClip.Index = 1;
			this.menFile_CurSets_CopyToClip.Text = "Copy To Clipboard";
			this.menFile_CurSets_CopyToClip.Click += new System.EventHandler(this.menFile_CurSets_CopyToClip_Click);
			// 
			// menFile_CurSample
			// 
			this.menFile_CurSample.Index = 5;
			this.menFile_CurSample.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menFile_CurSample_SaveAs,
																							  this.menFile_CurSample_CopyToClip});
			this.menFile_CurSample.Text = "Current Sample";
			// 
			// menFile_CurSample_SaveAs
			// 
			this.menFile_CurSample_SaveAs.Index = 0;
			this.menFile_CurSample_SaveAs.Text = "Save As...";
			this.menFile_CurSample_SaveAs.Click += new System.EventHandler(this.menFile_CurSample_SaveAs_Click);
			// 
			// menFile_CurSample_CopyToClip
			// 
			this.menFile_CurSample_CopyToClip.Index = 1;
			this.menFile_CurSample_CopyToClip.Text = "Copy To Clipboard";
			this.menFile_CurSample_CopyToClip.Click += new System.EventHandler(this.menFile_CurSample_CopyToClip_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 6;
			this.menuItem18.Text = "-";
			// 
			// menFile_PrintPreview
			// 
			this.menFile_PrintPreview.Index = 7;
			this.menFile_PrintPreview.Text = "Print Pre&view";
			this.menFile_PrintPreview.Click += new System.EventHandler(this.menFile_PrintPreview_Click);
			// 
			// menFile_Print
			// 
			this.menFile_Print.Index = 8;
			this.menFile_Print.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menFile_Print.Text = "&Print...";
			this.menFile_Print.Click += new System.EventHandler(this.menFile_Print_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 9;
			this.menuItem1.Text = "-";
			// 
			// menFile_Exit
			// 
			this.menFile_Exit.Index = 10;
			this.menFile_Exit.Text = "E&xit";
			this.menFile_Exit.Click += new System.EventHandler(this.menFile_Exit_Click);
			// 
			// menView
			// 
			this.menView.Index = 1;
			this.menView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menView_QuickStart,
																					this.menView_SetsViewer,
																					this.menView_Summary,
																					this.menView_Details,
																					this.menuItem6,
																					this.menView_Options});
			this.menView.Text = "&View";
			this.menView.Popup += new System.EventHandler(this.menView_Popup);
			// 
			// menView_QuickStart
			// 
			this.menView_QuickStart.Index = 0;
			this.menView_QuickStart.Text = "&Quick Start";
			this.menView_QuickStart.Click += new System.EventHandler(this.menView_QuickStart_Click);
			// 
			// menView_SetsViewer
			// 
			this.menView_SetsViewer.Index = 1;
			this.menView_SetsViewer.Text = "Sets &Viewer";
			this.menView_SetsViewer.Click += new System.EventHandler(this.menView_SetsViewer_Click);
			// 
			// menView_Summary
			// 
			this.menView_Summary.Index = 2;
			this.menView_Summary.Text = "&Summary";
			this.menView_Summary.Click += new System.EventHandler(this.menView_Summary_Click);
			// 
			// menView_Details
			// 
			this.menView_Details.Index = 3;
			this.menView_Details.Text = "&Details";
			this.menView_Details.Click += new System.EventHandler(this.menView_Details_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// menView_Options
			// 
			this.menView_Options.Index = 5;
			this.menView_Options.Text = "S&ettings...";
			this.menView_Options.Click += new System.EventHandler(this.menView_Options_Click);
			// 
			// menHelp
			// 
			this.menHelp.Index = 2;
			this.menHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menHelp_About});
			this.menHelp.Text = "&Help";
			// 
			// menHelp_About
			// 
			this.menHelp_About.Index = 0;
			this.menHelp_About.Text = "&About RandomRat...";
			this.menHelp_About.Click += new System.EventHandler(this.menHelp_About_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(172, 297);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(48, 20);
			this.textBox1.TabIndex = 24;
			this.textBox1.TabStop = false;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(172, 224);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(48, 20);
			this.textBox2.TabIndex = 26;
			this.textBox2.TabStop = false;
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(172, 248);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(48, 20);
			this.textBox3.TabIndex = 27;
			this.textBox3.TabStop = false;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(172, 192);
			this.textBox4.Name = "textBox4";
			this.textBox4.ReadOnly = true;
			this.textBox4.Size = new System.Drawing.Size(48, 20);
			this.textBox4.TabIndex = 28;
			this.textBox4.TabStop = false;
			// 
			// txtTimeTaken
			// 
			this.txtTimeTaken.Location = new System.Drawing.Point(172, 321);
			this.txtTimeTaken.Name = "txtTimeTaken";
			this.txtTimeTaken.ReadOnly = true;
			this.txtTimeTaken.Size = new System.Drawing.Size(48, 20);
			this.txtTimeTaken.TabIndex = 29;
			this.txtTimeTaken.TabStop = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusBar1.Location = new System.Drawing.Point(0, 364);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2,
																						  this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(400, 19);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 30;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Text = "  Ready";
			this.statusBarPanel1.Width = 130;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Width = 130;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel3.Name = "statusBarPanel3";
			this.statusBarPanel3.Width = 700;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(41, 273);
			this.textBox5.Name = "textBox5";
			this.textBox5.ReadOnly = true;
			this.textBox5.Size = new System.Drawing.Size(47, 20);
			this.textBox5.TabIndex = 32;
			this.textBox5.TabStop = false;
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(120, 273);
			this.textBox6.Name = "textBox6";
			this.textBox6.ReadOnly = true;
			this.textBox6.Size = new System.Drawing.Size(48, 20);
			this.textBox6.TabIndex = 33;
			this.textBox6.TabStop = false;
			// 
			// richTextStats
			// 
			this.richTextStats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextStats.Location = new System.Drawing.Point(14, 22);
			this.richTextStats.Name = "richTextStats";
			this.richTextStats.ReadOnly = true;
			this.richTextStats.Size = new System.Drawing.Size(207, 152);
			this.richTextStats.TabIndex = 36;
			this.richTextStats.TabStop = false;
			this.richTextStats.Text = "";
			this.richTextStats.WordWrap = false;
			// 
			// Detailes
			// 
			this.Detailes.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.textBox6,
																				   this.label9,
																				   this.textBox5,
																				   this.label8,
																				   this.label7,
																				   this.label6,
																				   this.label5,
																				   this.label4,
																				   this.label3,
																				   this.textBox1,
																				   this.textBox4,
																				   this.butTest,
																				   this.textBox2,
																				   this.textBox3,
																				   this.txtTimeTaken,
																				   this.richTextStats});
			this.Detailes.Location = new System.Drawing.Point(401, 8);
			this.Detailes.Name = "Detailes";
			this.Detailes.Size = new System.Drawing.Size(235, 352);
			this.Detailes.TabIndex = 39;
			this.Detailes.TabStop = false;
			this.Detailes.Text = "Details";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(94, 277);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 43;
			this.label9.Text = "FE2:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(14, 277);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 42;
			this.label8.Text = "FE1:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(14, 325);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.TabIndex = 41;
			this.label7.Text = "Time:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(14, 228);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 16);
			this.label6.TabIndex = 40;
			this.label6.Text = "Succession:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 196);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(106, 16);
			this.label5.TabIndex = 39;
			this.label5.Text = "Raw set generation:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 252);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 38;
			this.label4.Text = "Pattern:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 301);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 37;
			this.label3.Text = "Clean up loop:";
			// 
			// optionsControl1
			// 
			this.optionsControl1.Location = new System.Drawing.Point(136, 8);
			this.optionsControl1.Name = "optionsControl1";
			this.optionsControl1.Size = new System.Drawing.Size(256, 160);
			this.optionsControl1.TabIndex = 0;
			// 
			// typeControl1
			// 
			this.typeControl1.Location = new System.Drawing.Point(136, 176);
			this.typeControl1.Name = "typeControl1";
			this.typeControl1.Size = new System.Drawing.Size(256, 184);
			this.typeControl1.TabIndex = 1;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 383);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.optionsControl1,
																		  this.typeControl1,
																		  this.Detailes,
																		  this.statusBar1,
																		  this.butGenSample,
																		  this.listBox1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RandomRat v0.x";
			this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.Detailes.ResumeLayout(false);
			this.Detailes.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this thread, which is marked STA.
			Application.Run(new Form1());
		}

#region HelperMethods

		private SetArguments getUserInputtedArguments()
		{
			 
			// Each control fills its own part of the arguments through ref.
			SetArguments args = new SetArguments() ;

			this.optionsControl1.FillSetArguments( ref args ) ;
			this.typeControl1.FillSetArguments( ref args ) ;

			return args ;
		}

		private bool isInputValid( )
		{
			// Both checks run before either result is used, so each control validates every time,
			// even when the first check fails.
			bool validity0 = this.optionsControl1.IsInputValid( true, this.typeControl1.TypeCount ) ;
			bool validity1 = this.typeControl1.IsInputValid( true ) ;
			
			if ( !validity0 )
				return false ;
			return validity1 ;

		}


#endregion

		private void Form1_Activated(object sender, System.EventArgs e)
		{

			// Quick Start appears once, on the first activation, if the setting asks for it.
			if( firstActivation )
			{
				firstActivation = false ;
				if( ApplicationSettings.ShowQuickStart )
				{
					this.showQuickStartDialog();
				}
			}

		}

		private void Form1_Deactivate(object sender, System.EventArgs e)
		{
		
		}

		private void changeHandaler( object sender, System.EventArgs e )
		{
			// Any edit in either control recomputes the snapshot and the dirty flag.
			this.updateCleanStatus() ;
		}

		private void menFile_SetCriteriaWizard_Click(object sender, System.EventArgs e)
		{
			this.showNewCriteriaWizardDialog( ) ;
		}

		private void menFile_Criteria_New_Click(object sender, System.EventArgs e)
		{
			this.newCriteria();
		}

		private void menView_QuickStart_Click(object sender, System.EventArgs e)
		{
			this.showQuickStartDialog() ;
		}

		private void menFile_Rename_Click(object sender, System.EventArgs e)
		{
			this.renameCriteria() ;
		}

		private void menFile_Criteria_Load_Click(object sender, System.EventArgs e)
		{
			this.loadCriteria() ;
		}

		private void menFile_Criteria_Save_Click(object sender, System.EventArgs e)
		{
			this.saveCriteria( false ) ;
		}

		private void menFile_Criteria_SaveAs_Click(object sender, System.EventArgs e)
		{
			this.saveCriteria( true ) ;
		}

		private void menView_Summary_Click(object sender, System.EventArgs e)
		{
			// The Checked state is set by menView_Popup from the window's visibility. Unchecked
			// opens a new summary window; checked closes the current one.
			if ( !menView_Summary.Checked )
			{
				this.viewSummary = new ViewSummary() ;
				viewSummary.SetFormState( curFormState ) ;
				viewSummary.Show() ;
			}
			else
			{
				this.viewSummary.Close() ;
				this.viewSummary.Dispose() ;
			}
		}

		private void menView_Popup(object sender, System.EventArgs e)
		{
			if ( ( this.viewSummary != null )  && ( this.viewSummary.Visible ) )
				this.menView_Summary.Checked = true ;
			else
				this.menView_Summary.Checked = false ;
		}

		private void menView_SetsViewer_Click(object sender, System.EventArgs e)
		{
			SetsViewer sv = new SetsViewer() ;
			sv.ShowDialog() ;
			sv.Dispose() ;
		}

		private void menFile_Criteria_Popup(object sender, System.EventArgs e)
		{
			// Load is disabled when the store holds no criteria rows.
			if ( this.dataManager.CriteriaDataSet.Tables["Criteria"].Rows.Count == 0 )
				this.menFile_Criteria_Load.Enabled = false ;
			else
				this.menFile_Criteria_Load.Enabled = true ;
		}

		private void menView_Options_Click(object sender, System.EventArgs e)
		{
			Settings stt = new Settings( this.dataManager, this ) ;
			stt.ShowDialog() ;
			stt.Dispose() ;
		}

		private void menFile_Popup(object sender, System.EventArgs e)
		{
			// The submenus are enabled only when there are sets or a sample to act on.
			if ( lastRndSetGenerated == null )
				this.menFile_CurSets.Enabled = false ;
			else
				this.menFile_CurSets.Enabled = true ;
			
			if ( this.listBox1.Items.Count == 0 ) 
				this.menFile_CurSample.Enabled = false ;
			else
				this.menFile_CurSample.Enabled = true ;

		}

		private void menFile_Generate_Click(object sender, System.EventArgs e)
		{
			this.generateSetsDialog() ;	
		}

		private void generateSetsDialog()
		{
			// The dialog receives the current snapshot and the form, and runs only when the input
			// validates.
			if(this.isInputValid())
			{
				GenerateSets gs = new GenerateSets(this.curFormState, this) ;

				gs.ShowDialog() ;

				if (gs.GeneratedSets)
				{
					this.lastRndSetGenerated		= gs.RndSets ;
					// The arguments are derived from the same snapshot the dialog used, so the
					// sets and their arguments stay paired.
					this.setArgsForLastGeneratedSet = this.curFormState.ToSetArguments() ;

					if (gs.Sets != "")
					{
						// Same sets-text handling as after printing: it goes to the store once
						// saved, otherwise to the local field.
						this.curFormState.Sets = gs.Sets ;
						if (this.criteriaHasBeenSaved)
							this.dataManager.SaveSets( this.curCriteriaID, gs.Sets ) ;
						else
							sets = gs.Sets ;
					}
				}

				gs.Dispose() ;
			}
		}

	}
}
