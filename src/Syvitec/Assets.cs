/*
 * Loads an asset bundle embedded in the assembly and adds it as an R2API resource provider. It
 * then registers a set of custom buffs through BuffAPI and custom items through ItemAPI, and adds
 * the display text for those items through Languages. Each item's drop tier is chosen from a flag
 * on BalanceOverhaulRBO, and its description text is built from that class's tuning values, both
 * read when Init runs. The resulting BuffDefs, BuffIndex values and ItemIndex values are kept in
 * public or internal static fields. Init must run before anything reads them, because until then
 * those fields hold their default values.
 */
using System;
using R2API.AssetPlus;
using RoR2;
using UnityEngine;
using R2API;

namespace Syvitec
{
    /// <summary>
    /// Static registry for the mod's buffs and items, filled once by Init; apart from three
    /// instance flags, every member is static.
    /// </summary>
    class Assets
    {
        public bool stateOfDefense = false;
        public bool stateOfHealth = false;
        public bool stateOfInteraction = false;
        /// <summary>
        /// Every icon path below begins with this string; TrimEnd(':') in Init gives the provider
        /// name, so a path like ModPrefix + "Assets/fuse.png" is looked up in the embedded bundle.
        /// </summary>
        const string ModPrefix = "@BalanceOverhaulRBO:";

        /// <summary>
        /// Each PrefixName is the stem of the item's language tokens: the item definition appends
        /// _NAME, _PICKUP, _DESC and _LORE, and AddLanguageTokens appends the same suffixes, so
        /// both sides must use this one field.
        /// </summary>
        internal static string naturesGiftPrefixName = "MANAFLOWER";
        /// <summary>
        /// Icon path within the bundle that Init registers; it is only a string until the item's
        /// pickup icon is resolved.
        /// </summary>
        internal static string naturesGiftIconPath = ModPrefix + "Assets/manaflower.png";
        internal static string naturesGiftPrefabPath = ModPrefix;
        internal static GameObject naturesGiftPrefab;

        /// <summary>
        /// Holds the index that ItemAPI.Add returns in NaturesGiftAsWhiteTierItem; before Init runs
        /// it has the enum's default value.
        /// </summary>
        internal static ItemIndex naturesGiftItemIndex;

        /// <summary>
        /// Token stem for the item whose ItemDef name is StationaryArmor and whose display name is
        /// Cobalt Shield.
        /// </summary>
        internal static string cobaltShieldPrefixName = "STATIONARYARMOR";
        internal static string cobaltShieldIconPath = ModPrefix + "Assets/cobaltshield.png";
        internal static string cobaltShieldPrefabPath = ModPrefix;
        internal static GameObject cobaltShieldPrefab;
        
        /// <summary>
        /// Set by CobaltShieldAsRedTierItem from the value ItemAPI.Add returns.
        /// </summary>
        internal static ItemIndex cobaltShieldItemIndex;
        
        /// <summary>
        /// The definition and the index BuffAPI.Add returned for it are kept side by side, and
        /// RegisterBuffCobaltShield assigns both.
        /// </summary>
        public static BuffDef cobaltShieldBuff;
        public static BuffIndex cobaltShieldBuffIndex;

        /// <summary>
        /// Token stem for the item whose ItemDef name is BirdBand.
        /// </summary>
        internal static string birdBandPrefixName = "BIRDBAND";
        internal static string birdBandIconPath = ModPrefix + "Assets/birdband.png";
        internal static string birdBandPrefabPath = ModPrefix;
        internal static GameObject birdBandPrefab;

        internal static ItemIndex birdBandItemIndex;

        /// <summary>
        /// Bird Band has two buffs: a non-stacking ready buff and a stacking cooldown debuff.
        /// RegisterBuffsBirdBands registers both, and each gets its own index.
        /// </summary>
        public static BuffDef birdBandBuff;
        public static BuffDef birdBandDebuff;
        public static BuffIndex birdBandBuffIndex;
        public static BuffIndex birdBandDebuffIndex;

        /// <summary>
        /// Token stem for the item whose ItemDef name is AaaaaaaBattery.
        /// </summary>
        internal static string batteryPrefixName = "BIGBATTERY";
        internal static string batteryIconPath = ModPrefix + "Assets/bigbattery.png";
        internal static string batteryPrefabPath = ModPrefix;
        internal static GameObject batteryPrefab;

