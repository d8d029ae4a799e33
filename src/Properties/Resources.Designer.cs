namespace Forms.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx: DFC32 (the program's logo), Process and Close (the dialogs'
    /// buttons).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Forms.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Close { get { return (Bitmap)ResourceManager.GetObject("Close", Culture); } }

        internal static Bitmap DFC32 { get { return (Bitmap)ResourceManager.GetObject("DFC32", Culture); } }

        internal static Bitmap Process { get { return (Bitmap)ResourceManager.GetObject("Process", Culture); } }
    }
}
