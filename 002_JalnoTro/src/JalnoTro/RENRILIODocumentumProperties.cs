/*
 * The login settings that AuthenticationForm remembers, kept under
 * HKEY_CURRENT_USER\Software\RENRILIO\Documentum (under Mono, its emulated registry).
 */
using Microsoft.Win32;

namespace JalnoTro
{
    public static class RENRILIODocumentumProperties
    {
        /// <summary>
        /// The path is relative to the current user's hive. Both methods use it, so they read and
        /// write the same values.
        /// </summary>
        private const string KeyPath = @"Software\RENRILIO\Documentum";

        public static string Domain = string.Empty;
        public static string UserName = string.Empty;
        public static string Password = string.Empty;
        public static string Repository = string.Empty;

        public static void LoadFromRegistry()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                // With no key yet, the fields keep their current values, which are empty strings
                // at first.
                if (key == null)
                    return;
                // A missing value reads as the empty default. A value stored as anything other
                // than a string makes the cast throw.
                Domain = (string)key.GetValue("Domain", string.Empty);
                UserName = (string)key.GetValue("UserName", string.Empty);
                Password = (string)key.GetValue("Password", string.Empty);
                Repository = (string)key.GetValue("Repository", string.Empty);
            }
        }

        public static void SaveToRegistry()
        {
            // CreateSubKey opens the key or creates it. A null field is written as an empty
            // string, because SetValue does not accept null.
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue("Domain", Domain ?? string.Empty);
                key.SetValue("UserName", UserName ?? string.Empty);
                key.SetValue("Password", Password ?? string.Empty);
                key.SetValue("Repository", Repository ?? string.Empty);
            }
        }
    }
}
