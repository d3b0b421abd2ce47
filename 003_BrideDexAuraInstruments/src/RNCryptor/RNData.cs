using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace BrideDex.Aura.Instruments.RNCryptor
{
    /// <summary>
    /// Holds the byte fields of an RNCryptor message. The constructor also takes a base64 string.
    /// </summary>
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
        public RNData(string base64) { }

        /// <summary>
        /// Setters store the caller's array reference, not a copy. Later changes to that array show
        /// up here, so don't reuse or clear a buffer after handing it over.
        /// </summary>
        public byte[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { data = value; }
        }

        public byte[] HMAC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hmac = value; }
        }

        public byte[] HMACSALT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hmacsalt = value; }
        }

        public byte[] IV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iv = value; }
        }

        public byte[] Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { password = value; }
        }

        public byte[] Salt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { salt = value; }
        }

        public byte[] Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }
    }
}
