using System.Resources;

namespace CompactPlusConnect
{
    /// <summary>
    /// Texts of Strings.resx.
    /// </summary>
    public class Strings
    {
        private static ResourceManager resourceManager;

        /// <summary>
        /// Created on first use from the resources named after this type.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager(typeof(Strings));
                return resourceManager;
            }
        }

        /// <summary>
        /// GetString returns null when the name is missing from the resources.
        /// </summary>
        internal static string Error_Device_Got_Disconnected => ResourceManager.GetString("Error_Device_Got_Disconnected");
        internal static string ERROR_FileNotFound => ResourceManager.GetString("ERROR_FileNotFound");
    }
}
