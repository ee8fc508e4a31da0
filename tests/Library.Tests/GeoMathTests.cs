/*
 * Checks polygon, circle and centroid maths on GeoCoordinate, using a square of one degree per
 * side. Distances are metres along the earth's surface: one degree of latitude is about 111195 m,
 * and 0.001 degree is about 111.2 m.
 */
using System.Collections.Generic;
using LanroNor.Common.Extensions;
using LanroNor.Geo;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// Geo maths on GeoCoordinate (0.001 degree of latitude is about 111.19 m).
    /// </summary>
    public class GeoMathTests
    {
        private static readonly List<GeoCoordinate> Square = new List<GeoCoordinate>
        {
            new GeoCoordinate(0, 0), new GeoCoordinate(0, 1), new GeoCoordinate(1, 1), new GeoCoordinate(1, 0)
        };

        [Fact]
        public void AreasCirclesDistancesAndCentroid()
        {
            Assert.True(new GeoCoordinate(0.5, 0.5).IsInsideArea(Square));
            Assert.False(new GeoCoordinate(1.5, 0.5).IsInsideArea(Square));

            var center = new GeoCoordinate(59.0, 18.0);
            var north = new GeoCoordinate(59.001, 18.0);
            Assert.True(north.IsInsideCircleArea(center, 200));
            Assert.False(north.IsInsideCircleArea(center, 100));
            // GetDistanceToCircle gives the distance to the centre minus the radius: 111.2 - 500 =
            // -388.8, negative for a point inside the circle.
            Assert.Equal(-388.8, north.GetDistanceToCircle(center, 500), 1);

            var centroid = GeoCoordinateExtensions.GetCentroid(Square);
            Assert.Equal((0.5, 0.5), (centroid.Latitude, centroid.Longitude));
            // The point lies one degree of latitude north of the centroid, about 111195 m.
            Assert.Equal(111195, new GeoCoordinate(1.5, 0.5).GetDistanceToAreaCenter(Square), 0);
        }

        [Fact]
        public void EdgeCasesOfTheGeoRules()
        {
            // Two points enclose no area, so even the square's middle counts as outside.
            Assert.False(new GeoCoordinate(0.5, 0.5).IsInsideArea(Square.GetRange(0, 2)));
            var reversed = new List<GeoCoordinate>(Square);
            reversed.Reverse();
            // Reversing the vertex order does not move the centroid.
            Assert.Equal(0.5, GeoCoordinateExtensions.GetCentroid(reversed).Latitude, 9);
            // Collinear points enclose no area, and the centroid comes out NaN.
            Assert.True(double.IsNaN(GeoCoordinateExtensions.GetCentroid(new List<GeoCoordinate> { new GeoCoordinate(0, 0), new GeoCoordinate(1, 1), new GeoCoordinate(2, 2) }).Latitude));
        }
    }
}
