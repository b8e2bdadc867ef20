// Does the host's part: the game's data is filled, the loader wakes the plug-in, and the game adds one companion.
using System;
using System.Reflection;
using Atomicrops.Game.Data;
using EveryFriendIsX;
using SharedLib;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var eligibles = new FriendsCollection();
            foreach (string name in new[] { "Rue", "Borage", "Norman", "Furryosa", "Waterchris" })
            {
                eligibles._add(new FriendModel { Def = new FriendDef { Name = name } }, false, default, new FriendsCollection.AddParams_());
            }
            SingletonScriptableObject<GameData>.I.Eligibles = eligibles;

            var loader = SingletonScriptableObject<FriendDefLoader>.I;
            foreach (string id in new[] { "pig", "cow", "bee", "chickenweed", "dronerifler" })
            {
                loader.Defs[id] = new FriendDef { Name = id };
            }
            loader.AlienPet = new FriendDef { Name = "AlienPet" };

            // The engine calls the plug-in's private Awake once it is loaded.
            var plugin = new Plugin();
            typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

            var companion = new FriendModel { Def = new FriendDef { Name = "Companion" } };
            new FriendsCollection()._add(companion, false, default, new FriendsCollection.AddParams_());
            Console.WriteLine($"The companion is {companion.Def.Name}");
        }
    }
}