        internal static ItemIndex batteryItemIndex;

        /// <summary>
        /// Token stem for the item whose ItemDef name is BarrierOnUtility.
        /// </summary>
        internal static string utilityBeltPrefixName = "BARRIERBELT";
        internal static string utilityBeltIconPath = ModPrefix + "Assets/utilitybelt.png";
        internal static string utilityBeltPrefabPath = ModPrefix;
        internal static GameObject utilityBeltPrefab;
        
        internal static ItemIndex utilityBeltItemIndex;

        /// <summary>
        /// Stackable buff registered by RegisterBuffsUtilityLockout. It is not flagged as a debuff.
        /// </summary>
        public static BuffDef utilityCooldownBuff;
        public static BuffIndex utilityCooldownBuffIndex;

        /// <summary>
        /// Token stem for the ShieldEngine item, whose ItemDef sets no pickup icon path.
        /// </summary>
        internal static string kineticEnginePrefixName = "SHIELDENGINE";
        internal static string kineticEngineIconPath = ModPrefix;
        internal static string kineticEnginePrefabPath = ModPrefix;
        internal static GameObject kineticEnginePrefab;

        internal static ItemIndex kineticEngineItemIndex;
        
        /// <summary>
        /// Non-stacking buff registered by RegisterBuffKineticEmpowerment.
        /// </summary>
        public static BuffDef kineticEmpowermentBuff;
        public static BuffIndex kineticEmpowermentBuffIndex;

        /// <summary>
        /// Token stem for the FrozenShell item.
        /// </summary>
        internal static string frozenShellPrefixName = "FROZENSHELL";
        internal static string frozenShellIconPath = ModPrefix + "Assets/turtleshell.png";
        internal static string frozenShellPrefabPath = ModPrefix;
        internal static GameObject frozenShellPrefab;

        internal static ItemIndex frozenShellItemIndex;

        /// <summary>
        /// Non-stacking buff registered by RegisterBuffIceBarrier.
        /// </summary>
        public static BuffDef iceBarrierBuff;
        public static BuffIndex iceBarrierBuffIndex;

        /// <summary>
        /// Token stem for the FlowerCrown item, which has no buff of its own.
        /// </summary>
        internal static string flowerCrownPrefixName = "FLOWERCROWN";
        internal static string flowerCrownIconPath = ModPrefix + "Assets/flowercrown.png";
        internal static string flowerCrownPrefabPath = ModPrefix;
        internal static GameObject flowerCrownPrefab;

        internal static ItemIndex flowerCrownItemIndex;

        /// <summary>
        /// Token stem for the ShieldFuse item.
        /// </summary>
        internal static string fusePrefixName = "SHIELDFUSE";
        internal static string fuseIconPath = ModPrefix + "Assets/fuse.png";
        internal static string fusePrefabPath = ModPrefix;
        internal static GameObject fusePrefab;

        internal static ItemIndex fuseItemIndex;

        /// <summary>
        /// Non-stacking debuff. Its index field is named fuseCooldownBuffIndex even though the def
        /// is named fuseCooldownDebuff.
        /// </summary>
        public static BuffDef fuseCooldownDebuff;
        public static BuffIndex fuseCooldownBuffIndex;

        /// <summary>
        /// Token stem for the GlassEye item, whose ItemDef sets no pickup icon path.
        /// </summary>
        internal static string glassEyePrefixName = "GLASSEYE";
        internal static string glassEyeIconPath = ModPrefix;
        internal static string glassEyePrefabPath = ModPrefix;
        internal static GameObject glassEyePrefab;

        internal static ItemIndex glassEyeItemIndex;

        /// <summary>
        /// Stackable buff registered by RegisterBuffGlassEyeCritBonus.
        /// </summary>
        public static BuffDef glassEyeBuff;
        public static BuffIndex glassEyeBuffIndex;

