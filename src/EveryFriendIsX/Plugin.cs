using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;
using Atomicrops.Game.Data;

namespace EveryFriendIsX
{
    /// <summary>
    /// The GUID doubles as the Harmony instance id below, so it must stay unique among loaded
    /// plugins.
    /// </summary>
    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        public static ManualLogSource Log;  // Static reference to the BepInEx logger

        private void Awake()
        {
            // Initialize the logger
            Log = Logger;

            // Plugin startup logic
            Logger.LogInfo($"Plugin {MyPluginInfo.PLUGIN_GUID} is loaded!");

            // Apply Harmony patches
            var harmony = new Harmony(MyPluginInfo.PLUGIN_GUID);
            // PatchAll scans this assembly for HarmonyPatch classes, so AddMethodPatch is applied
            // without being named here.
            harmony.PatchAll();
        }
    }

}
