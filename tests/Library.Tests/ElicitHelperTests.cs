/*
 * Checks the shared helpers behind the REST client: endpoint paths read from the [EndPointUrl]
 * attribute, the hashed auth token, symmetric encryption, hex coding and JSON carried inside an
 * XML element. The second test pins the fallbacks: an explicit path wins over the attribute, types
 * without the attribute give an empty path, and bad input throws the framework's own exceptions.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Elicit.Common.Portable.Extensions;
using LanroNor.Common.DTO;
using PCLCrypto;
using RendaVan.Domain;
using RendaVan.Domain.Model;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// REST URLs from [EndPointUrl], the auth hash, encryption, hex and XML-wrapped JSON.
    /// </summary>
    public class ElicitHelperTests
    {
        [Fact]
        public void UrlsHashesCipherHexAndXml()
        {
            Assert.Equal("api/alarms", new AlarmDTO().GetUrlFromObject());
            // A paged container takes the path of its item type with /paged appended.
            Assert.Equal("api/users/paged", StringExtensions.GetUrlFromObjectType<PagedListContainer<UserDTO>>());

            var user = new MobileUser { AuthToken = "token", UserName = "anna" };
            var sha1 = SHA1.HashData(Encoding.UTF8.GetBytes("tokenanna"));
            // The hash covers the token followed directly by the user name, and the SHA-1 bytes
            // are read as UTF-8 text before URL encoding.
            Assert.Equal(WebUtility.UrlEncode(Encoding.UTF8.GetString(sha1)), user.AuthTokenHashed);

            var key = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(PCLCrypto.SymmetricAlgorithm.AesCbcPkcs7).CreateSymmetricKey(new byte[16]);
            var cipher = "hemlig text".Encrypt(key);
            // The cipher text is Base64 and does not decode to the plain text; Decrypt with the
            // same key gives the text back.
            Assert.NotEqual("hemlig text", Encoding.UTF8.GetString(Convert.FromBase64String(cipher)));
            Assert.Equal("hemlig text", cipher.Decrypt(key));

            Assert.Equal("41c3a9", "Aé".HexEncodeString());
            // Hex is lower case over the UTF-8 bytes, so é takes two bytes, and decoding skips the
            // dashes.
            Assert.Equal("Aé", "41-c3-a9".HexDecodeString());

            Assert.Equal("x", "<r>{\"FirstName\":\"x\"}</r>".XmlStringToJson<UserMinDTO>().FirstName);
            Assert.Equal("{}", "<r>{}</r>".XmlStringRaw());
        }

        [Fact]
        public void OverridesMissingAttributesAndBadInput()
        {
            Assert.Equal("my/url", new AlarmDTO().GetUrlFromObject("my/url"));
            Assert.Equal("", StringExtensions.GetUrlFromObjectType<PositionDTO>());
            Assert.Equal("", StringExtensions.GetUrlFromObjectType<PagedListContainer<PositionDTO>>());
            Assert.Equal("", ((object)null).NullableToString());
            // An odd trailing digit is dropped, so 414 decodes to just A.
            Assert.Equal("A", "414".HexDecodeString());
            Assert.Throws<FormatException>(() => "not base64!".Decrypt(null));
            // A comment before the root element makes XmlStringRaw throw InvalidCastException, and
            // plain JSON with no element throws XmlException.
            Assert.Throws<InvalidCastException>(() => "<!-- c --><r>{}</r>".XmlStringRaw());
            Assert.Throws<XmlException>(() => "{}".XmlStringRaw());
        }
    }
}
