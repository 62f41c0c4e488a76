namespace mibeDex.Builder.UI
{
    using System.Drawing;
    using System.Reflection;
    using mibeDex.DataCompare.UI.Common;

    /// <summary>
    /// Singleton giving access to the images embedded in the wizard.
    /// </summary>
    public sealed class ImageManager : ImageResourceManagerBase
    {
        #region Constants

        private const string RESOURCE_PATH = "mibeDex.Builder.UI.Resources.Images.";

        private const string DATABASE_IMAGE = "Database.png";
        private const string SQL_SERVER_IMAGE = "SqlServer.png";
        private const string WIZARD_IMAGE = "Wizard.png";

        #endregion

        #region Static Fields

        public static ImageManager Instance;

        #endregion

        #region Constructors

        static ImageManager()
        {
            Instance = new ImageManager();
        }

        private ImageManager() : base(Assembly.GetExecutingAssembly(), RESOURCE_PATH)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shown before each database name.
        /// </summary>
        public Image Database
        {
            get { return this.GetImage(DATABASE_IMAGE); }
        }

        /// <summary>
        /// Shown before each server name.
        /// </summary>
        public Image SqlServer
        {
            get { return this.GetImage(SQL_SERVER_IMAGE); }
        }

        /// <summary>
        /// The picture in the wizard's header.
        /// </summary>
        public Image Wizard
        {
            get { return this.GetImage(WIZARD_IMAGE); }
        }

        #endregion
    }
}
