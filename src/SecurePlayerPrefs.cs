/*
 * Stores string preferences in PlayerPrefs under hashed keys, with values encrypted by
 * DESEncryption under a caller password. Reads hash the key the same way, check that it is
 * present, then decrypt.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public static class SecurePlayerPrefs {
	public static void SetString(string key, string value, string password)
	{
		var encryption = new DESEncryption();
		string encryptedKey = GenerateMD5(key);
		string encryptedValue = encryption.Encrypt(value, password);
		PlayerPrefs.SetString(encryptedKey, encryptedValue);
	}
	
	public static string GetString(string key, string password)
	{
		string encryptedKey = GenerateMD5(key);
		if (PlayerPrefs.HasKey(encryptedKey))
		{
			var encryption = new DESEncryption();
			string encryptedValue = PlayerPrefs.GetString(encryptedKey);
			string plainText;
			encryption.TryDecrypt(encryptedValue, password, out plainText);
			
			return plainText;
		}
		
		// A missing key yields an empty string, not null.
		return string.Empty;
	}

	public static string GetString(string key, string defaultValue, string password)
	{
		if (HasKey(key)) {
			return GetString (key, password);
		}

		return defaultValue;
	}
	
	public static bool HasKey(string key)
	{
		string encryptedKey = GenerateMD5(key);
		return PlayerPrefs.HasKey(encryptedKey);
	}
	
	static string GenerateMD5(string text)
	{
		// The 16-byte MD5 hash becomes 32 uppercase hex characters through X2, so every key maps
		// to a fixed-length PlayerPrefs key and the same text always gives the same key.
		MD5 md5 = MD5.Create();
		byte[] textBytes = Encoding.UTF8.GetBytes(text);
		byte[] hash = md5.ComputeHash(textBytes);
		StringBuilder stringBuilder = new StringBuilder();
		
		for (int i = 0; i < hash.Length; i++)
		{
			stringBuilder.Append(hash[i].ToString("X2"));
		}
		
		return stringBuilder.ToString();
	}
}
