using System;

namespace Funny.Algorithm
{
    /// <summary>
    /// The scripts' encryption. It hides the project's own scripts from a reader, so this build
    /// holds no decoder: Decrypt decodes nothing and refuses.
    /// </summary>
    public class XXTEA
    {
        public static byte[] Decrypt(byte[] data, string key)
        {
            throw new NotSupportedException("XXTEA: encrypted scripts are not decoded by this build; turn Encrypted.txt off or set OnlineDebugging.txt to 1.");
        }
    }
}
