/*
 * String helpers for symmetric encryption through PCLCrypto, hex and hash encoding, endpoint URL
 * lookup from attributes, and XML-wrapped JSON parsing. Encrypt and Decrypt are inverses when
 * given the same key, and HexEncodeString and HexDecodeString are inverses through the private
 * FromHex parser.
 */
using PCLCrypto;
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Elicit.Common.Portable.Model;
using Elicit.Common.Portable.Extensions;

namespace Elicit.Common.Portable.Extensions
{
    public static class StringExtensions
    {

        /// <summary>
        /// Expects Base64 ciphertext such as Encrypt produces. Invalid Base64 throws
        /// FormatException before any decryption runs.
        /// </summary>
        public static string Decrypt(this string target, ICryptographicKey key)
        {
            var cipherText = Convert.FromBase64String(target);
            var result = WinRTCrypto.CryptographicEngine.Decrypt(key, cipherText);
            return Encoding.UTF8.GetString(result, 0, result.Length);
        }


        /// <summary>
        /// Encrypts the UTF-8 bytes and returns them as Base64, so the output is safe to store as
        /// text.
        /// </summary>
        public static string Encrypt(this string target, ICryptographicKey key)
        {
            var text = Encoding.UTF8.GetBytes(target);
            var result = WinRTCrypto.CryptographicEngine.Encrypt(key, text);
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// Writes two lowercase hex digits per UTF-8 byte, so "A" becomes "41" and "é" becomes
        /// "c3a9".
        /// </summary>
        public static string HexEncodeString(this string plainText)
        {
            var output = "";
            var input = Encoding.UTF8.GetBytes(plainText);


            for (int i = 0; i < input.Length; i++)
            {
                output += input[i].ToString("x2");
            }

            return output;
        }

        public static string HexDecodeString(this string password)
        {
            var bytes = password.FromHex();
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Only the type T matters; the value of target is never read.
        /// </summary>
        public static string GetUrlFromObject<T>(this T target, string overrideUrl = "") where T : new()
        {
            return GetUrlFromObjectType<T>(overrideUrl);
        }

        /// <summary>
        /// A non-empty override is returned unchanged. If T's name contains "PagedListContainer",
        /// for example PagedListContainer&lt;X&gt;, the attribute is read from X and its UrlPaged
        /// is used. Otherwise T's own attribute supplies Url. Without the attribute the result is
        /// an empty string.
        /// </summary>
        public static string GetUrlFromObjectType<T>(string overrideUrl = "") where T : new()
        {
            var targetType = typeof(T);

            if (!string.IsNullOrEmpty(overrideUrl))
            {
                return overrideUrl;
            }
            if (typeof(T).Name.Contains("PagedListContainer"))
            {
                targetType = targetType.GetTypeInfo().GenericTypeArguments[0];
                var customAttribute = targetType.GetCustomAttribute<EndPointUrlAttribute>();

                if (customAttribute == null)
                {
                    return string.Empty;
                }

                return customAttribute.UrlPaged;
            }
            else
            {
                var customAttribute = targetType.GetCustomAttribute<EndPointUrlAttribute>();

                if (customAttribute == null)
                {
                    return string.Empty;
                }

                return customAttribute.Url;
            }
        }

        /// <summary>
        /// Encodes the input with the given encoding, copies the bytes into a new array of equal
        /// length, and hashes it with SHA-1 by default.
        /// </summary>
        public static byte[] GetHash(this string input, Encoding encoding, HashAlgorithm algorithm = HashAlgorithm.Sha1)
        {
            IHashAlgorithmProvider hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(algorithm);

            byte[] unicodeText = encoding.GetBytes(input);
            byte[] inputBytes = new byte[unicodeText.Length];
            Buffer.BlockCopy(unicodeText, 0, inputBytes, 0, unicodeText.Length);
            return hasher.HashData(inputBytes);

        }
        /// <summary>
        /// Same as the overload below with UTF-8.
        /// </summary>
        public static string GetHashString(this string input, HashAlgorithm algorithm = HashAlgorithm.Sha1)
        {
            return GetHashString(input, Encoding.UTF8, algorithm);
        }

        public static string GetHashString(this string input, Encoding encoding, HashAlgorithm algorithm = HashAlgorithm.Sha1)
        {
            IHashAlgorithmProvider hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(algorithm);
            byte[] unicodeText = encoding.GetBytes(input);
            byte[] inputBytes = new byte[unicodeText.Length];
            Buffer.BlockCopy(unicodeText, 0, inputBytes, 0, unicodeText.Length);
            byte[] hashedBytes = hasher.HashData(inputBytes);

            // The raw hash bytes are decoded as text in the same encoding and then URL-encoded, so
            // the result is not a hex digest.
            return WebUtility.UrlEncode(encoding.GetString(hashedBytes, 0, hashedBytes.Length));
        }

        /// <summary>
        /// Returns an empty string for null instead of throwing.
        /// </summary>
        public static string NullableToString(this object target)
        {
            if (target == null)
            {
                return string.Empty;
            }
            else
            {
                return target.ToString();
            }

        }

        /// <summary>
        /// Takes the text content of the document's first node, which must be an element, and
        /// deserializes it as JSON. For example, &lt;string&gt;{"a":1}&lt;/string&gt; yields an
        /// object with a = 1. A first node that is not an element makes the cast throw.
        /// </summary>
        public static T XmlStringToJson<T>(this string target) where T : class
        {
            return JsonConvert.DeserializeObject<T>(((XElement)XDocument.Parse(target).FirstNode).Value);
        }


        public static string XmlStringRaw(this string target)
        {
            return ((XElement)XDocument.Parse(target).FirstNode).Value;
        }

        /// <summary>
        /// Dashes are removed first, so "41-42" becomes "4142", which gives { 0x41, 0x42 }. With an
        /// odd length, integer division drops the last digit.
        /// </summary>
        private static byte[] FromHex(this string hex)
        {
            hex = hex.Replace("-", "");
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }
    }
}
