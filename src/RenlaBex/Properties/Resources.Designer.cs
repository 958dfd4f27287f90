namespace RenlaBex.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RenlaBex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap ELVAROSoftwares
        {
            get { return (Bitmap)ResourceManager.GetObject("ELVAROSoftwares", resourceCulture); }
        }
    }
}
