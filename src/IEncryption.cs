/// <summary>
/// Password-based string encryption, with decryption that reports success through its return value.
/// </summary>
public interface IEncryption 
{
    string Encrypt(string plainText, string password);
    bool TryDecrypt(string cipherText, string password, out string plainText);
}
