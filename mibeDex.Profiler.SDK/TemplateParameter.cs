/*
 * Represents one named parameter of a query template, stored as a row of the template parameters
 * table and owned by a QueryTemplate. It can be created three ways: as a bare new entity, as a new
 * entity tied to an owner whose key is written into the row's foreign key, or as a wrapper around
 * a loaded row. Name, Description and DataType are required strings, while Value may be null and
 * maps to a database null. The owning template is resolved lazily, and GetDataByQueryTemplateId
 * lists the parameters of one template, which is how QueryTemplate fills its Parameters.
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
	public class TemplateParameter : ChildEntity
	{
        [ThreadStatic]
        private static QueryTemplateDataSetTableAdapters.TemplateParametersTableAdapter tableAdapter;
		private QueryTemplateDataSet.TemplateParametersRow row;
		private QueryTemplate queryTemplate;
        #region Constructors

		/// <summary>
		/// Creates a new instance of TemplateParameter.
		/// </summary>
		protected TemplateParameter()
			: base(PrimaryKey.NewKey())
		{
			row = (QueryTemplateDataSet.TemplateParametersRow)SessionManager.GetNewRow(typeof(TemplateParameter));
			row.Id = (Guid)Key;
		}

		/// <summary>
		/// Creates a new instance of TemplateParameter.
		/// </summary>
		/// <param name="queryTemplateId">The owner QueryTemplate.</param>
		protected TemplateParameter(QueryTemplate queryTemplateId)
			: base(PrimaryKey.NewKey())
		{
			row = (QueryTemplateDataSet.TemplateParametersRow)SessionManager.GetNewRow(typeof(TemplateParameter));
			row.Id = (Guid)Key;
			// Keeping the owner object and copying its key into QueryTemplateId puts the link in
			// place before any save, and lets the QueryTemplate getter return this object without
			// a load.
			queryTemplate = queryTemplateId;
			row.QueryTemplateId = (Guid)queryTemplate.Key;
		}

		/// <summary>
		/// Wraps an existing data row.
		/// </summary>
		/// <param name="templateParametersRow">The data row to wrap.</param>
		protected TemplateParameter(QueryTemplateDataSet.TemplateParametersRow templateParametersRow)
			: base(templateParametersRow.Id)
		{
			row = templateParametersRow;
		}
        #endregion

        #region ADO.NET
		internal static QueryTemplateDataSetTableAdapters.TemplateParametersTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new mibeDex.Profiler.DataAccess.QueryTemplateDataSetTableAdapters.TemplateParametersTableAdapter();
				}
				return tableAdapter;
			}
		}
		#endregion

        #region Properties

        [MaxLength(50)]
        [Required(true)]
		public string Name
		{
			get
			{
				return row.Name;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				row.Name = value;
			}
		}
		[Required(true)]
		[MaxLength(50)]
		public string Description
		{
			get
			{
				return row.Description;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				row.Description = value;
			}
		}
		[MaxLength(50)]
		[Required(true)]
		public string DataType
		{
			get
			{
				return row.DataType;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				row.DataType = value;
			}
		}
		[MaxLength(50)]
		public string Value
		{
			get
			{
				// A database null comes back as null. Assigning null stores a database null rather
				// than throwing, unlike the other string properties.
				if (row.IsValueNull())
					return null;
				else
					return row.Value;
			}
			set
			{
				if (value == null)
					row.SetValueNull();
				else
					row.Value = value;
			}
		}
		[Association(AssociationType.Many2One), Required(true)]
		public QueryTemplate QueryTemplate
		{
			get
			{
				// Only a stored, undeleted parameter loads its template, using the row's
				// QueryTemplateId; a new one built without an owner keeps returning null. The
				// loaded template is cached in the field.
				if ((queryTemplate == null) && !IsNew && !IsDeleted)
					queryTemplate = CurrentSession.LoadEntity<QueryTemplate>((PrimaryKey)row.QueryTemplateId);
				return queryTemplate;
			}
		}
        #endregion

		#region Public methods

		protected override DataRow Row
		{
			get { return row; }
		}

		protected override void DoSave()
		{
			TableAdapter.Update(row);
		}
		protected override void DoLoad(PrimaryKey entityKey)
		{
			QueryTemplateDataSet.TemplateParametersDataTable table = TableAdapter.GetDataById((Guid)entityKey);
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

		public static EntityCollection<TemplateParameter> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<TemplateParameter>(TableAdapter.GetData());
		}

		internal static EntityCollection<TemplateParameter> GetDataByQueryTemplateId(System.Guid query_template_id, BaseEntity owner)
		{
			// The owner passed in is handed to SessionManager along with the rows, which is how
			// QueryTemplate.Parameters passes itself as owner.
			return SessionManager.GetEntityListFromDataTable<TemplateParameter>(TableAdapter.GetDataByQueryTemplateId(query_template_id), owner);
		}
        #endregion
	}
}
