/*
 * Each test points the config folder at a fresh temporary directory, then checks that loading the
 * plugin writes the default multiplier and scales a camera's punch cap, or that a multiplier
 * already in the file is read.
 */
using System.IO;
using AimPunchAdjustment;
using BepInEx;
using Xunit;

public class PluginTests
{
    [Fact]
    public void LoadScalesPunchOnEnable()
    {
        Paths.ConfigPath = Directory.CreateTempSubdirectory().FullName;
        new Loader().Load();
        var camera = new FPSCamera { m_punchAmountMax = 3 };
        camera.Enable();
        camera.Enable();
        // 0.99 is 3 × 0.33 applied once, so the second Enable must not scale again.
        Assert.Equal(0.99f, camera.m_punchAmountMax, 4);
        Assert.Contains("AimPunchMultiplier = 0.33", File.ReadAllText(Paths.ConfigPath + "/AimPunchAdjustment.cfg"));
    }

    [Fact]
    public void BindReadsValueFromFile()
    {
        Paths.ConfigPath = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Paths.ConfigPath + "/AimPunchAdjustment.cfg", "[General Settings]\n# Single\nAimPunchMultiplier = 0.5");
        Configuration.CreateAndBindAll();
        Assert.Equal(0.5f, Configuration.AimPunchMultiplier);
    }
}