        /// <summary>
        /// Entry point for all registration. It loads the bundle first, then the buffs, then the
        /// items, and the language tokens last. Every step reads BalanceOverhaulRBO, so that
        /// class's flags and tuning values must already hold their final values when this runs.
        /// </summary>
        internal static void Init()
        {

            // Reads the bundle stored in the executing assembly under this manifest resource name;
            // the using block disposes the stream when the block ends.
            using (var assetStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BalanceOverhaulRBO.borboitemicons"))
            {
                var assets = AssetBundle.LoadFromStream(assetStream);
                // Registers the bundle under ModPrefix without its trailing colon, so that
                // prefixed paths such as naturesGiftIconPath resolve to assets in this bundle.
                ResourcesAPI.AddProvider(new AssetBundleResourcesProvider(ModPrefix.TrimEnd(':'), assets));
            }

            // Each Register method builds one BuffDef, or two for Bird Band, and stores both the
            // def and the index BuffAPI returns in the static fields.
            RegisterBuffCobaltShield();
            RegisterBuffIceBarrier();
            RegisterBuffsBirdBands();
            RegisterBuffsUtilityLockout();
            RegisterBuffKineticEmpowerment();
            RegisterBuffFuseCooldown();
            RegisterBuffGlassEyeCritBonus();

            // The item methods fix each item's tier at this point from the BalanceOverhaulRBO
            // flags. Changing a flag after Init does not change the tier of an item already
            // registered.
            NaturesGiftAsWhiteTierItem();
            CobaltShieldAsRedTierItem();
            BirdBandAsGreenTierItem();
            SevenABatteryAsGreenTierItem();
            UtilityBeltAsGreenTierItem();
            KineticEngineAsRedTierItem();
            FrozenShellAsGreenTierItem();
            FlowerCrownAsWhiteTierItem();
            FuseAsWhiteTierItem();
            GlassEyeAsRedTierItem();

            // Runs after the items so that every token key referenced by an ItemDef gets text. The
            // descriptions embed BalanceOverhaulRBO values as they are at this moment.
            AddLanguageTokens();
        }

        /// <summary>
        /// Registers a non-stacking, non-debuff buff that uses the game's generic shield icon.
        /// </summary>
        internal static void RegisterBuffCobaltShield()
        {

            cobaltShieldBuff = new BuffDef
            {
                name = "cobaltShieldArmor",
                iconPath = "textures/bufficons/texBuffGenericShield",
                buffColor = Color.blue,
                canStack = false,
                isDebuff = false
            };
            // BuffAPI.Add takes the def wrapped in a CustomBuff and returns the BuffIndex the game
            // will use for it.
            cobaltShieldBuffIndex = BuffAPI.Add(new CustomBuff(cobaltShieldBuff));
        }

        /// <summary>
        /// Registers a non-stacking buff, also with the generic shield icon, told apart from the
        /// Cobalt Shield buff only by its cyan colour and its name.
        /// </summary>
        internal static void RegisterBuffIceBarrier()
        {
            iceBarrierBuff = new BuffDef
            {
                name = "IceBarrier",
                iconPath = "textures/bufficons/texBuffGenericShield",
                buffColor = Color.cyan,
                canStack = false,
                isDebuff = false
            };
            iceBarrierBuffIndex = BuffAPI.Add(new CustomBuff(iceBarrierBuff));
        }

        /// <summary>
        /// Registers the cooldown debuff first and the ready buff second. Both reuse the game's
        /// elemental ring cooldown and ready icons.
        /// </summary>
        internal static void RegisterBuffsBirdBands()
        {
            // canStack is true, so the debuff can hold several stacks at once, and isDebuff marks
            // it as a debuff.
            birdBandDebuff = new BuffDef
            {
                name = "birdBandCooldown",
                iconPath = "textures/bufficons/texBuffElementalRingsCooldownIcon",
                buffColor = Color.blue,
                canStack = true,
                isDebuff = true
            };
            birdBandDebuffIndex = BuffAPI.Add(new CustomBuff(birdBandDebuff));

            // The ready buff cannot stack, so it holds at most one count.
            birdBandBuff = new BuffDef
            {
                name = "birdBandReady",
                iconPath = "textures/bufficons/texBuffElementalRingsReadyIcon",
                buffColor = Color.green,
                canStack = false,
                isDebuff = false
            };
            birdBandBuffIndex = BuffAPI.Add(new CustomBuff(birdBandBuff));
        }

        /// <summary>
        /// Registers a stackable buff that is not marked as a debuff, shown with the generic shield
        /// icon in black.
        /// </summary>
        internal static void RegisterBuffsUtilityLockout()
        {

            utilityCooldownBuff = new BuffDef
            {
                name = "UtilityBeltCooldown",
                iconPath = "textures/bufficons/texBuffGenericShield",
                buffColor = Color.black,
                canStack = true,
                isDebuff = false
            };
            utilityCooldownBuffIndex = BuffAPI.Add(new CustomBuff(utilityCooldownBuff));
        }

        /// <summary>
        /// Registers a non-stacking buff that uses the game's attack-speed-on-crit icon.
        /// </summary>
        internal static void RegisterBuffKineticEmpowerment()
        {
            kineticEmpowermentBuff = new BuffDef
            {
                name = "KineticEmpowerment",
                iconPath = "textures/bufficons/texBuffAttackSpeedOnCritIcon",
                buffColor = Color.red,
                canStack = false,
                isDebuff = false
            };
            kineticEmpowermentBuffIndex = BuffAPI.Add(new CustomBuff(kineticEmpowermentBuff));
        }

        /// <summary>
        /// Registers a non-stacking buff marked as a debuff, with the Tesla icon.
        /// </summary>
        internal static void RegisterBuffFuseCooldown()
        {
            fuseCooldownDebuff = new BuffDef
            {
                name = "FuseCooldown",
                iconPath = "textures/bufficons/texBuffTeslaIcon",
                buffColor = Color.cyan,
                canStack = false,
                isDebuff = true
            };
            fuseCooldownBuffIndex = BuffAPI.Add(new CustomBuff(fuseCooldownDebuff));
        }

        /// <summary>
        /// Registers a stackable, non-debuff buff with the full crit icon.
        /// </summary>
        internal static void RegisterBuffGlassEyeCritBonus()
        {
            glassEyeBuff = new BuffDef
            {
                name = "GlassEyeCritBonus",
                iconPath = "textures/bufficons/texBuffFullCritIcon",
                buffColor = Color.black,
                canStack = true,
                isDebuff = false
            };
            glassEyeBuffIndex = BuffAPI.Add(new CustomBuff(glassEyeBuff));
        }

        /// <summary>
        /// Registers Nature's Gift. Its tier is Tier1 when BalanceOverhaulRBO.stateOfInteraction is
        /// true, and NoTier otherwise, which registers the item without a drop tier.
        /// </summary>
        private static void NaturesGiftAsWhiteTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfInteraction ? ItemTier.Tier1 : ItemTier.NoTier;
            // pickupModelPath is null and only the icon comes from the bundle. The token fields
            // are the prefix plus the suffixes that AddLanguageTokens registers.
            var itemDef = new ItemDef
            {
                name = "ManaFlower",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = naturesGiftIconPath,
                nameToken = naturesGiftPrefixName + "_NAME",
                pickupToken = naturesGiftPrefixName + "_PICKUP",
                descriptionToken = naturesGiftPrefixName + "_DESC",
                loreToken = naturesGiftPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility,
                        ItemTag.Damage
                    }
            };

