/*
 * Splits a possibly quoted, schema-qualified object name into schema and name, and builds a column
 * descriptor whose CLR type comes from a SystemTypeAttribute on the column's Oracle data type
 * class.
 */
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.DataTypes;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle;
using System;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;

namespace mibeDex.DataCompare.Oracle.UI
{
    internal static class OperationHelper
    {
        public static void ParseObjectName(string input, out string schema, out string name)
        {
            var parts = input.Split('.');

            // Only the first two dot-separated parts are used, so "A.B.C" gives schema "A" and
            // name "B", while input without a dot becomes the name with an empty schema.
            if (parts.Length >= 2)
            {
                schema = parts[0];
                name = parts[1];
            }
            else
            {
                schema = string.Empty;
                name = input;
            }
            // Quotes are removed after splitting, so "HR"."EMP" gives HR and EMP.
            name = name.Replace("\"", "");
            schema = schema.Replace("\"", "");
        }

        public static ColumnDescriptor GetColumnDescriptor(Column column)
        {
            var columnDescriptor = new ColumnDescriptor(column.Name);

            var odt = column.PlatformDataType as OracleDataType;
            var odtType = odt.GetType();

            var atr = Attribute.GetCustomAttribute(odtType, typeof(SystemTypeAttribute));
            // Data type classes without the attribute map to object.
            if (atr == null)
            {
                columnDescriptor.Type = typeof(object);
            }
            else
            {
                var sa = atr as SystemTypeAttribute;
                columnDescriptor.Type = sa.SystemType;
            }
            return columnDescriptor;
        }
    }
}
