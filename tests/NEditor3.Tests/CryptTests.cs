using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class CryptTests : FormTest
    {
        [Fact]
        public void EncryptedDataComesBackOnlyWithItsPassword()
        {
            byte[] data = Encoding.UTF8.GetBytes("秘密の文章");
            byte[] encrypted = (byte[]) this.Call("Encrypt", data, "pass");
            Assert.NotEqual(encrypted, (byte[]) this.Call("Encrypt", data, "pass"));
            Assert.Equal(data, (byte[]) this.Call("Decrypt", encrypted, "pass"));
            Assert.Throws<CryptographicException>(() => this.Call("Decrypt", encrypted, "wrong"));
        }
    }
}
