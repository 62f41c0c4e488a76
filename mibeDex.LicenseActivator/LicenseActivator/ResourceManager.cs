/*
 * Reads resources embedded in the assembly that contains this code. Each manifest name is built
 * from a fixed folder prefix plus a file name. A single instance, made by the static constructor,
 * serves the license icon, RTF guideline streams and title images.
 */
using System.IO;
using System.Drawing;
using System.Reflection;

namespace mibeDex.LicenseActivator
{
    class ResourceManager
    {
        /// <summary>
        /// Prefix and name are joined directly, so License.ico resolves to
        /// mibeDex.LicenseActivator.Resources.Images.License.ico.
        /// </summary>
        const string IMAGE_RESOURCE_PATH       = "mibeDex.LicenseActivator.Resources.Images.";
        const string GUIDELINES_RESOURCE_PATH  = "mibeDex.LicenseActivator.Resources.Rtf.";

        const string LICENSE_ICON              = "License.ico";

        Assembly assembly;
        
        public static ResourceManager Instance;

        static ResourceManager()
        {
            Instance = new ResourceManager();
        }

        private ResourceManager()
        {
            this.assembly = Assembly.GetExecutingAssembly();
        }

        private Stream GetStream(string path, string name)
        {
            return this.assembly.GetManifestResourceStream(path + name);
        }

        private Image GetImage(string imageName)
        {
            Stream stream;
            Image image = null;

            stream = this.GetStream(ResourceManager.IMAGE_RESOURCE_PATH, imageName);
            // A missing resource gives a null stream, and GetImage then returns null instead of an
            // image.
            if (stream != null)
            {
                image = Image.FromStream(stream);
            }
            return image;
        }

        #region ---===== INTERFACE METHODS =====---

        public Icon Icon
        {
            get
            {
                // Each read opens the stream again and builds a new Icon.
                return new Icon(this.GetStream(ResourceManager.IMAGE_RESOURCE_PATH, ResourceManager.LICENSE_ICON));
            }
        }

        public Stream GetGuidelines(string resourceName)
        {
            return this.GetStream(GUIDELINES_RESOURCE_PATH, resourceName);
        }

        public Image GetUITitleImage(string resourceName)
        {
            return this.GetImage(resourceName);
        }


        #endregion
    }
}
