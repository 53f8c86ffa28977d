using System.Collections;
using System.Text;
using RandomRat.Data;

namespace RandomRat {
	/// <summary>
	/// The state of the criteria from the input form:
	/// </summary>
	public class CriteriaFormState {
		public string CriteriaID;
		public string Slots;
		public string Sets;
		public string[] Types;
		public string SuccessionTol;
		public string EveryOtherTol;
		public ArrayList advancedPatternRules;

		// Corresponding variables to the GUI checkBoxes:
		public bool checkedSuccessionTol;
		public bool checkedEveryOtherTol;
		public bool checkedPatternRules;
		public bool checkedForceEqualTypes;

		public CriteriaFormState() {
			advancedPatternRules = new ArrayList(10);
		}

		/// <summary>
		/// Use CriteriaFormState data to initialize a SetArguments instance.
		/// </summary>
		public SetArguments ToSetArguments() {

			// SetArguments with FET=false, SuccessionTol=-1:
			SetArguments setArgs = new SetArguments();

			// SetArguments.Slots from formState.Slots:
			try {
				// Unparseable or empty text yields -1, which ValidateSetArgs rejects for Slots and
				// which means "none" for the tolerances.
				setArgs.Slots = int.Parse(this.Slots);
			}
			catch {
				setArgs.Slots = -1;
			}

			// SetArguments.forceEqualTypes from formState.checkedForceEqualTypes:
			setArgs.forceEqualTypes = this.checkedForceEqualTypes;

			// SetArguments.SuccessionTol from formState.SuccessionTol, only while it is checked:
			try {
				setArgs.SuccessionTol = this.checkedSuccessionTol ? int.Parse(this.SuccessionTol) : -1;
			}
			catch {
				setArgs.SuccessionTol = -1;
			}

			// SetArguments.Types from formState.Types:
			setArgs.Types = this.Types;

			// Every-other tolerance may or may not be there along with advanced patterns; each is
			// used only while its box is checked:
			int everyOtherTol = -1;
			ArrayList advancedRules = this.checkedPatternRules ? this.advancedPatternRules : new ArrayList();
			try {
				everyOtherTol = this.checkedEveryOtherTol ? int.Parse(this.EveryOtherTol) : -1;
			}
			catch {
				// Leave everyOtherTol at -1.
			}

			// How many advanced pattern rules and everyOtherTol?
			if (everyOtherTol != -1) {
				// When a checked every-other tolerance parses, it goes first as the rule (2, tol) and
				// the checked advanced rules follow. Example: tol 3 with rules (3,1),(4,2) gives
				// {2,3},{3,1},{4,2}.
				setArgs.patternRules = new int[1 + advancedRules.Count][];
				setArgs.patternRules[0] = new int[2] {2, everyOtherTol};
			}
			else {
				setArgs.patternRules = new int[advancedRules.Count][];
			}

			// SetArguments.patternRules from formState.advancedPatternRules (rest):
			int patRulePointer = (everyOtherTol == -1 ? 0 : 1);
			// Each advancedPatternRules entry must be an int[]; any other element type throws
			// InvalidCastException here.
			foreach (int[] patternRule in advancedRules) {
				setArgs.patternRules[patRulePointer++] = patternRule;
			}

			return setArgs;
		}


		public override string ToString() {

			StringBuilder sb = new StringBuilder();
			string separator = "  ";

			sb.Append("Slots=" + this.Slots);
			if (checkedForceEqualTypes)
				sb.Append("FET");
			sb.Append(separator);

			// Element Types
			if (this.Types != null) {
				if (this.Types.Length > 0) {
					sb.Append("Types=");
					foreach (string type in this.Types)
						sb.Append(type + ", ");
					sb.Append(separator);
				}
			}

			sb.Append("SuccessionTol=" + this.SuccessionTol);
			sb.Append(separator);
			sb.Append("EveryOtherTol==" + this.EveryOtherTol);
			sb.Append(separator);

			if (this.advancedPatternRules.Count > 0) {
				sb.Append("AP");
				foreach (int[] pair in this.advancedPatternRules)
					sb.Append("(" + pair[0] + "," + pair[1] + ")");
				sb.Append(separator);
			}

			if (this.checkedPatternRules)
				sb.Append("checkedPatternRules");
			sb.Append(separator);

			if (this.checkedSuccessionTol)
				sb.Append("checkedSuccessionTol");
			sb.Append(separator);

			if (this.checkedEveryOtherTol)
				sb.Append("checkedEveryOtherTol");

			return sb.ToString();
		}


