using System;
using System.Security.Cryptography;
using System.Text;
using HS_HASH;
using Xunit;

namespace HS_HASH_Tests
{
    /// <summary>
    ///     Each button's member of HASH, called as MainWindow calls it
    /// </summary>
    public class HASHTests
    {
        private readonly HASH Hash1 = new HASH();

        [Fact]
        public void HashVerifiesOnlyItsText()
        {
            var hash = Hash1.Get_SHA512_Hash("secret");
            Assert.True(Hash1.Verify_SHA512_Hash("secret", hash));
            Assert.False(Hash1.Verify_SHA512_Hash("Secret", hash));
            Assert.False(Hash1.Verify_SHA512_Hash("secret", ""));
            Assert.NotEqual(hash, Hash1.Get_SHA512_Hash("secret"));
        }

        [Fact]
        public void RemoveSaltGivesPlainSha512()
        {
            Hash1.RemoveSalt = true;
            var hash = Hash1.Get_SHA512_Hash("secret");
            using (var sha = SHA512.Create())
            {
                Assert.Equal(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("secret"))), hash);
            }

            Assert.True(Hash1.Verify_SHA512_Hash("secret", hash));
        }

        [Fact]
        public void GenerateKeyGivesRandomBytes()
        {
            var key = Hash1.GenerateRandomCryptographicKey(10);
            Assert.Equal(10, Convert.FromBase64String(key).Length);
            Assert.NotEqual(key, Hash1.GenerateRandomCryptographicKey(10));
        }

        [Fact]
        public void HexBothWays()
        {
            Assert.Equal("4869", Hash1.EncodeHexString("Hi"));
            Assert.Equal("Hé", Hash1.DecodeHexString(Hash1.EncodeHexString("Hé")));
        }

        [Fact]
        public void BinaryBothWays()
        {
            Assert.Equal("01001000 01101001", Hash1.StringToBinary("Hi"));
            Assert.Equal("Hé", Hash1.BinaryToString(Hash1.StringToBinary("Hé")));
        }

        [Fact]
        public void SoftwareKeyVerifiesOnlyItsText()
        {
            var key = Hash1.GeneratorSoftwareKey("Product");
            Assert.Matches("^[0-9A-F]{5}(-[0-9A-F]{5}){3}$", key);
            Assert.Equal(key, Hash1.GeneratorSoftwareKey("Product"));
            Assert.True(Hash1.VerifySoftwareKey("Product", key));
            Assert.False(Hash1.VerifySoftwareKey("Other", key));
        }

        [Fact]
        public void AesAndRijndaelBothWays()
        {
            using (var aes = Aes.Create())
            {
                var encrypted = Hash1.EncryptStringToBytes_Aes("Hello", aes.Key, aes.IV);
                Assert.Equal("Hello", Hash1.DecryptStringFromBytes_Aes(encrypted, aes.Key, aes.IV));
                Assert.Equal("Hello", Encoding.UTF8.GetString(aes.DecryptCbc(encrypted, aes.IV)));
                Assert.Equal(encrypted, Hash1.RijndaelEncryptStringToBytes("Hello", aes.Key, aes.IV));
                Assert.Equal("Hello", Hash1.RijndaelDecryptStringFromBytes(encrypted, aes.Key, aes.IV));
                var empty = Hash1.EncryptStringToBytes_Aes("", aes.Key, aes.IV);
                Assert.Equal("", Hash1.DecryptStringFromBytes_Aes(empty, aes.Key, aes.IV));
            }
        }
    }
}
