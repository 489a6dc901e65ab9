/*
 * Looks up a localized string by key in the application's resource set. The language comes from
 * RegistryManager.GetCulture, and a lookup failure gives back the key.
 */
using System;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Jalnerel.Colorimeter.Components.Localization
{
    public class Localization
    {
        public static string? GetString(string value)
        {
            Thread.CurrentThread.CurrentCulture = RegistryManager.GetCulture();
            ResourceManager rm = new ResourceManager("Jalnerel.Colorimeter.Resource.ColorimeterResources", Assembly.GetCallingAssembly());
            
            string cultureString = RegistryManager.GetCulture().TwoLetterISOLanguageName.ToLower();
            // Only the listed languages map to a specific culture; every other language falls back
            // to en-GB.
            CultureInfo culture = cultureString switch
            {
                "nl" => new CultureInfo("nl-NL"),
                "fr" => new CultureInfo("fr-FR"),
                "de" => new CultureInfo("de-DE"),
                "it" => new CultureInfo("it-IT"),
                "es" => new CultureInfo("es-ES"),
                "ga" => new CultureInfo("ga-IE"),
                "cy" => new CultureInfo("cy-GB"),
                _ => new CultureInfo("en-GB")
            };

            try
            {
                return rm?.GetString(value, culture);
            }
            catch
            {
                // A failed resource lookup returns the key itself, so the caller still gets text.
                return value;
            }
        }
    }

    public static class LocalizationExtensions
    {
        public static string Localize(this string key)
        {
            // ResourceManager.GetString returns null for a missing key, and this falls back to the
            // key.
            return Localization.GetString(key) ?? key;
        }
    }
}
