/*
 * Encrypts and decrypts file contents with AES under a password, and links the encrypted open and
 * save menu items to the tabs. The output layout is a 16-byte salt, a 16-byte IV, an 8-byte
 * password check and then the ciphertext. Decrypt therefore reads at the same offsets 0, 16, 32
 * and 40 that Encrypt writes. CreateKey is shared by both directions, so the key and the check
 * always come from the same derivation.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// AES。鍵はパスワードと乱数のソルトから。先頭にソルト、IV、パスワードの確認値
        /// </summary>
        private static byte[] Encrypt(byte[] data, string password)
        {
            // A fresh random salt on every call makes the key differ each time, even for the same
            // password.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            using (Aes aes = Aes.Create())
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] check = CreateKey(aes, password, salt);
                aes.GenerateIV();
                stream.Write(salt, 0, salt.Length);
                stream.Write(aes.IV, 0, aes.IV.Length);
                stream.Write(check, 0, check.Length);
                // The CryptoStream is disposed before ToArray so that its final padded block is
                // written. ToArray still works on the MemoryStream after it has been closed.
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// パスワードが違うと CryptographicException
        /// </summary>
        private static byte[] Decrypt(byte[] data, string password)
        {
            // Anything shorter than the 40-byte header is rejected before any copying.
            if (data.Length < 40)
            {
                throw new CryptographicException();
            }
            byte[] salt = new byte[16];
            byte[] iv = new byte[16];
            Array.Copy(data, 0, salt, 0, 16);
            Array.Copy(data, 16, iv, 0, 16);
            using (Aes aes = Aes.Create())
            {
                byte[] check = CreateKey(aes, password, salt);
                // The stored check is compared before decrypting, so a wrong password fails here
                // with a message and no decryption is attempted.
                for (int i = 0; i < check.Length; i++)
                {
                    if (data[32 + i] != check[i])
                    {
                        throw new CryptographicException("パスワードが違います");
                    }
                }
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 40, data.Length - 40);
                }
            }
        }

        /// <summary>
        /// パスワードとソルトから鍵を作り、パスワードの確認値 (8バイト) を返す
        /// </summary>
        private static byte[] CreateKey(Aes aes, string password, byte[] salt)
        {
            // This is PBKDF2 with 10000 iterations. The first 32 bytes become an AES-256 key and
            // the next 8 bytes of the same stream are the check, so the two GetBytes calls must
            // stay in this order for both directions.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                aes.Key = derive.GetBytes(32);
                return derive.GetBytes(8);
            }
        }

        private string AskPassword()
        {
            return InputDialog.Show(this, "NEditor3", "パスワード", "", true);
        }

        private void mitOpenCrypt_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The password is asked once and used for every selected file. A null answer cancels
            // the whole open.
            string password = this.AskPassword();
            if (password == null)
            {
                return;
            }
            foreach (string path in this.openFileDialog.FileNames)
            {
                this.OpenTab(path, -1, password);
            }
        }

        private void mitSaveCryptNew_Click(object sender, EventArgs e)
        {
            string password = this.AskPassword();
            if (password != null)
            {
                this.SaveCrypt(this.CurrentTab, password, true);
            }
        }

        private void mitSaveCrypt_Click(object sender, EventArgs e)
        {
            string password = this.AskPassword();
            if (password != null)
            {
                this.SaveCrypt(this.CurrentTab, password, false);
            }
        }

        /// <summary>
        /// タブにパスワードを持たせて暗号化して保存する (ファイルがないか newName なら名前を聞く)。保存しなければパスワードは元のまま
        /// </summary>
        private bool SaveCrypt(EditorTabPage tab, string password, bool newName)
        {
            // The password is put on the tab before SaveFile runs, so the save sees it. If
            // SaveFile returns false, the previous password is restored.
            string oldPassword = tab.Password;
            tab.Password = password;
            if (!this.SaveFile(tab, newName))
            {
                tab.Password = oldPassword;
                return false;
            }
            return true;
        }
    }
}
