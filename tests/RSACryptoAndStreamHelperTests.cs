/*
 * Checks RSACryptoHelper key export, encryption with the public key, decryption with the private
 * key in another instance, and its wrapped error messages. Also checks StreamHelper's Base64
 * conversion and PNG size reading.
 */
using System;
using System.IO;
using Xunit;

namespace ClassHelper.Tests
{
    public class RSACryptoAndStreamHelperTests
    {
        [Fact]
        public void RSA_EncryptsWithPublicKeyAndDecryptsWithPrivateKey()
        {
            // A null key makes the helper produce its own key pair, which both getters then export
            // as XML.
            var helper = new RSACryptoHelper(null);
            var publicKey = helper.GetPublicKey();
            var privateKey = helper.GetPrivateKey();

            var cipher = helper.Encrypt("Xin chào", publicKey);

            Assert.StartsWith("<RSAKeyValue><Modulus>", publicKey);
            Assert.DoesNotContain("<D>", publicKey);
            Assert.Contains("<D>", privateKey);
            // A 1024-bit key gives 128-byte cipher text, whatever the message length.
            Assert.Equal(128, Convert.FromBase64String(cipher).Length);
            // A fresh instance can decrypt, so everything needed is in the private key string
            // passed in.
            Assert.Equal("Xin chào", new RSACryptoHelper(null).Decrypt(cipher, privateKey));
            Assert.Equal(publicKey, new RSACryptoHelper(publicKey).GetPublicKey());
        }

        [Fact]
        public void RSA_ReportsFailures()
        {
            var helper = new RSACryptoHelper(null);
            var publicKey = helper.GetPublicKey();
            var cipher = helper.Encrypt("text", publicKey);

            // Failures surface as a plain Exception whose message starts with a fixed prefix
            // followed by the details.
            Assert.StartsWith("Giải mã không thành công: ", Assert.Throws<Exception>(() => helper.Decrypt(cipher, publicKey)).Message);
            Assert.StartsWith("Mã hóa không thành công: ", Assert.Throws<Exception>(() => helper.Encrypt("text", "<bad/>")).Message);
        }

        [Fact]
        public void StreamsAndPngSize()
        {
            var stream = StreamHelper.Base64ToStream("AQID");
            // Position is moved to 2, yet the full Base64 text comes back, so StreamToBase64 reads
            // from the start.
            stream.Position = 2;
            var png = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 244, 0, 0, 0, 200 };

            Assert.Equal("AQID", StreamHelper.StreamToBase64(stream));
            Assert.True(StreamHelper.GetSizeImagePng(new MemoryStream(png), out var size));
            Assert.Equal(new[] { 500, 200 }, size);
            // A null stream gives false and a null size instead of throwing.
            Assert.False(StreamHelper.GetSizeImagePng(null, out size));
            Assert.Null(size);
        }
    }
}
