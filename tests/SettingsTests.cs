/*
 * Checks the JSON settings stores and the pack configuration. A Settings store reads a shipped
 * default until something is set, caches and saves what is set, and rejects keys it has no file
 * for. PackConfigManager maps pack and level numbers to full level indexes and unlocks packs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EscapeEngine;
using SettingsSystem;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// A separate store in the given folder whose key GamePacks and type GamePacks both map to the
    /// PackConfig file, so two stores on one folder share that file.
    /// </summary>
    private static Settings<UserSettings.Keys> Store(string directory)
    {
        return new Settings<UserSettings.Keys>("UserSettings", directory,
            new Dictionary<UserSettings.Keys, string> { { UserSettings.Keys.GamePacks, "PackConfig" } },
            new Dictionary<Type, string> { { typeof(GamePacks), "PackConfig" } });
    }

    [Fact]
    public void SettingsKeepWhatIsSetReadTheShippedDefaultAndRefuseUnknownKeys()
    {
        string directory = Path.Combine(Path.GetTempPath(), "EscapeEngineSettings-" + Guid.NewGuid());
        Settings<UserSettings.Keys> store = Store(directory);
        // Nothing is saved yet, so this is the shipped default: four packs, with only the base
        // pack open.
        GamePacks packs = store.Get<GamePacks>();
        Assert.Equal((4, true, false), (packs.Packs.Count, packs.Packs[0].IsPackOpen, packs.Packs[1].IsPackOpen));

        packs.Packs[1].IsPackOpen = true;
        store.Set(UserSettings.Keys.GamePacks, packs);
        Assert.Same(packs, store.Get<GamePacks>());
        // A new store on the same folder sees the change, so Set wrote the file.
        Assert.True(Store(directory).Get<GamePacks>(UserSettings.Keys.GamePacks).Packs[1].IsPackOpen);

        Store(directory).Set(new GamePacks(), true);
        Assert.Equal(4, Store(directory).Get<GamePacks>().Packs.Count);
        // None has no file name in the store's key map.
        Assert.Throws<KeyNotFoundException>(() => store.Get<GamePacks>(UserSettings.Keys.None));

        var ads = new AdsSettings();
        ApplicationSettings.Set(ApplicationSettings.Keys.AdsSettings, ads);
        Assert.Same(ads, ApplicationSettings.Get<AdsSettings>());
        Assert.Throws<KeyNotFoundException>(() => ApplicationSettings.Get<AdsSettings>(ApplicationSettings.Keys.None));

        UserSettings.Get<UserPrefs>();
        foreach (string name in new[] { "PackConfig", "UserPrefs", "UserData", "CollectedItems" })
        {
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "UserSettings", name + ".json")), name);
        }
    }

    [Fact]
    public void PackConfigIndexesLevelsAndUnlocksLockedLevels()
    {
        Given.Reset();
        PackConfigManager packs = MonoSingleton<PackConfigManager>.Instance;
        // Three levels a pack: pack 2, level 1 gives 2 * 3 + 1 = 7.
        Assert.Equal(7, packs.GetFullIndex(2, 1));
        Assert.Equal(0, packs.GetLastCompletedFullLevelIndex());
        packs.GetFullLevelList()[2].CurrentLevelState = LevelState.Level_Complete;
        packs.GetFullLevelList()[5].CurrentLevelState = LevelState.Level_Complete;
        // The last completed index is the highest complete one, 5, not the first.
        Assert.Equal(5, packs.GetLastCompletedFullLevelIndex());

        packs.UnlockPack(PurchaseIDType.RemoveAds);
        packs.UnlockPack(PurchaseIDType.Pack2);
        Assert.Equal((false, true, false), (packs.GetPackByIndex(1).IsPackOpen, packs.GetPackByIndex(2).IsPackOpen, packs.GetPackByIndex(3).IsPackOpen));
        // Unlocking opens only the pack's first level; the rest stay closed.
        Assert.Equal(new[] { LevelState.Level_Open, LevelState.Level_Close, LevelState.Level_Close }, packs.GetPackByIndex(2).Levels.ConvertAll(level => level.CurrentLevelState));
    }
}
