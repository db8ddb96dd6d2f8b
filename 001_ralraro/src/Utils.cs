/*
 * Offers two unrelated string helpers. Password transformation and comparison are delegated to
 * native code, and an RC4 stream cipher is written in managed code. passwdcrypt copies the native
 * result into a managed string, with null becoming "". RC4StrCrypt XORs the text bytes with an RC4
 * keystream derived from the key, so applying it twice with the same key restores the input.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace ralraro
{
    /// <summary>
    /// 常用的函数库类
    /// </summary>
    public class Utils
    {
        const string dllname = "zalleria.dll";

        [DllImport(dllname, EntryPoint="passwdcryptw",CharSet=CharSet.Unicode)]
        static extern IntPtr i_passwdcrypt(string pwckey);

        /// <summary>
        /// The bool is marshalled as a 4-byte Win32 BOOL, and both strings go to the native side as
        /// UTF-16.
        /// </summary>
        [DllImport(dllname, EntryPoint = "passwdcmpw", CharSet = CharSet.Unicode)]
        public static extern bool passwdcmp(string pwcPlainPwd, string pwcCryptPwd);

        public static string passwdcrypt(string pwckey)
        {
            IntPtr ptr;
            ptr = i_passwdcrypt(pwckey);
            if (ptr != (IntPtr) 0)
                return  Marshal.PtrToStringUni(ptr);
            else
                return "";


        }

        /// <summary>
        /// Works in three loops. The first builds the identity permutation in s and repeats the key
        /// to fill 256 bytes, so a 3-byte key gives k0,k1,k2,k0,... Keys longer than 256 bytes use
        /// only their first 256 bytes. The second loop is the key schedule that shuffles s. The
        /// third produces one keystream byte per data byte and XORs it into bytes in place. An
        /// empty key makes i % keylen throw DivideByZeroException.
        /// </summary>
        private static void RC4Byte(ref byte[] bytes, byte[] key)
        {
            
            byte[] s = new byte[256];
            byte[] k = new byte[256];
            byte tmp;
            int keylen;
            keylen = key.GetLength(0);
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
                k[i] = key[i % keylen];
            }

            int j = 0;
            for (int i = 0; i < 256; i++)
            {
                // The sum can reach 765, so it is kept in an int and reduced modulo 256 to stay a
                // valid index into s.
                j = (j + s[i] + k[i]) % 256;
                tmp = s[i];
                s[i] = s[j];
                s[j] = tmp;
            }
            int t;
            int i2;
            int j2; 
            i2 = j2 = 0;
            for (int x = 0; x < bytes.GetLength(0); x++)
            {
                i2 = (i2 + 1) % 256;
                j2 = (j2 + s[i2]) % 256;
                tmp = s[i2]; s[i2] = s[j2]; s[j2] = tmp;
                // The keystream byte is s at the sum of the two swapped entries modulo 256.
                // Because XOR undoes itself, the same key decrypts the output.
                t = (s[i2] + s[j2]) % 256;
                bytes[x] = (byte)(bytes[x] ^ s[t]);
            }
        }
        /// <summary>
        /// The key passes through Encoding.Default, so it depends on the device's current code
        /// page. The text passes through Latin-1, one character per byte, so any encrypted byte
        /// comes back whole and the result decrypts with the same key.
        /// </summary>
        public static string RC4StrCrypt(string Key,string Buffer)
        {
            byte[] b = System.Text.Encoding.GetEncoding(28591).GetBytes(Buffer);
            byte[] k = System.Text.Encoding.Default.GetBytes(Key);
            RC4Byte(ref b, k);
            return System.Text.Encoding.GetEncoding(28591).GetString(b,0,b.Length);


        }
    }
}
