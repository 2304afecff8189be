namespace SecuritySystem.Properties
{
    /// <summary>
    /// A strongly-typed resource class for Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("SecuritySystem.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.IO.UnmanagedMemoryStream alarm
        {
            get { return ResourceManager.GetStream("alarm", resourceCulture); }
        }

        internal static System.Drawing.Icon led_gray_icon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("led_gray_icon", resourceCulture); }
        }

        internal static System.Drawing.Icon led_yellow_icon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("led_yellow_icon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_yellow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_yellow", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_aqua
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_aqua", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_gray
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_gray", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_gray_disabled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_gray_disabled", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_light_gray
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_light_gray", resourceCulture); }
        }

        internal static System.Drawing.Bitmap led_light_gray_disabled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("led_light_gray_disabled", resourceCulture); }
        }

        internal static System.Drawing.Bitmap play
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("play", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
        }

        internal static byte[] scio
        {
            get { return (byte[])ResourceManager.GetObject("scio", resourceCulture); }
        }
    }
}
