namespace Jalnerel.Colorimeter.Components.ColorimeterSupport;

/// <summary>
/// Represents the available colors of the LEDs of the spectrometer.
/// </summary>
[Serializable]
public enum ColorimeterColor : byte
{
    /// <summary>
    /// The byte value is sent directly as the color argument and read back from notification byte
    /// 3.
    /// </summary>
    Red = 0x00,
    Green = 0x01,
    Blue = 0x02
}

/// <summary>
/// Represents the method used to calculate the reading.
/// </summary>
[Serializable]
public enum ColorimeterReadingType
{
    /// <summary>
    /// Matched by value against notification byte 2: 0 is absorbance, 1 is transmittance.
    /// </summary>
    ABSORBANCE,
    TRANSMITTANCE
}