            // An empty rule array: no display rules are given for showing the item on character
            // models.
            var displayRules = new ItemDisplayRule[]
            {
            };

            // ItemAPI.Add takes the def and rules wrapped in a CustomItem and returns the
            // ItemIndex stored in the static field.
            naturesGiftItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers the StationaryArmor item, tagged Utility. It is Tier3 when stateOfDefense is
        /// true and NoTier otherwise.
        /// </summary>
        private static void CobaltShieldAsRedTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfDefense ? ItemTier.Tier3 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "StationaryArmor",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = cobaltShieldIconPath,
                nameToken = cobaltShieldPrefixName + "_NAME",
                pickupToken = cobaltShieldPrefixName + "_PICKUP",
                descriptionToken = cobaltShieldPrefixName + "_DESC",
                loreToken = cobaltShieldPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            cobaltShieldItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers the BirdBand item, tagged Healing. It is Tier2 when stateOfDefense is true and
        /// NoTier otherwise.
        /// </summary>
        private static void BirdBandAsGreenTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfDefense ? ItemTier.Tier2 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "BirdBand",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = birdBandIconPath,
                nameToken = birdBandPrefixName + "_NAME",
                pickupToken = birdBandPrefixName + "_PICKUP",
                descriptionToken = birdBandPrefixName + "_DESC",
                loreToken = birdBandPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Healing
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            birdBandItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers AaaaaaaBattery, tagged Utility. It is Tier2 when stateOfHealth is true and
        /// NoTier otherwise.
        /// </summary>
        private static void SevenABatteryAsGreenTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfHealth ? ItemTier.Tier2 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "AaaaaaaBattery",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = batteryIconPath,
                nameToken = batteryPrefixName + "_NAME",
                pickupToken = batteryPrefixName + "_PICKUP",
                descriptionToken = batteryPrefixName + "_DESC",
                loreToken = batteryPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            batteryItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers BarrierOnUtility, tagged Utility and Healing. It is Tier2 when stateOfHealth
        /// is true and NoTier otherwise.
        /// </summary>
        private static void UtilityBeltAsGreenTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfHealth ? ItemTier.Tier2 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "BarrierOnUtility",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = utilityBeltIconPath,
                nameToken = utilityBeltPrefixName + "_NAME",
                pickupToken = utilityBeltPrefixName + "_PICKUP",
                descriptionToken = utilityBeltPrefixName + "_DESC",
                loreToken = utilityBeltPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility,
                        ItemTag.Healing
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            utilityBeltItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers ShieldEngine. It is Tier3 when stateOfHealth is true and NoTier otherwise, and
        /// it has a null pickupIconPath, so no icon path from the bundle is given.
        /// </summary>
        private static void KineticEngineAsRedTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfHealth ? ItemTier.Tier3 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "ShieldEngine",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = null,
                nameToken = kineticEnginePrefixName + "_NAME",
                pickupToken = kineticEnginePrefixName + "_PICKUP",
                descriptionToken = kineticEnginePrefixName + "_DESC",
                loreToken = kineticEnginePrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility,
                        ItemTag.Healing
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            kineticEngineItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers FrozenShell, tagged Utility. It is Tier2 when stateOfDefense is true and
        /// NoTier otherwise.
        /// </summary>
        private static void FrozenShellAsGreenTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfDefense ? ItemTier.Tier2 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "FrozenShell",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = frozenShellIconPath,
                nameToken = frozenShellPrefixName + "_NAME",
                pickupToken = frozenShellPrefixName + "_PICKUP",
                descriptionToken = frozenShellPrefixName + "_DESC",
                loreToken = frozenShellPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            frozenShellItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers FlowerCrown, tagged Healing. It is Tier1 when stateOfHealth is true and NoTier
        /// otherwise.
        /// </summary>
        private static void FlowerCrownAsWhiteTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfHealth ? ItemTier.Tier1 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "FlowerCrown",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = flowerCrownIconPath,
                nameToken = flowerCrownPrefixName + "_NAME",
                pickupToken = flowerCrownPrefixName + "_PICKUP",
                descriptionToken = flowerCrownPrefixName + "_DESC",
                loreToken = flowerCrownPrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Healing
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            flowerCrownItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers ShieldFuse, tagged Utility. It is Tier1 when stateOfDefense is true and NoTier
        /// otherwise.
        /// </summary>
        private static void FuseAsWhiteTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfDefense ? ItemTier.Tier1 : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "ShieldFuse",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = fuseIconPath,
                nameToken = fusePrefixName + "_NAME",
                pickupToken = fusePrefixName + "_PICKUP",
                descriptionToken = fusePrefixName + "_DESC",
                loreToken = fusePrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Utility
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            fuseItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Registers GlassEye, tagged Damage, with neither a pickup model path nor a pickup icon
        /// path.
        /// </summary>
        private static void GlassEyeAsRedTierItem()
        {
            ItemTier tier = BalanceOverhaulRBO.stateOfInteraction ? ItemTier.NoTier : ItemTier.NoTier;
            var itemDef = new ItemDef
            {
                name = "GlassEye",
                tier = tier,
                pickupModelPath = null,
                pickupIconPath = null,
                nameToken = glassEyePrefixName + "_NAME",
                pickupToken = glassEyePrefixName + "_PICKUP",
                descriptionToken = glassEyePrefixName + "_DESC",
                loreToken = glassEyePrefixName + "_LORE",
                tags = new ItemTag[]
                    {
                        ItemTag.Damage
                    }
            };

            var displayRules = new ItemDisplayRule[]
            {
            };

            glassEyeItemIndex = ItemAPI.Add(new CustomItem(itemDef, displayRules));
        }

