using System.Data;

namespace RandomRat.Data
{
	/// <summary>
	/// The saved criteria with their types, pattern rules and Quick Start's recent actions;
	/// DataManager keeps it as criteria.xml.
	/// </summary>
	public class CriteriaDataSet : DataSet
	{
		public CriteriaDataSet()
		{
			this.DataSetName = "CriteriaDataSet";
			CriteriaDataSet.AddCriteriaTables(this);
			// Source and Action hold the numbers of QuickStartActionSource and QuickStartSetAction.
			this.Tables.Add(new DataSetTable("Actions",
				"Source", typeof(int), "CriteriaID", typeof(string), "Sets", typeof(int), "Action", typeof(int)));
		}

		/// <summary>
		/// Adds the Criteria, Types and Patterns tables, which a RndSetsDataSet holds too. The
		/// callers add Criteria rows by position, in this column order.
		/// </summary>
		public static void AddCriteriaTables(DataSet dataSet)
		{
			dataSet.Tables.Add(new DataSetTable("Criteria",
				"CriteriaID", typeof(string), "Slots", typeof(string), "Sets", typeof(string),
				"SuccessionTol", typeof(string), "EveryOtherTol", typeof(string),
				"CheckedSuccessionTol", typeof(bool), "CheckedEveryOtherTol", typeof(bool),
				"CheckedPatternRules", typeof(bool), "EqualTypes", typeof(bool)));
			dataSet.Tables.Add(new DataSetTable("Types", "CriteriaID", typeof(string), "Type", typeof(string)));
			dataSet.Tables.Add(new DataSetTable("Patterns",
				"CriteriaID", typeof(string), "Grouping", typeof(int), "Tolerance", typeof(int)));
		}

		public DataSetTable Criteria
		{
			get { return (DataSetTable)this.Tables["Criteria"]; }
		}

		public DataSetTable Types
		{
			get { return (DataSetTable)this.Tables["Types"]; }
		}

		public DataSetTable Patterns
		{
			get { return (DataSetTable)this.Tables["Patterns"]; }
		}

		public DataSetTable Actions
		{
			get { return (DataSetTable)this.Tables["Actions"]; }
		}
	}
}
