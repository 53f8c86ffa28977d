using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using RandomRat.Data;

namespace RandomRat {
	/// <summary>
	/// a RandomRat specific manager for gathering and saving
	/// application data.
	/// </summary>
	public class DataManager {
		/// <summary>
		/// Every table links to Criteria through CriteriaID, so an ID is the only key for a saved
		/// criteria.
		/// </summary>
		public CriteriaDataSet  CriteriaDataSet;
		private bool _criteriaDataLoaded;
		
		/// <summary>
		/// Relations.Add also creates foreign-key constraints, whose default rules cascade.
		/// Removing a Criteria row removes its Types, Patterns and Actions rows, and changing its
		/// CriteriaID updates theirs. CriteriaID becomes unique in Criteria.
		/// </summary>
		public DataManager() {
			CriteriaDataSet = new CriteriaDataSet();
			//add relations for criteria
			CriteriaDataSet.Relations.Add (
				CriteriaDataSet.Criteria.CriteriaIDColumn,
				CriteriaDataSet.Types.CriteriaIDColumn
				);
			CriteriaDataSet.Relations.Add (
				CriteriaDataSet.Criteria.CriteriaIDColumn,
				CriteriaDataSet.Patterns.CriteriaIDColumn
				);
			CriteriaDataSet.Relations.Add (
				CriteriaDataSet.Criteria.CriteriaIDColumn,
				CriteriaDataSet.Actions.CriteriaIDColumn
				);
		}

		public bool CriteriaDataLoaded {
			get { return _criteriaDataLoaded; }
		}

		/// <summary>
		/// Read errors, including a missing file, are only written to the console. The flag below
		/// is set either way, so CriteriaDataLoaded means a read was attempted, not that it
		/// succeeded.
		/// </summary>
		public void ReadInCriteriaData() {
			try {
                CriteriaDataSet.ReadXml ("criteria.xml");
			}
			catch (Exception e) {
				Console.WriteLine(e.ToString());
			}
			this._criteriaDataLoaded = true;
		}

		/// <summary>
		/// A write error is shown to the user; this call never throws.
		/// </summary>
		public void WriteOutCriteriaData() {
			try {
				this.CriteriaDataSet.WriteXml("criteria.xml");
			}
			catch (Exception e) {
				MessageBox.Show("The criteria could not be saved to criteria.xml.\n\n" + e.Message);
			}
		}

		/// <summary>
		/// Replaces any criteria with the same trimmed ID. The old row must go first: CriteriaID is
		/// unique, and the cascading delete also clears its old Types and Patterns rows so they are
		/// not doubled.
		/// </summary>
		public void SaveCriteria(string criteriaID, CriteriaFormState formState) {
			criteriaID = criteriaID.Trim();

			DataTable critTable = this.CriteriaDataSet.Tables["Criteria"];
			DataTable typesTable = this.CriteriaDataSet.Tables["Types"];
			DataTable patternsTable = this.CriteriaDataSet.Tables["Patterns"];

			//kill critieria in the list if it exists
			for (int i=0; i<critTable.Rows.Count; i++) {
				if (((string)critTable.Rows[i]["CriteriaID"]).CompareTo(criteriaID) == 0) {
					critTable.Rows.RemoveAt(i);
					break; // should only be one of these
				}
			}

			//save off the criteria data
			critTable.Rows.Add(new object[] {
								criteriaID,
								formState.Slots,
								formState.Sets,
								formState.SuccessionTol,
								formState.EveryOtherTol,
								formState.checkedSuccessionTol,
								formState.checkedEveryOtherTol,
								formState.checkedPatternRules,
								formState.checkedForceEqualTypes
							});

			//add types to the types table
			foreach (string type in formState.Types)
				typesTable.Rows.Add(new object[] {criteriaID, type});			

			//add all the advanced rules to the rulesTable
			foreach (int[] rule in formState.advancedPatternRules)
				patternsTable.Rows.Add(new object[] {criteriaID, rule[0], rule[1]});

		}

