using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// FileGroupMappingSortComparer implements a sorting algorithm to sort an array of FileGroupMapping objects.
    /// </summary>
    /// <remarks>
    /// The Array sort mehod takes an <Interface>IComparer</Interface> type object as a sort order parameter.  This class
    /// implements the mechanism to describe how to sort an array of FileGroupMapping objects.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FileGroupMappingSortComparer : IComparer
    {
        #region IComparer Members

        // This sorts the contents of the passed FileGroupMapping array by <i>LeftFileGroup name</i>
        public int Compare(object x, object y)
        {
            try
            {
                FileGroupMapping x1 = (FileGroupMapping)x;
                FileGroupMapping y1 = (FileGroupMapping)y;

                // Do some error checking 
                if (x1 == null)
                    return -1;
                if (y1 == null)
                    return 1;

                // Different mapping types order by their byte value, so all mappings of one type
                // are grouped together.
                if (x1.MappingType != y1.MappingType)
                    return (byte)x1.MappingType - (byte)y1.MappingType;

                // Mappings that are not dynamic sort by left file group name only, ignoring case
                // and using the invariant culture.
                if(x1.MappingType != FileGroupMappingType.DynamicMapping)
                return String.Compare(x1.LeftFileGroup, y1.LeftFileGroup, true, CultureInfo.InvariantCulture);

                if (x1.Hints != y1.Hints)
                {
                    // Negated so that higher Hints sort first; for example Hints of 5 and 2 give
                    // -5 - -2 = -3, which puts the mapping with 5 first.
                    return -x1.Hints - -y1.Hints;
                }
                return String.Compare(x1.LeftFileGroup, y1.LeftFileGroup, true, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // A cast failure returns -1 for any pair of values, so a mixed array has no
                // consistent order.
                return -1;
            }
        }

        #endregion
    }
}