        /// <summary>
        /// Adds the four text tokens for each item, in the same order the items are registered.
        /// Numeric values come from BalanceOverhaulRBO: fractions are formatted through
        /// Tools.ConvertDecimalToPercent, and other numbers through ToString with a unit appended
        /// where the text needs one.
        /// </summary>
        private static void AddLanguageTokens()
        {

            // Nature's Gift
            string naturesGiftCooldownReduction = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.naturesGiftCooldownReduction);
            // Each key is the item's PrefixName plus the same suffix its ItemDef uses. If the two
            // ever differ, the item's token gets no text from here.
            Languages.AddToken(naturesGiftPrefixName + "_NAME", "Nature's Gift");
            Languages.AddToken(naturesGiftPrefixName + "_PICKUP", "Reduces the cooldowns of your Primary and Secondary skills.");
            // The same formatted value appears as both the first amount and the per-stack amount.
            // This reads as a flat amount per stack.
            Languages.AddToken(naturesGiftPrefixName + "_DESC", 
                "Reduce Primary and Secondary skill cooldowns by " + naturesGiftCooldownReduction + " (+" + naturesGiftCooldownReduction + " per stack).");
            // Lore tokens for items that have no lore are registered with an empty string.
            Languages.AddToken(naturesGiftPrefixName + "_LORE", "");

