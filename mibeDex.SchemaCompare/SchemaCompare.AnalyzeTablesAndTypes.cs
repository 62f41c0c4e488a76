using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;

namespace mibeDex.SchemaCompare
{
	public partial class SchemaCompare
	{
		/// <summary>
		/// Stamps one relation onto every child pair of a table, skipping collections that are
		/// null. Only the relation is changed; sync actions are left as they are.
		/// </summary>
		void FlagTableEntities(TablePair tablePair, ObjectRelation relation)
		{
			if (tablePair.ColumnPairs != null)
			{
				foreach (EntityPair pair in tablePair.ColumnPairs)
				{
					pair.ObjectRelation = relation;
				}
			}
			if (tablePair.PrimaryKeyPair != null)
			{
				tablePair.PrimaryKeyPair.ObjectRelation = relation;
			}
			if (tablePair.UniqueConstraintPairs != null)
			{
				foreach (EntityPair pair2 in tablePair.UniqueConstraintPairs)
				{
					pair2.ObjectRelation = relation;
				}
			}
			if (tablePair.IndexPairs != null)
			{
				foreach (EntityPair pair3 in tablePair.IndexPairs)
				{
					pair3.ObjectRelation = relation;
				}
			}
			if (tablePair.XmlIndexPairs != null)
			{
				foreach (EntityPair pair4 in tablePair.XmlIndexPairs)
				{
					pair4.ObjectRelation = relation;
				}
			}
			if (tablePair.SpatialIndexPairs != null)
			{
				foreach (EntityPair pair5 in tablePair.SpatialIndexPairs)
				{
					pair5.ObjectRelation = relation;
				}
			}
			if (tablePair.ForeignKeyPairs != null)
			{
				foreach (EntityPair pair6 in tablePair.ForeignKeyPairs)
				{
					pair6.ObjectRelation = relation;
				}
			}
			if (tablePair.CheckConstraintPairs != null)
			{
				foreach (EntityPair pair7 in tablePair.CheckConstraintPairs)
				{
					pair7.ObjectRelation = relation;
				}
			}
			if (tablePair.DefaultConstraintPairs != null)
			{
				foreach (EntityPair pair8 in tablePair.DefaultConstraintPairs)
				{
					pair8.ObjectRelation = relation;
				}
			}
			if (tablePair.TriggerPairs != null)
			{
				foreach (EntityPair pair9 in tablePair.TriggerPairs)
				{
					pair9.ObjectRelation = relation;
				}
			}
			if (tablePair.DefaultBoundColumnPairs != null)
			{
				foreach (EntityPair pair10 in tablePair.DefaultBoundColumnPairs)
				{
					pair10.ObjectRelation = relation;
				}
			}
			if (tablePair.RuleBoundColumnPairs != null)
			{
				foreach (EntityPair pair11 in tablePair.RuleBoundColumnPairs)
				{
					pair11.ObjectRelation = relation;
				}
			}
			if (tablePair.SchemaBoundPairs != null)
			{
				foreach (EntityPair pair12 in tablePair.SchemaBoundPairs)
				{
					pair12.ObjectRelation = relation;
				}
			}
			if (tablePair.FullTextIndexPair != null)
			{
				tablePair.FullTextIndexPair.ObjectRelation = relation;
			}
		}

		void FlagViewEntities(ViewPair viewPair, ObjectRelation relation)
		{
			if (viewPair.IndexPairs != null)
			{
				foreach (EntityPair pair in viewPair.IndexPairs)
				{
					pair.ObjectRelation = relation;
				}
			}
			if (viewPair.TriggerPairs != null)
			{
				foreach (EntityPair pair2 in viewPair.TriggerPairs)
				{
					pair2.ObjectRelation = relation;
				}
			}
			if (viewPair.SchemaBoundPairs != null)
			{
				foreach (EntityPair pair3 in viewPair.SchemaBoundPairs)
				{
					pair3.ObjectRelation = relation;
				}
			}
		}

		void FlagFunctionEntities(FunctionPair udfPair, ObjectRelation relation)
		{
			if (udfPair.SchemaBoundPairs != null)
			{
				foreach (EntityPair pair in udfPair.SchemaBoundPairs)
				{
					pair.ObjectRelation = relation;
				}
			}
		}

