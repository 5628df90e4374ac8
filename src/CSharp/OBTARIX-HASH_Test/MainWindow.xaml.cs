/*
 * Connects the window's buttons and checkbox to one shared HASH instance, reading input from
 * tbStringToHash and writing results to tbHash. Several handlers take tbHash itself as input, so
 * they act on whatever an earlier click left there: hex-decoding follows hex-encoding, and
 * verifying a hash follows generating one. The two encryption handlers each create a fresh AES key
 * and IV, encrypt, then decrypt with that same key and IV within one click, keeping only the
 * ciphertext in the encrypted field.
 */
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using HS_HASH;

namespace HS_HASH_Test
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One instance serves every handler, so the RemoveSalt value set through cbSalt stays on
        /// it for all later calls.
        /// </summary>
        private readonly HASH hasher = new HASH();
        private byte[] encrypted;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.Get_SHA512_Hash(tbStringToHash.Text);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The stored hash comes from tbHash, so this check uses whatever text is there,
            // typically the output of Button_Click.
            if (hasher.Verify_SHA512_Hash(tbStringToHash.Text, tbHash.Text))
                MessageBox.Show("Good Password");
            else
                MessageBox.Show("Bad Password");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void cbSalt_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true maps both unchecked and an
            // indeterminate null to false.
            if (cbSalt.IsChecked == true) hasher.RemoveSalt = true;
            else hasher.RemoveSalt = false;
        }

        private void btnKeyGen_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.GenerateRandomCryptographicKey(10);
        }

        private void btnhex_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.EncodeHexString(tbStringToHash.Text);
        }

        private void btnDecodeHex_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.DecodeHexString(tbHash.Text);
        }

        private void btnStringToBinary_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.StringToBinary(tbStringToHash.Text);
        }

        private void btnBinaryToString_Click(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.BinaryToString(tbHash.Text);
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            tbHash.Text = hasher.GeneratorSoftwareKey(tbStringToHash.Text);
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (hasher.VerifySoftwareKey(tbStringToHash.Text, tbHash.Text))
                MessageBox.Show("Good Software Key");
            else
                MessageBox.Show("Bad Software Key");
        }

        private void btnEncrypt_Click(object sender, RoutedEventArgs e)
        {
            // The provider generates a random Key and IV when constructed; they exist only inside
            // this using block, so the ciphertext cannot be decrypted after the click ends.
            using (var myAes = new AesCryptoServiceProvider())
            {
                encrypted = hasher.EncryptStringToBytes_Aes(tbStringToHash.Text, myAes.Key, myAes.IV);
                // Shows the ciphertext bytes decoded as UTF-8 text.
                tbHash.Text = "Encrypted: " + Encoding.UTF8.GetString(encrypted);

                var roundtrip = hasher.DecryptStringFromBytes_Aes(encrypted, myAes.Key, myAes.IV);
                tbHash.Text += "\rRoundtrip: " + roundtrip;
            }
        }

        private void btnRijndaelEncrypt_Click(object sender, RoutedEventArgs e)
        {
            // An AES provider supplies the key and IV that are passed to the Rijndael methods.
            using (var myRijndael = new AesCryptoServiceProvider())
            {
                encrypted =
                    hasher.RijndaelEncryptStringToBytes(tbStringToHash.Text, myRijndael.Key, myRijndael.IV);
                tbHash.Text = "Encrypted: " + Encoding.UTF8.GetString(encrypted);

                var roundtrip =
                    hasher.RijndaelDecryptStringFromBytes(encrypted, myRijndael.Key, myRijndael.IV);
                tbHash.Text += "\rRoundtrip: " + roundtrip;
            }
        }
    }
}