            // Cobalt Shield
            string cobaltShieldArmor = BalanceOverhaulRBO.cobaltShieldBaseArmor.ToString();
            // The standing-still figure shown for one stack is base plus per-stack. For example, a
            // base of 20 and a stack of 10 would print "30 (+10 per stack)".
            string cobaltShieldStationaryArmor = (BalanceOverhaulRBO.cobaltShieldBaseStationaryArmor + BalanceOverhaulRBO.cobaltShieldStackStationaryArmor).ToString();
            string cobaltShieldStackStationaryArmor = BalanceOverhaulRBO.cobaltShieldStackStationaryArmor.ToString();
            Languages.AddToken(cobaltShieldPrefixName + "_NAME", "Cobalt Shield");
            Languages.AddToken(cobaltShieldPrefixName + "_PICKUP", "Become immune to knockback. While standing still, massively reduce incoming damage.");
            Languages.AddToken(cobaltShieldPrefixName + "_DESC", 
                "Become immune to ALL knockback, and increase armor by " + cobaltShieldArmor + " (+" + cobaltShieldArmor + " per stack). While standing still, increase armor by another " + cobaltShieldStationaryArmor + " (+"+ cobaltShieldStackStationaryArmor + " per stack).");
            Languages.AddToken(cobaltShieldPrefixName + "_LORE", "<style=cIsHealth>I cannot let you enter until you free me of my curse.</style>");

            // Bird Band
            string birdBandRegenDuration = BalanceOverhaulRBO.birdBandDurationPerStack.ToString() + " seconds";
            // birdBandDurationPerStack serves as both the first and the per-stack duration in the
            // text, while the recharge time is a separate value. Both get " seconds" appended.
            string birdBandCooldown = BalanceOverhaulRBO.birdBandCooldown.ToString() + " seconds";
            Languages.AddToken(birdBandPrefixName + "_NAME", "Syvitec's Band");
            Languages.AddToken(birdBandPrefixName + "_PICKUP", "High damage hits also make you Regenerative for a short duration. Recharges over time.");
            Languages.AddToken(birdBandPrefixName + "_DESC", 
                "Hits that deal more than 400% damage also make you Regenerative for " + birdBandRegenDuration + " (+ " + birdBandRegenDuration + " per stack), restoring 10% of your maximum health per second. Recharges every " + birdBandCooldown + ".");
            Languages.AddToken(birdBandPrefixName + "_LORE", "");

