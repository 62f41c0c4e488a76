/*
 * Loads images embedded as manifest resources in a given assembly, naming each resource by joining
 * a fixed prefix with an image name. A subclass supplies the assembly and the prefix through the
 * protected constructor. GetImage turns one resource into an Image, and GetImageList gathers
 * several into an ImageList, skipping any that are not found.
 */
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    public class ImageResourceManagerBase
    {
        #region Fields

        protected Assembly assembly = null;
        protected string resourcePath = null;

        #endregion

        #region Constructors

        protected ImageResourceManagerBase(Assembly assembly, string resourcePath)
        {
            this.assembly = assembly;
            this.resourcePath = resourcePath;
        }

        #endregion

        #region Protected Methods

        protected Stream GetImageStream(string imageName)
        {
           // The name is joined with no separator, so resourcePath must end with the dot before
           // the image name.
           return this.assembly.GetManifestResourceStream(this.resourcePath + imageName);
        }

        protected Image GetImage(string imageName)
        {
            Stream imageStream = null;
            Image image = null;

            imageStream = this.assembly.GetManifestResourceStream(this.resourcePath + imageName);
            // A name with no matching resource gives a null stream, and the method then returns
            // null instead of throwing.
            if (imageStream != null)
            {
                image = Image.FromStream(imageStream);
            }
            
            return image;
        }

        protected ImageList GetImageList(params string[] imageNames)
        {
            ImageList imageList = new ImageList();

            Image image;
            foreach (string imageName in imageNames)
            {
                image = this.GetImage(imageName);
                if (image != null)
                {
                    // Skipping missing images shifts later indexes: with names A, B, C and B
                    // missing, C lands at index 1.
                    imageList.Images.Add(image);
                }
            }

            return imageList;
        }

        #endregion
    }
}
