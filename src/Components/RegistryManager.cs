/*
 * Reads and writes the last project path and a culture name under one per-user registry key. Every
 * method catches all exceptions: the getters fall back to an empty string or the current thread's
 * culture, and the setters silently do nothing. The setters open the key writable and create it
 * when it is missing.
 */
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace Jalnerel.Colorimeter.Components
{
    public class RegistryManager
    {
        /// <summary>
        /// Get last save filename from Registry
        /// </summary>
        public static string GetLastSavedFilename()
        {
            try
            {
                using var rk = Registry.CurrentUser.OpenSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter");
                string? val = rk?.GetValue("LastProject")?.ToString();
                // A missing key or value yields an empty string rather than null.
                return val ?? string.Empty;
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Set last save filename
        /// </summary>
        public static void SetLastSavedFilename(string path)
        {
            try
            {
                RegistryKey rk;
                // SetValue needs write access, so the key is opened writable; a null result means
                // the key does not exist yet.
                if ((rk = Registry.CurrentUser.OpenSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter", true)) != null)
                {
                    rk.SetValue("LastProject", path);
                }
                else
                {
                    // CreateSubKey creates the key, along with any missing parents, and opens it
                    // with write access.
                    rk = Registry.CurrentUser.CreateSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter");
                    rk.SetValue("LastProject", path);
                }
                rk.Close();
            }
            catch
            {
            }
        }

        public static CultureInfo GetCulture()
        {
            try
            {
                using RegistryKey? rk = Registry.CurrentUser.OpenSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter");
                string? culture = rk?.GetValue("Culture")?.ToString();

                // An unset or empty value means no culture was chosen, so the thread's culture is
                // used.
                if (culture == null || culture == string.Empty)
                    return Thread.CurrentThread.CurrentCulture;
                else
                    return new CultureInfo(culture);
            }
            catch
            {
                // Also reached when the stored name is not a valid culture, since the CultureInfo
                // constructor throws.
                return Thread.CurrentThread.CurrentCulture;
            }
        }

        public static void SetCulture(string culture)
        {
            try
            {
                RegistryKey rk;
                if ((rk = Registry.CurrentUser.OpenSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter", true)) != null)
                {
                    rk.SetValue("Culture", culture);
                }
                else
                {
                    rk = Registry.CurrentUser.CreateSubKey(@"Software\Jalnerel Ltd\Jalnerel Colorimeter");
                    rk.SetValue("Culture", culture);
                }
                rk.Close();
            }
            catch
            {
            }
        }
    }
}
