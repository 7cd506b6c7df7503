// The folder and USB images of GestionWorksSectEx and its file pickers, from _GestionWorksSectEx.ImageResources.resx.
using System.Drawing;
using System.Resources;

namespace _GestionWorksSectEx
{
    internal static class ImageResources
    {
        /// <summary>
        /// Finds resources by the base name "_GestionWorksSectEx.ImageResources" in the assembly
        /// that holds this class.
        /// </summary>
        static ResourceManager Manager = new ResourceManager("_GestionWorksSectEx.ImageResources", typeof(ImageResources).Assembly);

        /// <summary>
        /// Each property calls GetObject again on every read, so cache the result if it is used
        /// repeatedly; a name missing from the resources yields null.
        /// </summary>
        internal static Bitmap FolderClose { get { return (Bitmap)Manager.GetObject("FolderClose"); } }
        internal static Bitmap FolderOpen { get { return (Bitmap)Manager.GetObject("FolderOpen"); } }
        internal static Bitmap FolderRange { get { return (Bitmap)Manager.GetObject("FolderRange"); } }
        internal static Bitmap USB_ON_Bmp { get { return (Bitmap)Manager.GetObject("USB_ON_Bmp"); } }
        internal static Bitmap USB_OFF_Bmp { get { return (Bitmap)Manager.GetObject("USB_OFF_Bmp"); } }
    }
}
