namespace TunerCommBase.Properties
{
    /// <summary>
    /// Strongly typed access to the assembly's Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TunerCommBase.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap CommOPC_Splash
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CommOPC_Splash"); }
        }
    }
}
