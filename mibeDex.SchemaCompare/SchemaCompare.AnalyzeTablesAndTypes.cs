/*
 * Walks the paired schema objects of a comparison (user-defined data types, types, functions,
 * tables, foreign keys and views) and, for each side separately, turns a pair's SyncAction1 or
 * SyncAction2 value into follow-up marks on the objects that depend on it. Work driven by
 * SyncAction1 fills LeftDependables and passes 1 to helpers. Work driven by SyncAction2 fills
 * RightDependables and passes 2, and each Analyze method runs side 1 and then side 2 with mirrored
 * code. Marks are set by ORing bit values into child pairs, and the affected children are appended
 * to the parent's Dependables list. AnalyzeUDDT, AnalyzeUDT and AnalyzeUDF OR 512 and 1024 into
 * table pairs and AnalyzeTable tests those bits, so the table step sees them only if it runs
 * afterwards. The Flag...Entities helpers only stamp one ObjectRelation value onto every child
 * pair of a table, view or function.
 */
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
		/// Stamps the same relation onto every child pair of the table: columns, keys, constraints,
		/// indexes of each kind, triggers, bound columns and schema-bound pairs. Each collection is
		/// skipped when null, and the value is overwritten rather than merged, so the last call for
		/// a table wins.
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
			// The primary key and the full-text index are single pairs rather than collections, so
			// they are assigned directly after their own null check.
			if (tablePair.PrimaryKeyPair != null)
			{
				tablePair.PrimaryKeyPair.ObjectRelation = relation;
			}
			if (tablePair.UniqueConstraintPairs != null)
			{
				foreach (EntityPair uniqueConstraintPair in tablePair.UniqueConstraintPairs)
				{
					uniqueConstraintPair.ObjectRelation = relation;
				}
			}
			if (tablePair.IndexPairs != null)
			{
				foreach (EntityPair indexPair in tablePair.IndexPairs)
				{
					indexPair.ObjectRelation = relation;
				}
			}
			if (tablePair.XmlIndexPairs != null)
			{
				foreach (EntityPair xmlIndexPair in tablePair.XmlIndexPairs)
				{
					xmlIndexPair.ObjectRelation = relation;
				}
			}
			if (tablePair.SpatialIndexPairs != null)
			{
				foreach (EntityPair spatialIndexPair in tablePair.SpatialIndexPairs)
				{
					spatialIndexPair.ObjectRelation = relation;
				}
			}
			if (tablePair.ForeignKeyPairs != null)
			{
				foreach (EntityPair foreignKeyPair in tablePair.ForeignKeyPairs)
				{
					foreignKeyPair.ObjectRelation = relation;
				}
			}
			if (tablePair.CheckConstraintPairs != null)
			{
				foreach (EntityPair checkConstraintPair in tablePair.CheckConstraintPairs)
				{
					checkConstraintPair.ObjectRelation = relation;
				}
			}
			if (tablePair.DefaultConstraintPairs != null)
			{
				foreach (EntityPair defaultConstraintPair in tablePair.DefaultConstraintPairs)
				{
					defaultConstraintPair.ObjectRelation = relation;
				}
			}
			if (tablePair.TriggerPairs != null)
			{
				foreach (EntityPair triggerPair in tablePair.TriggerPairs)
				{
					triggerPair.ObjectRelation = relation;
				}
			}
			if (tablePair.DefaultBoundColumnPairs != null)
			{
				foreach (EntityPair defaultBoundColumnPair in tablePair.DefaultBoundColumnPairs)
				{
					defaultBoundColumnPair.ObjectRelation = relation;
				}
			}
			if (tablePair.RuleBoundColumnPairs != null)
			{
				foreach (EntityPair ruleBoundColumnPair in tablePair.RuleBoundColumnPairs)
				{
					ruleBoundColumnPair.ObjectRelation = relation;
				}
			}
			if (tablePair.SchemaBoundPairs != null)
			{
				foreach (EntityPair schemaBoundPair in tablePair.SchemaBoundPairs)
				{
					schemaBoundPair.ObjectRelation = relation;
				}
			}
			if (tablePair.FullTextIndexPair != null)
			{
				tablePair.FullTextIndexPair.ObjectRelation = relation;
			}
		}

		/// <summary>
		/// View counterpart of FlagTableEntities: only indexes, triggers and schema-bound pairs are
		/// touched, each skipped when its collection is null.
		/// </summary>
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
				foreach (EntityPair triggerPair in viewPair.TriggerPairs)
				{
					triggerPair.ObjectRelation = relation;
				}
			}
			if (viewPair.SchemaBoundPairs != null)
			{
				foreach (EntityPair schemaBoundPair in viewPair.SchemaBoundPairs)
				{
					schemaBoundPair.ObjectRelation = relation;
				}
			}
		}

		/// <summary>
		/// Functions carry only schema-bound pairs here, and a null collection leaves the function
		/// untouched.
		/// </summary>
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
		/// Propagates each user-defined data type pair's action to what is bound to it. Values 4
		/// and 2 are tested by equality, so a combined value such as 6 fails both tests and the 8
		/// test too, and nothing happens. For 4 or 2, bound defaults and rules copy the action and
		/// ObjectRelation and join the dependables. For exactly 8, every resolvable bound column is
		/// marked and its table is queued.
		/// </summary>
		void AnalyzeUDDT()
		{
			if (this.uddtPairs == null)
			{
				return;
			}
			foreach (DataTypePair pair in this.uddtPairs)
			{
				// Declared once outside both side branches and reassigned by each column lookup,
				// so it only carries a meaningful value within a single column iteration.
				TablePair columnTable;
				if (pair.SyncAction1 == 4 || pair.SyncAction1 == 2)
				{
					if (pair.DefaultBoundPairs != null)
					{
						foreach (EntityPair boundDefaultPair in pair.DefaultBoundPairs)
						{
							// The bound default takes the type's action by assignment, replacing
							// any earlier value, so it follows the type through whatever that
							// action does.
							boundDefaultPair.SyncAction1 = pair.SyncAction1;
							boundDefaultPair.ObjectRelation = pair.ObjectRelation;
							pair.LeftDependables.Add(boundDefaultPair);
						}
					}
					if (pair.RuleBoundPairs != null)
					{
						foreach (EntityPair boundRulePair in pair.RuleBoundPairs)
						{
							boundRulePair.SyncAction1 = pair.SyncAction1;
							boundRulePair.ObjectRelation = pair.ObjectRelation;
							pair.LeftDependables.Add(boundRulePair);
						}
					}
				}
				else if (pair.SyncAction1 == 8 && pair.LeftEntity.BoundColumns != null)
				{
					// Bound columns come from the left schema objects, so the owning table is
					// looked up by owner and name in leftDatabase and then mapped to its table
					// pair.
					foreach (Column column in pair.LeftEntity.BoundColumns)
					{
						Table table = this.leftDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
						if (table == null)
						{
							// A column whose table is absent from leftDatabase is skipped. A null
							// tablePairs ends the whole column loop, since no pair could be found
							// for any column.
							continue;
						}
						if (this.tablePairs == null)
						{
							break;
						}
						EntityPair columnPair = null;
						columnTable = this.tablePairs.GetItem(table);
						if (columnTable != null)
						{
							columnPair = columnTable.ColumnPairs.GetItem(column);
						}
						if (columnPair != null)
						{
							// The column ORs in bit 8192 while the table ORs in 1024 | 512, that
							// is 1536, so a table at 8 becomes 1544. The table, not the column,
							// goes into LeftDependables, and Add is called once per matching
							// column.
							columnPair.SyncAction1 |= 8192;
							columnTable.SyncAction1 |= 1024 | 512;
							pair.LeftDependables.Add(columnTable);
						}
					}
				}
				// The right side repeats the same logic with SyncAction2, rightDatabase and
				// RightDependables. Here the 4/2 branch ends the iteration with continue, so the 8
				// branch below runs only when that test failed.
				if (pair.SyncAction2 == 4 || pair.SyncAction2 == 2)
				{
					if (pair.DefaultBoundPairs != null)
					{
						foreach (EntityPair boundDefaultPair in pair.DefaultBoundPairs)
						{
							boundDefaultPair.SyncAction2 = pair.SyncAction2;
							boundDefaultPair.ObjectRelation = pair.ObjectRelation;
							pair.RightDependables.Add(boundDefaultPair);
						}
					}
					if (pair.RuleBoundPairs != null)
					{
						foreach (EntityPair boundRulePair in pair.RuleBoundPairs)
						{
							boundRulePair.SyncAction2 = pair.SyncAction2;
							boundRulePair.ObjectRelation = pair.ObjectRelation;
							pair.RightDependables.Add(boundRulePair);
						}
					}
					continue;
				}
				// Any value other than exactly 8, or a type with no bound columns on the right,
				// ends this pair's work.
				if (pair.SyncAction2 != 8 || pair.RightEntity.BoundColumns == null)
				{
					continue;
				}
				foreach (Column column in pair.RightEntity.BoundColumns)
				{
					Table table = this.rightDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
					if (table == null)
					{
						continue;
					}
					if (this.tablePairs == null)
					{
						break;
					}
					EntityPair columnPair = null;
					columnTable = this.tablePairs.GetItem(table);
					if (columnTable != null)
					{
						columnPair = columnTable.ColumnPairs.GetItem(column);
					}
					if (columnPair != null)
					{
						columnPair.SyncAction2 |= 8192;
						columnTable.SyncAction2 |= 1024 | 512;
						pair.RightDependables.Add(columnTable);
					}
				}
			}
		}

		/// <summary>
		/// Works like AnalyzeUDDT's column branch but tests bits rather than equality, so any value
		/// with bit 8 or bit 32 set, such as 9 or 40, qualifies. The method does nothing when
		/// typePairs or tablePairs is null, so no per-column check on tablePairs is made.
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
							// A column is resolved in three steps: its table by owner and name in
							// leftDatabase, then that table's pair, then the column pair by the
							// Column object. Any step returning null skips the column.
							Table table = this.leftDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
							if (table != null)
							{
								EntityPair columnPair = null;
								TablePair tablePair = this.tablePairs.GetItem(table);
								if (tablePair != null)
								{
									columnPair = tablePair.ColumnPairs.GetItem(column);
								}
								if (columnPair != null)
								{
									// These are the same marks as in AnalyzeUDDT: 8192 on the
									// column, 1024 | 512 on its table pair, and the table queued
									// as a left dependable.
									columnPair.SyncAction1 |= 8192;
									tablePair.SyncAction1 |= 1024 | 512;
									pair.LeftDependables.Add(tablePair);
								}
							}
						}
					}
				}
				// With both bits clear there is nothing to do on the right. The left-side work
				// above has already run regardless.
				if ((pair.SyncAction2 & 8) == 0 && (pair.SyncAction2 & 32) == 0)
				{
					continue;
				}
				if (pair.RightEntity.BoundColumns != null)
				{
					foreach (Column column in pair.RightEntity.BoundColumns)
					{
						Table table = this.rightDatabase.Tables.GetItem(column.Parent.Owner, column.Parent.Name);
						if (table != null)
						{
							EntityPair columnPair = null;
							TablePair tablePair = this.tablePairs.GetItem(table);
							if (tablePair != null)
							{
								columnPair = tablePair.ColumnPairs.GetItem(column);
							}
							if (columnPair != null)
							{
								columnPair.SyncAction2 |= 8192;
								tablePair.SyncAction2 |= 1024 | 512;
								pair.RightDependables.Add(tablePair);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles function pairs per side in three stages. Bits 2 or 4 stamp a relation on
		/// schema-bound children. Bit 8 or 524288 cascades to schema-bound objects, check
		/// constraints, default constraints and columns that use the function. Bit 524288 alone
		/// also queues extended properties and matching permissions.
		/// </summary>
		void AnalyzeUDF()
		{
			if (this.udfPairs != null)
			{
				foreach (FunctionPair pair in this.udfPairs)
				{
					// The bits are tested independently, so a value with both 2 and 4 calls
					// FlagFunctionEntities twice, and the second call's OnRightDBOnly is what
					// remains.
					if ((pair.SyncAction1 & 2) != 0)
					{
						this.FlagFunctionEntities(pair, ObjectRelation.OnLeftDBOnly);
					}
					if ((pair.SyncAction1 & 4) != 0)
					{
						this.FlagFunctionEntities(pair, ObjectRelation.OnRightDBOnly);
					}
					// Bit 524288 enters both this block and the one after it, so such a function
					// has its bound objects and also its properties and permissions queued.
					if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 524288) != 0)
					{
						this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
						if (this.tablePairs != null)
						{
							// Check constraints are found by their parent table's owner and name,
							// then by their own name with an empty owner. A missing table, a
							// missing collection or an unmatched name skips the constraint.
							foreach (CheckConstraint check in pair.LeftEntity.BoundCheckConstraints)
							{
								TablePair checkTable = this.tablePairs.GetItem(check.Parent.Owner, check.Parent.Name);
								if (checkTable != null && checkTable.CheckConstraintPairs != null)
								{
									EntityPair checkPair = checkTable.CheckConstraintPairs.GetItem("", check.Name);
									if (checkPair != null)
									{
										// 32 | 64 is 96: a check pair at 0 ends at 96, and one at
										// 8 ends at 104.
										checkPair.SyncAction1 |= 32 | 64;
										pair.LeftDependables.Add(checkPair);
									}
								}
							}
							foreach (DefaultConstraint constraint in pair.LeftEntity.BoundDefaultConstraints)
							{
								TablePair constraintTable = this.tablePairs.GetItem(constraint.Parent.Owner, constraint.Parent.Name);
								if (constraintTable != null && constraintTable.DefaultConstraintPairs != null)
								{
									EntityPair constraintPair = null;
									// Default constraint pairs are matched by Equals against the
									// left entity rather than by name, scanning the table's list
									// up to the first hit. Pairs with no left entity are passed
									// over.
									foreach (EntityPair defaultConstraintPair in constraintTable.DefaultConstraintPairs)
									{
										if (defaultConstraintPair.LeftEntity != null && defaultConstraintPair.LeftEntity.Equals(constraint))
										{
											constraintPair = defaultConstraintPair;
											break;
										}
									}
									if (constraintPair != null)
									{
										constraintPair.SyncAction1 |= 32 | 64;
										pair.LeftDependables.Add(constraintPair);
									}
								}
							}
							foreach (Column column in pair.LeftEntity.BoundColumns)
							{
								TablePair columnTable = this.tablePairs.GetItem(column.Parent.Owner, column.Parent.Name);
								if (columnTable != null && columnTable.ColumnPairs != null)
								{
									EntityPair columnPair = columnTable.ColumnPairs.GetItem("", column.Name);
									if (columnPair != null)
									{
										// Columns that use the function get bit 16384, not the
										// 8192 used for type bindings, while their table gets the
										// same 1024 | 512 mark.
										columnPair.SyncAction1 |= 16384;
										columnTable.SyncAction1 |= 1024 | 512;
										pair.LeftDependables.Add(columnTable);
									}
								}
							}
						}
					}
					if ((pair.SyncAction1 & 524288) != 0)
					{
						if (pair.ExtendedPropertyPairs != null)
						{
							foreach (EntityPair extendedPropertyPair in pair.ExtendedPropertyPairs)
							{
								extendedPropertyPair.SyncAction1 |= 2048;
								pair.LeftDependables.Add(extendedPropertyPair);
							}
						}
						// A permission is queued only when its granted object is a user-defined
						// function and its full name compares equal, with
						// mibeDexFormat.StrCmpCultureIns returning 0. Permissions lacking a left
						// entity are ignored.
						if (this.permissionPairs != null)
						{
							foreach (EntityPair permissionPair in this.permissionPairs)
							{
								if (permissionPair.LeftEntity != null)
								{
									Permission leftPermission = (Permission)permissionPair.LeftEntity;
									if (leftPermission.GrantedObject.SqlObjectType == ObjectType.UserDefinedFunction && mibeDexFormat.StrCmpCultureIns(pair.LeftEntity.FullName, leftPermission.GrantedObject.FullName, true) == 0)
									{
										permissionPair.SyncAction1 |= 2048;
										pair.LeftDependables.Add(permissionPair);
									}
								}
							}
						}
					}
					// Mirror of the left-side block: the same lookups use RightEntity, SyncAction2
					// and RightDependables, and FlagObjectBoundWithSchema receives 2.
					if ((pair.SyncAction2 & 8) != 0 || (pair.SyncAction2 & 524288) != 0)
					{
						this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
						if (this.tablePairs != null)
						{
							foreach (CheckConstraint check in pair.RightEntity.BoundCheckConstraints)
							{
								TablePair checkTable = this.tablePairs.GetItem(check.Parent.Owner, check.Parent.Name);
								if (checkTable != null && checkTable.CheckConstraintPairs != null)
								{
									EntityPair checkPair = checkTable.CheckConstraintPairs.GetItem("", check.Name);
									if (checkPair != null)
									{
										checkPair.SyncAction2 |= 32 | 64;
										pair.RightDependables.Add(checkPair);
									}
								}
							}
							foreach (DefaultConstraint constraint in pair.RightEntity.BoundDefaultConstraints)
							{
								TablePair constraintTable = this.tablePairs.GetItem(constraint.Parent.Owner, constraint.Parent.Name);
								if (constraintTable != null && constraintTable.DefaultConstraintPairs != null)
								{
									EntityPair constraintPair = null;
									foreach (EntityPair defaultConstraintPair in constraintTable.DefaultConstraintPairs)
									{
										if (defaultConstraintPair.RightEntity != null && defaultConstraintPair.RightEntity.Equals(constraint))
										{
											constraintPair = defaultConstraintPair;
											break;
										}
									}
									if (constraintPair != null)
									{
										constraintPair.SyncAction2 |= 32 | 64;
										pair.RightDependables.Add(constraintPair);
									}
								}
							}
							foreach (Column column in pair.RightEntity.BoundColumns)
							{
								TablePair columnTable = this.tablePairs.GetItem(column.Parent.Owner, column.Parent.Name);
								if (columnTable != null && columnTable.ColumnPairs != null)
								{
									EntityPair columnPair = columnTable.ColumnPairs.GetItem("", column.Name);
									if (columnPair != null)
									{
										columnPair.SyncAction2 |= 16384;
										columnTable.SyncAction2 |= 1024 | 512;
										pair.RightDependables.Add(columnTable);
									}
								}
							}
						}
					}
					// Without bit 524288 there are no properties or permissions to queue on the
					// right, so the pair is done.
					if ((pair.SyncAction2 & 524288) == 0)
					{
						continue;
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair extendedPropertyPair in pair.ExtendedPropertyPairs)
						{
							extendedPropertyPair.SyncAction2 |= 2048;
							pair.RightDependables.Add(extendedPropertyPair);
						}
					}
					// A null permissionPairs ends the pair here, since permissions are the last
					// stage.
					if (this.permissionPairs == null)
					{
						continue;
					}
					foreach (EntityPair permissionPair in this.permissionPairs)
					{
						if (permissionPair.RightEntity != null)
						{
							Permission rightPermission = (Permission)permissionPair.RightEntity;
							if (rightPermission.GrantedObject.SqlObjectType == ObjectType.UserDefinedFunction && mibeDexFormat.StrCmpCultureIns(pair.RightEntity.FullName, rightPermission.GrantedObject.FullName, true) == 0)
							{
								permissionPair.SyncAction2 |= 2048;
								pair.RightDependables.Add(permissionPair);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Drives the per-table dependency work. Exactly 2 and exactly 4 are tested by equality,
		/// while 8, 512, 1024 and 65536 are tested as bits, so one table can pass several tests in
		/// turn. tablePairs is iterated without a null check, so it must be set before this runs.
		/// </summary>
		void AnalyzeTable()
		{
			foreach (TablePair pair in this.tablePairs)
			{
				if (pair.SyncAction1 == 2)
				{
					// Foreign keys elsewhere that reference this table go to
					// FlagFKReferencingTable with DependencyDrop and the left dependables list.
					// Triggers and the full-text index are set to 2 only when they exist on the
					// left.
					this.FlagFKReferencingTable(pair.LeftEntity, 1, mibeDexSynchronizeAction.DependencyDrop, pair.LeftDependables);
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							if (triggerPair.LeftEntity != null)
							{
								// This is assignment, not OR, so any earlier action on the trigger
								// is replaced by 2.
								triggerPair.SyncAction1 = 2;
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
					// For value 4, dependants are flagged through FlagTblDependandsForSyncAdd
					// before FlagTableEntities stamps the relation.
					this.FlagTblDependandsForSyncAdd(pair, 1);
					this.FlagTableEntities(pair, ObjectRelation.OnRightDBOnly);
				}
				// A table with any of 512, 1024 or 65536 set is passed to
				// FlagTblDependandsForSyncInter. This includes a table marked 1536 by the type or
				// function passes.
				if ((pair.SyncAction1 & 512) != 0 || (pair.SyncAction1 & 1024) != 0 || (pair.SyncAction1 & 65536) != 0)
				{
					this.FlagTblDependandsForSyncInter(pair, 1);
				}
				// Bit 8 joins the same three bits here, so schema-bound objects are cascaded for a
				// wider set of values than the call above.
				if ((pair.SyncAction1 & 8) != 0 || (pair.SyncAction1 & 512) != 0 || (pair.SyncAction1 & 1024) != 0 || (pair.SyncAction1 & 65536) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
				}
				// With 2008 comparison on and bit 4 or 512 on side 1, a non-blank FileStream on
				// the right table resets the key it names to 0 and removes it from
				// LeftDependables. Because this runs after the Flag calls above, it overrides any
				// action they gave that key.
				if (this.compareSql2008 && (((pair.SyncAction1 & 4) != 0 || (pair.SyncAction1 & 512) != 0) && pair.RightEntity != null && pair.RightEntity.FileStream != null && !pair.RightEntity.FileStream.IsBlank))
				{
					// The primary key takes precedence: the unique constraint is looked up only
					// when the FileStream names no primary key.
					if (pair.RightEntity.FileStream.PrimaryKey != null)
					{
						pair.PrimaryKeyPair.SyncAction1 = 0;
						pair.LeftDependables.Remove(pair.PrimaryKeyPair);
					}
					else if (pair.RightEntity.FileStream.UniqueConstraint != null)
					{
						// A unique constraint absent from the pair collection leaves everything
						// unchanged.
						EntityPair uniqueConstraintPair = pair.UniqueConstraintPairs.GetItem(pair.RightEntity.FileStream.UniqueConstraint);
						if (uniqueConstraintPair != null)
						{
							uniqueConstraintPair.SyncAction1 = 0;
							pair.LeftDependables.Remove(uniqueConstraintPair);
						}
					}
				}
				// The right side mirrors the left with SyncAction2, RightEntity and
				// RightDependables, and passes 2 to each helper.
				if (pair.SyncAction2 == 2)
				{
					this.FlagFKReferencingTable(pair.RightEntity, 2, mibeDexSynchronizeAction.DependencyDrop, pair.RightDependables);
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							if (triggerPair.RightEntity != null)
							{
								triggerPair.SyncAction2 = 2;
							}
						}
					}
					if (pair.FullTextIndexPair != null && pair.FullTextIndexPair.RightEntity != null)
					{
						pair.FullTextIndexPair.SyncAction2 = 2;
					}
					this.FlagTableEntities(pair, ObjectRelation.OnRightDBOnly);
				}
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
				// This is the inverse of the left-side FileStream test, so any failed condition
				// ends the iteration. The key reset below runs only with 2008 comparison on, bit 4
				// or 512 in SyncAction2, and a non-blank FileStream on the left table.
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
					EntityPair uniqueConstraintPair = pair.UniqueConstraintPairs.GetItem(pair.LeftEntity.FileStream.UniqueConstraint);
					if (uniqueConstraintPair != null)
					{
						uniqueConstraintPair.SyncAction2 = 0;
						pair.RightDependables.Remove(uniqueConstraintPair);
					}
				}
			}
		}

		/// <summary>
		/// On each side, a table whose action is exactly 2 ORs bit 2 into each foreign key pair
		/// that exists on that side and already has a non-zero action. A key at 8 becomes 10, while
		/// one at 0 stays 0. A null ForeignKeyPairs skips the table.
		/// </summary>
		void AnalyzeForeingKeys()
		{
			foreach (TablePair pair in this.tablePairs)
			{
				if (pair.SyncAction1 == 2 && pair.ForeignKeyPairs != null)
				{
					foreach (EntityPair foreignKeyPair in pair.ForeignKeyPairs)
					{
						if (foreignKeyPair.LeftEntity != null && foreignKeyPair.SyncAction1 != 0)
						{
							foreignKeyPair.SyncAction1 |= 2;
						}
					}
				}
				// The right side applies the same rule with SyncAction2 and RightEntity, and
				// tables not at exactly 2 move on.
				if (pair.SyncAction2 != 2 || pair.ForeignKeyPairs == null)
				{
					continue;
				}
				foreach (EntityPair foreignKeyPair in pair.ForeignKeyPairs)
				{
					if (foreignKeyPair.RightEntity != null && foreignKeyPair.SyncAction2 != 0)
					{
						foreignKeyPair.SyncAction2 |= 2;
					}
				}
			}
		}

		/// <summary>
		/// Processes view pairs per side, testing bits 2 and 4 as bits rather than by equality. Bit
		/// 4 sets child indexes and triggers to 4 only where IsIndexComparable or
		/// IsTriggerComparable accepts them under the current schema options and server-version
		/// flags. Bit 256 adjusts index bits. Bit 524288 queues triggers, indexes, extended
		/// properties and matching permissions before cascading to schema-bound objects.
		/// </summary>
		void AnalyzeView()
		{
			if (this.viewPairs == null)
			{
				return;
			}
			foreach (ViewPair pair in this.viewPairs)
			{
				// Shared by both sides' permission scans, it only holds the permission being
				// checked in the current iteration.
				Permission permission;
				if ((pair.SyncAction1 & 2) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							// With bit 2 every trigger is set to 2, without checking which side it
							// exists on.
							triggerPair.SyncAction1 = 2;
						}
					}
					this.FlagViewEntities(pair, ObjectRelation.OnLeftDBOnly);
				}
				if ((pair.SyncAction1 & 4) != 0)
				{
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair indexPair in pair.IndexPairs)
						{
							// For side 1 the index tested is the right entity; the side-2 block
							// below tests the left entity instead.
							if (mibeDexCompareObject.IsIndexComparable((Index)indexPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
							{
								indexPair.SyncAction1 = 4;
							}
						}
					}
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							if (mibeDexCompareObject.IsTriggerComparable((Trigger)triggerPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher))
							{
								triggerPair.SyncAction1 = 4;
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
					foreach (EntityPair indexPair in pair.IndexPairs)
					{
						// Indexes without bit 2 gain 64, and those with bit 2 lose it, so 10
						// becomes 8. Either way the index is queued as a left dependable.
						if ((indexPair.SyncAction1 & 2) == 0)
						{
							indexPair.SyncAction1 |= 64;
							pair.LeftDependables.Add(indexPair);
						}
						else
						{
							indexPair.SyncAction1 &= ~2;
							pair.LeftDependables.Add(indexPair);
						}
					}
				}
				if ((pair.SyncAction1 & 524288) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							// 3072 is 2048 | 1024, so triggers get both bits, while indexes,
							// extended properties and permissions get 2048 alone.
							triggerPair.SyncAction1 |= 3072;
							pair.LeftDependables.Add(triggerPair);
						}
					}
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair indexPair in pair.IndexPairs)
						{
							indexPair.SyncAction1 |= 2048;
							pair.LeftDependables.Add(indexPair);
						}
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair extendedPropertyPair in pair.ExtendedPropertyPairs)
						{
							extendedPropertyPair.SyncAction1 |= 2048;
							pair.LeftDependables.Add(extendedPropertyPair);
						}
					}
					if (this.permissionPairs != null)
					{
						foreach (EntityPair permissionPair in this.permissionPairs)
						{
							if (permissionPair.LeftEntity != null)
							{
								permission = (Permission)permissionPair.LeftEntity;
								// Matches permissions granted on a view whose full name compares
								// equal through StrCmpCultureIns. Any other granted object type is
								// skipped.
								if (permission.GrantedObject.SqlObjectType == ObjectType.View && mibeDexFormat.StrCmpCultureIns(pair.LeftEntity.FullName, permission.GrantedObject.FullName, true) == 0)
								{
									permissionPair.SyncAction1 |= 2048;
									pair.LeftDependables.Add(permissionPair);
								}
							}
						}
					}
					// Because of this second call for side 1, a view with both 8 and 524288
					// reaches FlagObjectBoundWithSchema twice.
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 1);
				}
				// On the right side, bit 2 only resets the triggers to 2, each by assignment.
				if ((pair.SyncAction2 & 2) != 0 && pair.TriggerPairs != null)
				{
					foreach (EntityPair triggerPair in pair.TriggerPairs)
					{
						triggerPair.SyncAction2 = 2;
					}
				}
				if ((pair.SyncAction2 & 4) != 0)
				{
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair indexPair in pair.IndexPairs)
						{
							// Comparability is judged on the left entity here, the counterpart of
							// the right-entity check for side 1.
							if (mibeDexCompareObject.IsIndexComparable((Index)indexPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
							{
								indexPair.SyncAction2 = 4;
							}
						}
					}
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							if (mibeDexCompareObject.IsTriggerComparable((Trigger)triggerPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher))
							{
								triggerPair.SyncAction2 = 4;
							}
						}
					}
					this.FlagViewEntities(pair, ObjectRelation.OnLeftDBOnly);
				}
				if ((pair.SyncAction2 & 8) != 0 || (pair.SyncAction2 & 128) != 0)
				{
					this.FlagObjectBoundWithSchema(pair, pair.SchemaBoundPairs, 2);
				}
				// The right side applies the same 256 rule: bit 2 is cleared where set, otherwise
				// 64 is ORed in, and each index is queued in RightDependables.
				if ((pair.SyncAction2 & 256) != 0 && pair.IndexPairs != null)
				{
					foreach (EntityPair indexPair in pair.IndexPairs)
					{
						if ((indexPair.SyncAction2 & 2) == 0)
						{
							indexPair.SyncAction2 |= 64;
							pair.RightDependables.Add(indexPair);
						}
						else
						{
							indexPair.SyncAction2 &= ~2;
							pair.RightDependables.Add(indexPair);
						}
					}
				}
				// Right-side counterpart of the 524288 block: it uses RightEntity names for the
				// permission match and ends with FlagObjectBoundWithSchema for side 2.
				if ((pair.SyncAction2 & 524288) != 0)
				{
					if (pair.TriggerPairs != null)
					{
						foreach (EntityPair triggerPair in pair.TriggerPairs)
						{
							triggerPair.SyncAction2 |= 3072;
							pair.RightDependables.Add(triggerPair);
						}
					}
					if (pair.IndexPairs != null)
					{
						foreach (EntityPair indexPair in pair.IndexPairs)
						{
							indexPair.SyncAction2 |= 2048;
							pair.RightDependables.Add(indexPair);
						}
					}
					if (pair.ExtendedPropertyPairs != null)
					{
						foreach (EntityPair extendedPropertyPair in pair.ExtendedPropertyPairs)
						{
							extendedPropertyPair.SyncAction2 |= 2048;
							pair.RightDependables.Add(extendedPropertyPair);
						}
					}
					if (this.permissionPairs != null)
					{
						foreach (EntityPair permissionPair in this.permissionPairs)
						{
							if (permissionPair.RightEntity != null)
							{
								permission = (Permission)permissionPair.RightEntity;
								if (permission.GrantedObject.SqlObjectType == ObjectType.View && mibeDexFormat.StrCmpCultureIns(pair.RightEntity.FullName, permission.GrantedObject.FullName, true) == 0)
								{
									permissionPair.SyncAction2 |= 2048;
									pair.RightDependables.Add(permissionPair);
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
