namespace Jalnerel.Colorimeter.Components.ColorimeterSupport;

/// <summary>
/// One reading from the colorimeter. A serial line such as "TR1234" holds the display mode (A or
/// T), the colour (R, G or B) and the transmittance in tenths of a percent; "cal" means the device
/// is calibrating, and any other line gives a reading that is not On.
/// </summary>
public class ColorimeterReading
{
    public ColorimeterReading(string line)
    {
        if (line == "cal")
        {
            Calibrating = true;
            return;
        }

        Project.Reading? reading = line.Length > 2 && (line[0] == 'A' || line[0] == 'T') ? Project.Reading.GetReading(line) : null;
        if (reading is null)
            return;

        On = true;
        Type = line[0] == 'A' ? ColorimeterReadingType.ABSORBANCE : ColorimeterReadingType.TRANSMITTANCE;
        Color = reading.Color;
        Transmission = reading.Transmittance;
    }

    public ColorimeterReading(float transmission, ColorimeterReadingType type, ColorimeterColor color)
    {
        On = true;
        Transmission = transmission;
        Type = type;
        Color = color;
    }

    public bool On { get; }
    public bool Calibrating { get; }
    public ColorimeterReadingType Type { get; }
    public ColorimeterColor Color { get; }

    /// <summary>
    /// Transmittance in percent.
    /// </summary>
    public float Transmission { get; }

    public float Absorbtion => Transmission == 0 ? 3.0f : Conversion.Absorbance(Transmission);
}
