/*
 * Holds a table's FILESTREAM storage settings and picks the table constraint those settings rely
 * on. The constructors only link this object to its owning table. InitFileStreamConstraint must
 * run afterwards to fill the PrimaryKey or UniqueConstraint property; both stay null until then.
 */
using System.Xml.Serialization;
using mibeDex.telneLio;
using System.Runtime.Serialization.Formatters.Binary;

namespace mibeDex.ObjectSchema{
public sealed class TableFileStream:FileStreamBase
{
    /// <summary>
    /// Clears both picks, then checks the primary key first and the unique constraints in list
    /// order. The first constraint with a non-null row-GUID key column wins, is flagged, and ends
    /// the search, so at most one property is set.
    /// </summary>
    internal void InitFileStreamConstraint()
    {
        primaryKey = null;
        uniqueConstraint = null;

        if (parent.PrimaryKey != null)
        {
            foreach (KeyColumn kc in parent.PrimaryKey.KeyColumns)
            {
                if (kc.IsRowGuidCol && !kc.AllowNull)
                {
                    primaryKey = parent.PrimaryKey;
                    parent.PrimaryKey.IsFileStreamConstraint = true;
                    return;
                }
            }
        }

        if (parent.UniqueConstraints != null && parent.UniqueConstraints.Count > 0)
        {
            foreach (UniqueConstraint uc in parent.UniqueConstraints)
            {
                foreach (KeyColumn kc in uc.KeyColumns)
                {
                    if (kc.IsRowGuidCol && !kc.AllowNull)
                    {
                        uniqueConstraint = uc;
                        uc.IsFileStreamConstraint = true;
                        return;
                    }
                }
            }
        }
    }
   

    internal TableFileStream(Table parent)
    {
        this.parent = parent;
    }

    internal TableFileStream(Table parent, mibeDexBinaryReader reader, byte options, string version)
        : base(reader, options, version)
    {
        this.parent = parent;
    }

    public TableFileStream(Table parent,string fileGroup,string partitionScheme)
        :base(fileGroup,partitionScheme)
    {
        this.parent = parent;
    }

    public PrimaryKey PrimaryKey
    {
        get
        {
            return primaryKey;
        }
    }

    public UniqueConstraint UniqueConstraint
    {
        get
        {
            return uniqueConstraint;
        }
    }

    /// <summary>
    /// Owning table whose primary key and unique constraints InitFileStreamConstraint searches.
    /// </summary>
    private Table parent = null;
    private PrimaryKey primaryKey = null;
    private UniqueConstraint uniqueConstraint = null;
}
}
