/*
 * Classifies each matched pair of schema objects from a left and a right database: for every pair
 * it writes one action code per direction into SyncAction1 and SyncAction2, sets an
 * ObjectRelation, and may add warning text. Predicates such as IsValid, IsComparable and
 * IsColumnComparable first screen out encrypted, invalid, password-protected or
 * version-unsupported objects, and mibeDexCompareProperties.Compare or the ScriptObjectForCmp
 * texts then decide Alter or Equal. Container compares, for tables, views, data types, roles,
 * contracts, services and assemblies, call the child compares and OR the children's codes into a
 * local accumulator. In that accumulator exactly 16 means all equal, bit 1 means a warning, and
 * any other value means a difference. Extended properties are folded in the same way and mostly
 * change only ObjectRelation.
 */
namespace mibeDex.SchemaCompare
{
  using System;
  using System.Globalization;
  
  using mibeDex.telneLio;
  using mibeDex.ObjectSchema;

  /// <summary>
  /// Every member is static and the class declares no fields, so all state lives on the pair
  /// objects passed in and in the ref warning strings. EditorBrowsableState.Never hides the type
  /// from editor member lists.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  sealed class mibeDexCompareObject
  {  
    /// <summary>
    /// This sets the actions and relation for a pair from presence alone, then compares properties
    /// when both sides exist. A pair with both sides null is left unchanged.
    /// </summary>
    internal static void BaseObjectCompare(EntityPairBase pairObjects, Entity leftObject, Entity rightObject, long compareObjects, long compareOptions)
    {
      if( pairObjects == null )
        return;
      
      if( leftObject == null && rightObject == null )
        return;
      
      if( leftObject != null && rightObject == null)
      {
        // The codes are paired per direction: creating on one side is dropping on the other, so
        // SyncAction1 and SyncAction2 are mirror images.
        pairObjects.SyncAction1 = 2; // Create
        pairObjects.SyncAction2 = 4; // Drop
        pairObjects.ObjectRelation = ObjectRelation.OnLeftDBOnly;        
      }
      else if( leftObject == null && rightObject != null)
      {
        pairObjects.SyncAction1 = 4; // Drop
        pairObjects.SyncAction2 = 2; // Create
        pairObjects.ObjectRelation = ObjectRelation.OnRightDBOnly;
      }
      else if( !mibeDexCompareProperties.Compare(leftObject, rightObject, compareOptions) )
      {
        // When the property compare reports a difference, both directions get the same code 8. In
        // the one-sided cases above, the two codes mirror each other instead.
        pairObjects.SyncAction1 = 8; // Alter
        pairObjects.SyncAction2 = 8; // Alter
        pairObjects.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        // The callers' accumulators start at 16 and test for exactly 16, so a pair set to Equal
        // here leaves such an accumulator unchanged when it is OR-ed in: 16 | 16 is still 16.
        pairObjects.SyncAction1 = 16; // Equal
        pairObjects.SyncAction2 = 16; // Equal
        pairObjects.ObjectRelation = ObjectRelation.Equal;
      }
      return;
    }

    /// <summary>
    /// The routine is not valid when it has an invalid dependency (unless option bit 1073741824
    /// allows that), or when it is encrypted (unless option bit 2147483648 allows that). An
    /// encrypted routine with empty text is never valid, whatever the options.
    /// </summary>
    internal static bool IsValid(StoredProcedure procedure, long compareOptions)
    {
      bool isvalid = true;

      // The result starts true, and each failing check can only clear it, so the order of the
      // checks does not change the outcome. Example: options 2147483648 with an encrypted
      // procedure that has non-empty text gives true, while options 0 gives false for the same
      // procedure.
      if( (compareOptions & 1073741824L) == 0 )
      {
        if( procedure.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( procedure.IsEncrypted )
          isvalid = false;
      }

      // The test is string equality with String.Empty, so a Text that is null rather than empty
      // does not trigger this rule.
      if( procedure.IsEncrypted && procedure.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// The pair form fails if either side fails the same rules as the single-entity form. Both
    /// LeftEntity and RightEntity must be non-null.
    /// </summary>
    internal static bool IsValid(ProcedurePair procedurePair, long compareOptions)
    {
      // The pair is checked field by field rather than by calling the single-entity overload. Any
      // change to the single-entity rules has to be repeated here to keep the two forms in step.
      bool isvalid = true;

      if( (compareOptions & 1073741824L) == 0 )
      {
        // Either side failing clears the result. Example: a valid left and a right with
        // DependencyInvalid give false, unless bit 1073741824 is set in the options.
        if( procedurePair.LeftEntity.DependencyInvalid || procedurePair.RightEntity.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( procedurePair.LeftEntity.IsEncrypted || procedurePair.RightEntity.IsEncrypted )
          isvalid = false;
      }

      // Example: the left is encrypted with non-empty text, the right is not encrypted, and the
      // options hold 2147483648. The encryption check is skipped and this check passes, so the
      // pair is valid.
      if((procedurePair.LeftEntity.IsEncrypted && procedurePair.LeftEntity.Text == String.Empty) ||
        (procedurePair.RightEntity.IsEncrypted && procedurePair.RightEntity.Text == String.Empty))
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Applies the procedure rules to a view: a dependency check that bit 1073741824 skips, an
    /// encryption check that bit 2147483648 skips, and the encrypted-with-empty-text check, which
    /// no option skips. Compare(ViewPair) calls it for a view that is present on one side only.
    /// </summary>
    internal static bool IsValid(View view, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 1073741824L) == 0 )
      {
        if( view.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( view.IsEncrypted )
          isvalid = false;
      }

      // Example: an encrypted view whose Text equals String.Empty still returns false here when
      // the options are 3221225472, which is both skip bits together.
      if( view.IsEncrypted && view.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// Pair form of the view check, used by Compare(ViewPair) when both views exist. A false result
    /// there gives Warning (1) in both directions, even if only one of the two views is encrypted
    /// or invalid.
    /// </summary>
    internal static bool IsValid(ViewPair viewPair, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 1073741824L) == 0 )
      {
        if( viewPair.LeftEntity.DependencyInvalid || viewPair.RightEntity.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( viewPair.LeftEntity.IsEncrypted || viewPair.RightEntity.IsEncrypted )
          isvalid = false;
      }

      // Because && binds tighter than ||, this reads as (left encrypted and empty) or (right
      // encrypted and empty). Either half alone makes the pair invalid.
      if((viewPair.LeftEntity.IsEncrypted && viewPair.LeftEntity.Text == String.Empty) ||
        (viewPair.RightEntity.IsEncrypted && viewPair.RightEntity.Text == String.Empty))
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Same three rules as the procedure overload, applied to a function. Compare(FunctionPair)
    /// uses it together with IsComparable when only one side exists.
    /// </summary>
    internal static bool IsValid(UserDefinedFunction function, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 1073741824L) == 0 )
      {
        if( function.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( function.IsEncrypted )
          isvalid = false;
      }

      // Example: an encrypted function with empty text fails here even though the options may have
      // let the plain encryption check pass.
      if( function.IsEncrypted && function.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// Pair form for functions. Compare(FunctionPair) treats a false result as a warning on both
    /// sides and writes no message, because only the comparability test adds text.
    /// </summary>
    internal static bool IsValid(FunctionPair functionPair, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 1073741824L) == 0 )
      {
        if( functionPair.LeftEntity.DependencyInvalid || functionPair.RightEntity.DependencyInvalid )
          isvalid = false;
      }

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( functionPair.LeftEntity.IsEncrypted || functionPair.RightEntity.IsEncrypted )
          isvalid = false;
      }

      // The left half is evaluated first, but both halves are plain property reads, so the order
      // does not affect the result.
      if((functionPair.LeftEntity.IsEncrypted && functionPair.LeftEntity.Text == String.Empty) ||
        (functionPair.RightEntity.IsEncrypted && functionPair.RightEntity.Text == String.Empty))
        isvalid = false;

      return isvalid;
    }
    
    /// <summary>
    /// Triggers have no dependency check: only the encryption rules apply.
    /// </summary>
    internal static bool IsValid(Trigger trigger, long compareOptions)
    {
      // CompareTriggers calls this for a table or view trigger that is present on one side only. A
      // false result there gives Warning in both directions, with no message text.
      bool isvalid = true;

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( trigger.IsEncrypted )
          isvalid = false;
      }

      if( trigger.IsEncrypted && trigger.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// The pair is cast to Trigger, so both entities must be Trigger instances and non-null.
    /// </summary>
    internal static bool IsValid(EntityPair triggerPair, long compareOptions)
    {            
      // Like the single-trigger form, this has no dependency test. Only bit 2147483648 in the
      // options has any effect here.
      bool isvalid = true;      

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( ((Trigger)triggerPair.LeftEntity).IsEncrypted || ((Trigger)triggerPair.RightEntity).IsEncrypted )
          isvalid = false;
      }

      // The && pairs bind before ||, so this reads as (left encrypted and empty) or (right
      // encrypted and empty). Example: a left encrypted with text and a right encrypted with empty
      // text give false.
      if( ((Trigger)triggerPair.LeftEntity).IsEncrypted && 
        ((Trigger)triggerPair.LeftEntity).Text == String.Empty ||
        ((Trigger)triggerPair.RightEntity).IsEncrypted && 
        ((Trigger)triggerPair.RightEntity).Text == String.Empty)
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Database-level triggers follow the same encryption-only rules as table triggers.
    /// Compare(DatabaseTriggerPair) calls this when one side is missing.
    /// </summary>
    internal static bool IsValid(DatabaseTrigger trigger, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( trigger.IsEncrypted )
          isvalid = false;
      }

      if( trigger.IsEncrypted && trigger.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// Pair form used by Compare(DatabaseTriggerPair) once both sides exist. A false result there
    /// gives Warning on both sides without a message.
    /// </summary>
    internal static bool IsValid(DatabaseTriggerPair triggerPair, long compareOptions)
    {            
      bool isvalid = true;      

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( triggerPair.LeftEntity.IsEncrypted || triggerPair.RightEntity.IsEncrypted )
          isvalid = false;
      }

      // The operators group as in the Trigger pair form: each side's encrypted-and-empty test is
      // evaluated as one unit before the two are joined by ||.
      if( triggerPair.LeftEntity.IsEncrypted && 
        triggerPair.LeftEntity.Text == String.Empty ||
        triggerPair.RightEntity.IsEncrypted && 
        triggerPair.RightEntity.Text == String.Empty)
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Server-level version of the same encryption-only rules. Compare(ServerTriggerPair) uses it
    /// when one side is missing.
    /// </summary>
    internal static bool IsValid(ServerTrigger trigger, long compareOptions)
    {
      bool isvalid = true;

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( trigger.IsEncrypted )
          isvalid = false;
      }

      if( trigger.IsEncrypted && trigger.Text == String.Empty )
        isvalid = false;
      
      return isvalid;
    }

    /// <summary>
    /// Pair form for server triggers. The whole pair is invalid when either side is encrypted,
    /// unless bit 2147483648 is set, or when either side is encrypted with empty text.
    /// </summary>
    internal static bool IsValid(ServerTriggerPair triggerPair, long compareOptions)
    {            
      bool isvalid = true;      

      if( (compareOptions & 2147483648L) == 0 )
      {
        if( triggerPair.LeftEntity.IsEncrypted || triggerPair.RightEntity.IsEncrypted )
          isvalid = false;
      }

      if( triggerPair.LeftEntity.IsEncrypted && 
        triggerPair.LeftEntity.Text == String.Empty ||
        triggerPair.RightEntity.IsEncrypted && 
        triggerPair.RightEntity.Text == String.Empty)
        isvalid = false;

      return isvalid;
    }
    
    /// <summary>
    /// A certificate whose private key is protected by a password is never valid, whatever the
    /// options.
    /// </summary>
    internal static bool IsValid(Certificate certificate, long compareOptions)
    {
      bool isvalid = true;
      
      if( certificate.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Either side may be null here; a null side does not make the pair invalid.
    /// </summary>
    internal static bool IsValid(CertificatePair certificatePair, long compareOptions)
    {
      bool isvalid = true;
      
      // Example: a null left with a right protected ByPassword gives false, and two null sides
      // give true.
      if( certificatePair.LeftEntity != null && 
        certificatePair.LeftEntity.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      if( certificatePair.RightEntity != null && 
        certificatePair.RightEntity.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Same rule as the certificate check: a private key protected ByPassword makes the key invalid
    /// whatever the options. Compare(AsymmetricKeyPair) uses it for a key that is present on one
    /// side only.
    /// </summary>
    internal static bool IsValid(AsymmetricKey asymmetricKey, long compareOptions)
    {
      bool isvalid = true;
      
      if( asymmetricKey.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Pair form that tolerates null sides, like the certificate pair check. A null side is skipped
    /// rather than read, so a pair with one side missing is judged on the other side alone.
    /// </summary>
    internal static bool IsValid(AsymmetricKeyPair asymmetricKeyPair, long compareOptions)
    {
      bool isvalid = true;
      
      if( asymmetricKeyPair.LeftEntity != null && 
        asymmetricKeyPair.LeftEntity.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      if( asymmetricKeyPair.RightEntity != null && 
        asymmetricKeyPair.RightEntity.PrivateKeyEncryption == PrivateKeyEncryptionType.ByPassword )
        isvalid = false;

      return isvalid;
    }

    /// <summary>
    /// Partitioned tables need SQL Server 2005 comparison, and tables with SQL Server 2008 data
    /// types need 2008 comparison.
    /// </summary>
    internal static bool IsComparable(Table table, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      // The two checks clear the result independently. Example: a partitioned table gives false
      // with compareSQL2005 false and compareSQL2008 true, and true with both flags true.
      bool comparable = true;

      if(!compareSQL2005 && table.IsPartitioned)
        comparable = false;

      if(!compareSQL2008 && table.HasSql2008DataType)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// In the pair form only partitioning is checked, and it is a problem only when the two sides
    /// differ in it.
    /// </summary>
    internal static bool IsComparable(TablePair tablePair, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      // Example: with compareSQL2005 false, two partitioned tables still compare, because true !=
      // true is false. One partitioned table and one unpartitioned table give false.
      if(!compareSQL2005 && tablePair.LeftEntity.IsPartitioned != tablePair.RightEntity.IsPartitioned)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Judges a column by the columnType passed in, which CompareColumns derives from the native
    /// type name. The value (SqlDataTypeEnum)(-1), which CompareColumns uses for "no type", equals
    /// none of the listed members, so it passes both branches.
    /// </summary>
    internal static bool IsColumnComparable(Column column, SqlDataTypeEnum columnType, long compareOptions,
      bool compareSQL2005, bool compareSQL2008)
    {      
      bool comparable = true;

      // Without SQL Server 2005 comparison only sysname is rejected. The SQL Server 2008 types are
      // checked only when 2005 is on and 2008 is off, so with both off those types still pass
      // here.
      if(!compareSQL2005)
      {        
        if(columnType == SqlDataTypeEnum.SysName)
          comparable = false;
      }
      else if(!compareSQL2008)
      {
        // With 2005 comparison on and 2008 off, each of these seven types clears the result. For
        // example DateTime2 gives false, while SysName passes in this branch.
        if(columnType == SqlDataTypeEnum.Date || 
          columnType == SqlDataTypeEnum.Time || 
          columnType == SqlDataTypeEnum.DateTime2 || 
          columnType == SqlDataTypeEnum.DateTimeOffset ||
          columnType == SqlDataTypeEnum.VarCharMax || 
          columnType == SqlDataTypeEnum.NVarCharMax || 
          columnType == SqlDataTypeEnum.VarBinaryMax)
          comparable = false;
      }      

      return comparable;
    }

    /// <summary>
    /// This is the pair form: the pair is not comparable if either side's type fails the same rules
    /// as the single-column form.
    /// </summary>
    internal static bool IsColumnComparable(EntityPair columnPair, SqlDataTypeEnum columnType1, SqlDataTypeEnum columnType2, long compareOptions,
      bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(!compareSQL2005)
      {        
        if(columnType1 == SqlDataTypeEnum.SysName || columnType2 == SqlDataTypeEnum.SysName)
          comparable = false;
      }
      else if(!compareSQL2008)
      {
        // The same seven types as in the single-column form are tested on each side. Example: Int
        // on the left and VarCharMax on the right, with 2005 on and 2008 off, give false, and
        // CompareColumns then warns on both sides.
        if(columnType1 == SqlDataTypeEnum.Date || columnType1 == SqlDataTypeEnum.Time || 
          columnType1 == SqlDataTypeEnum.DateTime2 || columnType1 == SqlDataTypeEnum.DateTimeOffset ||
          columnType1 == SqlDataTypeEnum.VarCharMax || columnType1 == SqlDataTypeEnum.NVarCharMax || columnType1 == SqlDataTypeEnum.VarBinaryMax ||
          columnType2 == SqlDataTypeEnum.Date || columnType2 == SqlDataTypeEnum.Time || 
          columnType2 == SqlDataTypeEnum.DateTime2 || columnType2 == SqlDataTypeEnum.DateTimeOffset ||
          columnType2 == SqlDataTypeEnum.VarCharMax || columnType2 == SqlDataTypeEnum.NVarCharMax || columnType2 == SqlDataTypeEnum.VarBinaryMax)
          comparable = false;
      }      

      return comparable;
    }

    /// <summary>
    /// Only CLR implementation matters here. With compareSQL2005 false a CLR procedure is not
    /// comparable, and with it true every procedure is. Compare(ProcedurePair) writes the
    /// objectSQL2005Prop warning when this returns false.
    /// </summary>
    internal static bool IsComparable(StoredProcedure procedure, long compareOptions, bool compareSQL2005)
    {
      bool comparable = true;

      if(!compareSQL2005 && procedure.IsClrImplemented)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Pair form: without 2005 comparison the pair fails only when exactly one side is
    /// CLR-implemented, so two CLR procedures still compare. Example: a CLR left, a non-CLR right
    /// and compareSQL2005 false give false.
    /// </summary>
    internal static bool IsComparable(ProcedurePair procedurePair, long compareOptions, bool compareSQL2005)
    {
      bool comparable = true;

      if(!compareSQL2005 && procedurePair.LeftEntity.IsClrImplemented != procedurePair.RightEntity.IsClrImplemented)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Same rule for a single function: without 2005 comparison a CLR-implemented function is not
    /// comparable.
    /// </summary>
    internal static bool IsComparable(UserDefinedFunction function, long compareOptions, bool compareSQL2005)
    {
      bool comparable = true;

      if(!compareSQL2005 && function.IsClrImplemented)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Pair form for functions: without 2005 comparison the pair fails only when the two sides
    /// differ in CLR implementation.
    /// </summary>
    internal static bool IsComparable(FunctionPair functionPair, long compareOptions, bool compareSQL2005)
    {
      bool comparable = true;

      if(!compareSQL2005 && functionPair.LeftEntity.IsClrImplemented != functionPair.RightEntity.IsClrImplemented)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// A null key counts as comparable.
    /// </summary>
    internal static bool IsPKComparable(PrimaryKey primaryKey, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(primaryKey == null)
          return comparable;

      // With compareSQL2005 true every key passes. With it false, a key is rejected only when it
      // is partitioned.
      if(!compareSQL2005 && primaryKey.IsPartitioned)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Pair form: without 2005 comparison the keys fail only when their partitioning differs. Both
    /// sides are cast to PrimaryKey and read, and ComparePrimaryKeys calls this only after the
    /// one-sided cases have returned.
    /// </summary>
    internal static bool IsPKComparable(EntityPair pkPair, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;
      
      if(!compareSQL2005 && ((PrimaryKey)pkPair.LeftEntity).IsPartitioned != ((PrimaryKey)pkPair.RightEntity).IsPartitioned)
        comparable = false;      
      
      return comparable;
    }

    /// <summary>
    /// Same partition rule as the primary-key form, applied to a unique constraint. A null
    /// constraint counts as comparable.
    /// </summary>
    internal static bool IsUQComparable(UniqueConstraint uniqueConstraint, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(uniqueConstraint == null)
          return comparable;
      
      if(!compareSQL2005 && uniqueConstraint.IsPartitioned)
        comparable = false;      

      return comparable;
    }

    /// <summary>
    /// Pair form for unique constraints. CompareUniqueConstraints reaches it only with both sides
    /// present, so both casts find an entity.
    /// </summary>
    internal static bool IsUQComparable(EntityPair uqPair, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(!compareSQL2005 && ((UniqueConstraint)uqPair.LeftEntity).IsPartitioned != ((UniqueConstraint)uqPair.RightEntity).IsPartitioned)
        comparable = false;
     
      return comparable;
    }

    /// <summary>
    /// Same partition rule for a plain index. CompareIndexes calls this for an index present on one
    /// side only, after casting the entity to Index.
    /// </summary>
    internal static bool IsIndexComparable(Index index, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(index == null)
          return comparable;

      if(!compareSQL2005 && index.IsPartitioned)
        comparable = false;

      return comparable;
    }
    
    /// <summary>
    /// An XML index is comparable only with SQL Server 2005 comparison. A spatial index, below,
    /// needs 2008.
    /// </summary>
    internal static bool IsIndexComparable(XmlIndex index, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(index == null)
          return comparable;

      // No property of the index is read: with compareSQL2005 false, every non-null XML index
      // fails.
      if(!compareSQL2005)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Spatial indexes are judged on compareSQL2008 alone: when it is false, every non-null spatial
    /// index is not comparable.
    /// </summary>
    internal static bool IsIndexComparable(SpatialIndex index, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(index == null)
          return comparable;

      if(!compareSQL2008)
        comparable = false;

      return comparable;
    }

    /// <summary>
    /// Without 2005 comparison, the index pair fails if the sides differ in partitioning or in
    /// having included columns. Both sides must be Index instances.
    /// </summary>
    internal static bool IsIndexComparable(EntityPair idxPair, 
      long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      bool comparable = true;

      if(!compareSQL2005)
      {
        // Example: the left is partitioned with included columns, the right is unpartitioned with
        // included columns, and compareSQL2005 is false. The first test fails and gives false; the
        // second test still runs but cannot restore true.
        if( ((Index)idxPair.LeftEntity).IsPartitioned != ((Index)idxPair.RightEntity).IsPartitioned )
          comparable = false;
        
        if( ((Index)idxPair.LeftEntity).HasIncludedColumns != ((Index)idxPair.RightEntity).HasIncludedColumns )
          comparable = false;
      }
          
      return comparable;
    }

    /// <summary>
    /// A null trigger passes. Otherwise only a CLR trigger without 2005 comparison fails.
    /// CompareTriggers pairs this with IsValid to choose between create or drop and a warning.
    /// </summary>
    internal static bool IsTriggerComparable(Trigger trigger, long compareOptions,
      bool compareSQL2005)
    {
      bool comparable = true;
      
      if(trigger == null)
          return comparable;
      
      if(!compareSQL2005 && trigger.IsClrImplemented)
        comparable = false;      

      return comparable;
    }

    /// <summary>
    /// Pair form: without 2005 comparison the pair fails only when exactly one side is
    /// CLR-implemented. Both sides are cast to Trigger, so a pair holding another entity type
    /// throws InvalidCastException here.
    /// </summary>
    internal static bool IsTriggerComparable(EntityPair triggerPair, long compareOptions, bool compareSQL2005)
    {
      bool comparable = true;
      
      if(!compareSQL2005 && ((Trigger)triggerPair.LeftEntity).IsClrImplemented != ((Trigger)triggerPair.RightEntity).IsClrImplemented)
        comparable = false;      
     
      return comparable;
    }

    /// <summary>
    /// Sets the actions for one column pair of a table. A one-sided column becomes Create or Drop
    /// with a data-loss message, or a Warning when its type is not comparable. A two-sided column
    /// goes through type comparability, a casting lookup in both directions, structural checks that
    /// return at the first mismatch, and a final property compare whose codes are collapsed by
    /// precedence. The ref strings are reset on entry and receive the lines that Compare(TablePair)
    /// appends to the table's warnings.
    /// </summary>
    static void CompareColumns(EntityPair columnPair, long compareObjects, long compareOptions, 
      bool compareSQL2005, bool compareSQL2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      // A null pair returns before the ref strings are reset, so the caller's values stay as they
      // were. Compare(TablePair) clears them itself before each call.
      if(columnPair == null)
        return;

      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;

      Column columnLeft, columnRight;
            
      SqlDataTypeEnum sqlDataType1, sqlDataType2;
      SqlDataTypeCastingEnum dataTypesCasting;
      bool bIgnoreCollation;
      bool compareColOrder;      

      // Any failure while comparing a column is wrapped in SchemaDataException with key
      // errSCCompareObject.
      try
      {
        // Ignore collation
        bIgnoreCollation = (compareOptions & 137438953472L) != 0;

        // Option bit 137438953472 seeds bIgnoreCollation, and the later collation step can only
        // widen it with ||. Both casts happen here, before the presence checks, so a non-null side
        // that is not a Column throws InvalidCastException, which the catch wraps.
        columnLeft = (Column)columnPair.LeftEntity;
        columnRight = (Column)columnPair.RightEntity;

        // -1 is not a defined SqlDataTypeEnum member. It stands for "no type", used when the
        // column is missing or has neither a native type nor a Corel definition.
        sqlDataType1 = (SqlDataTypeEnum)(-1);
        // The native type name takes priority. Only when NativeType is exactly String.Empty does
        // the Corel definition get a chance to supply TimeStamp.
        if( columnLeft != null )
        {
          if( columnLeft.DataType.NativeType != String.Empty )
            sqlDataType1 = SqlDataTypeHelper.GetSqlDataType(columnLeft.DataType.NativeType);
          else if( columnLeft.DataType.DataTypeDefinition == SqlDataTypeDefinition.Corel )
            sqlDataType1 = SqlDataTypeEnum.TimeStamp;
        }

        // The right side is typed the same way and independently, so a one-sided pair still gets a
        // real type for its present side and -1 for the missing one.
        sqlDataType2 = (SqlDataTypeEnum)(-1);
        if( columnRight != null )
        {
          if( columnRight.DataType.NativeType != String.Empty )
            sqlDataType2 = SqlDataTypeHelper.GetSqlDataType(columnRight.DataType.NativeType);
          else if( columnRight.DataType.DataTypeDefinition == SqlDataTypeDefinition.Corel )
            sqlDataType2 = SqlDataTypeEnum.TimeStamp;
        }
       
        // A column missing from one side still gets a data-loss warning for its own side, because
        // dropping it loses its data. If its type is not comparable, a type warning is given
        // instead.
        if( columnPair.LeftEntity != null && columnPair.RightEntity == null )
        {
          if(IsColumnComparable((Column)columnPair.LeftEntity, sqlDataType1, compareOptions, compareSQL2005, compareSQL2008 ))
          {
            columnPair.SyncAction1 = 2; // Create
            columnPair.SyncAction2 = 4; // Drop
            columnPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
            // The columnDropDataLoss message takes two arguments, the column name and its parent's
            // full name. Each message ends with the text from mibeDexFormat.FormatLineBreak(1), so
            // several messages can be joined one after another.
            cmpWarningLeft += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDropDataLoss"), 
              columnPair.LeftEntity.Name, columnPair.LeftEntity.Parent.FullName) + mibeDexFormat.FormatLineBreak(1);
          }
          else
          {
            columnPair.SyncAction1 = 1; // Warning
            columnPair.SyncAction2 = 1; // Warning
            columnPair.ObjectRelation = ObjectRelation.NonComparable;                            
            // The columnDataType message gets a single argument, the parent full name and the
            // column name joined by a dot. For example, column Price of a parent whose full name
            // is dbo.T gives "dbo.T.Price".
            cmpWarningLeft += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDataType"), 
              columnPair.LeftEntity.Parent.FullName + "." + columnPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          }
          // Returning here skips the casting, structural and property checks, all of which need
          // both columns.
          return;
        }
        else if( columnPair.LeftEntity == null && columnPair.RightEntity != null )
        {
          if( IsColumnComparable((Column)columnPair.RightEntity, sqlDataType2, compareOptions, compareSQL2005, compareSQL2008 ))
          {
            columnPair.SyncAction1 = 4; // Drop
            columnPair.SyncAction2 = 2; // Create
            columnPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
            // Mirror of the left-only case: the data-loss text goes to cmpWarningRight, and the
            // codes are swapped to Drop (4) for SyncAction1 and Create (2) for SyncAction2.
            cmpWarningRight += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDropDataLoss"), 
              columnPair.RightEntity.Name, columnPair.RightEntity.Parent.FullName) + mibeDexFormat.FormatLineBreak(1);
          }
          else
          {
            columnPair.SyncAction1 = 1; // Warning
            columnPair.SyncAction2 = 1; // Warning
            columnPair.ObjectRelation = ObjectRelation.NonComparable;            
            
            cmpWarningRight += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDataType"), 
              columnPair.RightEntity.Parent.FullName + "." + columnPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          }
          return;
        }
        else
        {
          // If either type is not supported at the target version, both sides get a warning. The
          // casting step is then skipped.
          if(!IsColumnComparable(columnPair, sqlDataType1, sqlDataType2, compareOptions, compareSQL2005, compareSQL2008 ))
          {
            columnPair.SyncAction1 = 1; // Warning
            columnPair.SyncAction2 = 1; // Warning
            columnPair.ObjectRelation = ObjectRelation.NonComparable;            
            cmpWarningLeft += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDataType"), 
              columnPair.LeftEntity.Parent.FullName + "." + columnPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
            cmpWarningRight += String.Format(mibeDexVersionCompareWarnings.GetMessage("columnDataType"), 
              columnPair.RightEntity.Parent.FullName + "." + columnPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
            return;
          }

          // Casting is looked up in both directions. The right-to-left result drives SyncAction1
          // and the left-to-right result drives SyncAction2, so one side may be not comparable (1)
          // while the other needs alter column (512).
          dataTypesCasting = SqlDataTypeHelper.GetDataTypeCasting(sqlDataType2, sqlDataType1);
          // When no cast exists, only SyncAction1 is set to 1 here. SyncAction2 is decided
          // separately by the second lookup, so one direction can end not comparable while the
          // other is altered.
          if( dataTypesCasting == SqlDataTypeCastingEnum.None )
          {
            columnPair.SyncAction1 = 1; // not comparable
            columnPair.ObjectRelation = ObjectRelation.NonComparable;            
          }
          // Both DataLoss and Full casting lead to alter column. Other casting results leave the
          // action untouched here, so it is decided by the checks below.
          if( dataTypesCasting == SqlDataTypeCastingEnum.DataLoss || dataTypesCasting == SqlDataTypeCastingEnum.Full )            
          {
            columnPair.SyncAction1 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
          }                    
            
          // Example: the first lookup gives None and this one gives DataLoss. SyncAction1 becomes
          // 1 and SyncAction2 becomes 512, and ObjectRelation ends as Different because this
          // second block runs last.
          dataTypesCasting = SqlDataTypeHelper.GetDataTypeCasting(sqlDataType1, sqlDataType2);
          if( dataTypesCasting == SqlDataTypeCastingEnum.None )
          {
            columnPair.SyncAction2 = 1; // not comparable
            columnPair.ObjectRelation = ObjectRelation.NonComparable;            
          }
          if( dataTypesCasting == SqlDataTypeCastingEnum.DataLoss || dataTypesCasting == SqlDataTypeCastingEnum.Full )            
          {
            columnPair.SyncAction2 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
          }          
         
          // From here each structural mismatch overwrites both actions with 512 and returns at
          // once. The order sets which difference wins, and any not-comparable value set just
          // above is lost.
          if(columnLeft.IsRowGuidCol != columnRight.IsRowGuidCol)
          {
            columnPair.SyncAction1 = 512; // alter column
            columnPair.SyncAction2 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
            return;
          }
          
          // Computed text is compared with every parenthesis removed and case ignored. For
          // example, "((a)+(b))" and "a+b" count as equal.
          if(columnLeft.IsComputed != columnRight.IsComputed || 
            ( columnLeft.IsComputed && columnRight.IsComputed) )
          {
            // The condition holds whenever either side is computed, so a computed column paired
            // with a plain one is compared by text as well. The plain column's ComputedText is
            // also read, and Replace on it needs a non-null string.
            string leftComputedDefinition = columnLeft.ComputedText.Replace("(", "").Replace(")", "");
            string rightComputedDefinition = columnRight.ComputedText.Replace("(", "").Replace(")", "");

            if( mibeDexFormat.StrCmpCultureIns(leftComputedDefinition, rightComputedDefinition, true) != 0 )
            {
              columnPair.SyncAction1 = 512; // alter column
              columnPair.SyncAction2 = 512; // alter column
              columnPair.ObjectRelation = ObjectRelation.Different;              
              return;
            }
          }

          // NOT FOR REPLICATION is checked after the computed text, so a column that differs in
          // both is reported through the computed-text branch. The codes are the same either way.
          if(columnLeft.IsNotForReplication != columnRight.IsNotForReplication)
          {
            columnPair.SyncAction1 = 512; // alter column
            columnPair.SyncAction2 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
            return;
          }                                            
          
          // Collation is ignored when requested, for computed columns, and for user-defined types
          // other than sysname on either side. In those cases the collation shown is not the
          // column's own setting.
          bIgnoreCollation = bIgnoreCollation ||                            
            columnLeft.IsComputed || columnRight.IsComputed || 
            (columnLeft.DataType.DataTypeDefinition == SqlDataTypeDefinition.User && 
            String.Compare(columnLeft.DataType.Name, "sysname", true, CultureInfo.InvariantCulture) != 0 ) ||
            (columnRight.DataType.DataTypeDefinition == SqlDataTypeDefinition.User && 
            String.Compare(columnRight.DataType.Name, "sysname", true, CultureInfo.InvariantCulture) != 0 );          

          // This compare uses String.Compare's culture-sensitive, case-insensitive overload.
          if( !bIgnoreCollation && String.Compare(columnLeft.Collation, columnRight.Collation, true) != 0 )
          {
            // Example: two nvarchar columns whose collations differ only in letter case compare
            // equal, because the compare ignores case. A user type named SYSNAME still counts as
            // sysname in the test above, because that name test is case-insensitive too.
            columnPair.SyncAction1 = 512; // alter column
            columnPair.SyncAction2 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
            return;
          }                    

          // Column order counts only when option bit 34359738368 is set. Otherwise reordered
          // columns can still be Equal.
          compareColOrder = (compareOptions & 34359738368L) != 0;
          if(compareColOrder && columnLeft.Ordinal != columnRight.Ordinal )
          {
            columnPair.SyncAction1 = 512; // alter column
            columnPair.SyncAction2 = 512; // alter column
            columnPair.ObjectRelation = ObjectRelation.Different;
            return;
          }

          // The FILESTREAM attribute is checked only when comparing against SQL Server 2008
          // features.
          if(compareSQL2008)
          {
            // Only the IsFileStream flag is compared here. With compareSQL2008 false, two columns
            // that differ only in this flag can still end as Equal.
            if(columnLeft.IsFileStream != columnRight.IsFileStream)
            {
              columnPair.SyncAction1 = 512; // alter column
              columnPair.SyncAction2 = 512; // alter column
              columnPair.ObjectRelation = ObjectRelation.Different;
              return;
            }
          }
          
          if( !mibeDexCompareProperties.Compare(columnLeft, columnRight, columnPair, compareOptions, compareSQL2005, compareSQL2008))
          {
            // The OR keeps any 1 or 512 already set from the casting step, so the collapse below
            // can still choose it. Identity and ROWGUIDCOL columns always need a rebuild, not a
            // plain Alter.
            if( columnLeft.IsIdentity ||
              columnRight.IsIdentity || 
              columnLeft.IsRowGuidCol ||
              columnRight.IsRowGuidCol )
            {
              columnPair.SyncAction1 |= 512; // alter column
              columnPair.SyncAction2 |= 512; // alter column
              columnPair.ObjectRelation = ObjectRelation.Different;
            }
            // it is not allowed to alter data type DATETIME, IMAGE, TEXT, NTEXT when they have different properties (length, precision ...)
            //
            else if( sqlDataType1 == SqlDataTypeEnum.DateTime || 
              sqlDataType1 == SqlDataTypeEnum.Image || sqlDataType1 == SqlDataTypeEnum.Text || sqlDataType1 == SqlDataTypeEnum.NText || 
              sqlDataType2 == SqlDataTypeEnum.DateTime || sqlDataType2 == SqlDataTypeEnum.Image || 
              sqlDataType2 == SqlDataTypeEnum.Text || sqlDataType2 == SqlDataTypeEnum.NText)
            {
              columnPair.SyncAction1 |= 512; // alter column
              columnPair.SyncAction2 |= 512; // alter column
              columnPair.ObjectRelation = ObjectRelation.Different;
            }
            else
            {
              // Plain Alter (8) is OR-ed in, so a pair that already carried 512 from the casting
              // step keeps it, and the collapse below picks 512. Example: casting gave 512 on both
              // sides and an int column's properties differ: 512 | 8 = 520, which collapses to
              // 512.
              columnPair.SyncAction1 |= 8; // alter column
              columnPair.SyncAction2 |= 8; // alter column
              columnPair.ObjectRelation = ObjectRelation.Different;              
            }                        
          }
          else
          {
            // Equal properties overwrite both actions with 16 and the relation with Equal,
            // replacing whatever the casting step wrote on this path.
            columnPair.SyncAction1 = 16; // Equal
            columnPair.SyncAction2 = 16; // Equal
            columnPair.ObjectRelation = ObjectRelation.Equal;          
          }

          // A column's actions are OR-ed together above, so they are collapsed to one code here by
          // precedence: Warning (1) beats alter column (512), which beats plain Alter (8). For
          // example, 16 | 512 becomes 512, and 1 | 512 becomes 1.
          if ((columnPair.SyncAction1 & 1) != 0)
          {
            // A value with neither bit 1 nor bit 512 set, such as 8 or 16, is left unchanged by
            // the collapse.
            columnPair.SyncAction1 = 1;            
          }
          else if ((columnPair.SyncAction1 & 512) != 0)
          {
            columnPair.SyncAction1 = 512;
          }

          // The right-hand code is collapsed by the same precedence independently of the left one,
          // so the two directions can end with different codes.
          if ((columnPair.SyncAction2 & 1) != 0)
          {
            columnPair.SyncAction2 = 1;            
          }
          else if ((columnPair.SyncAction2 & 512) != 0)
          {
            columnPair.SyncAction2 = 512;
          }
        }
      }
      catch(Exception ex)
      {
        SchemaDataException se = new SchemaDataException("errSCCompareObject", ex);
        throw se;
      }                    
    }    
    
    /// <summary>
    /// Decides the actions for a table's primary-key pair. A one-sided key is created or dropped
    /// unless its partitioning is not comparable, in which case both directions get Warning and an
    /// objectSQL2005Prop message. A two-sided key is screened by the pair comparability test and
    /// then by the property compare, which gives Alter or Equal. The ref strings are reset only
    /// after the pair is known to have at least one side.
    /// </summary>
    static void ComparePrimaryKeys(EntityPair entityPair, long compareObjects, long compareOptions, 
      bool compareSQL2005, bool compareSql2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;
      
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {
        // The entity is cast to PrimaryKey before the check. IsPKComparable's own null test is not
        // reached from here, because this branch needs a non-null left.
        if(!IsPKComparable((PrimaryKey)entityPair.LeftEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          // The message gets the object kind "Primary key" and the parent full name joined to the
          // key name. It is assigned with =, so it replaces the empty string set above.
          cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"),
             "Primary key", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
             mibeDexFormat.FormatLineBreak(1);
          return;
        }

        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {
        if(!IsPKComparable((PrimaryKey)entityPair.RightEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Primary key", entityPair.RightEntity.Parent.FullName + "." + entityPair.RightEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);
          return;
        }
        
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      // With both sides present, the pair form decides. When it fails, both ref strings receive
      // the same message text, built in both cases from the left entity's parent and name.
      if(!IsPKComparable(entityPair, compareOptions, compareSQL2005, compareSql2008))
      {
        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
          "Primary key", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);;
        cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"),
          "Primary key", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
          mibeDexFormat.FormatLineBreak(1);
        return;
      }

      // Both sides are cast to PrimaryKey and passed with the pair and both version flags. A
      // property difference gives Alter (8) on both sides, and this method never uses the 512 code
      // that columns use.
      if(!mibeDexCompareProperties.Compare((PrimaryKey)entityPair.LeftEntity, (PrimaryKey)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005, compareSql2008 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }
    }

    /// <summary>
    /// Same flow as ComparePrimaryKeys for a unique-constraint pair, with the message kind "Unique
    /// constraint". Compare(TablePair) calls it once for each pair in UniqueConstraintPairs and
    /// appends any text it returns.
    /// </summary>
    static void CompareUniqueConstraints(EntityPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSql2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;
      
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {
        if(!IsUQComparable((UniqueConstraint)entityPair.LeftEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Unique constraint", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);
          return;
        }

        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {
        if(!IsUQComparable((UniqueConstraint)entityPair.RightEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Unique constraint", entityPair.RightEntity.Parent.FullName + "." + entityPair.RightEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);
          return;
        }
        
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }
      // A two-sided pair fails here only when compareSQL2005 is false and exactly one of the two
      // constraints is partitioned. Both directions then become Warning.
      if(!IsUQComparable(entityPair, compareOptions, compareSQL2005, compareSql2008))
      {
        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
          "Unique constraint", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
           mibeDexFormat.FormatLineBreak(1);;
        cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"),
          "Unique constraint", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
          mibeDexFormat.FormatLineBreak(1);
        return;
      }

      if(!mibeDexCompareProperties.Compare((UniqueConstraint)entityPair.LeftEntity, (UniqueConstraint)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005, compareSql2008 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }      
    }

    /// <summary>
    /// Same flow for an ordinary index pair. Compare(TablePair) and Compare(ViewPair) both call it.
    /// The pair test also checks included columns, so without 2005 comparison an index that gains
    /// or loses included columns gets Warning rather than Alter.
    /// </summary>
    static void CompareIndexes(EntityPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSql2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;
      
      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;

      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {
        if(!IsIndexComparable((Index)entityPair.LeftEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Index", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);
          return;
        }

        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {
        if(!IsIndexComparable((Index)entityPair.RightEntity, compareOptions, compareSQL2005, compareSql2008))
        {
          entityPair.SyncAction1 = 1; // Warning
          entityPair.SyncAction2 = 1; // Warning
          entityPair.ObjectRelation = ObjectRelation.NonComparable;
          cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Index", entityPair.RightEntity.Parent.FullName + "." + entityPair.RightEntity.Name) +
             mibeDexFormat.FormatLineBreak(1);
          return;
        }
        
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      // Example: compareSQL2005 is false, the left index has included columns and the right does
      // not. IsIndexComparable fails, and both directions get 1 with an objectSQL2005Prop message
      // of kind "Index".
      if(!IsIndexComparable(entityPair, compareOptions, compareSQL2005, compareSql2008))
      {
        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
          "Index", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
          mibeDexFormat.FormatLineBreak(1);;
        cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
          "Index", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) +
          mibeDexFormat.FormatLineBreak(1);
        return;
      }

      if(!mibeDexCompareProperties.Compare((Index)entityPair.LeftEntity, (Index)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005, compareSql2008 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// XML index pairs skip the version screen used for other indexes: one-sided pairs are created
    /// or dropped, and two-sided pairs go straight to the property compare. The ref strings are
    /// cleared, and this method writes no text to them.
    /// </summary>
    static void CompareXmlIndexes(EntityPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSql2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;

      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {        
        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {        
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }      

      // Both sides are cast to XmlIndex, so a two-sided pair must hold XML index entities. Any
      // other type throws InvalidCastException.
      if(!mibeDexCompareProperties.Compare((XmlIndex)entityPair.LeftEntity, (XmlIndex)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005, compareSql2008 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// Same pattern as the XML index compare, for spatial indexes: there is no version screen, and
    /// the ref strings end empty.
    /// </summary>
    static void CompareSpatialIndexes(EntityPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSql2008, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;
      
      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;

      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {        
        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {        
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }      

      if(!mibeDexCompareProperties.Compare((SpatialIndex)entityPair.LeftEntity, (SpatialIndex)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005, compareSql2008 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// Default constraints have no warning strings and no version screen. Presence decides Create
    /// or Drop; otherwise the property compare, which gets compareSQL2005 but not the 2008 flag,
    /// decides between Alter and Equal.
    /// </summary>
    static void CompareDefaultConstraints(EntityPair entityPair, long compareObjects, long compareOptions, bool compareSQL2005)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;
      
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {        
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {        
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
      }      

      if(!mibeDexCompareProperties.Compare((DefaultConstraint)entityPair.LeftEntity, (DefaultConstraint)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// Same shape as the default-constraint compare, with the entities cast to CheckConstraint.
    /// </summary>
    static void CompareCheckConstraints(EntityPair entityPair, long compareObjects, long compareOptions, bool compareSQL2005)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;
      
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {        
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {        
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
      }
      
      if(!mibeDexCompareProperties.Compare((CheckConstraint)entityPair.LeftEntity, (CheckConstraint)entityPair.RightEntity,
        entityPair, compareOptions, compareSQL2005 ) )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// Role members are judged on presence alone. There is no test for both sides null, so such a
    /// pair reaches the Equal branch and gets 16 on both sides.
    /// </summary>
    static void CompareRoleMembers(EntityPair entityPair, long CompareObjects, long CompareOptions)
    {
      if(entityPair == null)
        return;

      try
      {        
        if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
        {
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
        {
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }

        // Members present on both sides have no properties to compare, so they are always Equal.
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }
      catch(Exception ex)
      {
        SchemaDataException se = new SchemaDataException("errSCCompareObject", ex);
        throw se;
      }                    
    }

    /// <summary>
    /// Handles table and view trigger pairs. Validity, meaning the encryption rules, and
    /// comparability, meaning CLR without 2005 comparison, are both tested. A one-sided trigger is
    /// created or dropped only when it passes both, and a two-sided pair that fails either gets
    /// Warning on both sides. Passing pairs go to the property compare, where a switch between CLR
    /// and non-CLR gives drop-and-create (6) instead of Alter.
    /// </summary>
    static void CompareTriggers(EntityPair entityPair, long CompareObjects, long CompareOptions, 
      bool compareSQL2005, ref string cmpWarningLeft, ref string cmpWarningRight)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      cmpWarningLeft = String.Empty;
      cmpWarningRight = String.Empty;

      bool comparable, valid;
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {
        // Both tests run before either result is used, so the message choice below can tell a
        // version problem apart from an invalid trigger.
        comparable = IsTriggerComparable((Trigger)entityPair.LeftEntity, CompareOptions, compareSQL2005);
        valid = IsValid((Trigger)entityPair.LeftEntity, CompareOptions);
        if(comparable && valid)
        {      
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }

        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        // An invalid trigger, such as one that is encrypted with no text, gives a warning action
        // but no message. Only version incompatibility adds text.
        if(!comparable)
          cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"),
             "Trigger", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) + 
             mibeDexFormat.FormatLineBreak(1);
        return;
      }
      else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {
        comparable = IsTriggerComparable((Trigger)entityPair.RightEntity, CompareOptions, compareSQL2005);
        valid = IsValid((Trigger)entityPair.RightEntity, CompareOptions);
        if(comparable && valid)
        {      
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }

        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
          cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Trigger", entityPair.RightEntity.Parent.FullName + "." + entityPair.RightEntity.Name) +
            mibeDexFormat.FormatLineBreak(1);;
        return;
      }

      // Both sides exist here. The entities are cast to Trigger, so they must be table or view
      // triggers.
      comparable = IsTriggerComparable(entityPair, CompareOptions, compareSQL2005);
      valid = IsValid(entityPair, CompareOptions);
      if(!valid || !comparable)
      {
        entityPair.SyncAction1 = 1; // Warning
        entityPair.SyncAction2 = 1; // Warning
        entityPair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
        {
          cmpWarningLeft = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            "Trigger", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) + 
            mibeDexFormat.FormatLineBreak(1);
          cmpWarningRight = String.Format(mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
             "Trigger", entityPair.LeftEntity.Parent.FullName + "." + entityPair.LeftEntity.Name) + 
             mibeDexFormat.FormatLineBreak(1);
        }
        return;
      }      

      // A trigger that changes between CLR and T-SQL gets drop-and-create (6), not Alter.
      if(!mibeDexCompareProperties.Compare((Trigger)entityPair.LeftEntity, (Trigger)entityPair.RightEntity, 
        CompareOptions, compareSQL2005 ) )
      {
        // Example: the left trigger is CLR and the right is not, and compareSQL2005 is true so the
        // pair passed the screen. If the property compare then reports a difference, both sides
        // get 6.
        if(((Trigger)entityPair.LeftEntity).IsClrImplemented != ((Trigger)entityPair.RightEntity).IsClrImplemented)
        {
          entityPair.SyncAction1 = 6; //Drop : create
          entityPair.SyncAction2 = 6; //Drop : create
          entityPair.ObjectRelation = ObjectRelation.Different;
        }
        else
        {
          entityPair.SyncAction1 = 8; // Alter
          entityPair.SyncAction2 = 8; // Alter
          entityPair.ObjectRelation = ObjectRelation.Different;
        }        
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }            
    }

    /// <summary>
    /// Compares a table's full-text index pair and its columns. Presence gives Create or Drop.
    /// Otherwise a difference in catalog, unique key index or, when enabled, file group returns at
    /// once with drop-and-create (6). Differences in change tracking, enabled state and stop list
    /// OR their own flag bits into the existing actions, and differing columns only turn the
    /// relation Different.
    /// </summary>
    static void CompareFullTextIndexes(FullTextIndexPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSQL2008)
    {
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      try
      {        
        if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
        {
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        else if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
        {
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        // Catalog, unique key index and, with 2008 and option bit 2048, file group cannot be
        // altered in place. A difference in any of them gives drop-and-create (6) and returns.
        if(String.Compare(entityPair.LeftEntity.CatalogName, entityPair.RightEntity.CatalogName, StringComparison.OrdinalIgnoreCase) != 0)
        {
          entityPair.SyncAction1 = 6; // Drop : create
          entityPair.SyncAction2 = 6; // Drop : create
          entityPair.ObjectRelation = ObjectRelation.Different;
          return;
        }

        if(String.Compare(entityPair.LeftEntity.UniqueIndex, entityPair.RightEntity.UniqueIndex, StringComparison.OrdinalIgnoreCase) != 0)
        {
          entityPair.SyncAction1 = 6; // Drop : create
          entityPair.SyncAction2 = 6; // Drop : create
          entityPair.ObjectRelation = ObjectRelation.Different;
          return;
        }

        // The file-group comparison needs both compareSQL2008 and option bit 2048. It uses a
        // case-insensitive invariant-culture compare, unlike the ordinal compares above, and gives
        // the same code 6.
        if (compareSQL2008 && (compareOptions & 2048L) != 0 && 
            String.Compare(entityPair.LeftEntity.FileGroup, entityPair.RightEntity.FileGroup, true, CultureInfo.InvariantCulture) != 0)
        {
          entityPair.SyncAction1 = 6; // Drop : create
          entityPair.SyncAction2 = 6; // Drop : create
          entityPair.ObjectRelation = ObjectRelation.Different;
          return;
        }
        
        // This is set as Equal before the flag checks. Each difference after this ORs its own bit
        // into the existing sync actions and marks the pair Different.
        entityPair.ObjectRelation = ObjectRelation.Equal;

        // Nothing on the path that reaches these flag checks writes a base code to SyncAction1 or
        // SyncAction2, so the bits below are OR-ed onto the values the pair already carries.
        if(compareSQL2005)
        {
          if(entityPair.LeftEntity.ChangeTracking != entityPair.RightEntity.ChangeTracking)
          {
            // Example: with compareSQL2005 true, change tracking differing and the enabled state
            // matching, a pair that arrived with 16 ends with 16 | 8388608 = 8388624 on both
            // sides.
            entityPair.SyncAction1 |= 8388608;
            entityPair.SyncAction2 |= 8388608;
            entityPair.ObjectRelation = ObjectRelation.Different;            
          }
        }

        // The enabled-state check has no version condition. It runs for every two-sided pair that
        // got past the drop-and-create checks.
        if(entityPair.LeftEntity.IsEnabled != entityPair.RightEntity.IsEnabled)
        {
          entityPair.SyncAction1 |= 16777216;
          entityPair.SyncAction2 |= 16777216;
          entityPair.ObjectRelation = ObjectRelation.Different;            
        }

        if (compareSQL2008) 
        {
          // A different stop-list type, or a different custom stop-list name compared ignoring
          // case, sets flag 33554432. Both are tested only with 2008 comparison.
          if( entityPair.LeftEntity.StopListType != entityPair.RightEntity.StopListType ||
            String.Compare(entityPair.LeftEntity.CustomStopListName, entityPair.RightEntity.CustomStopListName, true, CultureInfo.InvariantCulture ) != 0)
          {
            entityPair.SyncAction1 |= 33554432;
            entityPair.SyncAction2 |= 33554432;
            entityPair.ObjectRelation = ObjectRelation.Different;
          }
        }

        long syncAction1, syncAction2; 

        // A separate accumulator starting at 16 collects the column codes, so column differences
        // never reach the index's own SyncAction values.
        syncAction1 = 16; // Equal
        syncAction2 = 16; // Equal

        // Column pairs are compared and their codes OR-ed together. Any value other than 16 turns
        // an otherwise Equal full-text index into Different, without touching its sync actions.
        foreach(EntityPair columnPair in entityPair.ColumnPairs)
        {
          // Each column pair is passed on without a null check. ColumnPairs itself is enumerated
          // directly, so it must be non-null, and its entries must be non-null as well.
          CompareFullTextIndexColumns(columnPair, compareObjects, compareOptions, compareSQL2005, compareSQL2008);          
          syncAction1 |= columnPair.SyncAction1;
          syncAction2 |= columnPair.SyncAction2;
        }

        if(entityPair.ObjectRelation == ObjectRelation.Equal)
        {
          // Example: one column differing in language gives 16 | 8 = 24, which is not 16, so an
          // index that was Equal after the flag checks becomes Different. A column present on one
          // side only adds 2 or 4, with the same effect.
          if(syncAction1 != 16 || syncAction2 != 16)
            entityPair.ObjectRelation = ObjectRelation.Different;
        }        
      }
      catch(Exception ex)
      {
        SchemaDataException se = new SchemaDataException("errSCCompareObject", ex);
        throw se;
      }            
    }

    /// <summary>
    /// Callers must pass a non-null pair; unlike the other compare methods, there is no null check
    /// here.
    /// </summary>
    static void CompareFullTextIndexColumns(EntityPair entityPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSQL2008)
    {
      // A pair with both sides null returns with its previous codes untouched, and
      // CompareFullTextIndexes then ORs those codes into its accumulator.
      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      try
      {        
        if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
        {
          entityPair.SyncAction1 = 2; // Create
          entityPair.SyncAction2 = 4; // Drop
          entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }

        if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
        {
          entityPair.SyncAction1 = 4; // Drop
          entityPair.SyncAction2 = 2; // Create
          entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        // The casts follow the presence checks, so they run only when both sides exist. An entity
        // of another type throws InvalidCastException, which the catch wraps.
        FullTextIndexColumn leftColumn = (FullTextIndexColumn)entityPair.LeftEntity;
        FullTextIndexColumn rightColumn = (FullTextIndexColumn)entityPair.RightEntity;
        
        // Language and type column are compared by ordinal, ignoring case. A difference in either
        // gives Alter.
        if(String.Compare(leftColumn.Language, rightColumn.Language, StringComparison.OrdinalIgnoreCase) != 0 ||
          String.Compare(leftColumn.TypeColumnName, rightColumn.TypeColumnName,  StringComparison.OrdinalIgnoreCase) != 0)
        {
          entityPair.SyncAction1 = 8; // Alter
          entityPair.SyncAction2 = 8; // Alter
          entityPair.ObjectRelation = ObjectRelation.Different;
        }
        else
        {
          entityPair.SyncAction1 = 16; // Equal
          entityPair.SyncAction2 = 16; // Equal
          entityPair.ObjectRelation = ObjectRelation.Equal;
        }
      }
      catch(Exception ex)
      {
        SchemaDataException se = new SchemaDataException("errSCCompareObject", ex);
        throw se;
      }                                    
    }

    /// <summary>
    /// Generic comparer for pairs without specialised logic. Compare(TablePair) uses it for foreign
    /// keys and for bound-default and bound-rule column pairs. Presence decides Create or Drop;
    /// otherwise the two entities' ScriptObjectForCmp texts decide Alter or Equal. Extended
    /// properties are not examined here.
    /// </summary>
    internal static void Compare(EntityPair entityPair, long CompareObjects, long CompareOptions)
    {      
      if(entityPair == null)
        return;

      if(entityPair.LeftEntity == null && entityPair.RightEntity == null)
        return;

      // Option bit 2 makes the script-text compare ignore case. The ternary only turns the bit
      // into a bool.
      int units = (CompareOptions & 2L) == 0 ? 0 : 1;
      // String.Compare with a bool third argument is a culture-sensitive compare whose bool
      // selects ignoring case. Example: scripts "CREATE X" and "create x" are equal when bit 2 is
      // set and different when it is clear.
      bool toUpper = (units  != 0 ? true : false);    

      string leftText, rightText;
      
      if(entityPair.LeftEntity != null && entityPair.RightEntity == null)
      {
        entityPair.SyncAction1 = 2; // Create
        entityPair.SyncAction2 = 4; // Drop
        entityPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }

      if(entityPair.LeftEntity == null && entityPair.RightEntity != null)
      {
        entityPair.SyncAction1 = 4; // Drop
        entityPair.SyncAction2 = 2; // Create
        entityPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }
      
      // Objects are compared by their scripted text, so any difference in the generated script
      // gives Alter.
      leftText = entityPair.LeftEntity.ScriptObjectForCmp(CompareOptions);
      // Both texts are built with the same options word, so any option that changes the scripting
      // affects both sides alike.
      rightText = entityPair.RightEntity.ScriptObjectForCmp(CompareOptions);

      if( String.Compare(leftText, rightText, toUpper) != 0 )
      {
        entityPair.SyncAction1 = 8; // Alter
        entityPair.SyncAction2 = 8; // Alter
        entityPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        entityPair.SyncAction1 = 16; // Equal
        entityPair.SyncAction2 = 16; // Equal
        entityPair.ObjectRelation = ObjectRelation.Equal;
      }
    }

    /// <summary>
    /// Compares a table pair and rolls up its dependents. After the extended properties and
    /// presence checks, the storage, FILESTREAM, change-tracking and compression checks set the
    /// table's own codes, and the column codes are then collapsed into SyncAction1 and SyncAction2.
    /// Keys, indexes, constraints, foreign keys, triggers, bound defaults and rules, and the
    /// full-text index are compared next, but they feed only the accumulators that decide
    /// ObjectRelation. Warning text from each child is appended to the table's
    /// LeftComparisonWarnings and RightComparisonWarnings.
    /// </summary>
    internal static void Compare(TablePair tablePair, long compareObjects, long compareOptions,
      bool compareSql2005, bool compareSql2008)
    {
      if(tablePair == null)
        return;

      // Option bit 274877906944 enables file-group mapping for the storage compare below.
      int dstOption = (compareOptions & 274877906944L) == 0 ? 0 : 1;
      // rightToLeft only decides whether file-group mapping is applied at all. Which direction is
      // applied is chosen later from fgtl's two flags.
      bool rightToLeft = (dstOption  != 0 ? true : false);
      
      Table leftObject, rightObject;      

      string cmpWarningLeft;
      string cmpWarningRight;

      int syncAction1, syncAction2;
      
      // SchemaParent must be non-null, since FileGroupMappingSchema is read before any branch.
      // fgtl itself is dereferenced only when mapping is enabled and neither table is partitioned.
      FileGroupTranslation fgtl = tablePair.SchemaParent.FileGroupMappingSchema;

      // The table starts at 0, not 16, so a table with no extended properties does not add the
      // Equal bit from this step.
      syncAction1 = 0;
      syncAction2 = 0;

      // Extended properties are compared before the one-side-only checks. A table that exists on
      // one side only returns early, and this result then has no effect on it.
      if((compareObjects & 4194304L) != 0 && tablePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in tablePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if( tablePair.LeftEntity != null && tablePair.RightEntity == null)
      {
        // IsComparable checks partitioning and 2008 data types for the single table whether or not
        // option bit 2048 is set. That bit guards only the two-sided storage compare.
        if(IsComparable(tablePair.LeftEntity, compareOptions, compareSql2005, compareSql2008 ))
        {
          tablePair.SyncAction1 = 2; // Create
          tablePair.SyncAction2 = 4; // Drop
          tablePair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        
        tablePair.SyncAction1 = 1; // Warning
        tablePair.SyncAction2 = 1; // Warning
        tablePair.ObjectRelation = ObjectRelation.NonComparable;
        // A left-only table that is not comparable writes its tableInvalid message into
        // RightComparisonWarnings, the opposite side. The = replaces any earlier text, and the
        // right-only branch below mirrors this into LeftComparisonWarnings.
        tablePair.RightComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("tableInvalid"), 
          mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
        return;
      }
      else if( tablePair.LeftEntity == null && tablePair.RightEntity != null)
      {
        if(IsComparable(tablePair.RightEntity, compareOptions, compareSql2005, compareSql2008 ))
        {
          tablePair.SyncAction1 = 4; // Drop
          tablePair.SyncAction2 = 2; // Create
          tablePair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        tablePair.SyncAction1 = 1; // Warning
        tablePair.SyncAction2 = 1; // Warning
        tablePair.ObjectRelation = ObjectRelation.NonComparable;
        tablePair.LeftComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("tableInvalid"), 
          mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
        return;
      }

      leftObject = tablePair.LeftEntity;
      rightObject = tablePair.RightEntity;            
      

      // The partition scheme names are captured for both sides, but they are compared only inside
      // the storage branch below.
      string leftPsName = leftObject.PartitionScheme;
      string rightPsName = rightObject.PartitionScheme;      
      // The partition column is reduced to "parent.column" so it can be compared by name. A
      // missing column becomes "", which matches only another missing column.
      string leftPcName = leftObject.PartitionColumn != null ? leftObject.PartitionColumn.Parent.FullName + "." + leftObject.PartitionColumn.Name : "";
      string rightPcName = rightObject.PartitionColumn != null ? rightObject.PartitionColumn.Parent.FullName + "." + rightObject.PartitionColumn.Name : "";
      
      // Storage is compared only when option bit 2048 is set. Otherwise file groups and
      // partitioning never make the table differ.
      if((compareOptions & 2048L) != 0)
      {
        // A table that is not comparable here gets Warning on both sides and a tableInvalid
        // message on each side. The storage compare in the else branch is skipped, but the method
        // goes on to the FILESTREAM and column steps.
        if(!IsComparable(tablePair, compareOptions, compareSql2005, compareSql2008))
        {
          tablePair.SyncAction1 = 1; // Warning
          tablePair.SyncAction2 = 1; // Warning
          tablePair.ObjectRelation = ObjectRelation.NonComparable;

          tablePair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("tableInvalid"), 
            mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
          tablePair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("tableInvalid"), 
            mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);      
        }
        else
        {
          string leftFg = leftObject.TableFileGroup;
          string leftTextFg = leftObject.TextFileGroup;
          string rightFg = rightObject.TableFileGroup;
          string rightTextFg = rightObject.TextFileGroup;

          // File-group names are translated through the mapping only when the rightToLeft option
          // is set and neither table is partitioned. Left-to-right mapping takes priority, and
          // only one direction is applied. An empty text file group is never looked up.
          if(rightToLeft && !leftObject.IsPartitioned && !rightObject.IsPartitioned)
          {
            // Left-to-right mapping rewrites the left names into right-side names. Example: left
            // file group FG1 mapped to FG_A makes leftFg FG_A, which then matches a right file
            // group named FG_A.
            if( fgtl.LeftToRightMappingRequired )
            {
              FileGroupMapping fgm;
              fgm = fgtl.GetLeftToRightMapping(leftFg);
              if( fgm != null)
                leftFg = fgm.RightFileGroup;

              if( leftTextFg != "")
              {
                fgm = fgtl.GetLeftToRightMapping(leftTextFg);
                if( fgm != null)
                  leftTextFg = fgm.RightFileGroup;
              }
            }
            else if(fgtl.RightToLeftMappingRequired)
            {
              // Right-to-left mapping is used only when left-to-right is not required. It rewrites
              // the right names into left-side names, so the comparison below always sees both
              // names in one side's terms.
              FileGroupMapping fgm;
              fgm = fgtl.GetRightToLeftMapping(rightFg);
              if( fgm != null)
                rightFg = fgm.LeftFileGroup;

              if( rightTextFg != "")
              {
                fgm = fgtl.GetRightToLeftMapping(rightTextFg);
                if( fgm != null)
                  rightTextFg = fgm.LeftFileGroup;
              }
            }
          }
          
          // A difference in any one of table file group, text file group, partition scheme or
          // partition column (compared case-insensitively) needs a rebuild, so code 512 is used
          // rather than Alter.
          if( String.Compare(leftFg, rightFg, true, CultureInfo.InvariantCulture) != 0 ||
            String.Compare(leftTextFg, rightTextFg, true, CultureInfo.InvariantCulture) != 0 ||
            String.Compare(leftPsName, rightPsName, true, CultureInfo.InvariantCulture) != 0 ||
            String.Compare(leftPcName, rightPcName, true, CultureInfo.InvariantCulture) != 0)
          {
            // 512 is assigned, not OR-ed, and replaces the table's previous codes. The collapse
            // later keeps 512 unless a column reports a warning, so a table whose only difference
            // is storage ends with 512 and Different.
            tablePair.SyncAction1 = 512;
            tablePair.SyncAction2 = 512;
            tablePair.ObjectRelation = ObjectRelation.Different;
          }
        }
      }

      // The 2008 checks run whether or not storage was compared, and even after the storage screen
      // has set Warning.
      if(compareSql2008)
      {
        // A table with a FILESTREAM setting on one side only is marked 512. The file-group and
        // scheme comparison runs only when both sides agree on having one.
        if((leftObject.FileStream == null && rightObject.FileStream != null) ||
           (leftObject.FileStream != null && rightObject.FileStream == null))
        {
          tablePair.SyncAction1 = 512;
          tablePair.SyncAction2 = 512;
          tablePair.ObjectRelation = ObjectRelation.Different;
        }
        else if((compareOptions & 2048L) != 0)
        {         
          // The FILESTREAM file group and partition scheme are compared only with option bit 2048,
          // as for ordinary storage above, and a difference gives 512.
          if(String.Compare(leftObject.FileStreamFileGroup, rightObject.FileStreamFileGroup, true, CultureInfo.InvariantCulture) != 0 ||
             String.Compare(leftObject.FileStreamPartitionScheme, rightObject.FileStreamPartitionScheme, true, CultureInfo.InvariantCulture) != 0)
          {
            tablePair.SyncAction1 = 512;
            tablePair.SyncAction2 = 512;
            tablePair.ObjectRelation = ObjectRelation.Different;
          }
        }

        // Change tracking is compared only with option bit 1099511627776. A difference in either
        // the enabled flag or the column-update flag ORs 2097152 into the existing codes rather
        // than replacing them.
        if((compareOptions & 1099511627776L) != 0)
        {         
          if(leftObject.ChangeTrackingEnabled != rightObject.ChangeTrackingEnabled ||
            leftObject.ChangeTrackingColumnsUpdateEnabled != rightObject.ChangeTrackingColumnsUpdateEnabled)
          {
            tablePair.SyncAction1 |= 2097152;
            tablePair.SyncAction2 |= 2097152;
            tablePair.ObjectRelation = ObjectRelation.Different;
          }
        }
        
        if((compareOptions & 549755813888L) != 0)
        {         
          // Data compression differs when it is present on one side only, or when both sides have
          // it and Equals reports them unequal. Each case sets the same flag bit.
          if(leftObject.DataCompression != null && rightObject.DataCompression == null)
          {
            tablePair.SyncAction1 |= 4194304;
            tablePair.SyncAction2 |= 4194304;
            tablePair.ObjectRelation = ObjectRelation.Different;
          }
          else if(leftObject.DataCompression == null && rightObject.DataCompression != null)
          {
            tablePair.SyncAction1 |= 4194304;
            tablePair.SyncAction2 |= 4194304;
            tablePair.ObjectRelation = ObjectRelation.Different;
          }
          else if(leftObject.DataCompression != null && rightObject.DataCompression != null)
          {
            if(!leftObject.DataCompression.Equals(rightObject.DataCompression))
            {
              tablePair.SyncAction1 |= 4194304;
              tablePair.SyncAction2 |= 4194304;
              tablePair.ObjectRelation = ObjectRelation.Different;
            }
          }          
        }
      }
      
      int leftColumnsStatus;
      int rightColumnsStatus;
      int tableSyncAction;
                  
      // Seeded from the table's own actions, so storage and partition differences found above
      // count in the later Equal test even when every column is equal.
      leftColumnsStatus = tablePair.SyncAction1;
      rightColumnsStatus = tablePair.SyncAction2;           

      // A table with no column pairs keeps the seeded values, so the collapse below then depends
      // only on the table's own codes.
      if(tablePair.ColumnPairs != null)
      {
        foreach(EntityPair pair in tablePair.ColumnPairs)
        {          
          cmpWarningLeft = "";
          cmpWarningRight = "";
          // CompareColumns resets the ref strings itself for a non-null pair. The explicit reset
          // above also covers a null pair, for which CompareColumns returns early.
          CompareColumns(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, 
            ref cmpWarningLeft, ref cmpWarningRight);
          
          leftColumnsStatus |= pair.SyncAction1;
          rightColumnsStatus |= pair.SyncAction2;

          if(cmpWarningLeft != String.Empty)
            tablePair.LeftComparisonWarnings += cmpWarningLeft;
          
          if(cmpWarningRight != String.Empty)
            tablePair.RightComparisonWarnings += cmpWarningRight;
        }
      }
       
      // Table-level actions are collapsed only if the table itself is not already a Warning.
      // Warning (1) from any column wins, then 512, then Alter (8). For example, a table at 0 with
      // columns 16 | 512 gives leftColumnsStatus 528 and a SyncAction1 of 512.
      if((tablePair.SyncAction1 & 1) == 0)
      {                
        tableSyncAction = tablePair.SyncAction1;

        // Only an exact 16 means every column matched. Flags 4194304 and 2097152 set by the
        // table-level checks above are carried over so they survive the reset to Equal or Alter.
        if(leftColumnsStatus == 16)
        {
          // An exact 16 needs every column at 16 and a seed that adds nothing beyond 16. A storage
          // 512 in the seed therefore blocks this branch.
          tablePair.SyncAction1 = 16; // Equal
          if((tableSyncAction & 4194304) != 0)
            tablePair.SyncAction1 |= 4194304;
          if((tableSyncAction & 2097152) != 0)
            tablePair.SyncAction1 |= 2097152;
        }
        else if( (leftColumnsStatus & 1) != 0 )
          tablePair.SyncAction1 = 1; // Warning
        else if( (leftColumnsStatus & 512) != 0 )
          tablePair.SyncAction1 = 512;
        else
        {
          // Alter is the fallback for any other mix. Examples are columns giving 16 | 8 = 24, or
          // equal columns on top of a seed that carries the 4194304 flag, which gives 4194320 and
          // ends here as 8 | 4194304.
          tablePair.SyncAction1 = 8; // Alter
          if((tableSyncAction & 4194304) != 0)
            tablePair.SyncAction1 |= 4194304;
          if((tableSyncAction & 2097152) != 0)
            tablePair.SyncAction1 |= 2097152;
        }
      }

      if((tablePair.SyncAction2 & 1) == 0)
      {                
        // The right-hand code is collapsed by the same rules from rightColumnsStatus,
        // independently of the left, so the two directions can end with different codes.
        tableSyncAction = tablePair.SyncAction2;

        if(rightColumnsStatus == 16)
        {
          tablePair.SyncAction2 = 16; // Equal
          if((tableSyncAction & 4194304) != 0)
            tablePair.SyncAction2 |= 4194304;
          if((tableSyncAction & 2097152) != 0)
            tablePair.SyncAction2 |= 2097152;
        }
        else if( (rightColumnsStatus & 1) != 0 )
          tablePair.SyncAction2 = 1; // Warning
        else if( (rightColumnsStatus & 512) != 0 )
          tablePair.SyncAction2 = 512;
        else
        {
          tablePair.SyncAction2 = 8; // Alter
          if((tableSyncAction & 4194304) != 0)
            tablePair.SyncAction2 |= 4194304;
          if((tableSyncAction & 2097152) != 0)
            tablePair.SyncAction2 |= 2097152;
        }
      }
      
      // Extended properties and the dependent objects below feed only ObjectRelation, not
      // SyncAction. A differing index marks the table Different without changing its sync action.
      leftColumnsStatus |= syncAction1;    // Add dependents columns comparison
      rightColumnsStatus |= syncAction2;    // Add dependents columns comparison

      // Each dependent kind is compared only when its bit is set: in compareObjects, 16384 for the
      // primary key, 32768 for unique constraints, 8192 for all three index kinds, 2048 for check
      // and 1024 for default constraints, 65536 for foreign keys, 262144 for triggers and
      // 9007199254740992 for the full-text index. Bound defaults and rules are gated by
      // compareOptions bits 4096 and 256 instead.
      if((compareObjects & 16384L) != 0 && tablePair.PrimaryKeyPair != null)
      {
        cmpWarningLeft = "";
        cmpWarningRight = "";

        ComparePrimaryKeys(tablePair.PrimaryKeyPair, compareObjects, compareOptions, compareSql2005, compareSql2008, 
          ref cmpWarningLeft, ref cmpWarningRight);
        
        // Example: an equal table whose primary key needs Alter gives 16 | 8 = 24, so the relation
        // below becomes Different while SyncAction1 stays 16.
        leftColumnsStatus |= tablePair.PrimaryKeyPair.SyncAction1;    // Add dependents columns comparison
        rightColumnsStatus |= tablePair.PrimaryKeyPair.SyncAction2;    // Add dependents columns comparison

        if(cmpWarningLeft != String.Empty)
          tablePair.LeftComparisonWarnings += cmpWarningLeft;
        
        if(cmpWarningRight != String.Empty)
          tablePair.RightComparisonWarnings += cmpWarningRight;
      }

      if((compareObjects & 32768L) != 0 && tablePair.UniqueConstraintPairs != null)
      {          
        foreach(EntityPair pair in tablePair.UniqueConstraintPairs)
        {            
          cmpWarningLeft = "";
          cmpWarningRight = "";
          CompareUniqueConstraints(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, 
            ref cmpWarningLeft, ref cmpWarningRight);
          
          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison

          if(cmpWarningLeft != String.Empty)
            tablePair.LeftComparisonWarnings += cmpWarningLeft;
          
          if(cmpWarningRight != String.Empty)
            tablePair.RightComparisonWarnings += cmpWarningRight;
        }
      }

      if((compareObjects & 8192L) != 0)
      {                  
        if(tablePair.IndexPairs != null)
        {
          foreach(EntityPair pair in tablePair.IndexPairs)
          {            
            cmpWarningLeft = "";
            cmpWarningRight = "";
            CompareIndexes(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, ref cmpWarningLeft, ref cmpWarningRight);

            leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
            rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison

            if(cmpWarningLeft != String.Empty)
              tablePair.LeftComparisonWarnings += cmpWarningLeft;
            
            if(cmpWarningRight != String.Empty)
              tablePair.RightComparisonWarnings += cmpWarningRight;
          }
        }

        if(tablePair.XmlIndexPairs != null)
        {
          foreach(EntityPair pair in tablePair.XmlIndexPairs)
          {            
            cmpWarningLeft = "";
            cmpWarningRight = "";
            CompareXmlIndexes(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, 
              ref cmpWarningLeft, ref cmpWarningRight);

            leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
            rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison

            if(cmpWarningLeft != String.Empty)
              tablePair.LeftComparisonWarnings += cmpWarningLeft;
            
            if(cmpWarningRight != String.Empty)
              tablePair.RightComparisonWarnings += cmpWarningRight;
          }
        }

        if(tablePair.SpatialIndexPairs != null)
        {
          foreach(EntityPair pair in tablePair.SpatialIndexPairs)
          {            
            cmpWarningLeft = "";
            cmpWarningRight = "";
            CompareSpatialIndexes(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, 
              ref cmpWarningLeft, ref cmpWarningRight);

            leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
            rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison

            if(cmpWarningLeft != String.Empty)
              tablePair.LeftComparisonWarnings += cmpWarningLeft;
            
            if(cmpWarningRight != String.Empty)
              tablePair.RightComparisonWarnings += cmpWarningRight;
          }
        }
      }

      if((compareObjects & 2048L) != 0 && tablePair.CheckConstraintPairs != null)
      {
        foreach(EntityPair pair in tablePair.CheckConstraintPairs)
        {            
          // Check constraints produce no warning text, so only their codes are folded in.
          CompareCheckConstraints(pair, compareObjects, compareOptions, compareSql2005);

          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison
        }
      }

      if((compareObjects & 1024L) != 0 && tablePair.DefaultConstraintPairs != null)
      {
        foreach(EntityPair pair in tablePair.DefaultConstraintPairs)
        {            
          CompareDefaultConstraints(pair, compareObjects, compareOptions, compareSql2005);

          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison
        }
      }
      
      if((compareObjects & 65536L) != 0 && tablePair.ForeignKeyPairs != null)
      {          
        foreach(EntityPair pair in tablePair.ForeignKeyPairs)
        {            
          // Foreign keys go through the generic script-text compare, so any difference in their
          // scripted text counts as Alter.
          Compare(pair, compareObjects, compareOptions);
          
          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison
        }
      }            

      if((compareObjects & 262144L) != 0 && tablePair.TriggerPairs != null)
      {          
        foreach(EntityPair pair in tablePair.TriggerPairs)
        {            
          cmpWarningLeft = "";
          cmpWarningRight = "";
          CompareTriggers(pair, compareObjects, compareOptions, compareSql2005, 
            ref cmpWarningLeft, ref cmpWarningRight);
          
          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison

          if(cmpWarningLeft != String.Empty)
            tablePair.LeftComparisonWarnings += cmpWarningLeft;
          
          if(cmpWarningRight != String.Empty)
            tablePair.RightComparisonWarnings += cmpWarningRight;
        }
      }

      if((compareOptions & 4096L) != 0 && tablePair.DefaultBoundColumnPairs != null)
      {
        foreach(EntityPair pair in tablePair.DefaultBoundColumnPairs)
        {            
          Compare(pair, compareObjects, compareOptions);
          
          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison
        }
      }

      if((compareOptions & 256L) != 0 && tablePair.RuleBoundColumnPairs != null)
      {
        foreach(EntityPair pair in tablePair.RuleBoundColumnPairs)
        {            
          Compare(pair, compareObjects, compareOptions);
          
          leftColumnsStatus |= pair.SyncAction1;    // Add dependents columns comparison
          rightColumnsStatus |= pair.SyncAction2;    // Add dependents columns comparison
        }
      }

      // Only the relation of the full-text index is folded in, as Alter (8). Its own drop-create
      // or flag codes are not copied onto the table.
      if((compareObjects & 9007199254740992L) != 0 && tablePair.FullTextIndexPair != null)
      {
        // Any relation other than Equal adds 8 to both accumulators, including OnLeftDBOnly,
        // OnRightDBOnly and Different.
        CompareFullTextIndexes(tablePair.FullTextIndexPair, compareObjects, compareOptions, compareSql2005, compareSql2008);
        
        if(tablePair.FullTextIndexPair.ObjectRelation != ObjectRelation.Equal)
        {
          leftColumnsStatus |= 8;
          rightColumnsStatus |= 8;
        }                
      }

      // A leftColumnsStatus of exactly 16 means the table, its columns, its extended properties
      // and every dependent checked were all equal. Any set Warning bit makes the table
      // NonComparable instead.
      if((tablePair.SyncAction1 & 1) == 0)
      {
        // Only the left accumulator is read here. Example: table codes collapsed to 16 and one
        // trigger at Warning give 16 | 1 = 17, so the relation is NonComparable although
        // SyncAction1 stays 16.
        if(leftColumnsStatus == 16)
          tablePair.ObjectRelation = ObjectRelation.Equal;
        else if( (leftColumnsStatus & 1) != 0 )
          tablePair.ObjectRelation = ObjectRelation.NonComparable;
        else
          tablePair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        // A table-level Warning, from the storage screen or a column collapse, makes the relation
        // NonComparable whatever the dependents reported.
        tablePair.ObjectRelation = ObjectRelation.NonComparable;
      }
      
      return;
    }

    /// <summary>
    /// Compares a view pair together with its indexes and triggers. Extended properties are folded
    /// in first. A one-sided view is created or dropped when valid and otherwise warned. A
    /// two-sided view gets Warning, the case-rename code, Alter or Equal; its index and trigger
    /// pairs are then OR-ed into the same accumulator, from which ObjectRelation is recomputed at
    /// the end.
    /// </summary>
    internal static void Compare(ViewPair viewPair, long compareObjects, long compareOptions, 
      bool compareSql2005, bool compareSql2008)
    {
      if(viewPair == null)
        return;

      int syncAction1, syncAction2;

      string cmpWarningLeft = String.Empty;
      string cmpWarningRight = String.Empty;

      // The accumulators start at 0, not 16. Every two-sided branch below ORs in 1, 524288, 8 or
      // 16, so the final test for exactly 16 still works.
      syncAction1 = 0;
      syncAction2 = 0;

      if((compareObjects & 4194304L) != 0 && viewPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in viewPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      

      if(viewPair.LeftEntity != null && viewPair.RightEntity == null)
      {
        // A view that exists on one side and is invalid gets a warning with no message, and its
        // extended properties are not applied.
        if(IsValid(viewPair.LeftEntity, compareOptions))
        {
          viewPair.SyncAction1 = 2; // Create
          viewPair.SyncAction2 = 4; // Drop
          viewPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        
        viewPair.SyncAction1 = 1; // Warning
        viewPair.SyncAction2 = 1; // Warning
        viewPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }
      else if(viewPair.LeftEntity == null && viewPair.RightEntity != null)
      {        
        if(IsValid(viewPair.RightEntity, compareOptions))
        {
          viewPair.SyncAction1 = 4; // Drop
          viewPair.SyncAction2 = 2; // Create
          viewPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        viewPair.SyncAction1 = 1; // Warning
        viewPair.SyncAction2 = 1; // Warning
        viewPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }

      // Both views exist. Invalid views fold Warning (1) into syncAction1, so the dependents'
      // result below becomes NonComparable.
      if(!IsValid(viewPair, compareOptions))
      {
        viewPair.ObjectRelation = ObjectRelation.NonComparable;
        viewPair.SyncAction1 = 1; // Warning
        viewPair.SyncAction2 = 1; // Warning
        syncAction1 |= 1;
        syncAction2 |= 1;
      }
      else if( !mibeDexCompareProperties.Compare(viewPair.LeftEntity, viewPair.RightEntity, compareOptions, compareSql2005, compareSql2008) )
      {
        // When the properties differ and the full names differ only by exact case, code 524288 is
        // used instead of Alter. The name compare is case-sensitive.
        if(String.Compare(viewPair.LeftEntity.FullName, viewPair.RightEntity.FullName, 
          false, CultureInfo.InvariantCulture) != 0)
        {
          // Example: left dbo.MyView and right dbo.myview with differing properties give 524288 on
          // both sides. Identical names with differing properties give 8.
          viewPair.SyncAction1 = 524288;
          viewPair.SyncAction2 = 524288;
          viewPair.ObjectRelation = ObjectRelation.Different;          
          syncAction1 |= 524288;
          syncAction2 |= 524288;
        }
        else
        {
          viewPair.SyncAction1 = 8; // Alter
          viewPair.SyncAction2 = 8; // Alter
          viewPair.ObjectRelation = ObjectRelation.Different;          
          syncAction1 |= 8;
          syncAction2 |= 8;
        }
      }
      else
      {
        // Not assigned here, ObjectRelation is recomputed from syncAction1 after the indexes and
        // triggers, so a differing index can make an equal view Different.
        viewPair.SyncAction1 = 16;
        viewPair.SyncAction2 = 16;
        viewPair.ObjectRelation = ObjectRelation.Equal;          
        syncAction1 |= 16;
        syncAction2 |= 16;
      }

      //Compare indices
      if((compareObjects & 8192L) != 0 && viewPair.IndexPairs != null)
      {                  
        foreach(EntityPair pair in viewPair.IndexPairs)
        {            
          cmpWarningLeft = "";
          cmpWarningRight = "";
          // Index warnings are appended with += to whatever the view's warning strings already
          // held. This method does not clear those strings first.
          CompareIndexes(pair, compareObjects, compareOptions, compareSql2005, compareSql2008, ref cmpWarningLeft, ref cmpWarningRight);
          
          syncAction1 |= pair.SyncAction1;    // Add dependents columns comparison
          syncAction2 |= pair.SyncAction2;    // Add dependents columns comparison

          if(cmpWarningLeft != String.Empty)
            viewPair.LeftComparisonWarnings += cmpWarningLeft;
          
          if(cmpWarningRight != String.Empty)
            viewPair.RightComparisonWarnings += cmpWarningRight;
        }
      }
      
      if((compareObjects & 262144L) != 0 && viewPair.TriggerPairs != null)
      {
        foreach(EntityPair pair in viewPair.TriggerPairs)
        {            
          cmpWarningLeft = "";
          cmpWarningRight = "";
          CompareTriggers(pair, compareObjects, compareOptions, compareSql2005, ref cmpWarningLeft, ref cmpWarningRight);
          
          syncAction1 |= pair.SyncAction1;    // Add dependents columns comparison
          syncAction2 |= pair.SyncAction2;    // Add dependents columns comparison

          if(cmpWarningLeft != String.Empty)
            viewPair.LeftComparisonWarnings += cmpWarningLeft;
          
          if(cmpWarningRight != String.Empty)
            viewPair.RightComparisonWarnings += cmpWarningRight;
        }
      }
            
      //Compare dependents objects
      if( syncAction1 == 16)
        viewPair.ObjectRelation = ObjectRelation.Equal;
      else if( (syncAction1 & 1) != 0)
        viewPair.ObjectRelation = ObjectRelation.NonComparable;
      else
        viewPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Compares a default object pair by script text. Extended properties are accumulated before
    /// presence is checked, but they affect only the relation of a pair that has both sides.
    /// </summary>
    internal static void Compare(DefaultPair defaultPair, long compareObjects, long compareOptions)
    {
      if(defaultPair == null)
        return;

      if(defaultPair.LeftEntity == null && defaultPair.RightEntity == null)
        return;

      // Option bit 2 makes the script compare case-insensitive.
      int units = (compareOptions & 2L) == 0 ? 0 : 1;
      bool toUpper = (units  != 0 ? true : false);    
      
      string leftText, rightText;
      int syncAction1, syncAction2;

      // The accumulators start at 16 here, unlike in the table and view compares, so an extended
      // property that is Equal leaves them at 16.
      syncAction1 = 16; syncAction2 = 16; // Equal

      if((compareObjects & 4194304L) != 0 && defaultPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in defaultPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      // The extended-property result is dropped on this path, because the method returns before
      // the accumulator is read.
      if(defaultPair.LeftEntity != null && defaultPair.RightEntity == null)
      {
        defaultPair.SyncAction1 = 2; // Create
        defaultPair.SyncAction2 = 4; // Drop
        defaultPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }

      if(defaultPair.LeftEntity == null && defaultPair.RightEntity != null)
      {
        defaultPair.SyncAction1 = 4; // Drop
        defaultPair.SyncAction2 = 2; // Create
        defaultPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }
      
      leftText = defaultPair.LeftEntity.ScriptObjectForCmp(compareOptions);
      rightText = defaultPair.RightEntity.ScriptObjectForCmp(compareOptions);
      if( String.Compare(leftText, rightText, toUpper) != 0 )
      {
        defaultPair.SyncAction1 = 8; // Alter
        defaultPair.SyncAction2 = 8; // Alter
        defaultPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        defaultPair.SyncAction1 = 16; // Equal
        defaultPair.SyncAction2 = 16; // Equal
        defaultPair.ObjectRelation = ObjectRelation.Equal;
      }

      // Only the left accumulated code is checked against 16, so extended properties alone can
      // turn Equal into Different.
      if(defaultPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
         defaultPair.ObjectRelation = ObjectRelation.Different;      
    }

    /// <summary>
    /// Same flow as the default-object compare, for rules: a script-text compare, with extended
    /// properties able to turn Equal into Different.
    /// </summary>
    internal static void Compare(RulePair rulePair, long compareObjects, long compareOptions)
    {
      if(rulePair == null)
        return;

      if(rulePair.LeftEntity == null && rulePair.RightEntity == null)
        return;

      int units = (compareOptions & 2L) == 0 ? 0 : 1;
      bool toUpper = (units  != 0 ? true : false);    
      
      string leftText, rightText;
      int syncAction1, syncAction2;

      syncAction1 = 16; syncAction2 = 16; // Equal

      if((compareObjects & 4194304L) != 0 && rulePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in rulePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(rulePair.LeftEntity != null && rulePair.RightEntity == null)
      {
        rulePair.SyncAction1 = 2; // Create
        rulePair.SyncAction2 = 4; // Drop
        rulePair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }

      if(rulePair.LeftEntity == null && rulePair.RightEntity != null)
      {
        rulePair.SyncAction1 = 4; // Drop
        rulePair.SyncAction2 = 2; // Create
        rulePair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }
      
      leftText = rulePair.LeftEntity.ScriptObjectForCmp(compareOptions);
      rightText = rulePair.RightEntity.ScriptObjectForCmp(compareOptions);
      if( String.Compare(leftText, rightText, toUpper) != 0 )
      {
        rulePair.SyncAction1 = 8; // Alter
        rulePair.SyncAction2 = 8; // Alter
        rulePair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        rulePair.SyncAction1 = 16; // Equal
        rulePair.SyncAction2 = 16; // Equal
        rulePair.ObjectRelation = ObjectRelation.Equal;
      }      

      if(rulePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
         rulePair.ObjectRelation = ObjectRelation.Different;      
    }

    /// <summary>
    /// Compares a user-defined data type pair. There is no test for both sides null, so callers
    /// must pass a pair with at least one side. A two-sided type folds its own result and its bound
    /// defaults and rules into the accumulator, and only an exact 16 leaves it Equal.
    /// </summary>
    internal static void Compare(DataTypePair uddtPair, long compareObjects, long compareOptions)
    {
      if(uddtPair == null)
        return;

      int units = (compareOptions & 2L) == 0 ? 0 : 1;
      bool toUpper = (units  != 0 ? true : false);    
      
      string leftText, rightText;      
      int syncAction1, syncAction2;

      syncAction1 = 16; syncAction2 = 16; // Equal

      if((compareObjects & 4194304L) != 0 && uddtPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in uddtPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(uddtPair.LeftEntity != null && uddtPair.RightEntity == null)
      {
        uddtPair.SyncAction1 = 2; // Create
        uddtPair.SyncAction2 = 4; // Drop
        uddtPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }

      if(uddtPair.LeftEntity == null && uddtPair.RightEntity != null)
      {
        uddtPair.SyncAction1 = 4; // Drop
        uddtPair.SyncAction2 = 2; // Create
        uddtPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }
      
      leftText = uddtPair.LeftEntity.ScriptObjectForCmp(compareOptions);
      rightText = uddtPair.RightEntity.ScriptObjectForCmp(compareOptions);

      if( String.Compare(leftText, rightText, toUpper) != 0 )
      {
        uddtPair.SyncAction1 = 8; // Alter
        uddtPair.SyncAction2 = 8; // Alter
        uddtPair.ObjectRelation = ObjectRelation.Different;
        syncAction1 |= 8; syncAction2 |= 8;
      }
      else
      {
        uddtPair.SyncAction1 = 16; // Equal
        uddtPair.SyncAction2 = 16; // Equal
        uddtPair.ObjectRelation = ObjectRelation.Equal;      
        syncAction1 |= 16; syncAction2 |= 16;
      }      

      // Bound defaults and rules are compared too. Their codes feed the type's final relation,
      // which becomes Equal only when everything totals exactly 16.
      if(uddtPair.DefaultBoundPairs != null)
      {
        // The bound pairs are typed as EntityPair, so overload resolution picks the generic
        // script-text Compare, not the DefaultPair or RulePair overloads.
        foreach(EntityPair tempPair in uddtPair.DefaultBoundPairs)
        {
          Compare(tempPair, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(uddtPair.RuleBoundPairs != null)
      {
        foreach(EntityPair tempPair in uddtPair.RuleBoundPairs)
        {
          Compare(tempPair, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      // Example: the type scripts are equal, and one bound rule exists only on the left, giving 16
      // | 2 = 18. The type becomes Different while its SyncAction1 stays 16.
      if(syncAction1 == 16)
        uddtPair.ObjectRelation = ObjectRelation.Equal;
      else
        uddtPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Compares a stored-procedure pair. Extended properties go into an accumulator first. A
    /// one-sided procedure needs both IsValid and IsComparable to be created or dropped, and a
    /// two-sided one is screened by the pair forms before the property compare. Grouped procedures
    /// get 512, and case-only renames get 524288 when a database is case-sensitive. schemaCompare
    /// supplies the two databases' case-sensitivity settings.
    /// </summary>
    internal static void Compare(ProcedurePair procedurePair, long compareObjects, long compareOptions, 
      SchemaCompare schemaCompare, bool compareSQL2005, bool compareSQL2008)
    {
      if(procedurePair == null)
        return;

      if(procedurePair.LeftEntity == null && procedurePair.RightEntity == null)
        return;

      int syncAction1, syncAction2;

      syncAction1 = 16; syncAction2 = 16; // Equal

      if((compareObjects & 4194304L) != 0 && procedurePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in procedurePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      bool valid, comparable;
      if(procedurePair.LeftEntity != null && procedurePair.RightEntity == null)
      {
        // Both tests run before the branch. Only a comparability failure produces a message, so an
        // invalid but comparable procedure gets Warning with no text.
        valid = IsValid(procedurePair.LeftEntity, compareOptions);
        comparable = IsComparable(procedurePair.LeftEntity, compareOptions, compareSQL2005);
        // A procedure is created or dropped only when it is both valid and version-comparable.
        // Otherwise it is a warning.
        if(valid)
        {
          if(comparable)
          {
            procedurePair.SyncAction1 = 2; // Create
            procedurePair.SyncAction2 = 4; // Drop
            procedurePair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
            return;
          }
        }
        
        procedurePair.SyncAction1 = 1; // Warning
        procedurePair.SyncAction2 = 1; // Warning
        procedurePair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
          procedurePair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            procedurePair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        return;
      }
      else if(procedurePair.LeftEntity == null && procedurePair.RightEntity != null)
      {        
        valid = IsValid(procedurePair.RightEntity, compareOptions);
        comparable = IsComparable(procedurePair.RightEntity, compareOptions, compareSQL2005);
        if(valid)
        {
          if(comparable)
          {
            procedurePair.SyncAction1 = 4; // Drop
            procedurePair.SyncAction2 = 2; // Create
            procedurePair.ObjectRelation = ObjectRelation.OnRightDBOnly;
            return;
          }
        }
        
        procedurePair.SyncAction1 = 1; // Warning
        procedurePair.SyncAction2 = 1; // Warning
        procedurePair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
          procedurePair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            procedurePair.RightEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        return;
      }
      
      // Both procedures exist. They are checked for validity and version support together. Failing
      // either gives a warning, but a message is written only for version support.
      valid = IsValid(procedurePair, compareOptions);
      comparable = IsComparable(procedurePair, compareOptions, compareSQL2005);
      if(!valid || !comparable)
      {
        procedurePair.SyncAction1 = 1; // Warning
        procedurePair.SyncAction2 = 1; // Warning
        procedurePair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
        {
          procedurePair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            procedurePair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
          procedurePair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            procedurePair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        }
      }
      else
      {
        if(!mibeDexCompareProperties.Compare(procedurePair.LeftEntity, procedurePair.RightEntity, 
          compareOptions, compareSQL2005, compareSQL2008))
        {
          // Grouped procedures need the 512 action. Case-only renames are given code 524288 only
          // when either database is case-sensitive.
          if( procedurePair.LeftEntity.GroupSP || procedurePair.RightEntity.GroupSP)
          {
            procedurePair.SyncAction1 = 512;
            procedurePair.SyncAction2 = 512;
            procedurePair.ObjectRelation = ObjectRelation.Different;
          }
          else if(schemaCompare.LeftDatabase.DBOption.IsCaseSensitive || 
            schemaCompare.RightDatabase.DBOption.IsCaseSensitive )
          {
            // The case-sensitive compare of full names runs only when at least one database is
            // case-sensitive. Otherwise a property difference is always plain Alter here.
            if(String.Compare(procedurePair.LeftEntity.FullName, procedurePair.RightEntity.FullName, 
              false, CultureInfo.InvariantCulture) != 0)
            {
              procedurePair.SyncAction1 = 524288;
              procedurePair.SyncAction2 = 524288;
              procedurePair.ObjectRelation = ObjectRelation.Different;          
            }
            else
            {
              procedurePair.SyncAction1 = 8; // Alter
              procedurePair.SyncAction2 = 8; // Alter
              procedurePair.ObjectRelation = ObjectRelation.Different;          
            }
          }
          else
          {
            procedurePair.SyncAction1 = 8; // Alter
            procedurePair.SyncAction2 = 8; // Alter
            procedurePair.ObjectRelation = ObjectRelation.Different;
          }
        }
        else
        {
          procedurePair.SyncAction1 = 16; // Equal
          procedurePair.SyncAction2 = 16; // Equal
          procedurePair.ObjectRelation = ObjectRelation.Equal;
        }      
      }

      // Extended-property differences mark the relation Different only. The sync actions keep the
      // object's own result.
      if(procedurePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        procedurePair.ObjectRelation = ObjectRelation.Different;            
    }

    /// <summary>
    /// Compares a user-defined function pair the way procedures are compared, with three
    /// differences: there is no grouped case, the 524288 name test applies whatever the databases'
    /// case sensitivity, and a change to or from an Assembly function type is drop-and-create (6).
    /// </summary>
    internal static void Compare(FunctionPair functionPair, long compareObjects, long compareOptions, bool compareSQL2005, bool compareSQL2008)
    {
      if(functionPair == null)
        return;

      if(functionPair.LeftEntity == null && functionPair.RightEntity == null)
        return;

      int syncAction1, syncAction2;

      syncAction1 = 16; syncAction2 = 16; // Equal

      if((compareObjects & 4194304L) != 0 && functionPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in functionPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      bool valid, comparable;
      if(functionPair.LeftEntity != null && functionPair.RightEntity == null)
      {
        valid = IsValid(functionPair.LeftEntity, compareOptions);
        comparable = IsComparable(functionPair.LeftEntity, compareOptions, compareSQL2005);
        if(valid)
        {      
          if(comparable)
          {
            functionPair.SyncAction1 = 2; // Create
            functionPair.SyncAction2 = 4; // Drop
            functionPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
            return;
          }
        }
        
        functionPair.SyncAction1 = 1; // Warning
        functionPair.SyncAction2 = 1; // Warning
        functionPair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
          functionPair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            functionPair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        return;
      }
      else if(functionPair.LeftEntity == null && functionPair.RightEntity != null)
      {        
        valid = IsValid(functionPair.RightEntity, compareOptions);
        comparable = IsComparable(functionPair.RightEntity, compareOptions, compareSQL2005);
        if(valid)
        {      
          if(comparable)
          {
            functionPair.SyncAction1 = 4; // Drop
            functionPair.SyncAction2 = 2; // Create
            functionPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
            return;
          } 
        }
        
        functionPair.SyncAction1 = 1; // Warning
        functionPair.SyncAction2 = 1; // Warning
        functionPair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
          functionPair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            functionPair.RightEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        return;
      }

      valid = IsValid(functionPair, compareOptions);
      comparable = IsComparable(functionPair, compareOptions, compareSQL2005);
      if(!valid || !comparable)
      {
        functionPair.SyncAction1 = 1; // Warning
        functionPair.SyncAction2 = 1; // Warning
        functionPair.ObjectRelation = ObjectRelation.NonComparable;
        if(!comparable)
        {
          functionPair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            functionPair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
          functionPair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("objectSQL2005Prop"), 
            functionPair.LeftEntity.FullName) + mibeDexFormat.FormatLineBreak(1);
        }        
        return;
      }

      // A change to or from an Assembly function type cannot be altered, so it becomes
      // drop-and-create (6) before any property comparison.
      if( functionPair.LeftEntity.FunctionType != functionPair.RightEntity.FunctionType &&
           (functionPair.LeftEntity.FunctionType == FunctionType.Assembly ||
            functionPair.RightEntity.FunctionType == FunctionType.Assembly) )
      {
        functionPair.SyncAction1 = 6; // Drop and create
        functionPair.SyncAction2 = 6; // Drop and create
        functionPair.ObjectRelation = ObjectRelation.Different;
      }
      else if(!mibeDexCompareProperties.Compare(functionPair.LeftEntity, functionPair.RightEntity, compareOptions, compareSQL2005, compareSQL2008))
      {
        // Example: left dbo.GetX and right dbo.getx, with no change of Assembly type and with
        // differing properties, give 524288 on both sides.
        if(String.Compare(functionPair.LeftEntity.FullName, functionPair.RightEntity.FullName, 
          false, CultureInfo.InvariantCulture) != 0)
        {
          functionPair.SyncAction1 = 524288;
          functionPair.SyncAction2 = 524288;
          functionPair.ObjectRelation = ObjectRelation.Different;          
        }
        else
        {
          functionPair.SyncAction1 = 8; //Alter
          functionPair.SyncAction2 = 8; //Alter
          functionPair.ObjectRelation = ObjectRelation.Different;
        }
      }
      else
      {
        functionPair.SyncAction1 = 16; // Equal
        functionPair.SyncAction2 = 16; // Equal
        functionPair.ObjectRelation = ObjectRelation.Equal;
      }

      if(functionPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
         functionPair.ObjectRelation = ObjectRelation.Different;                  
    }

    /// <summary>
    /// Compares a database role and its members. Presence gives Create or Drop; otherwise the
    /// property compare gives Alter or Equal. SchemaDataException passes through, and any other
    /// exception is wrapped under errSCCompareObject.
    /// </summary>
    internal static void Compare(RolePair rolePair, long compareObjects, long compareOptions, bool compareSQL2005Objects)
    {
      if(rolePair == null)
        return;

      try
      {        
        if(rolePair.LeftEntity != null && rolePair.RightEntity == null)
        {
          rolePair.SyncAction1 = 2; // Create
          rolePair.SyncAction2 = 4; // Drop
          rolePair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        else if(rolePair.LeftEntity == null && rolePair.RightEntity != null)
        {
          rolePair.SyncAction1 = 4; // Drop
          rolePair.SyncAction2 = 2; // Create
          rolePair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }

        // Role members do not change the role's actions. If any member differs, the role is only
        // relabelled Different.
        if(!mibeDexCompareProperties.Compare(rolePair.LeftEntity, rolePair.RightEntity, compareOptions, compareSQL2005Objects))
        {
          rolePair.SyncAction1 = 8; // Alter
          rolePair.SyncAction2 = 8; // Alter
          rolePair.ObjectRelation = ObjectRelation.Different;
        }
        else
        {
          rolePair.SyncAction1 = 16; // Equal
          rolePair.SyncAction2 = 16; // Equal
          rolePair.ObjectRelation = ObjectRelation.Equal;
        }

        // The member accumulator starts at 16. CompareRoleMembers gives 2 or 4 for a one-sided
        // member, so one missing member makes the accumulator 18 or 20.
        int syncAction1 = 16, syncAction2 = 16;

        if(rolePair.RoleMemberPairs != null)
        {
          foreach(EntityPair pair in rolePair.RoleMemberPairs)
          {
            CompareRoleMembers(pair, compareObjects, compareOptions);
            syncAction1 |= pair.SyncAction1;
            syncAction2 |= pair.SyncAction2;
          }

          if(rolePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
            rolePair.ObjectRelation = ObjectRelation.Different;
        }
      }
      catch(SchemaDataException ex)
      {
        // throw ex rethrows the same exception object, and this resets its stack trace to this
        // point.
        throw ex;
      }
      catch(Exception ex)
      {
        SchemaDataException se = new SchemaDataException("errSCCompareObject", ex);
        throw se;
      }                              
    }

    /// <summary>
    /// Compares database users. A property difference gives Alter. With compareSQL2005Objects set,
    /// users that are otherwise equal but have different default schemas, compared ignoring case,
    /// get 262144. Extended properties can still turn Equal into Different.
    /// </summary>
    internal static void Compare(UserPair userPair, long compareObjects, long compareOptions, bool compareSQL2005Objects)
    {
      if(userPair == null)
        return;

      if(userPair.LeftEntity == null && userPair.RightEntity == null)
        return;
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && userPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in userPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(userPair.LeftEntity != null && userPair.RightEntity == null)
      {
        userPair.SyncAction1 = 2; // Create
        userPair.SyncAction2 = 4; // Drop
        userPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(userPair.LeftEntity == null && userPair.RightEntity != null)
      {        
        userPair.SyncAction1 = 4; // Drop
        userPair.SyncAction2 = 2; // Create
        userPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      if(!mibeDexCompareProperties.Compare(userPair.LeftEntity, userPair.RightEntity, compareOptions, compareSQL2005Objects))
      {
        userPair.SyncAction1 = 8; // Alter
        userPair.SyncAction2 = 8; // Alter
        userPair.ObjectRelation = ObjectRelation.Different;
      }
      else if(compareSQL2005Objects && String.Compare(userPair.LeftEntity.DefaultSchema, userPair.RightEntity.DefaultSchema, true,
        CultureInfo.InvariantCulture) != 0)
      {
        userPair.SyncAction1 = 262144;
        userPair.SyncAction2 = 262144;
        userPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        userPair.SyncAction1 = 16; // Equal
        userPair.SyncAction2 = 16; // Equal
        userPair.ObjectRelation = ObjectRelation.Equal;
      }
    
      if(userPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        userPair.ObjectRelation = ObjectRelation.Different;                  
    }

    /// <summary>
    /// Full-text catalog pairs are decided by presence and then by the property compare with both
    /// version flags. No extended properties or dependents are read.
    /// </summary>
    internal static void Compare(CatalogPair catalogPair, long compareObjects, long compareOptions,
      bool compareSQL2005, bool compareSql2008)
    {
      if(catalogPair == null)
        return;

      if(catalogPair.LeftEntity == null && catalogPair.RightEntity == null)
        return;

      if(catalogPair.LeftEntity != null && catalogPair.RightEntity == null)
      {
        catalogPair.SyncAction1 = 2; // Create
        catalogPair.SyncAction2 = 4; // Drop
        catalogPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(catalogPair.LeftEntity == null && catalogPair.RightEntity != null)
      {        
        catalogPair.SyncAction1 = 4; // Drop
        catalogPair.SyncAction2 = 2; // Create
        catalogPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }      

      if(!mibeDexCompareProperties.Compare(catalogPair.LeftEntity, catalogPair.RightEntity, compareOptions, compareSQL2005, compareSql2008))
      {
        catalogPair.SyncAction1 = 8; // Alter
        catalogPair.SyncAction2 = 8; // Alter
        catalogPair.ObjectRelation = ObjectRelation.Different;
      }
      else
      {
        catalogPair.SyncAction1 = 16; // Equal
        catalogPair.SyncAction2 = 16; // Equal
        catalogPair.ObjectRelation = ObjectRelation.Equal;
      }      
    }

    /// <summary>
    /// BaseObjectCompare settles presence and properties. Only the extended properties are added
    /// here, and they can only change an Equal relation to Different.
    /// </summary>
    internal static void Compare(ServiceMessagePair messagePair, long compareObjects, long compareOptions)
    {
      if(messagePair == null)
        return;

      BaseObjectCompare(messagePair, messagePair.LeftEntity, messagePair.RightEntity, compareObjects, compareOptions);

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && messagePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in messagePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(messagePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        messagePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Compares a contract and its message mappings. BaseObjectCompare sets the contract's own
    /// codes. Each mapping is compared, two-sided mappings are rechecked by the mapping property
    /// compare, and any mapping code other than 16 turns an Equal contract into Alter. Extended
    /// properties are judged afterwards with a fresh accumulator.
    /// </summary>
    internal static void Compare(ServiceContractPair contractPair, long compareObjects, long compareOptions)
    {
      if(contractPair == null)
        return;

      BaseObjectCompare(contractPair, contractPair.LeftEntity, contractPair.RightEntity, compareObjects, compareOptions);

      int syncAction1 = 16, syncAction2 = 16;

      if(contractPair.MessageMappingPairs != null)
      {
        foreach(EntityPair tempPair in contractPair.MessageMappingPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);

          // Mappings that exist on both sides are compared again with their own property compare,
          // overriding the base result.
          if(tempPair.LeftEntity != null && tempPair.RightEntity != null)
          {
            // The entities are converted with as, so an entity that is not a mapping reaches the
            // compare as null rather than throwing here.
            bool cmp = mibeDexCompareProperties.Compare(tempPair.LeftEntity as ServiceContractMapping,
              tempPair.RightEntity as ServiceContractMapping, compareOptions);
            if(!cmp)
            {
              tempPair.SyncAction1 = 8; // Alter
              tempPair.SyncAction2 = 8; // Alter
              tempPair.ObjectRelation = ObjectRelation.Different;
            }
            else
            {
              tempPair.SyncAction1 = 16; // Equal
              tempPair.SyncAction2 = 16; // Equal
              tempPair.ObjectRelation = ObjectRelation.Equal;
            }
          }

          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      // A contract that is otherwise equal becomes Alter when any mapping differs. A contract that
      // is created, dropped or altered keeps its own action.
      if(syncAction1 != 16 && contractPair.SyncAction1 == 16)
        contractPair.SyncAction1 = 8; // Alter
      // Example: the contract is at 16 and one mapping exists only on the left. The left
      // accumulator becomes 16 | 2 = 18 and the right 16 | 4 = 20, so both SyncAction1 and
      // SyncAction2 become 8.
      if(syncAction2 != 16 && contractPair.SyncAction2 == 16)
        contractPair.SyncAction2 = 8; // Alter

      // Contracts present on one side keep their OnLeftDBOnly or OnRightDBOnly relation. For the
      // rest, the relation is reset from the left mapping accumulator alone.
      if(contractPair.ObjectRelation != ObjectRelation.OnLeftDBOnly && 
         contractPair.ObjectRelation != ObjectRelation.OnRightDBOnly)
      {
        if(syncAction1 == 16)
          contractPair.ObjectRelation = ObjectRelation.Equal;
        else
          contractPair.ObjectRelation = ObjectRelation.Different;
      }
      
      // The accumulator is reset so extended properties are judged apart from the mappings.
      syncAction1 = 16;
      syncAction2 = 16;
      if((compareObjects & 4194304L) != 0 && contractPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in contractPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);

          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(contractPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        contractPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare: BaseObjectCompare decides, and extended properties
    /// can only turn Equal into Different.
    /// </summary>
    internal static void Compare(ServiceQueuePair queuePair, long compareObjects, long compareOptions)
    {
      if(queuePair == null)
        return;

      BaseObjectCompare(queuePair, queuePair.LeftEntity, queuePair.RightEntity, compareObjects, compareOptions);

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && queuePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in queuePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(queuePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        queuePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to routes.
    /// </summary>
    internal static void Compare(ServiceRoutePair routePair, long compareObjects, long compareOptions)
    {
      if(routePair == null)
        return;

      BaseObjectCompare(routePair, routePair.LeftEntity, routePair.RightEntity, compareObjects, compareOptions);

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && routePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in routePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(routePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        routePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Compares a service. Queue and contract pairs are judged on presence only, adding Create or
    /// Drop bits to an accumulator, and an otherwise Equal service then becomes Alter (8). Extended
    /// properties are folded in afterwards with a fresh accumulator.
    /// </summary>
    internal static void Compare(ServiceInstancePair servicePair, long compareObjects, long compareOptions)
    {
      if(servicePair == null)
        return;

      BaseObjectCompare(servicePair, servicePair.LeftEntity, servicePair.RightEntity, compareObjects, compareOptions);  
    
      int syncAction1 = 16, syncAction2 = 16;

      if(servicePair.ServiceQueuePairs != null)
      {
        foreach(ServiceQueuePair pair in servicePair.ServiceQueuePairs)
        {
          // Only queues or contracts present on one side count as a difference. Pairs with both
          // sides present are not compared.
          if(pair.LeftEntity != null && pair.RightEntity == null)
          {
            syncAction1 |= 2; // Create
            syncAction2 |= 4; // Drop
          }
          else if(pair.LeftEntity == null && pair.RightEntity != null)
          {
            syncAction1 |= 4; // Drop
            syncAction2 |= 2; // Create
          }
        }
      }

      if(servicePair.ServiceContractMappingPairs != null)
      {
        foreach(ServiceContractPair pair in servicePair.ServiceContractMappingPairs)
        {
          if(pair.LeftEntity != null && pair.RightEntity == null)
          {
            syncAction1 |= 2; // Create
            syncAction2 |= 4; // Drop
          }
          else if(pair.LeftEntity == null && pair.RightEntity != null)
          {
            syncAction1 |= 4; // Drop
            syncAction2 |= 2; // Create
          }
        }
      }
      
      // Example: one queue present only on the right gives 16 | 4 = 20 in the left accumulator and
      // 16 | 2 = 18 in the right, so a service at 16 gets 8 on both sides.
      if(syncAction1 != 16 && servicePair.SyncAction1 == 16)
        servicePair.SyncAction1 = 8;
      if(syncAction2 != 16 && servicePair.SyncAction2 == 16)
        servicePair.SyncAction2 = 8;
      
      if(servicePair.ObjectRelation != ObjectRelation.OnLeftDBOnly && 
         servicePair.ObjectRelation != ObjectRelation.OnRightDBOnly)
      {        
        if(syncAction1 == 16)
          servicePair.ObjectRelation = ObjectRelation.Equal;
        else if((syncAction1 & 1) != 0 )
          servicePair.ObjectRelation = ObjectRelation.NonComparable;
        else
          servicePair.ObjectRelation = ObjectRelation.Different;
      }
      
      syncAction1 = 16;
      syncAction2 = 16;
      if((compareObjects & 4194304L) != 0 && servicePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in servicePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);

          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(servicePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        servicePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to remote service bindings.
    /// </summary>
    internal static void Compare(RemoteServiceBindingPair bindingPair, long compareObjects, long compareOptions)
    {
      if(bindingPair == null)
        return;

      BaseObjectCompare(bindingPair, bindingPair.LeftEntity, bindingPair.RightEntity, compareObjects, compareOptions);

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && bindingPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in bindingPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(bindingPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        bindingPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Service priorities are decided by BaseObjectCompare alone. Extended properties are not
    /// examined.
    /// </summary>
    internal static void Compare(ServicePriorityPair priorityPair, long compareObjects, long compareOptions)
    {
      if(priorityPair == null)
        return;

      BaseObjectCompare(priorityPair, priorityPair.LeftEntity, priorityPair.RightEntity, compareObjects, compareOptions);
    }

    /// <summary>
    /// Compares a CLR assembly and its files. Each file pair goes through BaseObjectCompare, and
    /// when the assembly itself is Equal or Alter, a differing file also sets 1048576 in the
    /// accumulator. Created or dropped assemblies keep their codes; otherwise any file difference
    /// yields Alter plus that bit. Extended properties follow with a fresh accumulator.
    /// </summary>
    internal static void Compare(ManagedAssemblyPair assemblyPair, long compareObjects, long compareOptions)
    {
      if(assemblyPair == null)
        return;

      BaseObjectCompare(assemblyPair, assemblyPair.LeftEntity, assemblyPair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if(assemblyPair.AssemblyFilePairs != null)
      {
        foreach(EntityPair tempPair in assemblyPair.AssemblyFilePairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          
          // When the assembly is equal or altered, a differing file adds bit 1048576. That bit is
          // kept in the assembly's action next to Alter.
          if(assemblyPair.SyncAction1 == 8 || assemblyPair.SyncAction1 == 16 )
            if(tempPair.SyncAction1 != 16)
              syncAction1 |= 1048576;
            
          if(assemblyPair.SyncAction2 == 8 || assemblyPair.SyncAction2 == 16 )
            if(tempPair.SyncAction2 != 16)
              syncAction2 |= 1048576;
            
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      // Create (2) and Drop (4) are kept. Otherwise any file difference gives Alter (8) plus bit
      // 1048576 if it was set; & binds tighter than |.
      if(syncAction1 != 16 && assemblyPair.SyncAction1 != 4 && 
        assemblyPair.SyncAction1 != 2 )
      {
        // Example: the assembly is Equal (16) and one file differs (8), so the accumulator is 16 |
        // 1048576 | 8. SyncAction1 becomes 8 | 1048576 = 1048584, and the relation becomes
        // Different.
        assemblyPair.SyncAction1 = 8 | syncAction1 & 1048576;
        assemblyPair.ObjectRelation = ObjectRelation.Different;
      }

      if(syncAction2 != 16 && assemblyPair.SyncAction2 != 4 &&
        assemblyPair.SyncAction2 != 2)
      {
        assemblyPair.SyncAction2 = 8 | syncAction2 & 1048576;
        // Either direction sets Different. The extended-property step below can only turn Equal
        // into Different, so it cannot undo this.
        assemblyPair.ObjectRelation = ObjectRelation.Different;
      }
            
      syncAction1 = 16;
      syncAction2 = 16;
      if((compareObjects & 4194304L) != 0 && assemblyPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in assemblyPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);

          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }

      if(assemblyPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        assemblyPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to aggregates.
    /// </summary>
    internal static void Compare(AggregatePair aggregatePair, long compareObjects, long compareOptions)
    {
      if(aggregatePair == null)
        return;

      BaseObjectCompare(aggregatePair, aggregatePair.LeftEntity, aggregatePair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && aggregatePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in aggregatePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(aggregatePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        aggregatePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to types.
    /// </summary>
    internal static void Compare(TypePair typePair, long compareObjects, long compareOptions)
    {
      if(typePair == null)
        return;

      BaseObjectCompare(typePair, typePair.LeftEntity, typePair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && typePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in typePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(typePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        typePair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Partition functions are not altered or created through this compare. An Alter from
    /// BaseObjectCompare becomes Warning on both sides with partitionFuncAlter messages, and a
    /// Create in either direction becomes Warning for that direction only, with a partitionFuncDrop
    /// message.
    /// </summary>
    internal static void Compare(PartitionFunctionPair partFunctionPair, long compareObjects, long compareOptions)
    {
      if(partFunctionPair == null)
        return;

      BaseObjectCompare(partFunctionPair, partFunctionPair.LeftEntity, partFunctionPair.RightEntity, compareObjects, compareOptions);

      // Do not allow alter
      if ((partFunctionPair.SyncAction1 & 8) != 0)
      {
        // Both names are read here. BaseObjectCompare sets 8 only when both sides exist, so both
        // entities are present on this path.
        partFunctionPair.SyncAction1 = 1; // Warning
        partFunctionPair.SyncAction2 = 1; // Warning
        partFunctionPair.ObjectRelation = ObjectRelation.NonComparable;

        partFunctionPair.LeftComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionFuncAlter"), partFunctionPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
        partFunctionPair.RightComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionFuncAlter"), partFunctionPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else if ((partFunctionPair.SyncAction1 & 2) != 0)
      {
        // Example: a function only on the left has SyncAction1 2 and SyncAction2 4. This makes
        // SyncAction1 1, keeps SyncAction2 at 4 and keeps OnLeftDBOnly, so the function can still
        // be dropped but not created.
        partFunctionPair.SyncAction1 = 1; // Warning

        partFunctionPair.LeftComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionFuncDrop"), partFunctionPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else if ((partFunctionPair.SyncAction2 & 2) != 0)
      {
        partFunctionPair.SyncAction2 = 1; // Warning

        partFunctionPair.RightComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionFuncDrop"), partFunctionPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
    
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && partFunctionPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in partFunctionPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(partFunctionPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        partFunctionPair.ObjectRelation = ObjectRelation.Different;            
    }

    /// <summary>
    /// Same rules as the partition-function compare, using the partitionSchemeAlter and
    /// partitionSchemeDrop message keys.
    /// </summary>
    internal static void Compare(PartitionSchemePair partSchemePair, long compareObjects, long compareOptions)
    {
      if(partSchemePair == null)
        return;

      BaseObjectCompare(partSchemePair, partSchemePair.LeftEntity, partSchemePair.RightEntity, compareObjects, compareOptions);

      // Do not allow alter
      if ((partSchemePair.SyncAction1 & 8) != 0)
      {
        partSchemePair.SyncAction1 = 1; // Warning
        partSchemePair.SyncAction2 = 1; // Warning
        partSchemePair.ObjectRelation = ObjectRelation.NonComparable;

        partSchemePair.LeftComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionSchemeAlter"), partSchemePair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
        partSchemePair.RightComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionSchemeAlter"), partSchemePair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else if ((partSchemePair.SyncAction1 & 2) != 0)
      {
        partSchemePair.SyncAction1 = 1; // Warning

        partSchemePair.LeftComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionSchemeDrop"), partSchemePair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else if ((partSchemePair.SyncAction2 & 2) != 0)
      {
        partSchemePair.SyncAction2 = 1; // Warning

        partSchemePair.RightComparisonWarnings = String.Format(mibeDexVersionCompareWarnings.GetMessage("partitionSchemeDrop"), partSchemePair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && partSchemePair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in partSchemePair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(partSchemePair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        partSchemePair.ObjectRelation = ObjectRelation.Different;      
    }

    /// <summary>
    /// Compares database-level triggers. Extended properties are taken first; then presence, with
    /// IsValid choosing between Create or Drop and Warning; then the pair validity test and the
    /// property compare. Extended properties can only turn Equal into Different.
    /// </summary>
    internal static void Compare(DatabaseTriggerPair dbTriggerPair, long compareObjects, long compareOptions)
    {
      if(dbTriggerPair == null)
        return;

      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && dbTriggerPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in dbTriggerPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      bool valid;
      if(dbTriggerPair.LeftEntity != null && dbTriggerPair.RightEntity == null)
      {
        valid = IsValid(dbTriggerPair.LeftEntity, compareOptions);
        if(valid)
        {
          dbTriggerPair.SyncAction1 = 2; // Create
          dbTriggerPair.SyncAction2 = 4; // Drop
          dbTriggerPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        
        dbTriggerPair.SyncAction1 = 1; // Warning
        dbTriggerPair.SyncAction2 = 1; // Warning
        dbTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }
      else if(dbTriggerPair.LeftEntity == null && dbTriggerPair.RightEntity != null)
      {        
        valid = IsValid(dbTriggerPair.RightEntity, compareOptions);
        if(valid)
        {
          dbTriggerPair.SyncAction1 = 4; // Drop
          dbTriggerPair.SyncAction2 = 2; // Create
          dbTriggerPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        dbTriggerPair.SyncAction1 = 1; // Warning
        dbTriggerPair.SyncAction2 = 1; // Warning
        dbTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }
      
      // Both database triggers exist. An invalid one gives a warning with no message.
      if(!IsValid(dbTriggerPair, compareOptions))
      {
        dbTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        dbTriggerPair.SyncAction1 = 1; // Warning
        dbTriggerPair.SyncAction2 = 1; // Warning
      }
      else
      {
        if(!mibeDexCompareProperties.Compare(dbTriggerPair.LeftEntity, dbTriggerPair.RightEntity, compareOptions))
        {
          dbTriggerPair.SyncAction1 = 8; // Alter
          dbTriggerPair.SyncAction2 = 8; // Alter
          dbTriggerPair.ObjectRelation = ObjectRelation.Different;
        }
        else
        {
          dbTriggerPair.SyncAction1 = 16; // Equal
          dbTriggerPair.SyncAction2 = 16; // Equal
          dbTriggerPair.ObjectRelation = ObjectRelation.Equal;
        }
      }

      if(dbTriggerPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        dbTriggerPair.ObjectRelation = ObjectRelation.Different;            
    }

    /// <summary>
    /// Server triggers follow the database-trigger flow without extended properties. There is no
    /// test for both sides null, so callers must pass a pair with at least one side.
    /// </summary>
    internal static void Compare(ServerTriggerPair srvTriggerPair, long compareObjects, long compareOptions)
    {
      if(srvTriggerPair == null)
        return;

      if(srvTriggerPair.LeftEntity != null && srvTriggerPair.RightEntity == null)
      {
        if(IsValid(srvTriggerPair.LeftEntity, compareOptions))
        {
          srvTriggerPair.SyncAction1 = 2; // Create
          srvTriggerPair.SyncAction2 = 4; // Drop
          srvTriggerPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
          return;
        }
        
        srvTriggerPair.SyncAction1 = 1; // Warning
        srvTriggerPair.SyncAction2 = 1; // Warning
        srvTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }
      else if(srvTriggerPair.LeftEntity == null && srvTriggerPair.RightEntity != null)
      {        
        if(IsValid(srvTriggerPair.RightEntity, compareOptions))
        {
          srvTriggerPair.SyncAction1 = 4; // Drop
          srvTriggerPair.SyncAction2 = 2; // Create
          srvTriggerPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
          return;
        }
        
        srvTriggerPair.SyncAction1 = 1; // Warning
        srvTriggerPair.SyncAction2 = 1; // Warning
        srvTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        return;
      }

      if(!IsValid(srvTriggerPair, compareOptions))
      {
        srvTriggerPair.ObjectRelation = ObjectRelation.NonComparable;
        srvTriggerPair.SyncAction1 = 1; // Warning
        srvTriggerPair.SyncAction2 = 1; // Warning
      }
      else 
      {
        if(!mibeDexCompareProperties.Compare(srvTriggerPair.LeftEntity, srvTriggerPair.RightEntity, compareOptions))
        {
          srvTriggerPair.SyncAction1 = 8; // Alter
          srvTriggerPair.SyncAction2 = 8; // Alter
          srvTriggerPair.ObjectRelation = ObjectRelation.Different;
        }
        else
        {
          srvTriggerPair.SyncAction1 = 16; // Equal
          srvTriggerPair.SyncAction2 = 16; // Equal
          srvTriggerPair.ObjectRelation = ObjectRelation.Equal;
        }
      }
    }   

    /// <summary>
    /// Same pattern as the message-type compare, applied to schemas.
    /// </summary>
    internal static void Compare(SchemaPair schemaPair, long compareObjects, long compareOptions)
    {
      if(schemaPair == null)
        return;

      BaseObjectCompare(schemaPair, schemaPair.LeftEntity, schemaPair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && schemaPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in schemaPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(schemaPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        schemaPair.ObjectRelation = ObjectRelation.Different;      
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to synonyms.
    /// </summary>
    internal static void Compare(SynonymPair synonymPair, long compareObjects, long compareOptions)
    {
      if(synonymPair == null)
        return;

      BaseObjectCompare(synonymPair, synonymPair.LeftEntity, synonymPair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && synonymPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in synonymPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(synonymPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        synonymPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Same pattern as the message-type compare, applied to XML schema collections.
    /// </summary>
    internal static void Compare(SqlXmlSchemaPair xmlSchemaPair, long compareObjects, long compareOptions)
    {
      if(xmlSchemaPair == null)
        return;

      BaseObjectCompare(xmlSchemaPair, xmlSchemaPair.LeftEntity, xmlSchemaPair.RightEntity, compareObjects, compareOptions);
      
      int syncAction1 = 16, syncAction2 = 16;

      if((compareObjects & 4194304L) != 0 && xmlSchemaPair.ExtendedPropertyPairs != null)
      {
        foreach(EntityPair tempPair in xmlSchemaPair.ExtendedPropertyPairs)
        {
          BaseObjectCompare(tempPair, tempPair.LeftEntity, tempPair.RightEntity, compareObjects, compareOptions);
          syncAction1 |= tempPair.SyncAction1;
          syncAction2 |= tempPair.SyncAction2;
        }
      }
      
      if(xmlSchemaPair.ObjectRelation == ObjectRelation.Equal && syncAction1 != 16)
        xmlSchemaPair.ObjectRelation = ObjectRelation.Different;
    }

    /// <summary>
    /// Certificates are compared without extended properties. There is no test for both sides null,
    /// so callers must pass a pair with at least one side.
    /// </summary>
    internal static void Compare(CertificatePair certificatePair, long compareObjects, long compareOptions)
    {
      if(certificatePair == null)
        return;

      // A certificate is never created here. One present only on the left gets Warning for the
      // create direction and Drop for the other. A password-protected key gives a warning on both
      // sides.
      if(certificatePair.LeftEntity != null && certificatePair.RightEntity == null)
      {
        if(!IsValid(certificatePair.LeftEntity, compareOptions))
        {
          certificatePair.SyncAction1 = 1; // Warning
          certificatePair.SyncAction2 = 1; // Warning
          certificatePair.ObjectRelation = ObjectRelation.NonComparable;
          // Warning texts are assigned with =, so they replace any earlier text on the pair rather
          // than adding to it.
          certificatePair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("certificateEncPassword"), 
            certificatePair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }

        // Example: a valid certificate only on the left ends with SyncAction1 1, SyncAction2 4 and
        // relation OnLeftDBOnly, with no message.
        certificatePair.SyncAction1 = 1; // Warning
        certificatePair.SyncAction2 = 4; // Drop
        certificatePair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(certificatePair.LeftEntity == null && certificatePair.RightEntity != null)
      {        
        if(!IsValid(certificatePair.RightEntity, compareOptions))
        {
          certificatePair.SyncAction1 = 1; // Warning
          certificatePair.SyncAction2 = 1; // Warning
          certificatePair.ObjectRelation = ObjectRelation.NonComparable;
          certificatePair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("certificateEncPassword"), 
            certificatePair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }
          
        certificatePair.SyncAction1 = 4; // Drop
        certificatePair.SyncAction2 = 1; // Warning
        certificatePair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      // Certificates cannot be altered, so any property difference gives a warning on both sides.
      if(!mibeDexCompareProperties.Compare(certificatePair.LeftEntity, certificatePair.RightEntity, compareOptions))
      {
        certificatePair.SyncAction1 = 1; // Warning
        certificatePair.SyncAction2 = 1; // Warning
        certificatePair.ObjectRelation = ObjectRelation.NonComparable;
        certificatePair.LeftComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("certificateAlter"), 
          certificatePair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
        certificatePair.RightComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("certificateAlter"), 
          certificatePair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else
      {
        certificatePair.SyncAction1 = 16; // Equal
        certificatePair.SyncAction2 = 16; // Equal
        certificatePair.ObjectRelation = ObjectRelation.Equal;
      }
    }

    /// <summary>
    /// Symmetric keys have no validity helper; the creatability test is written inline for each
    /// side. There is no test for both sides null, so callers must pass a pair with at least one
    /// side.
    /// </summary>
    internal static void Compare(SymmetricKeyPair symmetricKeyPair, long compareObjects, long compareOptions)
    {
      if(symmetricKeyPair == null)
        return;

      if(symmetricKeyPair.LeftEntity != null && symmetricKeyPair.RightEntity == null)
      {
        // The key cannot be created when it is protected by a password or an unknown method, or by
        // a certificate or asymmetric key with no named key. The && binds tighter than ||.
        bool cannotCreate = (symmetricKeyPair.LeftEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Password ||
          symmetricKeyPair.LeftEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Unknown) ||
          (symmetricKeyPair.LeftEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Certificate ||
          symmetricKeyPair.LeftEntity.KeyEncryptionType == SymmetricKeyEncryptionType.AsymmetricKey) &&
          symmetricKeyPair.LeftEntity.EncryptedByKey == String.Empty;
        // Example: a key encrypted by Password cannot be created, whatever EncryptedByKey holds,
        // because the first group of || conditions is already true.
        if(cannotCreate)
        {
          symmetricKeyPair.SyncAction1 = 1; // Warning
          symmetricKeyPair.SyncAction2 = 1; // Warning
          symmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
          symmetricKeyPair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("symmetricKeyCreate"), 
            symmetricKeyPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }
          
        // Even a key that could be created gets Warning for creation, so symmetric keys are only
        // ever dropped.
        symmetricKeyPair.SyncAction1 = 1; // Warning
        symmetricKeyPair.SyncAction2 = 4; // Drop
        symmetricKeyPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(symmetricKeyPair.LeftEntity == null && symmetricKeyPair.RightEntity != null)
      {        
        bool cannotCreate = (symmetricKeyPair.RightEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Password ||
          symmetricKeyPair.RightEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Unknown) ||
          (symmetricKeyPair.RightEntity.KeyEncryptionType == SymmetricKeyEncryptionType.Certificate ||
          symmetricKeyPair.RightEntity.KeyEncryptionType == SymmetricKeyEncryptionType.AsymmetricKey) &&
          symmetricKeyPair.RightEntity.EncryptedByKey == String.Empty;
        if(cannotCreate)
        {
          symmetricKeyPair.SyncAction1 = 1; // Warning
          symmetricKeyPair.SyncAction2 = 1; // Warning
          symmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
          symmetricKeyPair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("symmetricKeyCreate"), 
            symmetricKeyPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }
          
        symmetricKeyPair.SyncAction1 = 4; // Drop
        symmetricKeyPair.SyncAction2 = 1; // Warning
        symmetricKeyPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      // Symmetric keys cannot be altered, so any difference gives a warning on both sides.
      if(!mibeDexCompareProperties.Compare(symmetricKeyPair.LeftEntity, symmetricKeyPair.RightEntity, compareOptions))
      {
        symmetricKeyPair.SyncAction1 = 1; // Warning
        symmetricKeyPair.SyncAction2 = 1; // Warning
        symmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
        symmetricKeyPair.LeftComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("symmetricKeyAlter"), 
          symmetricKeyPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
        symmetricKeyPair.RightComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("symmetricKeyAlter"), 
          symmetricKeyPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else
      {
        symmetricKeyPair.SyncAction1 = 16; // Equal
        symmetricKeyPair.SyncAction2 = 16; // Equal
        symmetricKeyPair.ObjectRelation = ObjectRelation.Equal;
      }
    }

    /// <summary>
    /// Asymmetric keys are compared without extended properties. There is no test for both sides
    /// null, so callers must pass a pair with at least one side.
    /// </summary>
    internal static void Compare(AsymmetricKeyPair asymmetricKeyPair, long compareObjects, long compareOptions)
    {
      if(asymmetricKeyPair == null)
        return;

      if(asymmetricKeyPair.LeftEntity != null && asymmetricKeyPair.RightEntity == null)
      {
        // Asymmetric keys follow the certificate rules: never created, and a password-protected
        // private key gives a warning on both sides.
        if(!IsValid(asymmetricKeyPair.LeftEntity, compareOptions))
        {
          asymmetricKeyPair.SyncAction1 = 1; // Warning
          asymmetricKeyPair.SyncAction2 = 1; // Warning
          asymmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
          asymmetricKeyPair.LeftComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("asymmetricKeyEncPassword"), 
            asymmetricKeyPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }

        asymmetricKeyPair.SyncAction1 = 1; // Warning
        asymmetricKeyPair.SyncAction2 = 4; // Drop
        asymmetricKeyPair.ObjectRelation = ObjectRelation.OnLeftDBOnly;
        return;
      }
      else if(asymmetricKeyPair.LeftEntity == null && asymmetricKeyPair.RightEntity != null)
      {        
        if(!IsValid(asymmetricKeyPair.RightEntity, compareOptions))
        {
          asymmetricKeyPair.SyncAction1 = 1; // Warning
          asymmetricKeyPair.SyncAction2 = 1; // Warning
          asymmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
          asymmetricKeyPair.RightComparisonWarnings = String.Format(
            mibeDexVersionCompareWarnings.GetMessage("asymmetricKeyEncPassword"), 
            asymmetricKeyPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
          return;
        }
          
        asymmetricKeyPair.SyncAction1 = 4; // Drop
        asymmetricKeyPair.SyncAction2 = 1; // Warning
        asymmetricKeyPair.ObjectRelation = ObjectRelation.OnRightDBOnly;
        return;
      }

      // Asymmetric keys cannot be altered, so any difference gives a warning on both sides.
      if(!mibeDexCompareProperties.Compare(asymmetricKeyPair.LeftEntity, asymmetricKeyPair.RightEntity, compareOptions))
      {
        asymmetricKeyPair.SyncAction1 = 1; // Warning
        asymmetricKeyPair.SyncAction2 = 1; // Warning
        asymmetricKeyPair.ObjectRelation = ObjectRelation.NonComparable;
        asymmetricKeyPair.LeftComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("asymmetricKeyAlter"), 
          asymmetricKeyPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
        asymmetricKeyPair.RightComparisonWarnings = String.Format(
          mibeDexVersionCompareWarnings.GetMessage("asymmetricKeyAlter"), 
          asymmetricKeyPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
      }
      else
      {
        asymmetricKeyPair.SyncAction1 = 16; // Equal
        asymmetricKeyPair.SyncAction2 = 16; // Equal
        asymmetricKeyPair.ObjectRelation = ObjectRelation.Equal;
      }
    }
  }
}
