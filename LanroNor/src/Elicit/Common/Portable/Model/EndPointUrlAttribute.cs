using System;

namespace Elicit.Common.Portable.Model
{
    /// <summary>
    /// AllowMultiple is false, so a class can declare only one endpoint. Unless set otherwise,
    /// requests default to GET with a JSON response.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class EndPointUrlAttribute : Attribute
    {
// ReSharper disable once InconsistentNaming
        public string Url { get; // ReSharper disable once InconsistentNaming
            set; }

        public string UrlPaged { get; set; }

        // ReSharper disable once InconsistentNaming
        public RequestType requestType { get; set; } = RequestType.Get;

        // ReSharper disable once InconsistentNaming
        public ResponseFormat responseFormat { get; set; } = ResponseFormat.Json;
    }

    /// <summary>
    /// Enum ordinals are implicit (Get = 0, Post = 1). Inserting a member shifts any stored numeric
    /// values.
    /// </summary>
    public enum RequestType
    {
        Get,
        Post
    }

    /// <summary>
    /// Implicit ordinals: Xml = 0, Json = 1, Binary = 2. Reordering would change stored or compared
    /// numbers.
    /// </summary>
    public enum ResponseFormat
    {
        Xml,
        Json,
        Binary
    }
}
