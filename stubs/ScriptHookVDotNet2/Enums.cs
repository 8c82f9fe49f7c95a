// Stand-in for the script hook's enums (ScriptHookVDotNet v2 API), not the real library: only the
// members that the script uses, and the one vehicle that the example drives.
namespace GTA
{
    public enum PedHash : uint
    {
        FreemodeMale01 = 1885233650
    }

    public enum VehicleHash : uint
    {
        Burrito3 = 2551651283
    }

    public enum WeaponHash : uint
    {
        MicroSMG = 324215364,
        SpecialCarbine = 3231910285
    }

    public enum Control
    {
        VehicleHandbrake = 76
    }

    public enum VehicleSeat
    {
        Any = -2,
        Driver = -1
    }

    public enum BlipSprite
    {
        Standard = 1
    }

    public enum BlipColor
    {
        Blue = 3
    }

    public enum Font
    {
        Pricedown = 7
    }
}
