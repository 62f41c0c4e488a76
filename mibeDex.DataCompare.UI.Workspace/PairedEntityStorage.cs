using System;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
	/// <summary>
	/// A customized pair of a session: its two entities (with where clause and key), whether it is
	/// a table pair, whether it is included, and its excluded columns.
	/// </summary>
	public sealed class PairedEntityStorage : EntityStorageBase {
		EntityStorage leftEntity, rightEntity;
		bool isTable, included;
		ExcludedPairedColumnStorageCollection excludedPairedColumns;

		protected override void Init() {
			base.Init();
			this.id = IdentityRegister.Instance.GetPairId();
			this.isTable = true;
			this.included = true;
			this.excludedPairedColumns = new ExcludedPairedColumnStorageCollection();
		}

		/// <summary>
		/// Entities are resolved by id in the loaded entities; the register is adjusted with the
		/// loaded id.
		/// </summary>
		void Init(SessionDataSet.PairedEntitiesRow dataRow, EntityStorageCollection entities) {
			this.id = dataRow.PairedEntity_ID;
			this.leftEntity = entities.GetItemById(dataRow.Left_Entity_ID);
			this.rightEntity = entities.GetItemById(dataRow.Right_Entity_ID);
			this.isTable = dataRow.Table_YN;
			this.included = dataRow.Included;

			IdentityRegister.Instance.AdjustPairId(dataRow.PairedEntity_ID);
		}

		public PairedEntityStorage() {
		}

		public PairedEntityStorage(SessionDataSet.PairedEntitiesRow dataRow, EntityStorageCollection entities) {
			this.Init(dataRow, entities);
		}

		public EntityStorage LeftEntity {
			get { return this.leftEntity; }
			set { this.leftEntity = value; }
		}

		public EntityStorage RightEntity {
			get { return this.rightEntity; }
			set { this.rightEntity = value; }
		}

		public bool IsTable {
			get { return this.isTable; }
			set { this.isTable = value; }
		}

		public bool Included {
			get { return this.included; }
			set { this.included = value; }
		}

		public ExcludedPairedColumnStorageCollection ExcludedPairedColumns {
			get { return this.excludedPairedColumns; }
		}

		/// <summary>
		/// Both entities (and their keys) are written before the pair row that refers to them, and
		/// the excluded columns after it.
		/// </summary>
		public void Save(SessionDataSet dataSet) {
			this.leftEntity.Save(dataSet);
			this.rightEntity.Save(dataSet);

			SessionDataSet.PairedEntitiesRow dataRow = dataSet.PairedEntities.NewPairedEntitiesRow();
			dataRow.PairedEntity_ID = this.id;
			dataRow.Left_Entity_ID = this.leftEntity.Identity;
			dataRow.Right_Entity_ID = this.rightEntity.Identity;
			dataRow.Table_YN = this.isTable;
			dataRow.Included = this.included;
			dataSet.PairedEntities.AddPairedEntitiesRow(dataRow);

			foreach (PairedColumnStorage column in this.excludedPairedColumns)
				column.Save(dataSet.PairedColumns);
		}
	}
}
