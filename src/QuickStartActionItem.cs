namespace RandomRat
{
	/// <summary>
	/// One line of Quick Start's recent actions: sets generated from a saved criteria and what
	/// was done with them.
	/// </summary>
	public class QuickStartActionItem
	{
		public QuickStartActionSource Source;
		public string CriteriaID;
		public int Sets;
		public QuickStartSetAction Action;

		public QuickStartActionItem(QuickStartActionSource source, string criteriaID, int sets, QuickStartSetAction action)
		{
			this.Source = source;
			this.CriteriaID = criteriaID;
			this.Sets = sets;
			this.Action = action;
		}

		/// <summary>
		/// For example "GEN 80 Sets of 'Weekly'    >>    Print preview". Two items with the same
		/// text are the same action.
		/// </summary>
		public override string ToString()
		{
			string action = "Print";
			if (this.Action == QuickStartSetAction.PrintPreview)
				action = "Print preview";
			else if (this.Action == QuickStartSetAction.SaveSetsAs)
				action = "Save as";
			else if (this.Action == QuickStartSetAction.CopyToClipboard)
				action = "Copy to clipboard";
			return "GEN " + this.Sets + " Sets of '" + this.CriteriaID + "'    >>    " + action;
		}
	}
}
