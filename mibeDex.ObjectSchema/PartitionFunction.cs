/*
 * Holds a partition function's definition (partition count, left or right range type, parameter,
 * boundary values and extended properties), scripts it, and saves and loads it in binary.
 * ScriptObject passes the object to the 2005 scripter with the parent database's batch delimiter.
 * Optional members are written behind a marker string: null means absent, and an empty string
 * means the member's data follows. The reading constructor checks the same markers in the same
 * order. Boundary values are written as text; DateTime and SmallDateTime values use a fixed format
 * and are parsed back to DateTime, while every other type comes back as a string. Any failure in
 * save or load is wrapped in a SchemaDataException with a partition-function error key.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using mibeDex.telneLio;


namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// SQL Server partition function
    /// </summary>
    public class PartitionFunction : Entity, IExtendedProperty
    {
        #region public methods and properties
        /// <summary>
        /// constructor
        /// </summary>
        public PartitionFunction()
        {
            // Default state: no partitions, Left range type, no parameter, no boundaries and an
            // empty extended-property list.
            iPartitions = 0;
            iRangeType = PartitionFunctionRangeType.Left;
            oParameter = null;
            ranges = null;
            extendedProperties = new ExtendedPropertyCollection();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name"></param>
        public PartitionFunction(string name)
            : base("", name, ObjectType.PartitionFunction)
        {
            // The owner key is an empty string; only the name identifies the function.
            iPartitions = 0;
            iRangeType = PartitionFunctionRangeType.Left;
            oParameter = null;
            ranges = null;
            extendedProperties = new ExtendedPropertyCollection();
        }

        /// <summary>
        /// total number of partitions
        /// </summary>
        public int NumberPartions
        {
            // Stored as given, with no check against the length of Ranges.
            get { return iPartitions; }
            set { iPartitions = value; }
        }

        /// <summary>
        /// range type of partition:
        /// PartitionFunctionRangeType.Left;
        /// PartitionFunctionRangeType.Right;
        /// </summary>
        public PartitionFunctionRangeType RangeType
        {
            get { return iRangeType; }
            set { iRangeType = value; }
        }

        /// <summary>
        /// data type of the column the partition is partitioning on
        /// </summary>
        public PartitionFunctionParameter Parameter
        {
            get { return oParameter; }
            set { oParameter = value; }
        }

        /// <summary>
        /// list of boundaries for each partition, for
        /// numeric and time data type, only total number 
        /// of partitions - 1 boundaries are provided
        /// </summary>
        public object[] Ranges
        {
            get { return ranges; }
            set { ranges = value; }
        }

        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return extendedProperties; }
        }

        #endregion public methods and properties

        /// <summary>
        /// ScriptObject
        /// </summary>
        /// <param name="scriptType"></param>
        /// <returns></returns>
        public override string ScriptObject(long scriptType)
        {
            // Falls back to "GO" when there is no parent; a parent is cast to Database to read its
            // delimiter.
            string batchTerm = "GO";
            if (Parent != null)
                batchTerm = ((Database)Parent).BatchDelimiter;

            mibeDexScriptChunk chunk = mibeDexScriptObject2005.Script(this, scriptType, batchTerm);

            // A null chunk from the scripter becomes an empty string.
            if (chunk != null)
                return chunk.Script;
            return "";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "partition function " + this.FullName));

                oWriter.Write(owner);
                oWriter.Write(name);
                oWriter.Write(iPartitions);
                oWriter.Write((int)iRangeType);

                // Null marks no parameter, and an empty string marks parameter data to follow; the
                // reader checks the same marker.
                if (oParameter == null)
                    oWriter.Write((string)null);
                else
                {
                    oWriter.Write("");
                    oParameter.SerializeEntity(oWriter, iOptions, oLog);
                }

                if (ranges == null)
                    oWriter.Write((string)null);
                else
                {
                    oWriter.Write("");
                    oWriter.Write(ranges.Length);
                    // Writing boundaries needs Parameter set, because the boundary type comes from
                    // Parameter.DataType.NativeType.
                    mibeDex.telneLio.SqlDataTypeEnum nativeType = mibeDex.telneLio.SqlDataTypeHelper.GetSqlDataType(Parameter.DataType.NativeType);
                    for (int i = 0; i < ranges.Length; i++)
                    {
                        // Date boundaries use "yyyy-MM-dd HH:mm:ss.fff", and other boundaries use
                        // ToString, so an int boundary 100 is written as "100".
                        if ((nativeType == telneLio.SqlDataTypeEnum.DateTime) || (nativeType == telneLio.SqlDataTypeEnum.SmallDateTime))
                            oWriter.Write(((DateTime)ranges[i]).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        else
                            oWriter.Write(ranges[i].ToString());
                    }
                }
                // Extended properties are always written last, after the boundary block.
                extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (Exception e)
            {
                telneLio.SchemaDataException oEx = new telneLio.SchemaDataException("errSerializeSavePartFunct", e);
                throw (oEx);
            }
        }

        /// <summary>
        /// Fields are set directly rather than through a base constructor; oParent must be non-null
        /// because its SqlServerVersion is read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PartitionFunction(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
        {
            try
            {
                objectType = ObjectType.PartitionFunction;
                parent = oParent;
                version = oParent.SqlServerVersion;

                owner = oReader.ReadString();
                name = oReader.ReadString();
                iPartitions = oReader.ReadInt32();
                iRangeType = (PartitionFunctionRangeType)oReader.ReadInt32();

                // Mirrors the writer's marker: a null string means no parameter was saved.
                if (oReader.ReadString() == null)
                    oParameter = null;
                else
                    oParameter = new PartitionFunctionParameter(oReader, iOptions);

                if (oReader.ReadString() == null)
                    ranges = null;
                else
                {
                    int iLength = oReader.ReadInt32();
                    ranges = new object[iLength];
                    // Uses the parameter just read to decide how boundaries are parsed.
                    mibeDex.telneLio.SqlDataTypeEnum nativeType = mibeDex.telneLio.SqlDataTypeHelper.GetSqlDataType(Parameter.DataType.NativeType);
                    for (int i = 0; i < iLength; i++)
                    {
                        if ((nativeType == mibeDex.telneLio.SqlDataTypeEnum.DateTime) ||
                            (nativeType == mibeDex.telneLio.SqlDataTypeEnum.SmallDateTime))
                            ranges[i] = Convert.ToDateTime(oReader.ReadString());
                        else
                            ranges[i] = oReader.ReadString();
                    }
                }

                // Reads the extended properties with no comparer and with this function as their
                // owner.
                extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
            }
            catch (Exception e)
            {
                // Every load failure, including one already typed as SchemaDataException, is
                // wrapped under "errSerializeLoadPartFunct".
                telneLio.SchemaDataException oEx = new telneLio.SchemaDataException("errSerializeLoadPartFunct", e);
                throw (oEx);
            }
        }

        #region private fields
        private int iPartitions;
        private PartitionFunctionRangeType iRangeType;
        private PartitionFunctionParameter oParameter;
        /// <summary>
        /// Holds DateTime values for date types after a load, strings for every other type after a
        /// load, and whatever was assigned before a save.
        /// </summary>
        private object[] ranges;
        ExtendedPropertyCollection extendedProperties;
        #endregion private fields

    }
}
