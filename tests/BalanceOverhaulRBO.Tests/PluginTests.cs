/*
 * Starts the plug-in once per test class through StartedPlugin, an xUnit class fixture that
 * PluginTests receives in its constructor. The fixture writes a small config file into a fresh
 * temporary folder, makes that folder the working directory, then loads the DLL and calls Awake
 * through Program.StartPlugin. The tests then read what that start left behind: the plug-in's
 * static settings, the static BuffAPI, ItemAPI, ResourcesAPI and Languages registries, and the
 * config file that Bind rewrote. The exact counts hold only if nothing else starts the plug-in in
 * the same process, because each Add appends to a static list.
 */
using System;
using System.IO;
using System.Linq;
using R2API;
using R2API.AssetPlus;
using RoR2;
using Syvitec;
using UnityEngine;
using Xunit;
using Plugin = Syvitec.BalanceOverhaulRBO;

/// <summary>
/// Starts the plug-in once, as the start does, in a folder whose config file sets stateOfDefense
/// on, stateOfHealth off and one value changed. Assets.Init is one-time and the registries static.
/// </summary>
public class StartedPlugin
{
    /// <summary>
    /// This is the same relative path that BaseUnityPlugin's constructor builds, so the tests can
    /// read back what Bind wrote.
    /// </summary>
    public readonly string ConfigPath;

    public StartedPlugin()
    {
        // A new GUID-named folder on each run keeps a config file left by an earlier run from
        // feeding in its values.
        string folder = Path.Combine(Path.GetTempPath(), "borbo-" + Guid.NewGuid());
        ConfigPath = Path.Combine(folder, "BepInEx", "config", Plugin.GUID + ".cfg");
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
        // Only three keys are set here, so every other setting takes its default. Bind then writes
        // the whole file again with all bound entries.
        File.WriteAllText(ConfigPath, "[States]\nstateOfDefense = true\nstateOfHealth = false\n\n[CobaltShield]\ncobaltShieldBaseArmor = 35\n");
        // This must come before StartPlugin, because the plug-in's constructor opens the config
        // path relative to the current directory.
        Directory.SetCurrentDirectory(folder);
        Program.StartPlugin(Path.Combine(AppContext.BaseDirectory, "BalanceOverhaulRBO.dll"));
    }
}

public class PluginTests : IClassFixture<StartedPlugin>
{
    readonly StartedPlugin started;

    public PluginTests(StartedPlugin started)
    {
        this.started = started;
    }

    [Fact]
    public void StartReadsTheSettingsAndRegistersOnce()
    {
        Assert.True(Plugin.stateOfDefense);
        Assert.False(Plugin.stateOfHealth);
        Assert.Equal(35f, Plugin.cobaltShieldBaseArmor);
        // The counts are 8 buffs and 10 items only because the fixture ran Awake once; a second
        // start would append to the same static lists.
        Assert.Equal(8, BuffAPI.Buffs.Count);
        Assert.Equal(10, ItemAPI.Items.Count);
    }

    [Fact]
    public void ConfigFileAfterwardsHoldsEverySetting()
    {
        // Only the key = value lines that Save writes contain '='. Section headers and "## "
        // description lines are assumed to contain none.
        var keys = File.ReadAllLines(started.ConfigPath).Where(l => l.Contains('=')).Select(l => l.Split('=')[0].Trim()).ToList();
        // The public static non-constant fields of the plug-in class are treated as its settings.
        // Comparing the sorted lists checks that each field was bound exactly once and that no
        // extra key was written.
        var settings = typeof(Plugin).GetFields().Where(f => f.IsStatic && !f.IsLiteral).Select(f => f.Name).ToList();
        Assert.Equal(32, settings.Count);
        Assert.Equal(settings.OrderBy(k => k), keys.OrderBy(k => k));
        Assert.Contains("cobaltShieldBaseArmor = 35", File.ReadAllLines(started.ConfigPath));
        // ConvertToInvariantString writes the float as 0.1 with a decimal point, whatever the
        // machine's culture is.
        Assert.Contains("naturesGiftCooldownReduction = 0.1", File.ReadAllLines(started.ConfigPath));
    }

    [Fact]
    public void EveryIconPathResolvesThroughTheBundle()
    {
        // Eight of the ten items carry an icon path. ResourcesAPI.Load splits each "@prefix:rest"
        // path at the colon and looks up rest in the bundle registered under that prefix.
        var withIcon = ItemAPI.Items.Where(i => i.pickupIconPath != null).ToList();
        Assert.Equal(8, withIcon.Count);
        Assert.All(withIcon, i => Assert.NotNull(ResourcesAPI.Load(i.pickupIconPath)));
        Assert.Null(ItemAPI.Items[(int)Assets.kineticEngineItemIndex].pickupIconPath);
        Assert.Null(ItemAPI.Items[(int)Assets.glassEyeItemIndex].pickupIconPath);
    }

