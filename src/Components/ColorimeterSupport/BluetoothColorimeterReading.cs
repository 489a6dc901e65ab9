namespace Jalnerel.Colorimeter.Components.ColorimeterSupport;

/// <summary>
/// A reading notified by the Bluetooth colorimeter, on the serial line's scale: byteValue / 10 is
/// the transmittance in percent.
/// </summary>
public class BluetoothColorimeterReading(ushort byteValue, ColorimeterColor color, ColorimeterReadingType readingType)
    : ColorimeterReading(byteValue / 10.0f, readingType, color)
{
    public override string ToString()
        => $"Reading: {Color} {Type} {(Type == ColorimeterReadingType.ABSORBANCE ? Absorbtion.ToString("0.000") : Transmission.ToString("0.0"))}";
}
