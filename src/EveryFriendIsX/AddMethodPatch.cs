using HarmonyLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx.Logging;
using Atomicrops.Game.Data;
using UnityEngine;

namespace EveryFriendIsX
{
    /// <summary>
    /// Every companion goes through FriendsCollection._add, so one prefix covers all of them.
    /// </summary>
    [HarmonyPatch(typeof(FriendsCollection))]
    public static class AddMethodPatch
    {
        // Patch the _add method of FriendsCollection class
        [HarmonyPatch("_add", new Type[] { typeof(FriendModel), typeof(bool), typeof(UnityEngine.Vector2), typeof(FriendsCollection.AddParams_) })]
        private static void Prefix(ref FriendModel model)
        {
            // Read the friend choice from the file
            string choice = ReadChoiceFromFile();

            // With no choice the friend is added unchanged.
            if (string.IsNullOrEmpty(choice))
            {
                Plugin.Log.LogError($"Friend choice is empty or not found!");
                return;
            }

            // Matching is case-sensitive and exact, so "Pig" or "rue" fall to the default case and
            // change nothing.
            switch (choice)
            {
                case "Rue":
                case "Borage":
                case "Norman":
                case "Furryosa":
                case "Waterchris":
                case "RandomSpouse":
                // Patch to change the Def field of the FriendModel to the one that has a Name field which equals the given string
                FriendDef def = null;
                // Named characters are looked up among marriage candidates, so a character missing
                // from Eligibles is logged and left unchanged.
                var eligibles = SharedLib.SingletonScriptableObject<GameData>.I.Eligibles;

                if (eligibles != null)
                {
                    // For RandomSpouse, just pick a random one
                    if (choice == "RandomSpouse")
                    {
                        // An empty collection makes Range(0, 0) return 0, and indexing the empty
                        // list then throws.
                        Dictionary<FriendDef, FriendModel> eligiblesDictionary = eligibles._getall();  // _getall() returns the dictionary of FriendDef -> FriendModel

                        // Convert dictionary keys to a list
                        List<FriendDef> friendDefList = new List<FriendDef>(eligiblesDictionary.Keys);

                        // Pick a random index
                        int randomIndex = UnityEngine.Random.Range(0, friendDefList.Count);

                        // Get the random FriendDef
                        def = friendDefList[randomIndex];
                    }

                    else
                    {
                        foreach (var friendDef in eligibles._getall().Keys)
                        {
                            // The first def with that Name wins; duplicates later in the
                            // collection are ignored.
                            if (friendDef.Name == choice)
                            {
                                def = friendDef;
                                break;
                            }
                        }
                    }

                    // If we found a matching definition, apply it
                    if (def != null)
                    {
                        model.Def = def;
                    }
                    else
                    {
                        Plugin.Log.LogError($"Could not find a matching FriendDef for the choice: {choice}!");
                    }
                }
                else
                {
                    Plugin.Log.LogError($"Eligibles collection is null!");
                }
                    break;

                // These ids are passed to FriendDefLoader.Get in lowercase exactly as written.
                case "pig":
                case "cow":
                case "bee":
                case "chickenweed":
                case "dronerifler":
                // Patch to change the Def field of the FriendModel to the one the loader returns for the given string
                FriendDef loaderDef = FriendDefLoader.Get(choice);
                

                // If we found a matching definition, apply it
                if (loaderDef != null)
                {
                    model.Def = loaderDef;
                }
                else
                {
                    Plugin.Log.LogError($"Could not fetch the '{choice}' FriendDef!");
                }
                    break;
                case "AlienPet":
                // Patch to change the Def field of the FriendModel to the loader's alien pet
                model.Def = SharedLib.SingletonScriptableObject<FriendDefLoader>.I.AlienPet;
                break;

                // Unknown choices are silently ignored, with no log entry.
                default:
                // Ignore
                break;

            }
            

        }

        // Method to read the first valid friend choice from the txt file
        private static string ReadChoiceFromFile()
        {
            // Get the directory of the DLL
            string assemblyLocation = Path.GetDirectoryName(typeof(AddMethodPatch).Assembly.Location);
            string filePath = Path.Combine(assemblyLocation, "friendchoice.txt");

            if (File.Exists(filePath))
            {
                // Read all lines from the file
                string[] lines = File.ReadAllLines(filePath);

                // Loop through each line and return the first valid one
                foreach (string line in lines)
                {
                    // Only lines whose first character is '#' count as comments; "  # x" is
                    // returned as "# x". Leading and trailing spaces are trimmed from the result.
                    if (!line.StartsWith("#") && !string.IsNullOrWhiteSpace(line))
                    {
                        // Return the first valid (non-commented, non-empty) line
                        return line.Trim();
                    }

                }
                
            }
            else
            {
                Plugin.Log.LogError($"friendchoice.txt not found in {filePath}");
                return null;
            }

            // Reached when the file exists but has only comments or blank lines.
            return null;
        }
    }
}