    [Fact]
    public void BuffsAreRegisteredAtTheirIndices()
    {
        // BuffAPI.Add returns the list position as the index, so the order of the names is the
        // order in which the buffs were registered.
        Assert.Equal(new[] { "cobaltShieldArmor", "IceBarrier", "birdBandCooldown", "birdBandReady", "UtilityBeltCooldown", "KineticEmpowerment", "FuseCooldown", "GlassEyeCritBonus" },
            BuffAPI.Buffs.Select(b => b.name));
        var fields = new[] { Assets.cobaltShieldBuffIndex, Assets.iceBarrierBuffIndex, Assets.birdBandDebuffIndex, Assets.birdBandBuffIndex,
            Assets.utilityCooldownBuffIndex, Assets.kineticEmpowermentBuffIndex, Assets.fuseCooldownBuffIndex, Assets.glassEyeBuffIndex };
        var defs = new[] { Assets.cobaltShieldBuff, Assets.iceBarrierBuff, Assets.birdBandDebuff, Assets.birdBandBuff,
            Assets.utilityCooldownBuff, Assets.kineticEmpowermentBuff, Assets.fuseCooldownDebuff, Assets.glassEyeBuff };
        // Assert.Same checks that each stored index points back to the very BuffDef instance held
        // in Assets, not just an equal one.
        for (int i = 0; i < fields.Length; i++)
            Assert.Same(defs[i], BuffAPI.Buffs[(int)fields[i]]);
        var birdBandDebuff = BuffAPI.Buffs[(int)Assets.birdBandDebuffIndex];
        Assert.True(birdBandDebuff.canStack && birdBandDebuff.isDebuff);
        Assert.Equal(Color.blue, birdBandDebuff.buffColor);
        Assert.Equal("textures/bufficons/texBuffElementalRingsCooldownIcon", birdBandDebuff.iconPath);
        var fuse = BuffAPI.Buffs[(int)Assets.fuseCooldownBuffIndex];
        Assert.True(!fuse.canStack && fuse.isDebuff);
        Assert.Equal(Color.cyan, fuse.buffColor);
    }

    [Fact]
    public void ItemsTakeTheTiersOfTheirFlags()
    {
        // This local helper turns an ItemIndex back into the ItemDef stored at that position in
        // the static list.
        ItemDef Item(ItemIndex index) => ItemAPI.Items[(int)index];
        // stateOfDefense is on
        Assert.Equal(ItemTier.Tier3, Item(Assets.cobaltShieldItemIndex).tier);
        Assert.Equal(ItemTier.Tier2, Item(Assets.birdBandItemIndex).tier);
        Assert.Equal(ItemTier.Tier2, Item(Assets.frozenShellItemIndex).tier);
        Assert.Equal(ItemTier.Tier1, Item(Assets.fuseItemIndex).tier);
        // stateOfHealth and stateOfInteraction are off; Glass Eye has no tier either way
        foreach (var index in new[] { Assets.batteryItemIndex, Assets.utilityBeltItemIndex, Assets.kineticEngineItemIndex,
            Assets.flowerCrownItemIndex, Assets.naturesGiftItemIndex, Assets.glassEyeItemIndex })
            Assert.Equal(ItemTier.NoTier, Item(index).tier);
        // The names are checked in this field order, which ties each index field to the item it
        // must point at.
        var fields = new[] { Assets.naturesGiftItemIndex, Assets.cobaltShieldItemIndex, Assets.birdBandItemIndex, Assets.batteryItemIndex, Assets.utilityBeltItemIndex,
            Assets.kineticEngineItemIndex, Assets.frozenShellItemIndex, Assets.flowerCrownItemIndex, Assets.fuseItemIndex, Assets.glassEyeItemIndex };
        Assert.Equal(new[] { "ManaFlower", "StationaryArmor", "BirdBand", "AaaaaaaBattery", "BarrierOnUtility", "ShieldEngine", "FrozenShell", "FlowerCrown", "ShieldFuse", "GlassEye" },
            fields.Select(index => Item(index).name));
        Assert.Equal(new[] { ItemTag.Utility, ItemTag.Healing }, Item(Assets.utilityBeltItemIndex).tags);
        Assert.Equal("BARRIERBELT_DESC", Item(Assets.utilityBeltItemIndex).descriptionToken);
    }

    [Fact]
    public void EveryTokenHasTextWithTheSettingsValues()
    {
        // Every item's name, pickup, description and lore token must have text. GetText returns
        // null for a token that was never added, which fails NotNull.
        Assert.All(ItemAPI.Items.SelectMany(i => new[] { i.nameToken, i.pickupToken, i.descriptionToken, i.loreToken }),
            token => Assert.NotNull(Languages.GetText(token)));
        Assert.Contains("increase armor by 35 (+35 per stack). While standing still, increase armor by another 30 (+10 per stack).",
            Languages.GetText("STATIONARYARMOR_DESC"));
        // The description text is built from the setting's value through
        // Tools.ConvertDecimalToPercent; with 0.1 that gives "10%", as the next line checks.
        Assert.Contains("cooldowns by " + Tools.ConvertDecimalToPercent(0.1f) + " (+", Languages.GetText("MANAFLOWER_DESC"));
        Assert.Equal("10%", Tools.ConvertDecimalToPercent(0.1f));
    }
}