		/// <summary>
		/// For each user-defined data type, actions 2 and 4 (compared for equality, not as bits)
		/// copy the type's action and relation onto its bound defaults and rules. Action 8 instead
		/// marks the columns using the type (bit 8192) and forces their tables to rebuild (1024 |
		/// 512).
		/// </summary>
		void AnalyzeUDDT()
		{
			if (this.uddtPairs == null)
			{
				return;
			}
			foreach (DataTypePair pair in this.uddtPairs)
			{
				TablePair columnTable;
				if (pair.SyncAction1 == 4 || pair.SyncAction1 == 2)
				{
					if (pair.DefaultBoundPairs != null)
					{
						foreach (EntityPair pair2 in pair.DefaultBoundPairs)
						{
							pair2.SyncAction1 = pair.SyncAction1;
							pair2.ObjectRelation = pair.ObjectRelation;
							pair.LeftDependables.Add(pair2);
						}
					}
					if (pair.RuleBoundPairs != null)
					{
						foreach (EntityPair pair3 in pair.RuleBoundPairs)
						{
							pair3.SyncAction1 = pair.SyncAction1;
							pair3.ObjectRelation = pair.ObjectRelation;
							pair.LeftDependables.Add(pair3);
						}
					}
				}
				else if (pair.SyncAction1 == 8 && pair.LeftEntity.BoundColumns != null)
				{
					foreach (Column column in pair.LeftEntity.BoundColumns)
					{
						Table item = this.leftDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
						if (item == null)
						{
							// A bound column whose table is not in this database is skipped. If
							// there are no table pairs at all, the loop stops because nothing can
							// be flagged.
							continue;
						}
						if (this.tablePairs == null)
						{
							break;
						}
						EntityPair pair4 = null;
						columnTable = this.tablePairs.GetItem(item);
						if (columnTable != null)
						{
							pair4 = columnTable.ColumnPairs.GetItem(column);
						}
						if (pair4 != null)
						{
							pair4.SyncAction1 |= 8192;
							columnTable.SyncAction1 |= 1024 | 512;
							// The same table pair can be added once per bound column, so it may
							// appear more than once in the dependables.
							pair.LeftDependables.Add(columnTable);
						}
					}
				}
				if (pair.SyncAction2 == 4 || pair.SyncAction2 == 2)
				{
					if (pair.DefaultBoundPairs != null)
					{
						foreach (EntityPair pair5 in pair.DefaultBoundPairs)
						{
							pair5.SyncAction2 = pair.SyncAction2;
							pair5.ObjectRelation = pair.ObjectRelation;
							pair.RightDependables.Add(pair5);
						}
					}
					if (pair.RuleBoundPairs != null)
					{
						foreach (EntityPair pair6 in pair.RuleBoundPairs)
						{
							pair6.SyncAction2 = pair.SyncAction2;
							pair6.ObjectRelation = pair.ObjectRelation;
							pair.RightDependables.Add(pair6);
						}
					}
					// When the right side is added or dropped, the column walk is skipped entirely
					// for that side.
					continue;
				}
				if (pair.SyncAction2 != 8 || pair.RightEntity.BoundColumns == null)
				{
					continue;
				}
				foreach (Column column2 in pair.RightEntity.BoundColumns)
				{
					Table table2 = this.rightDatabase.Tables.GetItem(column2.Parent.Owner, column2.Parent.Name);
					if (table2 == null)
					{
						continue;
					}
					if (this.tablePairs == null)
					{
						break;
					}
					EntityPair pair7 = null;
					columnTable = this.tablePairs.GetItem(table2);
					if (columnTable != null)
					{
						pair7 = columnTable.ColumnPairs.GetItem(column2);
					}
					if (pair7 != null)
					{
						pair7.SyncAction2 |= 8192;
						columnTable.SyncAction2 |= 1024 | 512;
						pair.RightDependables.Add(columnTable);
					}
				}
			}
		}