            // AAAAAAAA Battery
            string bigBatteryBaseShield = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.bigBatteryBaseShield);
            // All three battery values are fractions passed through Tools.ConvertDecimalToPercent.
            // The delay and attack-speed strings are each used twice, once as the base and once as
            // the per-stack amount.
            string bigBatteryShieldDelay = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.bigBatteryShieldDelayReduction);
            string bigBatteryAspeed = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.bigBatteryAspdPerStack);
            Languages.AddToken(batteryPrefixName + "_NAME", "AAAAAAA Battery");
            Languages.AddToken(batteryPrefixName + "_PICKUP", "Reduces shield recharge period. Increases attack speed while shields are active.");
            Languages.AddToken(batteryPrefixName + "_DESC", 
                "Gain a shield equal to " + bigBatteryBaseShield + " of your maximum health. Reduce the time it takes for shields to start recharging after taking damage, by " + bigBatteryShieldDelay + "(-" + bigBatteryShieldDelay + " per stack). Increases attack speed by " + 
                bigBatteryAspeed + "(+" + bigBatteryAspeed + " per stack) while shields are active.");
            // The lore text contains "\n" escapes, which put line breaks into the stored string.
            Languages.AddToken(batteryPrefixName + "_LORE", "A scientist walked out in a rage, shouting 'Screw naming conventions!' and placed what appeared to be a standard battery, shrunk, with comically long dimensions onto the review table. \n \nIt is currently in storage while the scientist is under review.");

            // Utility Belt
            string barrierBeltBase = (BalanceOverhaulRBO.utilityBeltBaseBarrier + BalanceOverhaulRBO.utilityBeltStackBarrier).ToString();
            // Same pattern as Cobalt Shield: the one-stack barrier is base plus per-stack. A base
            // of 15 and a stack of 5 would print "20 barrier (+5 per stack)".
            string barrierBeltStack = BalanceOverhaulRBO.utilityBeltStackBarrier.ToString();
            Languages.AddToken(utilityBeltPrefixName + "_NAME", "Utility Belt");
            Languages.AddToken(utilityBeltPrefixName + "_PICKUP", "Gain a temporary barrier on Utility cast.");
            Languages.AddToken(utilityBeltPrefixName + "_DESC", 
                "Using your Utility skill gives you " + barrierBeltBase + " barrier (+" + barrierBeltStack + " per stack), affected by ability cooldown length.");
            Languages.AddToken(utilityBeltPrefixName + "_LORE", "");

            // Kinetic Engine
            string kineticEngineBaseShieldPercentage = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.kineticEngineBaseShieldPercentage);
            // The heal fraction and the minimum-shield threshold are fractions of maximum shield,
            // formatted as percentages.
            string kineticEngineShieldHealFraction = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.kineticEngineShieldHealFraction);
            string kineticEngineMinShieldFraction = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.kineticEngineMinShieldFraction);
            string kineticEngineDamageBoost = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.kineticEngineDamageBoost);
            string kineticEngineAttackSpeedBoost = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.kineticEngineAttackSpeedBoost);
            // Movement speed is a raw number with " m/s" appended, not a percentage.
            string kineticEngineMovementSpeedBoost = BalanceOverhaulRBO.kineticEngineMovementSpeedBoost.ToString() + " m/s";
            Languages.AddToken(kineticEnginePrefixName + "_NAME", "Kinetic Engine");
            Languages.AddToken(kineticEnginePrefixName + "_PICKUP", "Restore shields on kill. Gain a massive stat boost at high shields.");
            Languages.AddToken(kineticEnginePrefixName + "_DESC", "Gain a shield equal to " + kineticEngineBaseShieldPercentage + " of your maximum health. Restore " +
                kineticEngineShieldHealFraction + " of your maximum shields on kill. Staying above " + kineticEngineMinShieldFraction +
                " of maximum shield increases damage by " + kineticEngineDamageBoost + " (+" + kineticEngineDamageBoost + " per stack) and movement speed by " +
                kineticEngineMovementSpeedBoost + " (+" + kineticEngineMovementSpeedBoost + " per stack).");
            Languages.AddToken(kineticEnginePrefixName + "_LORE", "");

            // Frozen Shell
            string frozenShellBaseArmor = BalanceOverhaulRBO.frozenShellBaseArmor.ToString();
            // The low-health threshold is a fraction of health, formatted as a percentage.
            string frozenShellMaxHealthFraction = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.frozenShellMaxHealthFraction);
            // The buff armor shown for one stack is base plus per-stack. The flat armor at the
            // start of the description uses frozenShellBaseArmor for both the base and the
            // per-stack amount.
            string frozenShellBaseBuffArmor = (BalanceOverhaulRBO.frozenShellBaseBuffArmor + BalanceOverhaulRBO.frozenShellStackBuffArmor).ToString();
            string frozenShellStackBuffArmor = BalanceOverhaulRBO.frozenShellStackBuffArmor.ToString();
            Languages.AddToken(frozenShellPrefixName + "_NAME", "Frozen Turtle Shell");
            Languages.AddToken(frozenShellPrefixName + "_PICKUP", "Reduce incoming damage while at low health.");
            Languages.AddToken(frozenShellPrefixName + "_DESC", 
                "Increase armor by " + frozenShellBaseArmor + " (+" + frozenShellBaseArmor + " per stack). Falling below " + frozenShellMaxHealthFraction + 
                " health grants a buff that gives " + frozenShellBaseBuffArmor + " (+" + frozenShellStackBuffArmor + " per stack) armor.");
            Languages.AddToken(frozenShellPrefixName + "_LORE", "");

            // Flower Crown
            string flowerCrownBaseHealthPercentage = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.flowerCrownBaseHealthPercentage);
            // The single health fraction serves as both the first and the per-stack increase.
            Languages.AddToken(flowerCrownPrefixName + "_NAME", "Flower Crown");
            Languages.AddToken(flowerCrownPrefixName + "_PICKUP", "Increases your maximum health.");
            Languages.AddToken(flowerCrownPrefixName + "_DESC",
                "Increases maximum health by " + flowerCrownBaseHealthPercentage + " (+" + flowerCrownBaseHealthPercentage + " per stack).");
            Languages.AddToken(flowerCrownPrefixName + "_LORE", "");

            // Fuse
            string fuseShieldAmount = BalanceOverhaulRBO.fuseShieldAmount.ToString();
            // The one-stack radius is base plus per-stack radius, with "m" appended. A base of 8
            // and a stack of 2 would print "10m (+2m per stack)".
            string fuseNovaBaseRadius = (BalanceOverhaulRBO.fuseNovaBaseRadius + BalanceOverhaulRBO.fuseNovaStackRadius).ToString() + "m";
            string fuseNovaStackRadius = BalanceOverhaulRBO.fuseNovaStackRadius.ToString() + "m";
            Languages.AddToken(fusePrefixName + "_NAME", "Volatile Fuse");
            Languages.AddToken(fusePrefixName + "_PICKUP", "Create a Shocking nova when shields are broken.");
            Languages.AddToken(fusePrefixName + "_DESC", "Gain " + fuseShieldAmount + 
                " shield (+" + fuseShieldAmount + " per stack). Breaking your shields creates a nova that Shocks enemies within " + 
                fuseNovaBaseRadius + " (+" + fuseNovaStackRadius + " per stack). Shock duration scales with shield health.");
            Languages.AddToken(fusePrefixName + "_LORE", "");

            // Glass Eye
            string glassEyeFreeCritChance = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.glassEyeFreeCritChance);
            // Each of the four Glass Eye values is a fraction formatted through
            // Tools.ConvertDecimalToPercent. Only the crit damage value is given a per-stack
            // amount in the text.
            string glassEyeHealthThreshold = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.glassEyeHealthThreshold);
            string glassEyeBuffCrit = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.glassEyeBuffCritChance);
            string glassEyeBuffCritDamage = Tools.ConvertDecimalToPercent(BalanceOverhaulRBO.glassEyeBuffCritDamage);
            Languages.AddToken(glassEyePrefixName + "_NAME", "Glass Eye of the Tetrachromat");
            Languages.AddToken(glassEyePrefixName + "_PICKUP", "Massively increase Critical Strike Damage and Critical Strike Chance when at low health.");
            Languages.AddToken(glassEyePrefixName + "_DESC", "(Currently broken; only gives crit chance, no damage) Gain " + glassEyeFreeCritChance +
                " Critical Strike Chance. Falling below " + glassEyeHealthThreshold + " health grants a buff that increases Critical Strike Chance by another " + 
                glassEyeBuffCrit + " and Critical Strike Damage by " + glassEyeBuffCritDamage + " (+" + glassEyeBuffCritDamage + " per stack)");
            // The lore is one string built by concatenating lines, each ending in "\n" except the
            // last.
            Languages.AddToken(glassEyePrefixName + "_LORE", "Rising up out of my body \n" +
                "I am omnipresent for thee \n" +
                "Many fingers, many minds and \n" + "Many eyeballs puppet my feet \n" + "I walk the streets holy \n" + "I am born again \n" + "I see the light \n" + "It's in my face \n" + "My brain is storing information \n" + "Now I am a god in a photon \n" + "I see through walls \n" + "I see your heat \n" + "I can see your terror \n" + "With sight you can see the future");
        }
    }
}
