/*
 * Turns text into salted or plain SHA-512 hashes, random keys, hex or binary digit strings, short
 * software keys and AES or Rijndael ciphertext. A hash is base64 of the salt followed by the
 * 64-byte digest of salt plus UTF-8 text, and verification takes every byte before the last 64 as
 * the salt. The encrypt and decrypt pairs share one path that disposes the algorithm instance
 * passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace HS_HASH
{
    /// <summary>
    ///     Salted SHA-512 hashes, random keys, hex and binary text, software keys and AES/Rijndael string encryption
    /// </summary>
    public class HASH
    {
        /// <summary>
        /// Salt length in bytes, used only when RemoveSalt is false.
        /// </summary>
        private const int SaltSize = 16;
        /// <summary>
        /// SHA-512 digest length; verification splits the decoded hash at this many bytes from the
        /// end.
        /// </summary>
        private const int HashSize = 64;

        /// <summary>
        /// Only affects new hashes; verification works out the salt length from each hash, so
        /// salted and unsalted hashes both verify.
        /// </summary>
        public bool RemoveSalt { get; set; }

        public string Get_SHA512_Hash(string text)
        {
            // RandomBytes(0) gives an empty array, leaving the output as the bare digest.
            var salt = RandomBytes(RemoveSalt ? 0 : SaltSize);
            // A salted hash is 16 + 64 = 80 bytes, which is 108 base64 characters.
            return Convert.ToBase64String(salt.Concat(Sha512(salt, text)).ToArray());
        }

        public bool Verify_SHA512_Hash(string text, string hash)
        {
            var bytes = Convert.FromBase64String(hash);
            // Fewer than 64 bytes cannot hold a digest.
            if (bytes.Length < HashSize) return false;
            var salt = bytes.Take(bytes.Length - HashSize).ToArray();
            // The digest recomputed with the recovered salt must equal the trailing 64 bytes.
            return Sha512(salt, text).SequenceEqual(bytes.Skip(salt.Length));
        }

        public string GenerateRandomCryptographicKey(int keyLength)
        {
            // keyLength counts bytes, not characters: 10 bytes become 16 base64 characters.
            return Convert.ToBase64String(RandomBytes(keyLength));
        }

        public string EncodeHexString(string text)
        {
            return ToHex(Encoding.UTF8.GetBytes(text));
        }

        public string DecodeHexString(string hex)
        {
            // Reads two digits at a time; integer division drops a lone trailing digit, so "486"
            // decodes only "48".
            return Decode(Enumerable.Range(0, hex.Length / 2).Select(i => hex.Substring(i * 2, 2)), 16);
        }

        public string StringToBinary(string text)
        {
            return string.Join(" ", Encoding.UTF8.GetBytes(text).Select(b => Convert.ToString(b, 2).PadLeft(8, '0')));
        }

        public string BinaryToString(string binary)
        {
            // Removing empty entries lets repeated spaces pass.
            return Decode(binary.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), 2);
        }

        public string GeneratorSoftwareKey(string text)
        {
            // An empty salt makes the key the same for the same text every time.
            var hex = ToHex(Sha512(new byte[0], text));
            return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 5, 5)));
        }

        public bool VerifySoftwareKey(string text, string key)
        {
            // Ordinal, case-sensitive comparison, so a lowercase key does not match.
            return GeneratorSoftwareKey(text) == key;
        }

        public byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            return Encrypt(Aes.Create(), plainText, Key, IV);
        }

        public string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            return Decrypt(Aes.Create(), cipherText, Key, IV);
        }

        public byte[] RijndaelEncryptStringToBytes(string plainText, byte[] Key, byte[] IV)
        {
            return Encrypt(Rijndael.Create(), plainText, Key, IV);
        }

        public string RijndaelDecryptStringFromBytes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            return Decrypt(Rijndael.Create(), cipherText, Key, IV);
        }

        private static byte[] Sha512(byte[] salt, string text)
        {
            using (var sha = SHA512.Create())
            {
                // Salt bytes come before the text bytes, the same order Get_SHA512_Hash writes
                // them.
                return sha.ComputeHash(salt.Concat(Encoding.UTF8.GetBytes(text)).ToArray());
            }
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }

            return bytes;
        }

        private static string ToHex(byte[] bytes)
        {
            // BitConverter gives "48-69"; removing the dashes leaves two uppercase digits per
            // byte.
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        private static string Decode(IEnumerable<string> digits, int fromBase)
        {
            // Convert.ToByte throws on a digit outside the base or a value above 255.
            return Encoding.UTF8.GetString(digits.Select(d => Convert.ToByte(d, fromBase)).ToArray());
        }

        private static byte[] Encrypt(SymmetricAlgorithm algorithm, string plainText, byte[] key, byte[] iv)
        {
            // The algorithm is disposed here, so each call needs its own new instance.
            using (algorithm)
            using (var encryptor = algorithm.CreateEncryptor(key, iv))
            {
                var bytes = Encoding.UTF8.GetBytes(plainText);
                // TransformFinalBlock encrypts and pads the whole input in one call, so empty text
                // still gives a full block.
                return encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
            }
        }

        private static string Decrypt(SymmetricAlgorithm algorithm, byte[] cipherText, byte[] key, byte[] iv)
        {
            using (algorithm)
            using (var decryptor = algorithm.CreateDecryptor(key, iv))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length));
            }
        }
    }
}
