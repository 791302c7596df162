/*
 * Reads tuning values for a set of item changes from the BepInEx config into public static fields,
 * then calls Assets.Init to register content. Unity calls Awake once the plugin loads. Each
 * Config.Bind call creates its entry with the default if the config file lacks it, and returns the
 * stored value, which is read once into a field. The fields are plain statics, so other code reads
 * them directly, and they hold configured values only after Awake has run. Tools formats the
 * fraction values as percent text.
 */
using System;
using BepInEx;
using Syvitec;
using R2API;
using RoR2;
using RoR2.Orbs;
using UnityEngine;
using UnityEngine.Networking;
using EntityStates;
using EntityStates.Treebot.Weapon;
using Random = UnityEngine.Random;
using RoR2.ContentManagement;



namespace Syvitec {
    /// <summary>
    /// Holds a string helper for showing configured fractions as percentages.
    /// </summary>
    internal class Tools {

        /// <summary>
        /// Scales by 100 and appends a percent sign with no rounding, so 0.25 gives "25%" and 2
        /// gives "200%". float.ToString uses the current culture, so 0.125 may come out as "12.5%"
        /// or "12,5%".
        /// </summary>
        internal static string ConvertDecimalToPercent(float d) {
            return (d * 100).ToString() + "%";
        }
    }

    /// <summary>
    /// BepInEx finds and loads the class through this attribute and identifies the plugin by GUID;
    /// the name and version strings are passed as given.
    /// </summary>
    [BepInPlugin(GUID, "BalanceOverhaulRBO", "1.0.0")]
    internal class BalanceOverhaulRBO : BaseUnityPlugin {
        /// <summary>
        /// Kept as a const so the attribute can use it. BepInEx names the plugin's config file
        /// after the GUID, so changing it starts a fresh config with every default.
        /// </summary>
        public const string GUID = "com.Syvitec.BalanceOverhaulRBO";

        // The state flags decide which items take their tiers; the values go into the descriptions.
        public static bool stateOfDefense;
        public static bool stateOfHealth;
        public static bool stateOfInteraction;

        /// <summary>
        /// Fractions below are stored as decimals, so 0.1 means 10%. The armor, shield, barrier,
        /// radius and seconds values are absolute amounts, as their config descriptions state.
        /// </summary>
        public static float naturesGiftCooldownReduction;
        public static float cobaltShieldBaseArmor;
        public static float cobaltShieldBaseStationaryArmor;
        public static float cobaltShieldStackStationaryArmor;
        public static float birdBandDurationPerStack;
        public static float birdBandCooldown;
        public static float bigBatteryBaseShield;
        public static float bigBatteryShieldDelayReduction;
        public static float bigBatteryAspdPerStack;
        public static float utilityBeltBaseBarrier;
        public static float utilityBeltStackBarrier;
        public static float kineticEngineBaseShieldPercentage;
        public static float kineticEngineShieldHealFraction;
        public static float kineticEngineMinShieldFraction;
        public static float kineticEngineDamageBoost;
        public static float kineticEngineAttackSpeedBoost;
        public static float kineticEngineMovementSpeedBoost;
        public static float frozenShellBaseArmor;
        public static float frozenShellMaxHealthFraction;
        public static float frozenShellBaseBuffArmor;
        public static float frozenShellStackBuffArmor;
        public static float flowerCrownBaseHealthPercentage;
        public static float fuseShieldAmount;
        public static float fuseNovaBaseRadius;
        public static float fuseNovaStackRadius;
        public static float glassEyeFreeCritChance;
        public static float glassEyeHealthThreshold;
        public static float glassEyeBuffCritChance;
        public static float glassEyeBuffCritDamage;

