using System.Collections.Generic;
using SettingsSystem;

namespace EscapeEngine
{
    /// <summary>
    /// The game's packs, kept in the user settings: pack 0 is the free pack, packs 1 to 3 the
    /// bonus packs.
    /// </summary>
    public class PackConfigManager : MonoSingleton<PackConfigManager>
    {
        private List<GamePack> Packs
        {
            get { return UserSettings.Get<GamePacks>().Packs; }
        }

        public GamePack GetPackByIndex(int packIndex)
        {
            return Packs[packIndex];
        }

        /// <summary>
        /// 1 to 3 for Pack1 to Pack3; 0 for a purchase that is not a pack.
        /// </summary>
        public int GetPackIndex(PurchaseIDType purchaseType)
        {
            switch (purchaseType)
            {
                case PurchaseIDType.Pack1:
                    return 1;
                case PurchaseIDType.Pack2:
                    return 2;
                case PurchaseIDType.Pack3:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Every pack's levels, in pack order.
        /// </summary>
        public List<GameLevel> GetFullLevelList()
        {
            var levels = new List<GameLevel>();
            foreach (GamePack pack in Packs)
            {
                levels.AddRange(pack.Levels);
            }

            return levels;
        }

        public int GetFullIndex(int packIndex, int levelIndex)
        {
            int fullIndex = levelIndex;
            for (int i = 0; i < packIndex; i++)
            {
                fullIndex += Packs[i].Levels.Count;
            }

            return fullIndex;
        }

        /// <summary>
        /// The full-list index of the last completed level, 0 when none is completed.
        /// </summary>
        public int GetLastCompletedFullLevelIndex()
        {
            List<GameLevel> levels = GetFullLevelList();
            int lastCompleted = 0;
            for (int i = 0; i < levels.Count; i++)
            {
                if (levels[i].CurrentLevelState == LevelState.Level_Complete)
                {
                    lastCompleted = i;
                }
            }

            return lastCompleted;
        }

        /// <summary>
        /// Opens the pack and makes its locked levels playable: the first one open, the others
        /// closed; then saves the packs.
        /// </summary>
        public void UnlockPack(int packIndex)
        {
            var packs = UserSettings.Get<GamePacks>();
            GamePack pack = packs.Packs[packIndex];
            pack.IsPackOpen = true;
            bool isFirst = true;
            foreach (GameLevel level in pack.Levels)
            {
                if (level.CurrentLevelState == LevelState.Level_Lock)
                {
                    level.CurrentLevelState = isFirst ? LevelState.Level_Open : LevelState.Level_Close;
                    isFirst = false;
                }
            }

            UserSettings.Set(packs);
        }

        public void UnlockPack(PurchaseIDType purchaseType)
        {
            int packIndex = GetPackIndex(purchaseType);
            if (packIndex != 0)
            {
                UnlockPack(packIndex);
            }
        }
    }
}
