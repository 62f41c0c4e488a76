/*
 * Holds a left and right filegroup name pair, plus an internal hint count and mapping type, and
 * defines equality on the two names only. Names match case-insensitively under the invariant
 * culture, a null name matches only a null name, and Hints and MappingType never take part in the
 * comparison.
 */
using System;

namespace mibeDex.SchemaCompare
{
	public sealed class FileGroupMapping
	{
		#region private members
		private string sLeftFileGroup;
		private string sRightFileGroup;
		private int iHints;
		private FileGroupMappingType mappingType;
		#endregion

		internal int Hints
		{
			set{ this.iHints=value;}
			get{ return iHints;}
		}
		internal FileGroupMappingType MappingType
		{
			set{mappingType=value;}
			get{return mappingType;}
		}		
		#region Constructors
		/// <summary>
		/// The parameterless form sets both names to empty strings, not null, so Equals compares
		/// them as text rather than through the null branches.
		/// </summary>
		public FileGroupMapping():this(string.Empty,string.Empty)
		{
		}
		public FileGroupMapping(string leftFileGroup,string rightFileGroup)
		{
			this.sLeftFileGroup=leftFileGroup;
			this.sRightFileGroup=rightFileGroup;
			this.iHints=0;
			this.mappingType=FileGroupMappingType.DynamicMapping;
		}
		#endregion

		#region public properties
		public string LeftFileGroup
		{
			get{ return this.sLeftFileGroup;}
			set { this.sLeftFileGroup=value;}
		}
		public string RightFileGroup
		{
			get{ return this.sRightFileGroup;}
			set { this.sRightFileGroup=value;}
		}
		#endregion

		#region public methods
		public override bool Equals(object obj)
		{
			bool bLeft=false;
			bool bRight=false;
			try
			{
				if(null==obj)
				{			
					return(false);
				}
				// An argument that is not a FileGroupMapping makes this cast throw, and the catch
				// turns that into false.
				FileGroupMapping sPair=(FileGroupMapping)obj;
				// A null name here against a non-null name there is a mismatch; past these two
				// checks, a null name can only meet another null, so it counts as a match.
				if(this.sLeftFileGroup==null && sPair.LeftFileGroup!=null)
				{
					return false;
				}
				if(this.sRightFileGroup==null && sPair.RightFileGroup!=null)
				{
					return false;
				}
				if(this.sLeftFileGroup==null)
				{
					bLeft=true;
				}
				else
				{
					// For example, "PRIMARY" and "primary" match, while a non-null name against a
					// null one compares nonzero and fails.
					bLeft=string.Compare(this.sLeftFileGroup,sPair.LeftFileGroup,true,System.Globalization.CultureInfo.InvariantCulture)==0;
				}
				if(this.sRightFileGroup==null)
				{
					bRight=true;
				}
				else
				{
					bRight=string.Compare(this.sRightFileGroup,sPair.RightFileGroup,true,System.Globalization.CultureInfo.InvariantCulture)==0;
				}

				return((bLeft && bRight)); 
			}
			catch(Exception)
			{
				return(false);			
			}
		}
		#endregion
	}

}
