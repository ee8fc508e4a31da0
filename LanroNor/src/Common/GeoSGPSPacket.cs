/*
 * Abstract base giving packet types a shared position, timestamp and fix flag.
 */
using System;
using LanroNor.Geo;

namespace LanroNor.Common
{
    public abstract class GeoSGPSPAcket
    {
        public GeoCoordinate Position { get; set; }

        public DateTime DateTime { get; set; }

        public bool FixStatus { get; set; }
    }
}
