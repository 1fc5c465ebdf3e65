using System.Security.Cryptography;

namespace G5Config.Utility
{
    /// <summary>
    /// Protects small secrets (the default utility password) for the current user.
    /// </summary>
    /// <remarks>
    /// ProtectedMemory is not supported under Mono and its SameLogon data cannot be read in a later logon, so
    /// ProtectedData with the current user's scope is used for every <see cref="MemoryProtectionScope"/>: the
    /// protected bytes can be kept in the settings and read back by a later run of the program.
    /// </remarks>
    public static class DataProtection
    {
        public static byte[] EncryptInMemoryData(byte[] data, MemoryProtectionScope scope)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        /// <exception cref="CryptographicException">The data was not protected by this user.</exception>
        public static byte[] DecryptInMemoryData(byte[] data, MemoryProtectionScope scope)
        {
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }
    }
}
