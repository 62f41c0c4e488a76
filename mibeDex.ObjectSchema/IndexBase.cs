using System;
using mibeDex.telneLio;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and obejects.
/// </summary>
namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// Base class for all index based objects.
    /// </summary>
    public abstract class IndexBase : Entity, IExtendedProperty
    {
        #region Mebers
    		
        /// <summary>
        /// Specifies whether the index padding was on.
        /// </summary>
        protected bool padded; 

        /// <summary>
        /// Specifies how full the index was made when it was created.
        /// </summary>
        protected int  fillFactor;    
 
        /// <summary>
        /// Used to specify if SQL Server should recompute the statistics for the index.
        /// </summary>
        protected bool noStatsRecompute;

        /// <summary>
        /// Specifies if row locks are allowed when accessing data in a clustered or nonclustered index.
        /// </summary>
        protected bool allowRowLock; 

        /// <summary>
        /// Specifies if page locks are allowed when accessing data in a clustered or nonclustered index.
        /// </summary>
        protected bool allowPageLock; 

        /// <summary>
        /// Specifies whether an index is disabled and unavailable for the server to use.
        /// </summary>
        protected bool disabled;

        /// <summary>
        /// IndexColumns: A KeyColumnCollection object that contains a list of columns 
        /// that a defined for the index.
        /// </summary>
        protected KeyColumnCollection indexColumns;
 
        /// <summary>
        /// ExtendedProperties: The ExtendedPropertyCollection object that contains a list of
        /// ExtendedProperty objects for the index.
        /// </summary>
        protected ExtendedPropertyCollection extendedProperties; 

        /// <summary>
        /// Initializes the members of the <see cref="IndexBase"/> class.
        /// </summary>
        protected virtual void Init()
        {
            // A fill factor of 0 stands for the server default; row and page locks start as
            // allowed.
            this.padded = false;
            this.fillFactor = 0;
            this.noStatsRecompute = false;
            this.allowPageLock = true;
            this.allowRowLock = true;
            this.disabled = false;
            // Both collections are created here, so IndexColumns and ExtendedProperties are never
            // null on a new instance.
            this.indexColumns = new KeyColumnCollection();
            this.extendedProperties = new ExtendedPropertyCollection();
        }
    		
        #endregion Mebers

        #region Constructor
        /// <summary>
        /// Creates new instance.
        /// </summary>
        protected IndexBase()
        {
            // The parameterless constructor sets the type after Init; the named constructor passes
            // it to the base instead.
            this.Init();
            this.objectType = ObjectType.Index;
        }

        /// <summary>
        /// Creates new instance with specified data.
        /// </summary>
        /// <param name="name" type="string">
        ///     <para>
        ///         Index name.
        ///     </para>
        /// </param>
        protected IndexBase(string name) : base(String.Empty, name, ObjectType.Index)
        {
            this.Init();
        }
        #endregion Constructor

        #region Properties    
        /// <summary>
        /// Gets or sets how full the index was made when it was created.
        /// </summary>
        /// <value>The fill factor.</value>
        public int FillFactor
        {
            get
            {
                return this.fillFactor;
            }
            set
            {
                this.fillFactor = value;
            }
        }
 
        /// <summary>
        /// Gets or sets whether the statistics are recomputed.
        /// </summary>
        /// <value>True if the statistics are recomputed.</value>
        public bool NoStatisticsRecompute
        {
            get
            {
                return this.noStatsRecompute;
            }
            set
            {
                this.noStatsRecompute = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether index padding was on when the index was created.
        /// </summary>
        /// <value>The index padded.</value>
        public bool PadIndex
        {
            get
            {
                return this.padded;
            }
            set
            {
                this.padded = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether index is disabled and unavailable for the server to use.
        /// </summary>
        /// <value>True if index is disabled and unavailable for the server to use.</value>
        public bool IsDisabled
        {
            get
            {
                return this.disabled;
            }
            set
            {
                this.disabled = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether row locks are allowed when accessing a the index.
        /// </summary>
        /// <value>True if row locks are allowed when accessing a the index.</value>
        public bool AllowRowLock
        {
            get
            {
                return this.allowRowLock;
            }
            set
            {
                this.allowRowLock = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether page locks are allowed when accessing a the index.
        /// </summary>
        /// <value>The index allows a single page lock.</value>
        public bool AllowPageLock
        {
            get
            {
                return this.allowPageLock;
            }
            set
            {
                this.allowPageLock = value;
            }
        }

        /// <summary>
        /// Gets the index columns.
        /// </summary>
        /// <value>The index columns.</value>
        public KeyColumnCollection IndexColumns
        {
            get
            {
                return this.indexColumns;
            }
        }

        /// <summary>
        /// Gets the extended properties of index.
        /// </summary>
        /// <value>The extended properties.</value>
        public ExtendedPropertyCollection ExtendedProperties
        {
            get
            {
                return this.extendedProperties;
            }
        }
        #endregion Properties
    }
}
