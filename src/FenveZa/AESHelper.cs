using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Encrypts exactly one AES block in CBC mode with no padding and returns it as uppercase hex with
/// no separators.
/// </summary>
public class AESHelper
{
    // Method to encrypt data
    public static string Encrypt(byte[] plaintextBytes, string hexKey, string hexIV)
    {
        // Convert hex to byte array
        byte[] key = StringToByteArray(hexKey);
        byte[] iv = StringToByteArray(hexIV);

        // Initialize AES object
        Aes aesAlg = Aes.Create();
        // The Key and IV setters reject byte arrays of a length AES does not accept, so a bad hex
        // key fails here, before the length check.
        aesAlg.Key = key;
        aesAlg.IV = iv;

        // Set mode to CBC (Cipher Block Chaining)
        aesAlg.Mode = CipherMode.CBC;

        // Set padding to None, as we want to encrypt only 16 bytes
        aesAlg.Padding = PaddingMode.None;

        // Check if input plaintext is exactly 16 bytes long
        int blockSize = aesAlg.BlockSize / 8;
        // BlockSize is 128 bits, so blockSize is 16, and any other plaintext length throws.
        if (plaintextBytes.Length != blockSize)
        {
            throw new ArgumentException("Input plaintext must be exactly 16 bytes long.");
        }

        // Create encryptor
        ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

        // Create memory stream to hold encrypted data
        MemoryStream msEncrypt = new MemoryStream();

        // Create crypto stream for encryption
        CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

        // Write plaintext bytes into crypto stream
        csEncrypt.Write(plaintextBytes, 0, plaintextBytes.Length);
        // Closing flushes the last block into msEncrypt, so ToArray must come after it.
        csEncrypt.Close();

        // Convert encrypted bytes to hex string
        return BitConverter.ToString(msEncrypt.ToArray()).Replace("-", "");
    }

    // Method to convert hex string to byte array
    internal static byte[] StringToByteArray(string hex)
    {
        // Two hex digits make one byte, so "0A1B" gives { 0x0A, 0x1B }. With an odd length, the
        // last Substring call throws.
        int len = hex.Length;
        byte[] bytes = new byte[len / 2];
        for (int i = 0; i < len; i += 2)
        {
            bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
        }
        return bytes;
    }
}
