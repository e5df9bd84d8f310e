/*
 * Decrypts stored AES ciphertext strings through the Crypto helper, and offers a wrapper that
 * turns any decryption exception into a message string for display instead of letting it
 * propagate.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Basis.Crypto;

namespace Vallavan.Workspace;

public static class MirrorCrypto {

    public static string Decrypt(string cipher) {
        // Null, empty or whitespace-only input returns null without calling the decryptor.
        if (string.IsNullOrWhiteSpace(cipher)) return null;
        return Crypto.DecryptStringAES (cipher, "");
    }

    // safe decrypt: never throws; surfaces error text on failure
    public static string SafeDecrypt(string cipher) {
        try {
            return Decrypt (cipher);
        }
        catch (Exception) {
            // The message includes the original cipher text, so whoever sees it can tell which
            // stored value failed.
            return $"error decrypting \"{cipher}\" - correct this field and save again!";
        }
    }
}