		/// <summary>
		/// Are the parameters blank (empty)?
		/// </summary>
		public static bool IsBlank(CriteriaFormState formState) {

			// 'Types' is assumed to have length >= 2:
			if (formState.Slots == "" &&
				formState.SuccessionTol == "" &&
				formState.EveryOtherTol == "" &&
				formState.advancedPatternRules.Count == 0  &&
				!formState.checkedForceEqualTypes
				)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Format a string summary of a CriteriaFormState.
		/// </summary>
		public static string GetSummary(
			CriteriaFormState formState, SummaryType summaryType, bool showCriteriaName){

			StringBuilder sb = new StringBuilder();

			if (showCriteriaName) {
				sb.Append("Criteria name:\t'");
				sb.Append(formState.CriteriaID + "'");
				sb.Append("\n");
			}

			// Slots in the sets:
			if (formState.Slots != "")
			{
				if (showCriteriaName)
					sb.Append("\n");
				sb.Append("Number in set:\t");
				sb.Append(formState.Slots);
				if (formState.checkedForceEqualTypes) {
					if (summaryType == SummaryType.AbbreviatedNames)
						sb.Append("  (equal types)");
					else if (summaryType == SummaryType.FullNames)
						sb.Append("  (force equal types)");
				}
				sb.Append("\n");
			}

			// Element types:
			if (formState.Types.Length > 0) {
				sb.Append("\n");
				sb.Append("Element types:\t");
				sb.Append(formState.Types[0]);
				for (int j = 1; j < formState.Types.Length; j++)
					sb.Append("\n\t\t" + formState.Types[j]);
				sb.Append("\n");
			}

			// Succession tolerance:
			if (formState.checkedSuccessionTol && formState.SuccessionTol != "")
			{
				sb.Append("\n");
				if (summaryType == SummaryType.AbbreviatedNames)
					sb.Append("Succession tol:\t");
				else if (summaryType == SummaryType.FullNames)
					sb.Append("Succession tolerance:\t");
				sb.Append(formState.SuccessionTol);
				// The trailing newline is skipped when every-other is checked because that section
				// opens with its own newline.
				if (!formState.checkedEveryOtherTol)
					sb.Append("\n");
			}

			// Every-other tolerance:
			if (formState.checkedEveryOtherTol && formState.EveryOtherTol != "")
			{
				sb.Append("\n");
				if (summaryType == SummaryType.AbbreviatedNames)
					sb.Append("Every-other tol:\t");
				else if (summaryType == SummaryType.FullNames)
					sb.Append("Every-other tolerance:\t");
				sb.Append(formState.EveryOtherTol);
				sb.Append("\n");
			}

			// Advanced Pattern Rules:
			if (formState.checkedPatternRules && formState.advancedPatternRules.Count > 0){
				if (summaryType == SummaryType.AbbreviatedNames)
					sb.Append("\nAdv pattern tol:\t");
				else if (summaryType == SummaryType.FullNames)
					sb.Append("\nAdvanced pattern tolerance:\t");
				
				// The first rule shares the heading line; later rules are indented with tabs to
				// line up under it in each summary style.
				sb.Append(
					((int[])formState.advancedPatternRules[0])[0].ToString() +
					", " +
					((int[])formState.advancedPatternRules[0])[1].ToString()
					);
				
				for (int j = 1; j < formState.advancedPatternRules.Count; j++) {
					if (summaryType == SummaryType.AbbreviatedNames)
						sb.Append("\n\t\t" + 
							((int[])formState.advancedPatternRules[j])[0].ToString() +
							", " +
							((int[])formState.advancedPatternRules[j])[1].ToString()
							);
					else if (summaryType == SummaryType.FullNames)
						sb.Append("\n\t\t\t\t" + 
							((int[])formState.advancedPatternRules[j])[0].ToString() +
							", " +
							((int[])formState.advancedPatternRules[j])[1].ToString()
							);
				}
			}
			return sb.ToString();
		}		
	}
}
