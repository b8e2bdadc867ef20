/*
 * Checks how the plug-in's Harmony prefix on FriendsCollection._add replaces a new companion's def
 * according to friendchoice.txt. The choice can be an eligible spouse by name, a random eligible,
 * a loader def by id, or the alien pet. Otherwise the companion is left as it was.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Atomicrops.Game.Data;
using HarmonyLib;
using SharedLib;
using Xunit;

namespace EveryFriendIsX.Tests
{
    // The plug-in is woken once, as the engine does, and each test has the game add one companion
    // through the patched _add. The tests share one friendchoice.txt beside the DLL, so they stay in
    // one class, which xunit never runs in parallel.
    public class PluginTests
    {
        private static readonly string ChoicePath = Path.Combine(Path.GetDirectoryName(typeof(Plugin).Assembly.Location), "friendchoice.txt");
        /// <summary>
        /// Tests compare with Assert.Same, so getting this very instance back means the prefix left
        /// Def alone.
        /// </summary>
        private static readonly FriendDef Companion = new FriendDef { Name = "Companion" };
        private readonly FriendsCollection eligibles = new FriendsCollection();
        /// <summary>
        /// The loader is a process-wide singleton, so the constructor clears and refills it for
        /// every test.
        /// </summary>
        private readonly FriendDefLoader loader = SingletonScriptableObject<FriendDefLoader>.I;

        static PluginTests()
        {
            // Each Awake stacks another prefix, so the engine's single call is kept.
            typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
        }

        public PluginTests()
        {
            // Waterchris is missing from Eligibles and dronerifler from the loader.
            foreach (string name in new[] { "Rue", "Borage", "Norman" })
            {
                // The dictionary is filled through _getall rather than _add, so the patched prefix
                // does not run while the eligibles are built.
                var def = new FriendDef { Name = name };
                eligibles._getall()[def] = new FriendModel { Def = def };
            }
            SingletonScriptableObject<GameData>.I.Eligibles = eligibles;
            loader.Defs.Clear();
            loader.Defs["cow"] = new FriendDef { Name = "cow" };
            loader.AlienPet = new FriendDef { Name = "AlienPet" };
        }

        [Fact]
        public void AwakePatchesAddUnderGuid()
        {
            MethodInfo add = typeof(FriendsCollection).GetMethod("_add");
            // Harmony records each prefix's owner as the id it was registered under.
            Assert.Contains(Harmony.GetPatchInfo(add).Prefixes, patch => patch.owner == MyPluginInfo.PLUGIN_GUID);
        }

        [Fact]
        public void SpouseByNameBecomesThatEligible()
        {
            Assert.Same(Eligible("Norman"), AddCompanion("Norman"));
        }

        [Fact]
        public void RandomSpouseBecomesOneOfEligibles()
        {
            // The pick is random, so only membership can be asserted.
            Assert.Contains(AddCompanion("RandomSpouse"), eligibles._getall().Keys);
        }

        [Fact]
        public void FriendIdBecomesLoadersDef()
        {
            Assert.Same(loader.Defs["cow"], AddCompanion("cow"));
        }

        [Fact]
        public void AlienPetBecomesLoadersAlienPet()
        {
            Assert.Same(loader.AlienPet, AddCompanion("AlienPet"));
        }

        [Fact]
        public void CommentAndBlankLinesAreSkippedAndChoiceTrimmed()
        {
            // Of "# Norman", two blank lines, "  Rue  " and "Borage", the first usable line trims
            // to "Rue", and Borage is never reached.
            Assert.Same(Eligible("Rue"), AddCompanion("# Norman\n\n   \n  Rue  \nBorage\n"));
        }

        /// <summary>
        /// Each case gives the untouched Companion back: no file, only a comment, a name with the
        /// wrong case, an absent eligible, or an id the loader lacks.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("# Rue\n\n")]
        [InlineData("Pig")]
        [InlineData("Waterchris")]
        [InlineData("dronerifler")]
        public void CompanionStaysUnchanged(string file)
        {
            Assert.Same(Companion, AddCompanion(file));
        }

        private FriendDef Eligible(string name)
        {
            // First throws on an unknown name, so only names added in the constructor may be
            // passed.
            return eligibles._getall().Keys.First(def => def.Name == name);
        }

        // A null file deletes friendchoice.txt.
        private static FriendDef AddCompanion(string file)
        {
            if (file == null)
            {
                File.Delete(ChoicePath);
            }
            else
            {
                File.WriteAllText(ChoicePath, file);
            }
            var model = new FriendModel { Def = Companion };
            // Def is read after _add because the prefix may swap it on this model.
            new FriendsCollection()._add(model, false, default, new FriendsCollection.AddParams_());
            return model.Def;
        }
    }
}
