/*
 * Records and checks, per Windows user, that the license was accepted by storing a SHA-256 hash as
 * a binary value under a current-user registry key. The hash covers the decimal text of
 * AcceptToken followed by the current account name, so a value written for one account does not
 * match for another.
 */
using Microsoft.Win32;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace G5Config.Utility
{
    public class Legal
    {
        public const int AcceptToken = 989781235;
        public const string LicenseDate = "2019/Jan/11";

        public static bool HasAcceptedLicense()
        {
            try
            {
                var software = Registry.CurrentUser.CreateSubKey(@"Software\Dorsaro Power Solutions");
                if (software == null) return false;
                // If the value is missing or is not binary, the cast throws and the catch returns
                // false.
                var v = ((byte[])software.GetValue("LicenseAccepted", RegistryValueKind.Binary));
                var h = GetHash();
                return (v).SequenceEqual(h);
            }
            catch { return false; }
        }

        static byte[] GetHash()
        {
            var id = WindowsIdentity.GetCurrent().Name;
            SHA256 sha = SHA256.Create();
            string value = AcceptToken.ToString() + id;
            var ret = sha.ComputeHash(Encoding.ASCII.GetBytes(value));
            return ret;
        }

        public static void SetLicenseToAccepted()
        {

            var software = Registry.CurrentUser.CreateSubKey(@"Software\Dorsaro Power Solutions");
            software?.SetValue("LicenseAccepted", GetHash(), RegistryValueKind.Binary);
        }
    }
}
