/*
 * Represents a stored query template, held in a row of the query templates table: a description
 * plus CLR and T-SQL variants of a SQL statement, together with its child TemplateParameter
 * entities. Reads and writes go straight to the wrapped row, while saving and loading use a
 * per-thread table adapter keyed by the entity's Guid. The Parameters collection is built lazily,
 * and AddTemplateParameter creates a child through the current session and appends it there.
 * ServerSupportsCLR asks the same adapter whether the server supports CLR.
 */
using QueryTemplateDataSetTableAdapters = mibeDex.Profiler.DataAccess.QueryTemplateDataSetTableAdapters;
using System;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK.Resources;


namespace mibeDex.Profiler.SDK
{
    public class QueryTemplate : MasterEntity
    {
        [ThreadStatic]
        private static QueryTemplateDataSetTableAdapters.QueryTemplatesTableAdapter tableAdapter;
		private QueryTemplateDataSet.QueryTemplatesRow row;
		private EntityCollection<TemplateParameter> parametersCollection;
        #region Constructors

		/// <summary>
		/// Creates a new instance of QueryTemplate.
		/// </summary>
		protected QueryTemplate()
			: base(PrimaryKey.NewKey())
		{
			row = (QueryTemplateDataSet.QueryTemplatesRow)SessionManager.GetNewRow(typeof(QueryTemplate));
			row.Id = (Guid)Key;
		}

		/// <summary>
		/// Wraps an existing data row.
		/// </summary>
		/// <param name="queryTemplatesRow">The data row to wrap.</param>
		protected QueryTemplate(QueryTemplateDataSet.QueryTemplatesRow queryTemplatesRow)
			: base(queryTemplatesRow.Id)
		{
			row = queryTemplatesRow;
		}
		#endregion

        #region ADO.NET
		internal static QueryTemplateDataSetTableAdapters.QueryTemplatesTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new mibeDex.Profiler.DataAccess.QueryTemplateDataSetTableAdapters.QueryTemplatesTableAdapter();
				}
				return tableAdapter;
			}
		}
		#endregion

        #region Properties

		[Required(true)]
		[MaxLength(500)]
		public string Description
        {
            get
            {
                return row.Description;
            }
            set
            {
                // Only null is rejected here; the MaxLength and Required attributes are not
                // checked by this setter.
                if (value == null)
                    throw new ArgumentNullException();
                row.Description = value;
            }
        }
		[MaxLength(2147483647)]
		[Required(true)]
		public string SqlStatementCLR
        {
            get
            {
                return row.SqlStatementCLR;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                row.SqlStatementCLR = value;
            }
        }
		[MaxLength(2147483647)]
		[Required(true)]
		public string SqlStatementTSQL
		{
			get
			{
				return row.SqlStatementTSQL;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				row.SqlStatementTSQL = value;
			}
		}
		[Association(AssociationType.One2Many)]
		public EntityCollection<TemplateParameter> Parameters
		{
			get
			{
				if (parametersCollection == null)
				{
					// A new template has no stored children, so it gets an empty collection owned
					// by this entity. A saved template loads its parameters by its own key, with
					// itself as owner. Either way the result is cached, so later calls return the
					// same collection.
					if (IsNew)
						parametersCollection = new EntityCollection<TemplateParameter>(this);
					else
						parametersCollection = TemplateParameter.GetDataByQueryTemplateId((Guid)Key, this);
				}
				return parametersCollection;
			}
        }
        #endregion

		#region Public methods
		protected override DataRow Row
		{
			get { return row; }
		}
		public TemplateParameter AddTemplateParameter()
		{
			// Reading Parameters before Add makes sure a saved template's existing parameters are
			// loaded first, so the new child is appended to them rather than to an empty list.
			TemplateParameter item = CurrentSession.CreateChildEntity<TemplateParameter>(this);
			Parameters.Add(item);
			return item;
		}
		protected override void DoSave()
		{
			TableAdapter.Update(row);
		}
		protected override void DoLoad(PrimaryKey entityKey)
		{
			QueryTemplateDataSet.QueryTemplatesDataTable table = TableAdapter.GetDataById((Guid)entityKey);
			if (table.Count == 0)
				throw new InvalidOperationException();
			row = table[0];
        }
        #endregion

        #region Static methods

		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((Guid)key).Count > 0)
				return true;
			else
				return false;
		}

		public static EntityCollection<QueryTemplate> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<QueryTemplate>(TableAdapter.GetData());
		}
        #endregion

		public static bool ServerSupportsCLR()
		{
			return (bool)TableAdapter.SupportsCLR();
		}

	}
}
