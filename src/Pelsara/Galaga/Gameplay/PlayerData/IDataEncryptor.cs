/*
 * Encrypts and decrypts strings, declared with the player data types.
 */
namespace Pelsara.Galaga.Gameplay.PlayerData
{
    public interface IDataEncryptor
    {
        string EncryptString(string unEncryptedData);

        string DecryptString(string encryptedData);
    }
}
