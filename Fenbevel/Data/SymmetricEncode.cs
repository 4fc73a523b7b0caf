// Stand-in for the vendor's registration decryption: the vendor's key is not shipped and none is
// made, so every registration key is refused and the registration check never passes.
using System.Security.Cryptography;

namespace Fenbevel.Data
{
    /// <summary>
    /// 对称解密（替身）：不附带密钥，任何注册码均被拒绝
    /// </summary>
    public class SymmetricEncode
    {
        public string Decrypt(string cipherText)
        {
            throw new CryptographicException("注册码无效！");
        }
    }
}
