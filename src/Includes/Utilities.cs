/*
 * Loads every embedded resource of the executing assembly whose manifest name ends in ".ico" into
 * the given ImageList as an icon, keyed by that full resource name so callers can look images up
 * by it.
 */
using System.Reflection;

namespace Jalnerel.Colorimeter.Includes
{
    class Utilities
    {
        #region Statics

        public static void LoadIcons(ImageList oIL)
        {
            System.IO.Stream? oStream = null;

            // The suffix test is case-sensitive, so names ending in ".ICO" are skipped, and a
            // resource whose stream comes back null is skipped too.
            foreach (string sResourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                if (sResourceName.EndsWith(".ico"))
                {
                    oStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(sResourceName);
                    if (oStream != null)
                    {
                        oIL.Images.Add(sResourceName, new System.Drawing.Icon(oStream));
                        oStream.Close();
                        oStream = null;
                    }
                }
        }

        #endregion
    }
}
