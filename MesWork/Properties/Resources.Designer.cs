namespace ZALREVEX.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the connection status images.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZALREVEX.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Green: connected.
        /// </summary>
        internal static global::System.Drawing.Bitmap 连接状态
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("连接状态"); }
        }

        /// <summary>
        /// Red: disconnected.
        /// </summary>
        internal static global::System.Drawing.Bitmap 断开状态
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("断开状态"); }
        }
    }
}
