/*
 * Lays out six lists of clinical-problem text as two three-column tables for printing.
 * PrintableClinicalProblems1 pairs allergies, intolerances and medical conditions, and
 * PrintableClinicalProblems2 pairs ineffective products, products or classes to avoid, and adverse
 * reactions. Each read of either property rebuilds its rows: GetRows takes the longest of its
 * three lists as the row count, and GetRow fills each cell from its list at that index or leaves
 * it blank. All six lists start empty, so an untouched instance yields no rows in either table.
 */
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
	public class PrintableClinicalProblems
	{
		public List<string> Allergies
		{
			get { return this._allergies; }
			set { this._allergies = value; }
		}

		public List<string> Intolerances
		{
			get { return this._intolerances; }
			set { this._intolerances = value; }
		}

		public List<string> MedicalConditions
		{
			get { return this._medicalConditions; }
			set { this._medicalConditions = value; }
		}

		public List<string> IneffectiveProducts
		{
			get { return this._ineffectiveProducts; }
			set { this._ineffectiveProducts = value; }
		}

		public List<string> ProductsOrClassesToAvoid
		{
			get { return this._productsOrClassesToAvoid; }
			set { this._productsOrClassesToAvoid = value; }
		}

		public List<string> AdverseReactions
		{
			get { return this._adverseReactions; }
			set { this._adverseReactions = value; }
		}

		/// <summary>
		/// Rows are computed on each read, so later edits to the lists show up on the next read.
		/// Example: with two allergies, no intolerances and three medical conditions, this returns
		/// three rows, and the third row has an empty Column1 and Column2.
		/// </summary>
		public List<PrintableClinicalProblemsRow> PrintableClinicalProblems1
		{
			get
			{
				return this.GetRows(new List<List<string>> { this.Allergies, this.Intolerances, this.MedicalConditions });
			}
		}

		public List<PrintableClinicalProblemsRow> PrintableClinicalProblems2
		{
			get
			{
				return this.GetRows(new List<List<string>> { this.IneffectiveProducts, this.ProductsOrClassesToAvoid, this.AdverseReactions });
			}
		}

		private int GetMaxCount(IEnumerable<List<string>> columns)
		{
			// Sorting by count in descending order and taking the first element gives the largest
			// Count; GetRows always passes three lists, so First has an element to return.
			return columns.OrderByDescending(c => c.Count).First().Count;
		}

		private List<PrintableClinicalProblemsRow> GetRows(List<List<string>> columns)
		{
			var printableClinicalProblemsRows = new List<PrintableClinicalProblemsRow>();
			int maxCount = this.GetMaxCount(columns);
			for (int i = 0; i < maxCount; i++)
			{
				// Columns are taken by position, so the order of the lists built in
				// PrintableClinicalProblems1 and 2 decides which printed column each list fills.
				printableClinicalProblemsRows.Add(this.GetRow(columns[0], columns[1], columns[2], i));
			}
			return printableClinicalProblemsRows;
		}

		private PrintableClinicalProblemsRow GetRow(List<string> col1, List<string> col2, List<string> col3, int index)
		{
			var printableClinicalProblemsRow = new PrintableClinicalProblemsRow();
			// An index past the end of a shorter list skips the assignment, leaving the cell at
			// its empty-string default instead of null.
			if (index < col1.Count)
			{
				printableClinicalProblemsRow.Column1 = col1[index];
			}
			if (index < col2.Count)
			{
				printableClinicalProblemsRow.Column2 = col2[index];
			}
			if (index < col3.Count)
			{
				printableClinicalProblemsRow.Column3 = col3[index];
			}
			return printableClinicalProblemsRow;
		}

		#region PrintableClinicalProblemsRow Helper Class

		/// <summary>
		/// One printed row of three cells; Type always reports ClinicalProblem, and
		/// GetMetaDataItems returns a new empty list on every call.
		/// </summary>
		public class PrintableClinicalProblemsRow : ISubstitutionObject
		{
			public string Column1
			{
				get { return this._column1; }
				set { this._column1 = value; }
			}

			public string Column2
			{
				get { return this._column2; }
				set { this._column2 = value; }
			}

			public string Column3
			{
				get { return this._column3; }
				set { this._column3 = value; }
			}

			public SubstitutionObjectType Type
			{
				get { return SubstitutionObjectType.ClinicalProblem; }
			}

			public List<Infrastructure.DataContract.Data.MetaDataItem> GetMetaDataItems()
			{
				return new List<Infrastructure.DataContract.Data.MetaDataItem>();
			}

			#region	Fields

			/// <summary>
			/// Empty-string defaults make cells that GetRow does not fill print blank rather than
			/// null.
			/// </summary>
			private string _column1 = string.Empty;
			private string _column2 = string.Empty;
			private string _column3 = string.Empty;

			#endregion	//	Fields
		}

		#endregion  //  PrintableClinicalProblemsRow Helper Class

		#region Fields

		private List<string> _allergies = new List<string>();
		private List<string> _intolerances = new List<string>();
		private List<string> _medicalConditions = new List<string>();
		private List<string> _ineffectiveProducts = new List<string>();
		private List<string> _productsOrClassesToAvoid = new List<string>();
		private List<string> _adverseReactions = new List<string>();

		#endregion	//	Fields
	}
}
