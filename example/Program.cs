// The start: does the loader's and the game's part and no more. It loads BalanceOverhaulRBO.dll,
// creates its [BepInPlugin] class and calls Awake as BepInEx would, then prints what the plug-in
// registered through R2API.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using R2API;
using R2API.AssetPlus;

public static class Program
{
    public static void Main()
    {
        var plugin = StartPlugin(Path.Combine(AppContext.BaseDirectory, "BalanceOverhaulRBO.dll"));
        var info = plugin.GetType().GetCustomAttribute<BepInPlugin>();
        Console.WriteLine($"Loaded {info.Name} {info.Version} ({info.GUID})");

        Console.WriteLine($"Buffs ({BuffAPI.Buffs.Count}):");
        for (int index = 0; index < BuffAPI.Buffs.Count; index++)
        {
            var buff = BuffAPI.Buffs[index];
            Console.WriteLine($"  {index} {buff.name} canStack={buff.canStack} isDebuff={buff.isDebuff}");
        }

        Console.WriteLine($"Items ({ItemAPI.Items.Count}):");
        for (int index = 0; index < ItemAPI.Items.Count; index++)
        {
            var item = ItemAPI.Items[index];
            string icon = item.pickupIconPath == null ? "none"
                : item.pickupIconPath + (ResourcesAPI.Load(item.pickupIconPath) != null ? " (resolved)" : " (NOT resolved)");
            Console.WriteLine($"  {index} {item.name} tier={item.tier} tags={string.Join(",", item.tags)} icon={icon}");
            Console.WriteLine($"    {Languages.GetText(item.nameToken)}: {Languages.GetText(item.descriptionToken)}");
        }
    }

    /// <summary>
    /// Finds the class marked [BepInPlugin], creates it and calls its Awake, as the loader does.
    /// </summary>
    public static BaseUnityPlugin StartPlugin(string dllPath)
    {
        var type = Assembly.LoadFrom(dllPath).GetTypes().Single(t => t.GetCustomAttribute<BepInPlugin>() != null);
        var plugin = (BaseUnityPlugin)Activator.CreateInstance(type);
        type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(plugin, null);
        return plugin;
    }
}
