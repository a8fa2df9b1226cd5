/*
 * Reads and writes string settings kept as values under HKEY_CURRENT_USER\Software\EZ-Builder, one
 * value per RegistryKeys member, named after that member. A read falls back to the given default
 * when the key or value does not exist; a write creates the key first when needed.
 */
using Microsoft.Win32;

namespace EZ_Builder
{
    public static class Common
    {
        const string REGISTRY_PATH = @"Software\EZ-Builder";

        public static string GetRegistryEntry(Constants.RegistryKeys key, string defaultValue)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH))
            {
                object value = rk == null ? null : rk.GetValue(key.ToString());
                return value == null ? defaultValue : value.ToString();
            }
        }

        public static void SetRegistryEntry(Constants.RegistryKeys key, string value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(REGISTRY_PATH))
            {
                rk.SetValue(key.ToString(), value);
            }
        }
    }
}
