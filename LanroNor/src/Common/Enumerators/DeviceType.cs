using LanroNor.Common.Attributes;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// DeviceTypeDefinition gives, per model, the fence shapes it accepts, whether fences run on
    /// the device and how many fences it holds; an empty shape array marks a model with no fence
    /// shapes.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// GeoSkeeper EGBS-C00 kan vara på anatomisk plats väst, bröst eller under fot
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { GeoFenceShape.Hexagon, GeoFenceShape.Polygon }, GeoFenceOnDevice = true, NrOfGeoFences = 2)]
        GeoSKeeper = 0,

        /// <summary>
        /// Keruve V1.0 projektet
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { GeoFenceShape.Circle }, GeoFenceOnDevice = true, NrOfGeoFences = 1)]
        Keruve = 1,

        /// <summary>
        /// Smart Sole projektet
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        SmartSole = 2,

        /// <summary>
        /// LanroNor Active (BG96) 
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { GeoFenceShape.Circle }, GeoFenceOnDevice = true, NrOfGeoFences = 1)]
        Active = 3,

        /// <summary>
        /// Pico (TELIT)
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { GeoFenceShape.Circle }, GeoFenceOnDevice = false, NrOfGeoFences = 3)]
        Pico = 4,

        /// <summary>
        /// SmartSole generation 2
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        SmartSoleG2 = 5,

        /// <summary>
        /// Device in our Novo range
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Novo = 6,

        /// <summary>
        /// Device OEM by Paj
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Navy = 7,

        /// <summary>
        /// Device OEM by Hylo
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Nano = 8,

        /// <summary>
        /// The Doro Care device
        /// </summary>
        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        DoroCare = 9,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Alcohol = 10,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        AlcoholSwedbit = 11,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Breathalyzer = 12,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        PulseDrugScreen = 13,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        Button = 14,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        FingerPrint = 15,

        [DeviceTypeDefinition(new GeoFenceShape[] { }, GeoFenceOnDevice = false)]
        ConPatchRespiratoryCapnography = 16
    }
}
