namespace Belrilin.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new ResourceManager("Belrilin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap copy => (Bitmap)ResourceManager.GetObject("copy");
        internal static Bitmap new_record => (Bitmap)ResourceManager.GetObject("new_record");
        internal static Bitmap leftarrow => (Bitmap)ResourceManager.GetObject("leftarrow");
        internal static Bitmap rightarrow => (Bitmap)ResourceManager.GetObject("rightarrow");
    }
}
