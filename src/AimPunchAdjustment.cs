/*
 * Scales the game's first-person camera aim punch by a configurable factor through a BepInEx
 * IL2CPP plugin. On load it reads the multiplier from a config file and then applies a Harmony
 * prefix to FPSCamera.Enable, which multiplies each camera's m_punchAmountMax once. Configuration
 * must be bound before patching, because the prefix reads the static multiplier.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.IL2CPP;
using HarmonyLib;

using System.Collections.Generic;
using System.IO;

namespace AimPunchAdjustment
{

    [BepInPlugin(GUID, MODNAME, VERSION)]
    [BepInDependency("dev.gtfomodding.gtfo-api", BepInDependency.DependencyFlags.HardDependency)]

    public class Loader : BasePlugin
    {
        public const string MODNAME = "AimPunchAdjustment";
        public const string AUTHOR = "Jalvora";
        public const string GUID = "com.Jalvora." + MODNAME;
        public const string VERSION = "1.0.0";

        public static BepInEx.Logging.ManualLogSource Logger;

        public override void Load()
        {
            Logger = Log;
            Log.LogMessage($"Loading {MODNAME}");
            // Binding first makes sure AimPunchMultiplier is set before any patched Enable runs;
            // otherwise the prefix would multiply by zero.
            Configuration.CreateAndBindAll();
            new Harmony(MODNAME).CreateClassProcessor(typeof(AimPunchPatches)).Patch();
            Log.LogMessage($"Loaded {MODNAME}");
        }
    }

    internal class AimPunchPatches
    {
        private static readonly HashSet<FPSCamera> Scaled = new();

        [HarmonyPatch(typeof(FPSCamera), nameof(FPSCamera.Enable))]
        [HarmonyPrefix]
        public static void OnCameraEnable(FPSCamera __instance)
        {   
            // Each camera is scaled once, however often the game enables it.
            if (Scaled.Add(__instance))
                __instance.m_punchAmountMax *= Configuration.AimPunchMultiplier;
        }
    }

    public static class Configuration
    {
        public static float AimPunchMultiplier;
        public static void CreateAndBindAll()
        {
            // The true argument saves the file on creation, so it appears on first launch.
            BindAll(new ConfigFile(Path.Combine(Paths.ConfigPath, "AimPunchAdjustment.cfg"), true));
        }

        private static void BindAll(ConfigFile config)
        {
            BindAimPunch(config);
        }

        private static void BindAimPunch(ConfigFile config)
        {
            string category = "General Settings";
            string configItem = "AimPunchMultiplier";
            // With this default, a maximum punch of 3 becomes 0.99.
            float defaultValue = 0.33f;
            string description = "Aim punch multiplier.";
            // Bind returns the value stored in the file if there is one, or the default otherwise;
            // the float is copied once here, so later edits apply only after a restart.
            AimPunchMultiplier = config.Bind(new ConfigDefinition(category, configItem), defaultValue, new ConfigDescription(description)).Value;
        }
    }
}
