// Stand-in for the game's own types: only the members that the plug-in, its example and its tests call.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SharedLib;
using UnityEngine;

namespace SharedLib
{
    public class SingletonScriptableObject<T> where T : new()
    {
        public static T I { get; } = new T();
    }
}

namespace Atomicrops.Game.Data
{
    public class FriendDef
    {
        public string Name;
    }

    public class FriendModel
    {
        public FriendDef Def;
    }

    public class FriendsCollection
    {
        private readonly Dictionary<FriendDef, FriendModel> friends = new Dictionary<FriendDef, FriendModel>();

        public class AddParams_
        {
        }

        // Kept out of line so that the plug-in's Harmony prefix runs at every call.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void _add(FriendModel model, bool spawn, Vector2 position, AddParams_ addParams)
        {
            friends[model.Def] = model;
        }

        public Dictionary<FriendDef, FriendModel> _getall()
        {
            return friends;
        }
    }

    public class GameData : SingletonScriptableObject<GameData>
    {
        public FriendsCollection Eligibles;
    }

    public class FriendDefLoader : SingletonScriptableObject<FriendDefLoader>
    {
        public FriendDef AlienPet;

        // The defs by friend id.
        public Dictionary<string, FriendDef> Defs = new Dictionary<string, FriendDef>();

        public static FriendDef Get(string id)
        {
            return I.Defs.TryGetValue(id, out FriendDef def) ? def : null;
        }
    }
}
