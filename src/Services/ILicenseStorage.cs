/*
 * Saves, reads and deletes one stored licence key.
 */
namespace Monetization.Services
{
    public interface ILicenseStorage
    {
        void Save(string key);

        void Delete();

        string Read();
    }
}