		/// <summary>
		/// Any other criteria already named newCriteriaID is removed first, together with its child
		/// rows, so that the rename cannot break uniqueness. This happens even when oldCriteriaID is
		/// not found.
		/// </summary>
		public void RenameCriteria(string oldCriteriaID, string newCriteriaID) {
			
			DataTable critTable = this.CriteriaDataSet.Tables["Criteria"];
			
			//kill criteria in the list if it exists (unless it is the one being renamed)
			for (int i=0; i<critTable.Rows.Count; i++) {
				if (newCriteriaID.CompareTo(critTable.Rows[i]["CriteriaID"]) == 0 && newCriteriaID.CompareTo(oldCriteriaID) != 0) {
					critTable.Rows.RemoveAt(i);
					break;
				}
			}
			//change criteria name
			for (int i=0; i<critTable.Rows.Count; i++) {
				if (oldCriteriaID.CompareTo(critTable.Rows[i]["CriteriaID"]) == 0) {
					// The cascade carries the new ID to the child rows.
					critTable.Rows[i]["CriteriaID"] = newCriteriaID;
					break;
				}
			}
            // Keeps the startup preference pointing at the same criteria under its new name.
            if (oldCriteriaID.CompareTo(ApplicationSettings.SpecifiedCriteria) == 0) {
                ApplicationSettings.SpecifiedCriteria = newCriteriaID;
		    }
		}

		/// <summary>
		/// Changes only the in-memory row. WriteOutCriteriaData is needed to persist it.
		/// </summary>
		public void SaveSets(string criteriaID, string sets) {
			DataRow row = GetCriteriaRow(criteriaID);
			if (row != null) {
				row["Sets"] = sets;
			}
			else {
				Console.WriteLine("Trying to save sets but couldnt find critieriaID spesified");
			}
		}

		public string GetSets (string criteriaID) {
			DataRow row = GetCriteriaRow(criteriaID);
			if (row != null) {
				return (string) row["Sets"];
			}
			else {
				Console.WriteLine("Trying to save sets but couldnt find critieriaID spesified");
				return null;
			}
		}

		/// <summary>
		/// Returns the first match, or null when no row has that ID.
		/// </summary>
		public DataRow GetCriteriaRow(string criteriaID) {
			//find the criteria in the list
			DataTable critTable = this.CriteriaDataSet.Tables["Criteria"];
			foreach (DataRow row in critTable.Rows)
				if (((string)row["CriteriaID"]).CompareTo(criteriaID) == 0)
					return row;
			return null;
		}

		/// <summary>
		/// Loads the specified criteria data into a CriteriaFormState object
		/// </summary>
		/// <param name="criteriaID">the ID of a criteria</param>
		public CriteriaFormState GetCriteriaFormState(string criteriaID) {
			// When the ID is not found, the scalar fields keep their CriteriaFormState defaults
			// and the types and rules come back empty.
			CriteriaFormState formState = new CriteriaFormState();
			formState.CriteriaID = criteriaID;

			DataTable critTable = this.CriteriaDataSet.Tables["Criteria"];
			DataTable typesTable = this.CriteriaDataSet.Tables["Types"];
			DataTable patternsTable = this.CriteriaDataSet.Tables["Patterns"];

			//find the criteria in the list
			int i;
			for (i=0; i<critTable.Rows.Count; i++) {
				if (((string)critTable.Rows[i]["CriteriaID"]).CompareTo(criteriaID) == 0) {
					formState.Slots					= (string) critTable.Rows[i][1];
					formState.Sets						= (string) critTable.Rows[i][2];
					formState.SuccessionTol				= (string) critTable.Rows[i][3];
					formState.EveryOtherTol				= (string) critTable.Rows[i][4];
					formState.checkedSuccessionTol		= (bool) critTable.Rows[i][5];
					formState.checkedEveryOtherTol		= (bool) critTable.Rows[i][6];
					formState.checkedPatternRules		= (bool) critTable.Rows[i][7];
					formState.checkedForceEqualTypes		= (bool) critTable.Rows[i][8];
					break;
				}
			}

			//read in types data
			ArrayList types = new ArrayList();
			foreach (DataRow row in typesTable.Rows) {
				if (((string)row["CriteriaID"]).CompareTo(criteriaID) == 0) {
					types.Add(row["type"]);
				}
			}
			// Never null. An ID with no types gives an empty array.
			formState.Types = (string[])types.ToArray(typeof(string));

			//read in all the advanced rules
			foreach (DataRow row in patternsTable.Rows) {
				if (((string)row["CriteriaID"]).CompareTo(criteriaID) == 0) {
					//append the specified advanced rule to the form state object
					formState.advancedPatternRules.Add( new int[2] {(int) row["Grouping"], 
												 (int) row["Tolerance"]} );
				}
			}
			return formState;
		}

