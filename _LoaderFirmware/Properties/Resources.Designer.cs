namespace _LoaderFirmware.Properties
{
    /// <summary>
    /// Imagenes del cargador de firmware (recurso _LoaderFirmware.Properties.Resources).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("_LoaderFirmware.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap FileHexa
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FileHexa"); }
        }
    }
}
