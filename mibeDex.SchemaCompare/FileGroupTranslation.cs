using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Translates the file groups of one database into those of the other: file groups of the
	/// same name map strongly, and the file groups that paired tables, keys and indexes use on the
	/// two sides map dynamically, the most frequent first.
	/// </summary>
	public sealed class FileGroupTranslation
	{
		#region Private Members
		private ArrayList mappings;
		private StringCollection leftFileGroups;
		private StringCollection rightFileGroups;
		private bool leftRead;
		private bool rightRead;
		#endregion

		#region Constructors
		/// <summary>
		/// An empty translation.
		/// </summary>
		public FileGroupTranslation()
		{
			this.mappings = new ArrayList();
			this.leftFileGroups = new StringCollection();
			this.rightFileGroups = new StringCollection();
			this.leftRead = false;
			this.rightRead = false;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// True when a left file group is missing on the right, so objects created there need
		/// their file group translated.
		/// </summary>
		public bool LeftToRightMappingRequired
		{
			get { return this.rightRead && this.HasMissing(this.leftFileGroups, this.rightFileGroups); }
		}

		/// <summary>
		/// True when a right file group is missing on the left.
		/// </summary>
		public bool RightToLeftMappingRequired
		{
			get { return this.leftRead && this.HasMissing(this.rightFileGroups, this.leftFileGroups); }
		}

		/// <summary>
		/// The best mapping of a left file group to one that exists on the right, or null.
		/// </summary>
		public FileGroupMapping GetLeftToRightMapping(string leftFileGroup)
		{
			foreach (FileGroupMapping mapping in this.mappings)
			{
				if (SameName(mapping.LeftFileGroup, leftFileGroup) && Contains(this.rightFileGroups, mapping.RightFileGroup))
				{
					return mapping;
				}
			}
			return null;
		}

		/// <summary>
		/// The best mapping of a right file group to one that exists on the left, or null.
		/// </summary>
		public FileGroupMapping GetRightToLeftMapping(string rightFileGroup)
		{
			foreach (FileGroupMapping mapping in this.mappings)
			{
				if (SameName(mapping.RightFileGroup, rightFileGroup) && Contains(this.leftFileGroups, mapping.LeftFileGroup))
				{
					return mapping;
				}
			}
			return null;
		}

		/// <summary>
		/// Orders the mappings: strong before dynamic, the most used dynamic mapping first.
		/// </summary>
		public void Sort()
		{
			this.mappings.Sort(new FileGroupMappingSortComparer());
		}
		#endregion

		#region Internal Members
		internal void AddMapping(FileGroupCollection leftGroups, FileGroupCollection rightGroups)
		{
			if (leftGroups != null)
			{
				this.leftRead = true;
				foreach (FileGroup fileGroup in leftGroups)
				{
					this.leftFileGroups.Add(fileGroup.Name);
				}
			}
			if (rightGroups != null)
			{
				this.rightRead = true;
				foreach (FileGroup fileGroup in rightGroups)
				{
					this.rightFileGroups.Add(fileGroup.Name);
				}
			}
			foreach (string name in this.leftFileGroups)
			{
				if (Contains(this.rightFileGroups, name))
				{
					FileGroupMapping mapping = new FileGroupMapping(name, name);
					mapping.MappingType = FileGroupMappingType.StrongMapping;
					if (!this.mappings.Contains(mapping))
					{
						this.mappings.Add(mapping);
					}
				}
			}
		}

		internal void AddMapping(Table leftTable, Table rightTable)
		{
			if (leftTable == null || rightTable == null)
			{
				return;
			}
			this.AddDynamic(leftTable.TableFileGroup, rightTable.TableFileGroup);
			this.AddDynamic(leftTable.TextFileGroup, rightTable.TextFileGroup);
		}

		internal void AddMapping(PrimaryKey leftKey, PrimaryKey rightKey)
		{
			if (leftKey != null && rightKey != null)
			{
				this.AddDynamic(leftKey.FileGroup, rightKey.FileGroup);
			}
		}

		internal void AddMapping(UniqueConstraint leftKey, UniqueConstraint rightKey)
		{
			if (leftKey != null && rightKey != null)
			{
				this.AddDynamic(leftKey.FileGroup, rightKey.FileGroup);
			}
		}

		internal void AddMapping(Index leftIndex, Index rightIndex)
		{
			if (leftIndex != null && rightIndex != null)
			{
				this.AddDynamic(leftIndex.FileGroup, rightIndex.FileGroup);
			}
		}
		#endregion

		#region Private Members
		private void AddDynamic(string leftFileGroup, string rightFileGroup)
		{
			if (leftFileGroup == null || leftFileGroup.Length == 0 || rightFileGroup == null || rightFileGroup.Length == 0)
			{
				return;
			}
			FileGroupMapping probe = new FileGroupMapping(leftFileGroup, rightFileGroup);
			foreach (FileGroupMapping mapping in this.mappings)
			{
				if (mapping.Equals(probe))
				{
					if (mapping.MappingType == FileGroupMappingType.DynamicMapping)
					{
						mapping.Hints = mapping.Hints + 1;
					}
					return;
				}
			}
			probe.Hints = 1;
			this.mappings.Add(probe);
		}

		private bool HasMissing(StringCollection names, StringCollection others)
		{
			foreach (string name in names)
			{
				if (!Contains(others, name))
				{
					return true;
				}
			}
			return false;
		}

		private static bool Contains(StringCollection names, string name)
		{
			foreach (string item in names)
			{
				if (SameName(item, name))
				{
					return true;
				}
			}
			return false;
		}

		private static bool SameName(string a, string b)
		{
			return string.Compare(a, b, true, CultureInfo.InvariantCulture) == 0;
		}
		#endregion
	}
}
