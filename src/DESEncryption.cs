using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Basic DES encryption implementation with a PBKDF2-derived key
/// </summary>
public class DESEncryption : IEncryption
{
	// This constant determines the number of iterations for the password hash generation.
	private const int Iterations = 1000;
	
	/// <summary>
	/// Encrypt the given string using the specified password key.
	/// </summary>
	/// <param name="plainText">The text to encrypt.</param>
	/// <param name="password">The password to encrypt with.</param>
	/// <returns>An encrypted string.</returns>
	public string Encrypt(string plainText, string password)
	{
		if (plainText == null) 
		{
			throw new ArgumentNullException("plainText");
		}

		if (string.IsNullOrEmpty(password)) 
		{
			throw new ArgumentNullException("password");
		}

		// A fresh random IV per call also serves as the PBKDF2 salt, so the same inputs encrypt
		// differently each time.
		DESCryptoServiceProvider des = new DESCryptoServiceProvider();
		des.GenerateIV();
		Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, des.IV, Iterations);
		// 8 bytes is the DES key size.
		byte[] key = pbkdf2.GetBytes(8);

		using (MemoryStream memoryStream = new MemoryStream()) 
		{
			using (CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(key, des.IV), CryptoStreamMode.Write)) 
			{
				// Write the used iv (8bytes)
				memoryStream.Write(des.IV, 0, des.IV.Length);

				// Write the data
				byte[] data = Encoding.UTF8.GetBytes(plainText);
				cryptoStream.Write(data, 0, data.Length);
				// The last padded block is written only here, so memoryStream must not be read
				// before this call.
				cryptoStream.FlushFinalBlock();

				// Return to plain Base64
				return Convert.ToBase64String(memoryStream.ToArray());
			}
		}
	}
	
	/// <summary>
	/// Try (without exceptions) to decrypt the provided cipher using the given password.
	/// </summary>
	/// <param name="cipherText">The text to decrypt.</param>
	/// <param name="password">The password to try to decrypt with.</param>
	/// <param name="plainText">The plain text that has been decrypted.</param>
	/// <returns>True if the decryption was successful, False otherwise.</returns>
	public bool TryDecrypt(string cipherText, string password, out string plainText)
	{
		// Null or empty input returns false instead of throwing, unlike Encrypt.
		if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password)) 
		{
			plainText = string.Empty;
			return false;
		}

		try 
		{
			byte[] fullData = Convert.FromBase64String(cipherText);
			
			using (MemoryStream memoryStream = new MemoryStream(fullData)) 
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
	 
				// Read the iv 
				byte[] iv = new byte[8];
				// Reading the 8-byte IV prefix leaves the stream positioned at the ciphertext.
				memoryStream.Read(iv, 0, iv.Length);
	
				Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, iv, Iterations);
				byte[] key = pbkdf2.GetBytes(8);
	
				// Decrypt
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(key, iv), CryptoStreamMode.Read)) 
				{
					using (StreamReader decryptReader = new StreamReader(cryptoStream)) 
					{
						plainText = decryptReader.ReadToEnd();
						return true;
					}
				}
			}
		} 
		catch (Exception e) 
		{
			// Bad Base64, and padding errors such as those from a wrong password, end up here and
			// give a false result.
			Console.WriteLine(e);
			plainText = string.Empty;
			return false;
		}
	}
}
