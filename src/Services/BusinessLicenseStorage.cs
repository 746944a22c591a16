/*
 * License storage that saves and deletes only through the current-user store, but reads from the
 * local-machine store first.
 */
namespace Monetization.Services
{
    public class BusinessLicenseStorage : ILicenseStorage
    {
        private readonly ILicenseStorage _localMachineLicenseStorage;

        private readonly ILicenseStorage _currentUserLicenseStorage;

        public BusinessLicenseStorage(ILicenseStorage localMachineLicenseStorage, ILicenseStorage currentUserLicenseStorage)
        {
            _localMachineLicenseStorage = localMachineLicenseStorage;
            _currentUserLicenseStorage = currentUserLicenseStorage;
        }

        public void Save(string key)
        {
            _currentUserLicenseStorage.Save(key);
        }

        public void Delete()
        {
            _currentUserLicenseStorage.Delete();
        }

        public string Read()
        {
            // A null or empty local-machine key falls through to the current-user store, so a
            // machine-wide key wins whenever both stores hold one.
            string result = _localMachineLicenseStorage.Read();
            if (string.IsNullOrEmpty(result))
                result = _currentUserLicenseStorage.Read();

            return result;
        }
    }
}