		/// <summary>
		/// Checks if the specified criteria exists.
		/// </summary>
		/// <param name="criteriaID">the criteriaID to check for existance</param>
		public bool CriteriaExists(string criteriaID) {
			foreach (DataRow row in CriteriaDataSet.Criteria.Rows)
				if (criteriaID.CompareTo(row["CriteriaID"]) == 0)
					return true;
			return false;
		}


		/// <summary>
		/// Writes a self-contained file holding a copy of the criteria plus every set. Each element
		/// of rndSets is a string[]. Returns false when the dialog is cancelled.
		/// </summary>
		public static bool SaveSetsToFile(ArrayList rndSets, CriteriaFormState formState, SetsFileType setsFileType) {

			SaveFileDialog saveFile1 = new SaveFileDialog();
			if (setsFileType == SetsFileType.Sample)
				saveFile1.Filter = "RandomRat sample files (*.samp)|*.samp";
			else if (setsFileType == SetsFileType.Multiple)
				saveFile1.Filter = "RandomRat sets files (*.sets)|*.sets";
			else if (setsFileType == SetsFileType.MultipleOrSample)
				saveFile1.Filter = "RandomRat sets files (*.sets)|*.sets|RandomRat sample files (*.samp)|*.samp";
			// FilterIndex is 1-based, so for MultipleOrSample ".sets" is offered first.
			saveFile1.FilterIndex = 1;
			saveFile1.RestoreDirectory = true;

			if(saveFile1.ShowDialog() == DialogResult.OK) {
				RndSetsDataSet rndSetsDataSet = new RndSetsDataSet();
				DataTable criteria = rndSetsDataSet.Tables["Criteria"];
				DataTable types = rndSetsDataSet.Tables["Types"];
				DataTable patterns = rndSetsDataSet.Tables["Patterns"];

				criteria.Rows.Add(new object[] {
					formState.CriteriaID,
					formState.Slots,
					formState.Sets,
					formState.SuccessionTol,
					formState.EveryOtherTol,
					formState.checkedSuccessionTol,
					formState.checkedEveryOtherTol,
					formState.checkedPatternRules,
					formState.checkedForceEqualTypes});

				//add types to the types table
				foreach (string type in formState.Types)
					types.Rows.Add(new object[] {formState.CriteriaID, type});		

				//add all the advanced rules to the rulesTable
				foreach (int[] rule in formState.advancedPatternRules)
					patterns.Rows.Add(new object[] {formState.CriteriaID, rule[0], rule[1]});

				//write out serially and save it.
				DataTable sets = rndSetsDataSet.Tables["Sets"];
				DataTable setItems = rndSetsDataSet.Tables["SetItems"];
				string[] set;
				// Set numbers and slots are 1-based. For example, two sets of three items give
				// Sets rows 1 and 2, and SetItems rows (1,1)…(1,3) and (2,1)…(2,3).
				for (int setNumber=1; setNumber<=rndSets.Count; setNumber++) {
					//write out the set #
					sets.Rows.Add(new object[] {
						formState.CriteriaID,
						setNumber});
					//get the set
					set = (string[])rndSets[setNumber-1];
					//write out each set item
					for (int setSlot=1; setSlot<=set.Length; setSlot++) {
						setItems.Rows.Add(new object[] {
							setNumber,
							setSlot,
							set[setSlot-1]});
					}
				}
				rndSetsDataSet.WriteXml(saveFile1.FileName);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies a header line followed by one line per slot, with one tab-separated column per
		/// set. For example, sets {a,b,c} and {d,e,f} with Slots = 3 give "a\td", "b\te", "c\tf",
		/// with no newline after the last line. Each set needs at least setArgs.Slots items. An
		/// empty list leaves the clipboard unchanged.
		/// </summary>
		public static void CopySetsToClipboard(ArrayList rndSets, SetArguments setArgs) {
			
			if (rndSets.Count > 0) {
				StringBuilder sb = new StringBuilder();
				sb.Append(setArgs.ToString() + "\n");
				for (int slot=0; slot<setArgs.Slots; slot++) {
					for (int set=0; set<rndSets.Count; set++) {
						if (set == 0)
							sb.Append( ((string[])rndSets[set])[slot] );
						else
							sb.Append("\t" + ((string[])rndSets[set])[slot] );
					}
					if ((slot+1) < setArgs.Slots) {
						sb.Append("\n");
					}
				}
				// The true argument keeps the text on the clipboard after the application exits.
				Clipboard.SetDataObject(sb.ToString(), true);
			}
		}

	}
}
