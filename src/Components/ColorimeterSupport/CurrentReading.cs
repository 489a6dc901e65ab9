namespace Jalnerel.Colorimeter.Components.ColorimeterSupport;

/// <summary>
/// The latest reading, shared by the main window and the reading forms.
/// </summary>
public class CurrentReading
{
    public ColorimeterReading? Reading { get; set; }
}
