using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// AES。鍵はパスワードと乱数のソルトから。先頭にソルトとIV
        /// </summary>
        private static byte[] Encrypt(byte[] data, string password)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// パスワードが違うと CryptographicException
        /// </summary>
        private static byte[] Decrypt(byte[] data, string password)
        {
            throw new NotImplementedException();
        }

        private void mitOpenCrypt_Click(object sender, EventArgs e)
        {
        }

        private void mitSaveCryptNew_Click(object sender, EventArgs e)
        {
        }

        private void mitSaveCrypt_Click(object sender, EventArgs e)
        {
        }
    }
}
