/*
 * Gives the rest of the program one shared object for reading the images embedded in this assembly
 * under a fixed resource prefix. The static constructor builds that single instance with the
 * executing assembly and the prefix, and each property asks the base class for one named image.
 * Nothing is cached. Every property read opens the resource again and builds a new Image, so two
 * reads give two distinct objects, and a read gives null when that resource is absent.
 */
using System.Reflection;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    public sealed class SharedImageManager : ImageResourceManagerBase
    {
        #region Constants

        /// <summary>
        /// The trailing dot is required because the base class appends image names directly. A full
        /// resource name is this prefix followed by a name such as Copy.png.
        /// </summary>
        private const string RESOURCE_PATH = "mibeDex.DataCompare.UI.Common.Resources.Images.";

        private const string COPY_IMAGE = "Copy.png";
        private const string CUT_IMAGE = "Cut.png";
        private const string DELETE_IMAGE = "Delete.png";
        private const string PRINT_IMAGE = "Print.png";
        private const string PREVIEW_IMAGE = "Preview.png";
        private const string SEARCH_IMAGE = "Search.png";
        private const string MAP_ENTITIES_IMAGE = "MapEntities.png";
        private const string REMOVE_MAPPING_IMAGE = "RemoveMapping.png";
        private const string CSV_FILE_IMAGE = "CsvFile.png";
        private const string CLEAR_SELECTION_IMAGE = "ClearSelection.png";
        private const string SELECTION_ALL_IMAGE = "SelectAll.png";
        private const string COLUMN_IMAGE = "Column.png";
        
        #endregion

        #region Static Fields

        /// <summary>
        /// Set by the static constructor, which runs before the class is first used, so it is
        /// non-null unless it is reassigned.
        /// </summary>
        public static SharedImageManager Instance;

        #endregion

        #region Static Constructor

        static SharedImageManager()
        {
            Instance = new SharedImageManager();
        }

        #endregion

        #region Instance Constructor

        /// <summary>
        /// The private constructor keeps Instance as the only object. GetExecutingAssembly returns
        /// the assembly holding this class, so images are looked up there.
        /// </summary>
        private SharedImageManager() : base(Assembly.GetExecutingAssembly(), RESOURCE_PATH)
        {
        }

        #endregion

        #region Instance Properties

        public Image CopyImage
        {
            get
            {
                // Each read returns a new Image, or null when this resource is not embedded. The
                // other properties behave the same way for their own names.
                return this.GetImage(COPY_IMAGE);
            }
        }

        public Image CutImage
        {
            get
            {
                return this.GetImage(CUT_IMAGE);
            }
        }

        public Image DeleteImage
        {
            get
            {
                return this.GetImage(DELETE_IMAGE);
            }
        }

        public Image PrintImage
        {
            get
            {
                return this.GetImage(PRINT_IMAGE);
            }
        }

        public Image PreviewImage
        {
            get
            {
                return this.GetImage(PREVIEW_IMAGE);
            }
        }

        public Image SearchImage
        {
            get
            {
                return this.GetImage(SEARCH_IMAGE);
            }
        }

        public Image MapEntitiesImage
        {
            get
            {
                return this.GetImage(MAP_ENTITIES_IMAGE);
            }
        }

        public Image RemoveMappingImage
        {
            get
            {
                return this.GetImage(REMOVE_MAPPING_IMAGE);
            }
        }

        public Image CsvFileImage
        {
            get
            {
                return this.GetImage(CSV_FILE_IMAGE);
            }
        }

        public Image ClearSelectionImage
        {
            get
            {
                return this.GetImage(CLEAR_SELECTION_IMAGE);
            }
        }

        public Image SelectAllImage
        {
            get
            {
                return this.GetImage(SELECTION_ALL_IMAGE);
            }
        }

        public Image ColumnImage
        {
            get
            {
                return this.GetImage(COLUMN_IMAGE);
            }
        }

        #endregion
    }
}
