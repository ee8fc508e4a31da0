using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LanroNor.Common.Helpers
{
    public static class ListExtensions
    {
        /// <summary>
        /// Maps each item to a TOut through JSON, so the properties with the same names are
        /// carried over and the others are left at their defaults.
        /// </summary>
        public static List<TOut> AsListOf<TIn, TOut>(this IEnumerable<TIn> source)
        {
            return source.Select(item => JsonConvert.DeserializeObject<TOut>(JsonConvert.SerializeObject(item))).ToList();
        }
    }
}
