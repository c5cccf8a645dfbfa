using System;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Keeps one key container: the constructor, Encrypt and Decrypt import the given XML key into it, so
/// the last key imported is what GetPublicKey and GetPrivateKey return.
/// </summary>
public class RSACryptoHelper
{
    private RSACryptoServiceProvider rsa;

    public RSACryptoHelper(string publicKey)
    {
        this.rsa = new RSACryptoServiceProvider();
        // Without a key the container keeps the fresh key pair it was created with.
        if (!string.IsNullOrEmpty(publicKey))
            rsa.FromXmlString(publicKey);
    }

    public string GetPublicKey()
    {
        return rsa.ToXmlString(false); // Trả về khóa công khai
    }

    /// <summary>
    /// The XML includes the private parameters and throws when only a public key has been imported.
    /// </summary>
    public string GetPrivateKey()
    {
        return rsa.ToXmlString(true); // Trả về khóa riêng tư
    }

    // Mã hóa chuỗi
    public string Encrypt(string plaintext, string publicKey)
    {
        try
        {
            // Nhập khóa công khai
            rsa.FromXmlString(publicKey);

            // Mã hóa chuỗi
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plaintext);
            // false selects PKCS#1 v1.5 padding, which limits the UTF-8 input, e.g. 117 bytes for
            // a 1024-bit key.
            byte[] encryptedBytes = rsa.Encrypt(plainTextBytes, false);

            // Chuyển đổi byte sang Base64 để dễ dàng lưu trữ và truyền tải
            return Convert.ToBase64String(encryptedBytes);
        }
        catch (Exception ex)
        {
            // Only the message is kept; the inner exception type and stack trace are lost.
            throw new Exception("Mã hóa không thành công: " + ex.Message);
        }
    }

    // Giải mã chuỗi
    public string Decrypt(string encryptedText, string privateKey)
    {
        try
        {
            // Nhập khóa riêng tư
            rsa.FromXmlString(privateKey);

            // Chuyển đổi Base64 thành byte[]
            byte[] encryptedBytes = Convert.FromBase64String(encryptedText);

            // Giải mã
            byte[] decryptedBytes = rsa.Decrypt(encryptedBytes, false);

            // Chuyển đổi lại thành chuỗi
            return Encoding.UTF8.GetString(decryptedBytes);
        }
        catch (Exception ex)
        {
            throw new Exception("Giải mã không thành công: " + ex.Message);
        }
    }
}
