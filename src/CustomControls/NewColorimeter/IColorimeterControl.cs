/*
 * Events a colorimeter control raises so a host can follow connection changes, readings and status
 * texts.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;

namespace Jalnerel.Colorimeter.CustomControls.NewColorimeter;

internal interface IColorimeterControl
{
    event EventHandler? Disconnected;
    event EventHandler<ColorimeterReading>? ReadingReceived;
    event EventHandler? Connected;
    event EventHandler<string>? StatusUpdate;
}
