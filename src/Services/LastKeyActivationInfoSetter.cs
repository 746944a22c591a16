/*
 * Stores the current local time in the registry under LastKeyActivationTime, opening and disposing
 * a registry session on each call.
 */
using Common.Tools;
using System;
using System.Globalization;

namespace Monetization.Services
{
    public class LastKeyActivationInfoSetter : ILastKeyActivationInfoSetter
    {
        private const string RegistryKey = "LastKeyActivationTime";

        private readonly IRegedit _regedit;

        public LastKeyActivationInfoSetter(IRegedit regedit)
        {
            _regedit = regedit;
        }

        public void SetLastKeyActivationTime()
        {
            using (var regSession = _regedit.OpenSession())
            {
                // The invariant culture keeps the stored text in the same format whatever the
                // user's regional settings are.
                regSession.SetValue(RegistryKey, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
