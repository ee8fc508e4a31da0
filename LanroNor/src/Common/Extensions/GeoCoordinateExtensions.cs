/*
 * Geometry helpers on GeoCoordinate test whether a point lies inside a polygon or a circle, and
 * measure distances to a circle's edge or to a polygon's centroid. Polygon membership counts edge
 * crossings (even-odd), with longitude as the horizontal axis. Centroid and area apply the
 * shoelace sums to raw degree values. Every distance goes through GetDistance, which returns
 * great-circle metres by the haversine formula, so radii passed in are compared as metres. No
 * state is shared, so the helpers can be called in any order.
 */
using LanroNor.Geo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNor.Common.Extensions
{
    public static class GeoCoordinateExtensions
    {
        /// <summary>
        /// Algorithm for checking a given point is inside a shape described with a geo fence or not
        /// source: http://forum.unity3d.com/threads/geofence-polygon-math.467271/#post-3027777 
        /// source: http://wiki.unity3d.com/index.php/PolyContainsPoint
        /// </summary>
        /// <param name="point"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public static bool IsInsideArea(this GeoCoordinate point, List<GeoCoordinate> area)
        {
            // Fewer than three vertices cannot enclose an area, so such lists, including an empty
            // one, count as outside.
            if (area.Count < 3) return false;

            int pointCount = area.Count;
            bool oddNodes = false;
            // j trails i by one vertex and starts at the last one, so the edge from the last
            // vertex back to the first is tested and the polygon closes without a repeated point.
            int j = pointCount - 1;

            for (int i = 0; i < pointCount; i++)
            {
                GeoCoordinate vertice_i = area[i];
                GeoCoordinate vertice_j = area[j];
                // Only edges whose longitudes straddle the point's longitude can be crossed by the
                // ray. The half-open test (< at one end, >= at the other) counts a vertex shared
                // by two edges once. It also excludes edges whose two ends have the same
                // longitude, so the division below never divides by zero.
                if ((vertice_i.Longitude < point.Longitude && vertice_j.Longitude >= point.Longitude) || (vertice_j.Longitude < point.Longitude && vertice_i.Longitude >= point.Longitude))
                {
                    // Interpolates the edge's latitude at the point's longitude and toggles when
                    // that crossing lies below the point. Example: square (lat,lon)
                    // (0,0),(0,10),(10,10),(10,0) and point (5,5). The edges (0,0)-(0,10) and
                    // (10,10)-(10,0) straddle longitude 5 and cross at latitudes 0 and 10. Only 0
                    // is below 5, so there is one toggle and the point is inside.
                    if ((vertice_i.Latitude + (point.Longitude - vertice_i.Longitude) / (vertice_j.Longitude - vertice_i.Longitude) * (vertice_j.Latitude - vertice_i.Latitude)) < point.Latitude)
                    {
                        oddNodes = !oddNodes;
                    }
                }
                j = i;
            }

            return oddNodes;
        }

        public static bool IsInsideCircleArea(this GeoCoordinate point, GeoCoordinate center, int radius)
        {
            // The comparison is strict, so a point exactly radius metres from the center counts as
            // outside.
            return GetDistance(center.Latitude, center.Longitude, point.Latitude, point.Longitude) < radius;
        }

        /// <summary>
        /// Get distance from given position to the edge of circle
        /// </summary>
        /// <param name="point"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static double GetDistanceToCircle(this GeoCoordinate point, GeoCoordinate center, int radius)
        {
            // The result is signed: negative inside, zero on the edge, positive outside. For
            // example, 150 m from the center with radius 100 gives 50, and 60 m gives -40.
            return GetDistance(point.Latitude, point.Longitude, center.Latitude, center.Longitude) - radius;
        }

        public static double GetDistanceToAreaCenter(this GeoCoordinate point, List<GeoCoordinate> area)
        {
            // The centroid comes from degree values treated as planar x/y; only the distance to it
            // is measured on the sphere.
            var select = GetCentroid(area);
            return GetDistance(point.Latitude, point.Longitude, select.Latitude, select.Longitude);
        }

        /// <summary>
        /// Calculate distance between given points in meter
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lon1"></param>
        /// <param name="lat2"></param>
        /// <param name="lon2"></param>
        /// <returns></returns>
        private static double GetDistance(double lat1, double lon1, double lat2, double lon2)
        {
            int R = 6371; // Radius of the earth in km
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);
            // Haversine term. For two points one degree of latitude apart on the same meridian,
            // dLat ≈ 0.017453 rad, a ≈ 7.615e-5, c ≈ 0.017453, and the result is about 111,195 m.
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // c is the central angle in radians, so scaling it by the radius gives the arc length.
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            double d = R * c; // Distance in km
            return d * 1000; // Distance in meter
        }

        /// <summary>
        /// Computes the same first-moment sums as GetCentroid but scales them by PolygonArea, which
        /// is never negative. The array named latitudes holds Longitude values and the one named
        /// longitudes holds Latitude values, so cx becomes the result's Longitude and cy its
        /// Latitude.
        /// </summary>
        public static GeoCoordinate GetCentroid_old(List<GeoCoordinate> points) 
        {
            double A = PolygonArea(points);
            double cx = 0.0, cy = 0.0;
            int i, j;

            int n = points.Count;
            var latitudes = points.Select(x => x.Longitude).ToArray();
            var longitudes = points.Select(x => x.Latitude).ToArray();

            for (i = 0; i < n; i++)
            {
                j = (i + 1) % n;

                cx += (latitudes[i] + latitudes[j]) * (latitudes[i] * longitudes[j] - latitudes[j] * longitudes[i]);
                cy += (longitudes[i] + longitudes[j]) * (latitudes[i] * longitudes[j] - latitudes[j] * longitudes[i]);
            }

            cx *= 1.0 / (6.0 * A);
            cy *= 1.0 / (6.0 * A);

            GeoCoordinate retValue = new GeoCoordinate(){ Latitude=cy, Longitude=cx};
            return retValue;
        }

        /// <summary>
        /// Planar polygon centroid from shoelace sums, with Longitude as x and Latitude as y; index
        /// (i + 1) % j wraps to 0 to close the ring. A keeps its sign, and cx and cy are divided by
        /// the same signed A, so clockwise and counter-clockwise order give the same point. Example
        /// (lon,lat) (0,0),(1,0),(1,1),(0,1): A = 1, cx = cy = 3 before dividing by 6A, so the
        /// centroid is (0.5, 0.5).
        /// </summary>
        public static GeoCoordinate GetCentroid(List<GeoCoordinate> points)
        {
            double A = 0, cx = 0.0, cy = 0.0;
            double xi, yi, xi1, yi1, yy;

            for (int i = 0, j = points.Count; i < j; i++)
            {
                xi = points[i].Longitude;
                yi = points[i].Latitude;
                xi1 = points[(i + 1) % j].Longitude;
                yi1 = points[(i + 1) % j].Latitude;

                yy = xi * yi1 - xi1 * yi;
                A += yy;
                cx += (xi + xi1) * yy;
                cy += (yi + yi1) * yy;
            }
            A *= 0.5;
            // An empty list, or points enclosing zero area, leave A at 0; the double division then
            // yields NaN or infinity instead of throwing.
            cx /= (6 * A);
            cy /= (6 * A);

            // The latitude sum cy is passed first and the longitude sum cx second.
            return new GeoCoordinate(cy,cx);
        }
        /// <summary>
        /// Shoelace area in squared degrees, returned as an absolute value so vertex order does not
        /// matter; the unit square gives 1. Like GetCentroid_old, it loads Longitude into the array
        /// named latitudes.
        /// </summary>
        private static double PolygonArea(List<GeoCoordinate> points) {
            int i, j;
		    double area = 0;

            int n = points.Count;
            var latitudes = points.Select(x => x.Longitude).ToArray();
            var longitudes = points.Select(x => x.Latitude).ToArray();

            for (i = 0; i < n; i++) {
			    j = (i + 1) % n;
                area += latitudes[i] * longitudes[j];
                area -= latitudes[j] * longitudes[i];
		    }

            area /= 2.0;
		    return(area < 0 ? -area : area);
        }
        
        private static double ToRadians(double deg)
        {
            // For example, 180 degrees gives π.
            return deg * (Math.PI / 180);
        }


    }
}
