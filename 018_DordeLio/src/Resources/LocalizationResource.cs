using System.ComponentModel;

namespace DordeLio.Resources
{
    /// <summary>
    /// The resources of the 3D chart tool window.
    /// </summary>
    internal static class LocalizationResource
    {
        private static ComponentResourceManager resourceManager;

        internal static ComponentResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ComponentResourceManager(typeof(Tool3DChart));
                return resourceManager;
            }
        }
    }
}
