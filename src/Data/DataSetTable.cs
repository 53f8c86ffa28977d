using System;
using System.Data;

namespace RandomRat.Data
{
	/// <summary>
	/// A table of CriteriaDataSet or RndSetsDataSet, made from its column names and types.
	/// </summary>
	public class DataSetTable : DataTable
	{
		/// <summary>
		/// columns holds each column's name followed by its type. A string column defaults to "",
		/// so a null from the callers is kept as an empty string.
		/// </summary>
		public DataSetTable(string tableName, params object[] columns) : base(tableName)
		{
			for (int i = 0; i < columns.Length; i += 2)
			{
				DataColumn column = this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
				if (column.DataType == typeof(string))
				{
					column.DefaultValue = "";
				}
			}
		}

		public DataColumn CriteriaIDColumn
		{
			get { return this.Columns["CriteriaID"]; }
		}

		public int Count
		{
			get { return this.Rows.Count; }
		}
	}
}
