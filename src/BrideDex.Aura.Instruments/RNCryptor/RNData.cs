/*
 * Holds the parts of an encrypted message as byte arrays. The string constructor decodes a base64
 * message and cuts it into version, salts, IV, cipher text and HMAC. The parameterless constructor
 * and the setters let callers fill in the parts themselves. The parser never sets Password, and it
 * reads the options byte but does not keep it.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments.RNCryptor
{
    public class RNData
    {
        private byte[] data;

        private byte[] hmac;

        private byte[] hmacsalt;

        private byte[] iv;

        private byte[] password;

        private byte[] salt;

        private byte[] version;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RNData() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RNData(string base64)
        {
            // Version (1 byte), options (1 byte: 1 when the key comes from a password, which the
            // message does not carry), then for a password the encryption salt and the HMAC salt
            // (8 bytes each), the IV (16 bytes), the cipher text, and the HMAC (its last 32 bytes).
            var message = Convert.FromBase64String(base64);
            // The header is 2 + 8 + 8 + 16 = 34 bytes with the two salts, or 2 + 16 = 18 bytes
            // without them. Any options value other than 1 takes the 18-byte layout and leaves
            // salt and hmacsalt null.
            var header = message[1] == 1 ? 34 : 18;

            version = message[..1];
            if (header == 34)
            {
                salt = message[2..10];
                hmacsalt = message[10..18];
            }
            iv = message[(header - 16)..header];
            // For a 100-byte password message, data is bytes 34 to 67 and hmac is bytes 68 to 99.
            // A message shorter than the header plus 32 bytes makes these slices throw, and
            // invalid base64 already throws in FromBase64String.
            data = message[header..^32];
            hmac = message[^32..];
        }

        public byte[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { data = value; }
        }

        public byte[] HMAC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hmac; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hmac = value; }
        }

        public byte[] HMACSALT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hmacsalt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hmacsalt = value; }
        }

        public byte[] IV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iv; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iv = value; }
        }

        public byte[] Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return password; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { password = value; }
        }

        public byte[] Salt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return salt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { salt = value; }
        }

        public byte[] Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }
    }
}
