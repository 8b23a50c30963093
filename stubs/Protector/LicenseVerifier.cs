// Stand-in for the licence protector's licence verifier. It refuses every licence: it applies
// and stores nothing, holds no key, finds no two licences equal and validates none.
namespace VerificationKit
{
    internal sealed class LicenseVerifier
    {
        internal void ApplyLicenseData(byte[] data)
        {
        }

        internal static string GetStoredLicenseKey()
        {
            return null;
        }

        internal static bool CompareLicenseData(object first, object second)
        {
            return false;
        }

        internal static bool ValidateLicense(object license)
        {
            return false;
        }
    }
}
