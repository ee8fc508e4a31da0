/*
 * Maps Track (0) and Location (1) to the short codes TRK and LOC through GeoSKeeperDefinition.
 */
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators {
    public enum GeoSKeeperPositionType {
        [GeoSKeeperDefinition(Name = "TRK")]
        Track = 0,
        [GeoSKeeperDefinition(Name = "LOC")]
        Location
    }
}
