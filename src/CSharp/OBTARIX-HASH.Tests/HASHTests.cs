/*
 * Exercises each public member of HASH by round trips and known values: salted and unsalted
 * SHA-512 hashes with verification, random keys, hex and binary text, software keys, and
 * AES/Rijndael encryption checked against the framework's own Aes. xUnit builds a new class
 * instance per test, so setting RemoveSalt in one test leaves the hasher in the others salted.
 */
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
        private readonly HASH hasher = new HASH();

        [Fact]
        public void HashVerifiesOnlyItsText()
        {
            var hash = hasher.Get_SHA512_Hash("secret");
            Assert.True(hasher.Verify_SHA512_Hash("secret", hash));
            Assert.False(hasher.Verify_SHA512_Hash("Secret", hash));
            // An empty string decodes to zero bytes, shorter than a digest, so verification
            // returns false instead of throwing.
            Assert.False(hasher.Verify_SHA512_Hash("secret", ""));
            // Each call draws a fresh 16-byte salt, so hashing the same text twice gives different
            // strings.
            Assert.NotEqual(hash, hasher.Get_SHA512_Hash("secret"));
        }

        [Fact]
        public void RemoveSaltGivesPlainSha512()
        {
            hasher.RemoveSalt = true;
            var hash = hasher.Get_SHA512_Hash("secret");
            using (var sha = SHA512.Create())
            {
                // With no salt the output is only the base64 of the plain SHA-512 digest.
                Assert.Equal(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("secret"))), hash);
            }

            // A 64-byte decode leaves an empty salt, so the unsalted hash still verifies.
            Assert.True(hasher.Verify_SHA512_Hash("secret", hash));
        }

        [Fact]
        public void GenerateKeyGivesRandomBytes()
        {
            var key = hasher.GenerateRandomCryptographicKey(10);
            Assert.Equal(10, Convert.FromBase64String(key).Length);
            Assert.NotEqual(key, hasher.GenerateRandomCryptographicKey(10));
        }

        [Fact]
        public void HexBothWays()
        {
            // 'H' is byte 0x48 and 'i' is 0x69, in uppercase digits.
            Assert.Equal("4869", hasher.EncodeHexString("Hi"));
            // 'é' is two UTF-8 bytes, so this checks that multi-byte characters survive.
            Assert.Equal("Hé", hasher.DecodeHexString(hasher.EncodeHexString("Hé")));
        }

        [Fact]
        public void BinaryBothWays()
        {
            // 0x48 padded to eight binary digits is 01001000.
            Assert.Equal("01001000 01101001", hasher.StringToBinary("Hi"));
            Assert.Equal("Hé", hasher.BinaryToString(hasher.StringToBinary("Hé")));
        }

        [Fact]
        public void SoftwareKeyVerifiesOnlyItsText()
        {
            var key = hasher.GeneratorSoftwareKey("Product");
            // Four groups of five uppercase hex digits, taken from the first 20 digits of the
            // digest.
            Assert.Matches("^[0-9A-F]{5}(-[0-9A-F]{5}){3}$", key);
            Assert.Equal(key, hasher.GeneratorSoftwareKey("Product"));
            Assert.True(hasher.VerifySoftwareKey("Product", key));
            Assert.False(hasher.VerifySoftwareKey("Other", key));
        }

        [Fact]
        public void AesAndRijndaelBothWays()
        {
            using (var aes = Aes.Create())
            {
                var encrypted = hasher.EncryptStringToBytes_Aes("Hello", aes.Key, aes.IV);
                Assert.Equal("Hello", hasher.DecryptStringFromBytes_Aes(encrypted, aes.Key, aes.IV));
                // The framework's CBC decryption with PKCS7 padding reads the same bytes, so the
                // output is standard AES-CBC.
                Assert.Equal("Hello", Encoding.UTF8.GetString(aes.DecryptCbc(encrypted, aes.IV)));
                // Rijndael with its 128-bit block gives the same ciphertext as AES for the same
                // key and IV.
                Assert.Equal(encrypted, hasher.RijndaelEncryptStringToBytes("Hello", aes.Key, aes.IV));
                Assert.Equal("Hello", hasher.RijndaelDecryptStringFromBytes(encrypted, aes.Key, aes.IV));
                // Empty plaintext still yields one padding block, which decrypts back to "".
                var empty = hasher.EncryptStringToBytes_Aes("", aes.Key, aes.IV);
                Assert.Equal("", hasher.DecryptStringFromBytes_Aes(empty, aes.Key, aes.IV));
            }
        }
    }
}
