using System;
using System.Text;
using System.Collections;
using RandomRat.Data;
using System.Data;

namespace RandomRat
{
	/// <summary>
	/// CLASS SetArguments
	///		Slots				number - an integer in the closed interval [1, c]
	///		Types				types - strings that denote the unique types
	///		SuccessionTol		Plus_Minus allowed for 2 successive chars (and spaces)
	///		pattern_rules		At least element (2, EveryOtherTol)
	///		forceEqualTypes     force equality between number of slots and number of types
	///						
	/// CTOR 1
	///		SetArguments(int slots, string[] types, int successionTol)
	///		
	///	CTOR 2
	///		SetArguments(int slots, string[] types)
	///		SuccessionTol = -1;   // Any value <1 implies 'no succession tol'
	///		
	///	CTOR 3
	///		SetArguments(int slots)
	///		SuccessionTol = -1;   // Any value <1 implies 'no succession tol'
	/// </summary>
	public class SetArguments
	{
		/// <summary>
		/// Slots is an integer in the closed interval [1, c]
		/// </summary>
		public int Slots;

		/// <summary>
		/// Types are the unique types of the elements in the patterns.
		/// </summary>
		public string[] Types;

		/// <summary>
		/// Plus Minus that is equal to or larger than 1.  Any -1 signifies 
		/// no succession tolerance criteria
		/// </summary>
		public int SuccessionTol;

		/// <summary>
		/// Legal components [g, tol] in pattern_rules are (1, SuccessionTol) and (2, EveryOtherTol).
		/// </summary>
		public int[][] patternRules;

		/// <summary>
		/// force equality between number of slots and number of types
		/// </summary>
		public bool forceEqualTypes;

		/// <summary>
		/// Initialize a SetArguments instance.
		/// </summary>
		public SetArguments(int slots, string[] types, int successionTol)
		{
			this.Slots = slots;
			this.Types = types;
			this.SuccessionTol = successionTol;
		}

		public SetArguments(int slots, string[] types)
		{
			this.Slots = slots;
			this.Types = types;
			this.SuccessionTol = -1;      // No succession tolerance.
		}

		public SetArguments(int slots)
		{
			this.Slots = slots;
			this.SuccessionTol = -1;		// No succession tolerance.
		}

		public SetArguments()
		{
			this.SuccessionTol = -1;		// No succession tolerance. 
		}

		/// <summary>
		/// Return the 'every-other-tolerance' from a set of patternRules,
		/// which is (2, EveryOtherTol).  See the class exegeses.
		/// </summary>
		public int GetEveryOtherTol() {
			if (this.patternRules != null) {
				for (int j = 0; j < this.patternRules.Length; j++) {
					// Returns the first rule whose grouping is 2; -1 means no every-other
					// tolerance.
					if (this.patternRules[j][0] == 2)
						return this.patternRules[j][1];
				}
			}
			return -1;
		}


		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			string separator = "   ";

			if (this.forceEqualTypes)
				sb.Append("n = " + this.Slots.ToString()+  " ET" + separator);
			else
				sb.Append("n = " + this.Slots.ToString() + separator);

			if (this.SuccessionTol > 0)
				sb.Append("S-Tol = " + this.SuccessionTol.ToString() + separator);

			int everyOtherTol = this.GetEveryOtherTol();
			if (everyOtherTol > 0)
				sb.Append("EO-Tol = " + everyOtherTol.ToString() + separator);

			if (this.patternRules != null) {
				// Prints "AP" only when some rule other than the every-other rule exists. A
				// non-positive every-other tolerance other than -1 falls through both conditions.
				if ((everyOtherTol > 0 && this.patternRules.Length > 1) || (everyOtherTol == -1 && this.patternRules.Length > 0)) {
					// Advanced patterns.
					sb.Append("AP");
					for (int j = 0; j < this.patternRules.Length; j++) {
						if (this.patternRules[j][0] != 2) {
							// Just exclude (2, EveryOtherTol):
							sb.Append("(" + this.patternRules[j][0] + "," + this.patternRules[j][1] + ")");
						}
					}
				}
			}

			return sb.ToString();
		}


		/// <summary>
		/// Build a SetArguments instance from the Criteria, Types and Patterns
		/// rows of the given criteria ID.
		/// </summary>
		public static SetArguments getSetArgs(CriteriaDataSet criteriaDataSet, string criteriaID) {

			// Quote the criteria ID for the row filters:
			string quotedID = (criteriaID == null ? "" : criteriaID.Replace("'", "''"));

			// We need criteriaDataSet.Criteria.Slots, ...Types.Types, ...
			DataView dvCriteria = new DataView(criteriaDataSet.Tables["Criteria"]);
			dvCriteria.RowFilter = "CriteriaID = '" + quotedID + "'";

			DataView dvTypes = new DataView(criteriaDataSet.Tables["Types"]);
			dvTypes.RowFilter = "CriteriaID = '" + quotedID + "'";

			DataView dvPatterns = new DataView(criteriaDataSet.Tables["Patterns"]);
			dvPatterns.RowFilter = "CriteriaID = '" + quotedID + "'";

			// SetArguments and some local work variables to represent primary keys:
			SetArguments setArgs = new SetArguments();

			// Slots:
			setArgs.Slots = Int32.Parse((string)dvCriteria[0]["Slots"]);
			setArgs.forceEqualTypes = (bool)dvCriteria[0]["EqualTypes"];

			// Types:
			setArgs.Types = new string[dvTypes.Count];
			int j = 0;
			foreach (DataRowView drv in dvTypes)
				setArgs.Types[j++] = (string)drv["Type"];

			// SuccessionTol (0 or 1) and patternRules}:
			ArrayList patternRules = new ArrayList();
			foreach (DataRowView drv in dvPatterns) {
				// Grouping 1 sets SuccessionTol directly, and a later row overrides an earlier
				// one. Other groupings are kept only when the tolerance is positive.
				if ((int)drv["Grouping"] == 1) {
					setArgs.SuccessionTol = (int)drv["Tolerance"];
				}
				else if ((int)drv["Tolerance"] > 0) {
					patternRules.Add( new int[2]{(int)drv["Grouping"], (int)drv["Tolerance"]});
				}
			}
			setArgs.patternRules = (int[][])patternRules.ToArray(typeof(int[]));

			return setArgs;
		}

		/// <summary>
		/// Is the SetValues reasonable?
		/// </summary>
		public static bool ValidateSetArgs(SetArguments setArgs){

			bool valid = true;

			// Positive number of slots:
			if (valid && setArgs.Slots <= 0)
				valid = false;

			// At least two types:
			if (valid && setArgs.Types.Length < 2)
				valid = false;

			// Equality:
			// Types must evenly divide the number of slots.
			if (valid && setArgs.forceEqualTypes && setArgs.Slots % setArgs.Types.Length != 0)
				valid = false;

			return valid;
		}

	}
}
