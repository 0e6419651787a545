#:project src/AimPunchAdjustment.csproj
#:property PublishAot=false
// The host's part: BepInEx loads the plugin, the game enables a camera.
using AimPunchAdjustment;

BepInEx.Paths.ConfigPath = args[0];
new Loader().Load();
var camera = new FPSCamera { m_punchAmountMax = float.Parse(args[1]) };
camera.Enable();
camera.Enable();
Console.WriteLine(camera.m_punchAmountMax);
