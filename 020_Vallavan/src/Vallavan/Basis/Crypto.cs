using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Vallavan.Basis.Crypto;

/// <summary>
/// Hashing and decryption of small texts.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class Crypto
{
    /// <summary>
    /// The SHA-1 of data as upper-case hex.
    /// </summary>
    public static string ToHashStringSHA1(byte[] data) => Convert.ToHexString(SHA1.HashData(data));

    public static string ToHashStringSHA1(string text) => ToHashStringSHA1(Encoding.UTF8.GetBytes(text ?? ""));

    /// <summary>
    /// Decrypts base64 text made of a 16-byte IV followed by AES-CBC cipher text, with the key the
    /// SHA-256 of sharedSecret.
    /// </summary>
    public static string DecryptStringAES(string cipherText, string sharedSecret)
    {
        if (string.IsNullOrEmpty(cipherText))
            throw new ArgumentNullException(nameof(cipherText));
        var bytes = Convert.FromBase64String(cipherText);
        using var aes = Aes.Create();
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(sharedSecret ?? ""));
        var iv = new byte[aes.BlockSize / 8];
        if (bytes.Length < iv.Length)
            throw new CryptographicException("Cipher text is too short.");
        Buffer.BlockCopy(bytes, 0, iv, 0, iv.Length);
        var plain = aes.DecryptCbc(bytes.AsSpan(iv.Length), iv, PaddingMode.PKCS7);
        return Encoding.UTF8.GetString(plain);
    }
}
