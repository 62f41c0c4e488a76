using System;
using System.Collections;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Compares two ExtendedProperty objects by checking the hierarchical order - level0 to level2 - and name. 
	/// Does not compare the property values.
	/// </summary>
	/// 
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ExtendedPropertyComparer : IComparer
	{
		/// <summary>
		/// Orders by level 0, then level 1, then level 2 (type before name at each level), then by
		/// property name. Every comparison goes through mibeDexFormat.StrCmpCultureIns. The
		/// property value is never compared.
		/// </summary>
		public int Compare ( object x, object y )
		{
			int result;
			
			try
			{
				ExtendedProperty leftProperty  = ( ExtendedProperty )x;
				ExtendedProperty rightProperty = ( ExtendedProperty )y;
			
				// A null sorts before a non-null. When both are null, neither branch matches and
				// the dereference below throws, so the catch returns 1.
				if ( ( leftProperty != null ) && ( rightProperty == null ) )
				{
					return 1;
				}
				else if ( ( leftProperty == null ) && ( rightProperty != null ) )
				{
					return -1;
				}
			
				// if level1 is specified, use "SCHEMA" instead of "USER" into account
				string lhsLevel0Type = leftProperty.Level0Type;
				// When a level 1 type is present, a level 0 type of "USER" is compared as
				// "SCHEMA". This lets the same object sort the same way whichever of the two level
				// 0 types it was recorded under.
				if ( ( !string.IsNullOrEmpty ( leftProperty.Level1Type ) )
						&& ( mibeDexFormat.StrCmpCultureIns ( leftProperty.Level0Type, "USER" ) == 0 ) )
				{
					lhsLevel0Type = "SCHEMA";
				}
					
				string rhsLevel0Type = rightProperty.Level0Type;
				if ( ( !string.IsNullOrEmpty ( rightProperty.Level1Type ) )
						&& ( mibeDexFormat.StrCmpCultureIns ( rightProperty.Level0Type, "USER" ) == 0 ) )
				{
					rhsLevel0Type = "SCHEMA";
				}
				
				// compare level0
				result = mibeDexFormat.StrCmpCultureIns ( lhsLevel0Type, rhsLevel0Type );
				if ( result != 0 )
				{
					return result;
				}
			
				result = mibeDexFormat.StrCmpCultureIns ( leftProperty.Level0Name, rightProperty.Level0Name );
				if ( result != 0 )
				{
					return result;
				}
			
				// compare level1
				result = mibeDexFormat.StrCmpCultureIns ( leftProperty.Level1Type, rightProperty.Level1Type );
				if ( result != 0 )
				{
					return result;
				}
			
				result = mibeDexFormat.StrCmpCultureIns ( leftProperty.Level1Name, rightProperty.Level1Name );
				if ( result != 0 )
				{
					return result;
				}

				// compare level2
				result = mibeDexFormat.StrCmpCultureIns ( leftProperty.Level2Type, rightProperty.Level2Type );
				if ( result != 0 )
				{
					return result;
				}
			
				result = mibeDexFormat.StrCmpCultureIns ( leftProperty.Level2Name, rightProperty.Level2Name );
				if ( result != 0 )
				{
					return result;
				}
			
				return mibeDexFormat.StrCmpCultureIns ( leftProperty.Name, rightProperty.Name );
			}
			catch ( Exception )
			{
				// An exception, such as a cast failure or two nulls, returns 1 instead of
				// propagating. The result is then not symmetric: Compare(x, y) and Compare(y, x)
				// can both return 1.
				return 1;
			}
		}
	}
}
