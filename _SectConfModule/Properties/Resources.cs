// The images of the page keys of SectConfModule, from _SectConfModule.Properties.Resources.resx.
using System.Drawing;
using System.Resources;

namespace _SectConfModule.Properties
{
	internal static class Resources
	{
		/// <summary>
		/// Looks the images up under the base name _SectConfModule.Properties.Resources in this
		/// assembly.
		/// </summary>
		static ResourceManager Manager = new ResourceManager("_SectConfModule.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>
		/// Each read asks the manager again and casts the result to Bitmap, so a name missing from
		/// the resources comes back as null rather than failing.
		/// </summary>
		internal static Bitmap ModBriLeftBlue { get { return (Bitmap)Manager.GetObject("ModBriLeftBlue"); } }
		internal static Bitmap ModBriRightBlue { get { return (Bitmap)Manager.GetObject("ModBriRightBlue"); } }
		internal static Bitmap ModBriCenterBlue { get { return (Bitmap)Manager.GetObject("ModBriCenterBlue"); } }
		internal static Bitmap ModBriLeftActive { get { return (Bitmap)Manager.GetObject("ModBriLeftActive"); } }
		internal static Bitmap ModBriRightActive { get { return (Bitmap)Manager.GetObject("ModBriRightActive"); } }
		internal static Bitmap ModBriCenterActive { get { return (Bitmap)Manager.GetObject("ModBriCenterActive"); } }
	}
}