		/// <summary>
		/// Like AnalyzeUDDT but tests bits 8 or 32 rather than equality, and has no default or rule
		/// handling. Nothing is done without table pairs.
		/// </summary>
		void AnalyzeUDT()
		{
			if (this.typePairs == null || this.tablePairs == null)
			{
				return;
			}
			foreach (TypePair pair in this.typePairs)
			{
				if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 32) != 0)
				{
					if (pair.LeftEntity.BoundColumns != null)
					{
						foreach (Column column in pair.LeftEntity.BoundColumns)
						{
							Table item = this.leftDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
							if (item != null)
							{
								EntityPair pair2 = null;
								TablePair pair3 = this.tablePairs.GetItem(item);
								if (pair3 != null)
								{
									pair2 = pair3.ColumnPairs.GetItem(column);
								}
								if (pair2 != null)
								{
									pair2.SyncAction1 |= 8192;
									pair3.SyncAction1 |= 1024 | 512;
									pair.LeftDependables.Add(pair3);
								}
							}
						}
					}
				}
				if ((pair.SyncAction2 & 8) == 0 && (pair.SyncAction2 & 32) == 0)
				{
					continue;
				}
				if (pair.RightEntity.BoundColumns != null)
				{
					foreach (Column column2 in pair.RightEntity.BoundColumns)
					{
						Table table2 = this.rightDatabase.Tables.GetItem(column2.Parent.Owner, column2.Parent.Name);
						if (table2 != null)
						{
							EntityPair pair4 = null;
							TablePair pair5 = this.tablePairs.GetItem(table2);
							if (pair5 != null)
							{
								pair4 = pair5.ColumnPairs.GetItem(column2);
							}
							if (pair4 != null)
							{
								pair4.SyncAction2 |= 8192;
								pair5.SyncAction2 |= 1024 | 512;
								pair.RightDependables.Add(pair5);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Bits 8 or 524288 on a function pull in check constraints, default constraints and
		/// columns bound to it on that side. Each match is added to the dependables so it can be
		/// dropped and recreated around the function change.
		/// </summary>
		void AnalyzeUDF()
		{
			if (this.udfPairs != null)
			{
				foreach (FunctionPair pair in this.udfPairs)
				{
					if ((pair.SyncAction1 & 2) != 0)
					{
						this.FlagFunctionEntities(pair, ObjectRelation.OnLeftDBOnly);
					}
					if ((pair.SyncAction1 & 4) != 0)
					{
						this.FlagFunctionEntities(pair, ObjectRelation.OnRightDBOnly);
					}
					if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 524288) != 0)
					{
						this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
						if (this.tablePairs != null)
						{
							// BoundCheckConstraints, BoundDefaultConstraints and BoundColumns are
							// enumerated with no null check, unlike most collections in this file.
							foreach (CheckConstraint check in pair.LeftEntity.BoundCheckConstraints)
							{
								TablePair table = this.tablePairs.GetItem(check.Parent.Owner, check.Parent.Name);
								if (table != null && table.CheckConstraintPairs != null)
								{
									// Check constraints are looked up by name with an empty owner
									// within the owning table's pairs. Default constraints have no
									// name lookup and are found by comparing entity equality on
									// the same side.
									EntityPair pair2 = table.CheckConstraintPairs.GetItem("", check.Name);
									if (pair2 != null)
									{
										pair2.SyncAction1 |= 32 | 64;
										pair.LeftDependables.Add(pair2);
									}
								}
							}
							foreach (DefaultConstraint constraint in pair.LeftEntity.BoundDefaultConstraints)
							{
								TablePair table2 = this.tablePairs.GetItem(constraint.Parent.Owner, constraint.Parent.Name);
								if (table2 != null && table2.DefaultConstraintPairs != null)
								{
									EntityPair pair3 = null;
									foreach (EntityPair pair4 in table2.DefaultConstraintPairs)
									{
										if (pair4.LeftEntity != null && pair4.LeftEntity.Equals(constraint))
										{
											pair3 = pair4;
											break;
										}
									}
									if (pair3 != null)
									{
										pair3.SyncAction1 |= 32 | 64;
										pair.LeftDependables.Add(pair3);
									}
								}
							}
							foreach (Column column in pair.LeftEntity.BoundColumns)
							{
								TablePair table3 = this.tablePairs.GetItem(column.Parent.Owner, column.Parent.Name);
								if (table3 != null && table3.ColumnPairs != null)
								{
									EntityPair pair5 = table3.ColumnPairs.GetItem("", column.Name);
									if (pair5 != null)
									{
										// Columns bound to a function get bit 16384, not the 8192
										// used for type-bound columns, and their table gets 1024 |
										// 512 so it is rebuilt.
										pair5.SyncAction1 |= 16384;
										table3.SyncAction1 |= 1024 | 512;
										pair.LeftDependables.Add(table3);
									}
								}
							}
						}
					}
					// The 524288 branch additionally carries extended properties and permissions
					// granted on the function, marked 2048.
					if ((pair.SyncAction1 & 524288) != 0)
					{
						if (pair.ExtendedPropertyPairs != null)
						{
							foreach (EntityPair pair6 in pair.ExtendedPropertyPairs)
							{
								pair6.SyncAction1 |= 2048;
								pair.LeftDependables.Add(pair6);
							}
						}
						if (this.permissionPairs != null)
						{
							foreach (EntityPair pair7 in this.permissionPairs)
							{
								if (pair7.LeftEntity != null)
								{
									Permission leftEntity = (Permission)pair7.LeftEntity;
									if (leftEntity.GrantedObject.SqlObjectType == ObjectType.UserDefinedFunction && mibeDexFormat.StrCmpCultureIns(pair.LeftEntity.FullName, leftEntity.GrantedObject.FullName, true) == 0)
									{
										pair7.SyncAction1 |= 2048;
										pair.LeftDependables.Add(pair7);
									}
								}
							}
						}
					}
					if ((pair.SyncAction2 & 8) != 0 || (pair.SyncAction2 & 524288) != 0)
					{
						this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
						if (this.tablePairs != null)
						{
							foreach (CheckConstraint check2 in pair.RightEntity.BoundCheckConstraints)
							{
								TablePair table4 = this.tablePairs.GetItem(check2.Parent.Owner, check2.Parent.Name);
								if (table4 != null && table4.CheckConstraintPairs != null)
								{
									EntityPair pair8 = table4.CheckConstraintPairs.GetItem("", check2.Name);
									if (pair8 != null)
									{
										pair8.SyncAction2 |= 32 | 64;
										pair.RightDependables.Add(pair8);
									}
								}
							}
							foreach (DefaultConstraint constraint2 in pair.RightEntity.BoundDefaultConstraints)
							{
								TablePair table5 = this.tablePairs.GetItem(constraint2.Parent.Owner, constraint2.Parent.Name);
								if (table5 != null && table5.DefaultConstraintPairs != null)
								{
									EntityPair pair9 = null;
									foreach (EntityPair pair10 in table5.DefaultConstraintPairs)
									{
										if (pair10.RightEntity != null && pair10.RightEntity.Equals(constraint2))
										{
											pair9 = pair10;
											break;
										}
									}
									if (pair9 != null)
									{
										pair9.SyncAction2 |= 32 | 64;
										pair.RightDependables.Add(pair9);
									}
								}
							}
							foreach (Column column2 in pair.RightEntity.BoundColumns)
							{
								TablePair table6 = this.tablePairs.GetItem(column2.Parent.Owner, column2.Parent.Name);
								if (table6 != null && table6.ColumnPairs != null)
								{
									EntityPair pair11 = table6.ColumnPairs.GetItem("", column2.Name);
									if (pair11 != null)
									{
										pair11.SyncAction2 |= 16384;
										table6.SyncAction2 |= 1024 | 512;
										pair.RightDependables.Add(table6);
									}
								}
							}
						}
					}
					if ((pair.SyncAction2 & 524288) == 0)
					{
						continue;
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair pair12 in pair.ExtendedPropertyPairs)
						{
							pair12.SyncAction2 |= 2048;
							pair.RightDependables.Add(pair12);
						}
					}
					if (this.permissionPairs == null)
					{
						continue;
					}
					foreach (EntityPair pair13 in this.permissionPairs)
					{
						if (pair13.RightEntity != null)
						{
							Permission rightEntity = (Permission)pair13.RightEntity;
							if (rightEntity.GrantedObject.SqlObjectType == ObjectType.UserDefinedFunction && mibeDexFormat.StrCmpCultureIns(pair.RightEntity.FullName, rightEntity.GrantedObject.FullName, true) == 0)
							{
								pair13.SyncAction2 |= 2048;
								pair.RightDependables.Add(pair13);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Equality tests (2, 4) take the whole-table drop and add paths; bit tests (512, 1024,
		/// 65536) take the rebuild path. A table can hit both add and rebuild branches in one pass.
		/// </summary>
		void AnalyzeTable()
		{
			// tablePairs is iterated without a null check, unlike the other Analyze methods.
			foreach (TablePair pair in this.tablePairs)
			{
				if (pair.SyncAction1 == 2)
				{
					// Before a table is dropped, foreign keys referencing it are flagged for
					// dependency drop first. Its triggers and full-text index are then marked to
					// drop only where they exist on that side.
					this.FlagFKReferencingTable(pair.LeftEntity, 1, mibeDexSynchronizeAction.DependencyDrop, pair.LeftDependables);
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair2 in pair.TriggerPairs)
						{
							if (pair2.LeftEntity != null)
							{
								pair2.SyncAction1 = 2;
							}
						}
					}
					if (pair.FullTextIndexPair != null && pair.FullTextIndexPair.LeftEntity != null)
					{
						pair.FullTextIndexPair.SyncAction1 = 2;
					}
					this.FlagTableEntities(pair, ObjectRelation.OnLeftDBOnly);
				}
				if (pair.SyncAction1 == 4)
				{
					this.FlagTblDependandsForSyncAdd(pair, 1);
					this.FlagTableEntities(pair, ObjectRelation.OnRightDBOnly);
				}
				if ((pair.SyncAction1 & 512) != 0 || (pair.SyncAction1 & 1024) != 0 || (pair.SyncAction1 & 65536) != 0)
				{
					this.FlagTblDependandsForSyncInter(pair, 1);
				}
				if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 512) != 0 || (pair.SyncAction1 & 1024) != 0 || (pair.SyncAction1 & 65536) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
				}
				// On SQL 2008 comparisons, a FILESTREAM table needs its primary key or unique
				// constraint to stay in place. When the table is added or rebuilt on the left, the
				// matching key pair is reset to action 0 and taken out of the left dependables.
				// The primary key wins over the unique constraint if both are set.
				if (this.compareSql2008 && (((pair.SyncAction1 & 4) != 0 || (pair.SyncAction1 & 512) != 0) && pair.RightEntity != null && pair.RightEntity.FileStream != null && !pair.RightEntity.FileStream.IsBlank))
				{
					if (pair.RightEntity.FileStream.PrimaryKey != null)
					{
						// This assumes PrimaryKeyPair is not null whenever the right FILESTREAM
						// has a primary key. It is dereferenced without a check.
						pair.PrimaryKeyPair.SyncAction1 = 0;
						pair.LeftDependables.Remove(pair.PrimaryKeyPair);
					}
					else if (pair.RightEntity.FileStream.UniqueConstraint != null)
					{
						EntityPair pair3 = pair.UniqueConstraintPairs.GetItem(pair.RightEntity.FileStream.UniqueConstraint);
						if (pair3 != null)
						{
							pair3.SyncAction1 = 0;
							pair.LeftDependables.Remove(pair3);
						}
					}
				}
				if (pair.SyncAction2 == 2)
				{
					this.FlagFKReferencingTable(pair.RightEntity, 2, mibeDexSynchronizeAction.DependencyDrop, pair.RightDependables);
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair4 in pair.TriggerPairs)
						{
							if (pair4.RightEntity != null)
							{
								pair4.SyncAction2 = 2;
							}
						}
					}
					if (pair.FullTextIndexPair != null && pair.FullTextIndexPair.RightEntity != null)
					{
						pair.FullTextIndexPair.SyncAction2 = 2;
					}
					this.FlagTableEntities(pair, ObjectRelation.OnRightDBOnly);
				}
				// Unlike the left add branch, the right add does not call FlagTableEntities.
				if (pair.SyncAction2 == 4)
				{
					this.FlagTblDependandsForSyncAdd(pair, 2);
				}
				if ((pair.SyncAction2 & 512) != 0 || (pair.SyncAction2 & 1024) != 0 || (pair.SyncAction2 & 65536) != 0)
				{
					this.FlagTblDependandsForSyncInter(pair, 2);
				}
				if ((pair.SyncAction2 & 8) != 0 || (pair.SyncAction2 & 512) != 0 || (pair.SyncAction2 & 1024) != 0 || (pair.SyncAction2 & 65536) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
				}
				// Mirror of the left-side FILESTREAM step: it reads the left entity's FILESTREAM
				// and clears the key action on the right side.
				if (!this.compareSql2008 || (((pair.SyncAction2 & 4) == 0 && (pair.SyncAction2 & 512) == 0) || pair.LeftEntity == null || pair.LeftEntity.FileStream == null || pair.LeftEntity.FileStream.IsBlank))
				{
					continue;
				}
				if (pair.LeftEntity.FileStream.PrimaryKey != null)
				{
					pair.PrimaryKeyPair.SyncAction2 = 0;
					pair.RightDependables.Remove(pair.PrimaryKeyPair);
				}
				else if (pair.LeftEntity.FileStream.UniqueConstraint != null)
				{
					EntityPair pair5 = pair.UniqueConstraintPairs.GetItem(pair.LeftEntity.FileStream.UniqueConstraint);
					if (pair5 != null)
					{
						pair5.SyncAction2 = 0;
						pair.RightDependables.Remove(pair5);
					}
				}
			}
		}

		/// <summary>
		/// Runs per table pair on both sides: when the table is dropped on a side (action exactly
		/// 2), every foreign key on that side that already carries some action also gets the drop
		/// bit. Foreign keys with action 0 stay untouched, so an unchanged key is never pulled into
		/// the plan.
		/// </summary>
		void AnalyzeForeingKeys()
		{
			foreach (TablePair pair in this.tablePairs)
			{
				if (pair.SyncAction1 == 2 && pair.ForeignKeyPairs != null)
				{
					foreach (EntityPair pair2 in pair.ForeignKeyPairs)
					{
						if (pair2.LeftEntity != null && pair2.SyncAction1 != 0)
						{
							pair2.SyncAction1 |= 2;
						}
					}
				}
				if (pair.SyncAction2 != 2 || pair.ForeignKeyPairs == null)
				{
					continue;
				}
				foreach (EntityPair pair3 in pair.ForeignKeyPairs)
				{
					if (pair3.RightEntity != null && pair3.SyncAction2 != 0)
					{
						pair3.SyncAction2 |= 2;
					}
				}
			}
		}

		void AnalyzeView()
		{
			if (this.viewPairs == null)
			{
				return;
			}
			foreach (ViewPair pair in this.viewPairs)
			{
				Permission leftEntity;
				if ((pair.SyncAction1 & 2) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair2 in pair.TriggerPairs)
						{
							pair2.SyncAction1 = 2;
						}
					}
					this.FlagViewEntities(pair, ObjectRelation.OnLeftDBOnly);
				}
				if ((pair.SyncAction1 & 4) != 0)
				{
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair pair3 in pair.IndexPairs)
						{
							if (mibeDexCompareObject.IsIndexComparable((Index)pair3.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
							{
								pair3.SyncAction1 = 4;
							}
						}
					}
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair4 in pair.TriggerPairs)
						{
							if (mibeDexCompareObject.IsTriggerComparable((Trigger)pair4.RightEntity, this.schemaOptions, this.compareSql2005OrHigher))
							{
								pair4.SyncAction1 = 4;
							}
						}
					}
					this.FlagViewEntities(pair, ObjectRelation.OnRightDBOnly);
				}
				if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 128) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
				}
				if ((pair.SyncAction1 & 256) != 0 && pair.IndexPairs != null)
				{
					foreach (EntityPair pair5 in pair.IndexPairs)
					{
						if ((pair5.SyncAction1 & 2) == 0)
						{
							pair5.SyncAction1 |= 64;
							pair.LeftDependables.Add(pair5);
						}
						else
						{
							// This clears only the drop bit and leaves any other bits already set
							// on the index pair.
							pair5.SyncAction1 &= ~2;
							pair.LeftDependables.Add(pair5);
						}
					}
				}
				if ((pair.SyncAction1 & 524288) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair6 in pair.TriggerPairs)
						{
							pair6.SyncAction1 |= 3072;
							pair.LeftDependables.Add(pair6);
						}
					}
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair pair7 in pair.IndexPairs)
						{
							pair7.SyncAction1 |= 2048;
							pair.LeftDependables.Add(pair7);
						}
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair pair8 in pair.ExtendedPropertyPairs)
						{
							pair8.SyncAction1 |= 2048;
							pair.LeftDependables.Add(pair8);
						}
					}
					if (this.permissionPairs != null)
					{
						foreach (EntityPair pair9 in this.permissionPairs)
						{
							if (pair9.LeftEntity != null)
							{
								// Permissions are matched to this view by object type plus a
								// case-insensitive compare of the full name. A same-named object
								// of another type never matches.
								leftEntity = (Permission)pair9.LeftEntity;
								if (leftEntity.GrantedObject.SqlObjectType == ObjectType.View && mibeDexFormat.StrCmpCultureIns(pair.LeftEntity.FullName, leftEntity.GrantedObject.FullName, true) == 0)
								{
									pair9.SyncAction1 |= 2048;
									pair.LeftDependables.Add(pair9);
								}
							}
						}
					}
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
				}
				// A right-side view drop marks all triggers to drop without checking that a right
				// entity exists. The left branch at the top also calls FlagViewEntities, but this
				// branch does not.
				if ((pair.SyncAction2 & 2) != 0 && pair.TriggerPairs != null)
				{
					foreach (EntityPair pair10 in pair.TriggerPairs)
					{
						pair10.SyncAction2 = 2;
					}
				}
				if ((pair.SyncAction2 & 4) != 0)
				{
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair pair11 in pair.IndexPairs)
						{
							if (mibeDexCompareObject.IsIndexComparable((Index)pair11.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
							{
								pair11.SyncAction2 = 4;
							}
						}
					}
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair12 in pair.TriggerPairs)
						{
							if (mibeDexCompareObject.IsTriggerComparable((Trigger)pair12.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher))
							{
								pair12.SyncAction2 = 4;
							}
						}
					}
					// The right side is being added here, yet entities are tagged OnLeftDBOnly,
					// the reverse of the left-side add branch, which tags them OnRightDBOnly.
					this.FlagViewEntities(pair, ObjectRelation.OnLeftDBOnly);
				}
				if ((pair.SyncAction2 & 8) != 0 || (pair.SyncAction2 & 128) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
				}
				if ((pair.SyncAction2 & 256) != 0 && pair.IndexPairs != null)
				{
					foreach (EntityPair pair13 in pair.IndexPairs)
					{
						if ((pair13.SyncAction2 & 2) == 0)
						{
							pair13.SyncAction2 |= 64;
							pair.RightDependables.Add(pair13);
						}
						else
						{
							pair13.SyncAction2 &= ~2;
							pair.RightDependables.Add(pair13);
						}
					}
				}
				if ((pair.SyncAction2 & 524288) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair pair14 in pair.TriggerPairs)
						{
							pair14.SyncAction2 |= 3072;
							pair.RightDependables.Add(pair14);
						}
					}
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair pair15 in pair.IndexPairs)
						{
							pair15.SyncAction2 |= 2048;
							pair.RightDependables.Add(pair15);
						}
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair pair16 in pair.ExtendedPropertyPairs)
						{
							pair16.SyncAction2 |= 2048;
							pair.RightDependables.Add(pair16);
						}
					}
					if (this.permissionPairs != null)
					{
						foreach (EntityPair pair17 in this.permissionPairs)
						{
							if (pair17.RightEntity != null)
							{
								// This variable is named leftEntity, but it holds the right-side
								// permission.
								leftEntity = (Permission)pair17.RightEntity;
								if (leftEntity.GrantedObject.SqlObjectType == ObjectType.View && mibeDexFormat.StrCmpCultureIns(pair.RightEntity.FullName, leftEntity.GrantedObject.FullName, true) == 0)
								{
									pair17.SyncAction2 |= 2048;
									pair.RightDependables.Add(pair17);
								}
							}
						}
					}
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
				}
			}
		}
	}
}
