// Stand-in for the game's own assembly: the definitions that BalanceOverhaulRBO fills in, and the
// namespaces that its usings name.
using UnityEngine;

namespace RoR2
{
    public class BuffDef
    {
        public string name;
        public string iconPath;
        public Color buffColor;
        public bool canStack;
        public bool isDebuff;
    }

    public class ItemDef
    {
        public string name;
        public ItemTier tier;
        public string pickupModelPath;
        public string pickupIconPath;
        public string nameToken;
        public string pickupToken;
        public string descriptionToken;
        public string loreToken;
        public ItemTag[] tags;
    }

    /// <summary>
    /// Only four tiers exist here; the game's ItemTier also has Lunar and Boss ahead of NoTier.
    /// </summary>
    public enum ItemTier
    {
        Tier1,
        Tier2,
        Tier3,
        NoTier
    }

    public enum ItemTag
    {
        Damage,
        Healing,
        Utility
    }

    public enum ItemIndex
    {
    }

    public enum BuffIndex
    {
    }

    public struct ItemDisplayRule
    {
    }
}

namespace RoR2.Orbs
{
    internal class Placeholder
    {
    }
}

namespace RoR2.ContentManagement
{
    internal class Placeholder
    {
    }
}

namespace EntityStates
{
    internal class Placeholder
    {
    }
}

namespace EntityStates.Treebot.Weapon
{
    internal class Placeholder
    {
    }
}
