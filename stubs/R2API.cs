// Stand-in for the R2API modding library: it keeps what the plug-in registers (buffs and items,
// each with the next index, resource providers by prefix, English text by token) and lets the
// start read it back.
using System.Collections.Generic;
using RoR2;
using UnityEngine;

namespace R2API
{
    public class CustomBuff
    {
        public CustomBuff(BuffDef buffDef)
        {
            BuffDef = buffDef;
        }

        public BuffDef BuffDef { get; }
    }

    public static class BuffAPI
    {
        /// <summary>
        /// The registered buffs, each at its index.
        /// </summary>
        public static readonly List<BuffDef> Buffs = new List<BuffDef>();

        public static BuffIndex Add(CustomBuff buff)
        {
            Buffs.Add(buff.BuffDef);
            return (BuffIndex)(Buffs.Count - 1);
        }
    }

    public class CustomItem
    {
        public CustomItem(ItemDef itemDef, ItemDisplayRule[] itemDisplayRules)
        {
            ItemDef = itemDef;
        }

        public ItemDef ItemDef { get; }
    }

    public static class ItemAPI
    {
        /// <summary>
        /// The registered items, each at its index.
        /// </summary>
        public static readonly List<ItemDef> Items = new List<ItemDef>();

        public static ItemIndex Add(CustomItem item)
        {
            Items.Add(item.ItemDef);
            return (ItemIndex)(Items.Count - 1);
        }
    }

    public class AssetBundleResourcesProvider
    {
        public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle)
        {
            ModPrefix = modPrefix;
            Bundle = bundle;
        }

        public string ModPrefix { get; }
        public AssetBundle Bundle { get; }
    }

    public static class ResourcesAPI
    {
        static readonly Dictionary<string, AssetBundleResourcesProvider> providers = new Dictionary<string, AssetBundleResourcesProvider>();

        public static void AddProvider(AssetBundleResourcesProvider provider)
        {
            providers[provider.ModPrefix] = provider;
        }

        /// <summary>
        /// Loads a path "@prefix:rest" as the asset rest of the bundle registered under prefix, or
        /// null where there is none.
        /// </summary>
        public static byte[] Load(string path)
        {
            int colon = path.IndexOf(':');
            if (colon < 0 || !providers.TryGetValue(path.Substring(0, colon), out var provider))
                return null;
            return provider.Bundle.LoadAsset(path.Substring(colon + 1));
        }
    }
}

namespace R2API.AssetPlus
{
    public static class Languages
    {
        static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        public static void AddToken(string token, string text)
        {
            tokens[token] = text;
        }

        /// <summary>
        /// The English text of the token, or null where none was added.
        /// </summary>
        public static string GetText(string token)
        {
            return tokens.TryGetValue(token, out var text) ? text : null;
        }
    }
}
