// Stand-in for the PCLCrypto package, which is not served here: only the members that
// LanroNor and RendaVan call, handing the work on to System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
    /// <summary>
    /// Only Sha1 is defined here, while PCLCrypto's HashAlgorithm also has other algorithms such as
    /// Sha256.
    /// </summary>
    public enum HashAlgorithm
    {
        Sha1,
    }

    /// <summary>
    /// Only AesCbcPkcs7 is defined here, while PCLCrypto's SymmetricAlgorithm also lists other
    /// modes such as AesEcb and AesCbc.
    /// </summary>
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7,
    }

    public interface IHashAlgorithmProvider
    {
        byte[] HashData(byte[] data);
    }

    public interface ICryptographicKey
    {
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    public interface ICryptographicEngine
    {
        byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
        byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
    }

    public interface IHashAlgorithmProviderFactory
    {
        IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm);
    }

    public interface ISymmetricKeyAlgorithmProviderFactory
    {
        ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm);
    }

    public static class WinRTCrypto
    {
        public static IHashAlgorithmProviderFactory HashAlgorithmProvider { get; } = new HashFactory();
        public static ISymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricFactory();
        public static ICryptographicEngine CryptographicEngine { get; } = new Engine();

        private class HashFactory : IHashAlgorithmProviderFactory
        {
            public IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm) => new Hasher();
        }

        private class Hasher : IHashAlgorithmProvider
        {
            public byte[] HashData(byte[] data) => SHA1.HashData(data);
        }

        private class SymmetricFactory : ISymmetricKeyAlgorithmProviderFactory
        {
            public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm) => new SymmetricProvider();
        }

        private class SymmetricProvider : ISymmetricKeyAlgorithmProvider
        {
            public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial) => new AesKey(keyMaterial);
        }

        private class AesKey : ICryptographicKey
        {
            public AesKey(byte[] material) { Material = (byte[])material.Clone(); }
            public byte[] Material { get; }
        }

        private class Engine : ICryptographicEngine
        {
            public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
            {
                using (var aes = Create(key, iv))
                    return aes.EncryptCbc(data, aes.IV, PaddingMode.PKCS7);
            }

            public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
            {
                using (var aes = Create(key, iv))
                    return aes.DecryptCbc(data, aes.IV, PaddingMode.PKCS7);
            }

            private static Aes Create(ICryptographicKey key, byte[] iv)
            {
                var aes = Aes.Create();
                aes.Key = ((AesKey)key).Material;
                aes.IV = iv ?? new byte[16];
                return aes;
            }
        }
    }
}
