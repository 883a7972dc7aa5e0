/*
 * Checks the CEncryption Base64 text round trip and its shortened MD5 digest.
 */
using System;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CEncryptionTests
    {
        [Fact]
        public void EncodeAndDecodeRoundTripAndDecodeRejectsNonBase64()
        {
            string encoded = CEncryption.Encode("中文 text");
            Assert.NotEmpty(Convert.FromBase64String(encoded));
            Assert.Equal("中文 text", CEncryption.Decode(encoded));
            // Text that is not Base64 decodes to null rather than throwing.
            Assert.Null(CEncryption.Decode("not base64!"));
        }

        /// <summary>
        /// The expected value is characters 9 to 24 of the 32-digit uppercase hash in the comment
        /// below.
        /// </summary>
        [Fact]
        public void MD5GivesTheSixteenMiddleHexDigits()
        {
            // MD5("admin") = 21232F297A57A5A743894A0E4A801FC3
            Assert.Equal("7A57A5A743894A0E", CEncryption.MD5("admin"));
        }
    }
}
