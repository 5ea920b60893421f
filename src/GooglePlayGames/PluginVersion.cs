// This file constains references to the version string of the plugin
namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Const values are compiled into the code that references them, so any change needs that
        /// code rebuilt.
        /// </summary>
        public const string VersionString = "0.8.00";
        public const int VersionInt = 2048;
    }
}
