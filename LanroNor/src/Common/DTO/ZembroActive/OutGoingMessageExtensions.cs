/*
 * Builds the endpoint address for an outgoing message from the EndPointUrl attribute on its
 * payload type, filling placeholders from a dictionary of values.
 */
using Elicit.Common.Portable;
using Elicit.Common.Portable.Model;
using LanroNor.Common.DTO.ZembroActive.Outgoing;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LanroNor.Common.DTO.ZembroActive
{
    public static class OutGoingMessageExtensions
    {
        /// <summary>
        /// Each key replaces every {key} in Url, so /api/zones/{id} with id set to 7 gives
        /// /api/zones/7. A missing attribute gives null, and queryParams is read only when Url is
        /// not blank.
        /// </summary>
        public static string GetEndpointUrl<T>(
            this IOutgoingMessage<T> msg,
            Dictionary<string, string> queryParams)
        {
            var attr = typeof(T).GetCustomAttribute<EndPointUrlAttribute>();

            var url = attr?.Url;
            if(!string.IsNullOrWhiteSpace(url) &&
                queryParams.Count > 0)
            {
                foreach(var key in queryParams.Keys)
                {
                    var val = queryParams[key];
                    url = url.Replace("{" + key + "}", val);
                }
                return url;
            }
            return url;
        }
    }
}
