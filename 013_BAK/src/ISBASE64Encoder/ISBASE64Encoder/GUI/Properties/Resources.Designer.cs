namespace InstallShield_Base64_encoder__GUI_.Properties
{
    /// <summary>
    /// Resursi programa (Properties/Resources.resx).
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
                    resourceMan = new global::System.Resources.ResourceManager("InstallShield_Base64_encoder__GUI_.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap clockwork
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("clockwork");
            }
        }
    }
}
