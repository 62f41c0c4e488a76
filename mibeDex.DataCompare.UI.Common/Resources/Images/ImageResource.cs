namespace mibeDex.DataCompare.UI.Common.Resources.Image
{
    /// <summary>
    /// The grids import this namespace; no member of it is called, so it stays empty. The images
    /// themselves (blank placeholders) are embedded under Resources.Images.
    /// </summary>
    internal static class ImageResource
    {
    }
}
