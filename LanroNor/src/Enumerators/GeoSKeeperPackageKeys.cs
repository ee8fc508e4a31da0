/*
 * Positional keys 0 to 3, PkgHeader through BattVol, naming parts of a package.
 */
namespace LanroNor.Enumerators
{
    public enum GeoSKeeperPackageKeys
    {
        PkgHeader = 0,
        PkgType,
        PkgGps,
        BattVol
    }
}