        /// <summary>
        /// Reads every setting from the config file, then registers the mod's content once. Fractions
        /// are written as decimals, so 0.25 reads as 25%.
        /// </summary>
        public void Awake() {
            // Each flag defaults to false, so with a fresh config none of the listed items take
            // their tiers until the setting is switched on.
            stateOfDefense = Config.Bind("States", "stateOfDefense", false, "Cobalt Shield, Syvitec's Band, Frozen Turtle Shell and Volatile Fuse take their tiers.").Value;
            stateOfHealth = Config.Bind("States", "stateOfHealth", false, "AAAAAAA Battery, Utility Belt, Kinetic Engine and Flower Crown take their tiers.").Value;
            stateOfInteraction = Config.Bind("States", "stateOfInteraction", false, "Nature's Gift takes its tier.").Value;

            // Section names group entries in the file, and keys repeat the field names. Renaming a
            // key leaves the old value behind and falls back to the default.
            naturesGiftCooldownReduction = Config.Bind("NaturesGift", "naturesGiftCooldownReduction", 0.1f, "Primary and Secondary cooldown reduction per stack, as a fraction.").Value;

            cobaltShieldBaseArmor = Config.Bind("CobaltShield", "cobaltShieldBaseArmor", 10f, "Armor per stack.").Value;
            cobaltShieldBaseStationaryArmor = Config.Bind("CobaltShield", "cobaltShieldBaseStationaryArmor", 20f, "Armor while standing still, before the first stack's.").Value;
            cobaltShieldStackStationaryArmor = Config.Bind("CobaltShield", "cobaltShieldStackStationaryArmor", 10f, "Armor while standing still, per stack.").Value;

            birdBandDurationPerStack = Config.Bind("BirdBand", "birdBandDurationPerStack", 3f, "Seconds of Regenerative per stack.").Value;
            birdBandCooldown = Config.Bind("BirdBand", "birdBandCooldown", 10f, "Seconds until it recharges.").Value;

            bigBatteryBaseShield = Config.Bind("BigBattery", "bigBatteryBaseShield", 0.08f, "Shield as a fraction of maximum health.").Value;
            bigBatteryShieldDelayReduction = Config.Bind("BigBattery", "bigBatteryShieldDelayReduction", 0.2f, "Shield recharge delay reduction per stack, as a fraction.").Value;
            bigBatteryAspdPerStack = Config.Bind("BigBattery", "bigBatteryAspdPerStack", 0.1f, "Attack speed per stack while shields are active, as a fraction.").Value;

            utilityBeltBaseBarrier = Config.Bind("UtilityBelt", "utilityBeltBaseBarrier", 20f, "Barrier on Utility cast, before the first stack's.").Value;
            utilityBeltStackBarrier = Config.Bind("UtilityBelt", "utilityBeltStackBarrier", 10f, "Barrier on Utility cast, per stack.").Value;

            kineticEngineBaseShieldPercentage = Config.Bind("KineticEngine", "kineticEngineBaseShieldPercentage", 0.1f, "Shield as a fraction of maximum health.").Value;
            kineticEngineShieldHealFraction = Config.Bind("KineticEngine", "kineticEngineShieldHealFraction", 0.25f, "Fraction of maximum shields restored on kill.").Value;
            kineticEngineMinShieldFraction = Config.Bind("KineticEngine", "kineticEngineMinShieldFraction", 0.5f, "Fraction of maximum shield to stay above for the boost.").Value;
            kineticEngineDamageBoost = Config.Bind("KineticEngine", "kineticEngineDamageBoost", 0.25f, "Damage boost per stack, as a fraction.").Value;
            kineticEngineAttackSpeedBoost = Config.Bind("KineticEngine", "kineticEngineAttackSpeedBoost", 0.25f, "Attack speed boost per stack, as a fraction.").Value;
            // Unlike the boosts beside it, this one is in m/s, not a fraction, so 2 means two
            // meters per second. Formatting it with ConvertDecimalToPercent would print "200%".
            kineticEngineMovementSpeedBoost = Config.Bind("KineticEngine", "kineticEngineMovementSpeedBoost", 2f, "Movement speed boost per stack, in m/s.").Value;

            frozenShellBaseArmor = Config.Bind("FrozenShell", "frozenShellBaseArmor", 10f, "Armor per stack.").Value;
            frozenShellMaxHealthFraction = Config.Bind("FrozenShell", "frozenShellMaxHealthFraction", 0.5f, "Fraction of maximum health below which the buff is granted.").Value;
            frozenShellBaseBuffArmor = Config.Bind("FrozenShell", "frozenShellBaseBuffArmor", 100f, "Buff armor, before the first stack's.").Value;
            frozenShellStackBuffArmor = Config.Bind("FrozenShell", "frozenShellStackBuffArmor", 50f, "Buff armor per stack.").Value;

            flowerCrownBaseHealthPercentage = Config.Bind("FlowerCrown", "flowerCrownBaseHealthPercentage", 0.1f, "Maximum health per stack, as a fraction.").Value;

            fuseShieldAmount = Config.Bind("Fuse", "fuseShieldAmount", 15f, "Shield per stack.").Value;
            fuseNovaBaseRadius = Config.Bind("Fuse", "fuseNovaBaseRadius", 10f, "Nova radius in m, before the first stack's.").Value;
            fuseNovaStackRadius = Config.Bind("Fuse", "fuseNovaStackRadius", 2f, "Nova radius in m, per stack.").Value;

            glassEyeFreeCritChance = Config.Bind("GlassEye", "glassEyeFreeCritChance", 0.1f, "Critical Strike Chance, as a fraction.").Value;
            glassEyeHealthThreshold = Config.Bind("GlassEye", "glassEyeHealthThreshold", 0.25f, "Fraction of health below which the buff is granted.").Value;
            glassEyeBuffCritChance = Config.Bind("GlassEye", "glassEyeBuffCritChance", 0.5f, "Buff Critical Strike Chance, as a fraction.").Value;
            glassEyeBuffCritDamage = Config.Bind("GlassEye", "glassEyeBuffCritDamage", 0.5f, "Buff Critical Strike Damage per stack, as a fraction.").Value;

            // Runs only after every field above is assigned, so anything in Assets.Init that reads
            // them sees the configured values rather than zero or false.
            Assets.Init();
        }
    }
}
