/*
 * Plugin registers with BepInEx using these constants, and the GUID also names its Harmony
 * instance.
 */
namespace EveryFriendIsX
{
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "dorvarix.plugin.EveryFriendIsX";
        public const string PLUGIN_NAME = "EveryFriendIsX";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
