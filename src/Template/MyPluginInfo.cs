/*
 * Same constant names in the Template namespace, but with a different GUID from the EveryFriendIsX
 * plugin.
 */
namespace Template
{
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "EveryFriendIsX";
        public const string PLUGIN_NAME = "EveryFriendIsX";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
