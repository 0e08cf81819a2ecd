/*
 * Carries one flag, OutOfLicense, set once in the constructor and read-only afterwards.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class LicenseEvent : VendorEventBase
    {
        public LicenseEvent(bool outOfLicense)
        {
            OutOfLicense = outOfLicense;
        }

        public bool OutOfLicense { get; private set; }
    }
}
