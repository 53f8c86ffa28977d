using System.Data;

namespace RandomRat.Data
{
	/// <summary>
	/// A .sets or .samp file: a copy of the criteria and every set, item by item.
	/// </summary>
	public class RndSetsDataSet : DataSet
	{
		public RndSetsDataSet()
		{
			this.DataSetName = "RndSetsDataSet";
			CriteriaDataSet.AddCriteriaTables(this);
			this.Tables.Add(new DataSetTable("Sets", "CriteriaID", typeof(string), "SetID", typeof(int)));
			this.Tables.Add(new DataSetTable("SetItems",
				"SetID", typeof(int), "Slot", typeof(int), "Type", typeof(string)));
		}

		public DataSetTable Sets
		{
			get { return (DataSetTable)this.Tables["Sets"]; }
		}

		public DataSetTable SetItems
		{
			get { return (DataSetTable)this.Tables["SetItems"]; }
		}
	}
}
