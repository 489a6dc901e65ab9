/*
 * Converts between absorbance and percent transmittance, each result rounded to three decimal
 * places.
 */
using System;

namespace Jalnerel.Colorimeter.Components
{
    public class Conversion
    {
        /// <summary>
        /// Return Transmittance symbol: 99%
        /// </summary>
        public static float Transmittance(float absorbance)
        {
            float result;
            // Percent form of T = 10^-A; for example, absorbance 0.35 gives 10^1.65, about 44.668.
            result = (float)Math.Pow(10, (2 - absorbance));

            // Rounds by formatting to text and parsing back as decimal, and both steps use the
            // current culture's decimal separator.
            result = (float)Convert.ToDecimal(result.ToString("#.000"));

            return result;
        }

        /// <summary>
        /// Return Absorbance symbol: 0.35
        /// </summary>
        public static float Absorbance(float transmittance)
        {
            float result;
            result = (float)(2 - Math.Log10(transmittance));

            result = (float)Convert.ToDecimal(result.ToString("#.000"));

            return result;
        }
    }
}
