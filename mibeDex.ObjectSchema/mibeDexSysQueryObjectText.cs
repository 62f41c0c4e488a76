namespace mibeDex.ObjectSchema
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Text;
    using mibeDex.telneLio;


    /// <summary>
    /// Used to read object text from sysComments - sysComments has a maximum of 4000
    /// byte chunks so this sql is used to build the complete object text
    /// </summary>
    internal sealed class mibeDexSysQueryObjectText:mibeDexSysQuery
    {
        /// <summary>
        /// Used to sort row associated with object text
        /// </summary>
        private class mibeDexSortObjTextRecord:IComparer
        {
            /// <summary>
            /// Orders text rows by number first and then by colid, so that the chunks concatenate
            /// into the source in the original sequence.
            /// </summary>
            int IComparer.Compare(object x,object y)
            {
                short iR;

                // The difference is cast to short. With extreme values this can wrap around and
                // flip the sign of the comparison.
                iR = (short)((short)((DataRowView)x)["number"] - (short)((DataRowView)y)["number"]);
                if (iR == 0)
                    iR = (short)((short)((DataRowView)x)["colid"] - (short)((DataRowView)y)["colid"]);

                return iR;
            }
        }



        /// <summary>
        /// Builds an object's full text by joining its catalog text rows. It returns "" when the
        /// table is null or no rows match.
        /// </summary>
        public string ReadObjectText(ref DataTable ObjTxtDataTable, Entity entity)
        {
            StringBuilder sOT;
            DataView oDataView;
            DataRowView[] rows;

            //quit if null
            if (ObjTxtDataTable == null)
                return "";

            sOT   = new StringBuilder();
            oDataView = ObjTxtDataTable.DefaultView;
            //
            if (entity.Owner != "")
            {
                //must be schema or public - find will be different
                oDataView.Sort = "ObjOwner,ObjName";
                //grab all text lines for the object
                rows = oDataView.FindRows(new object[] {entity.Owner, entity.Name});
            }
            else
            {
                // With an empty owner, the lookup is by name only. Rows for same-named objects
                // under different owners would then all be joined together.
                oDataView.Sort = "ObjName";
                //grab all text lines for the object
                rows = oDataView.FindRows(new object[] {entity.Name});
            }
            //                
            if (rows == null)
                return "";
                
            //sort in ascending order
            Array.Sort(rows, new mibeDexSortObjTextRecord() );

            //build object source
            foreach (DataRowView oRow in rows)
                sOT.Append((string)oRow["text"]);

            return sOT.ToString();

        } //ReadObjText
    }
}
