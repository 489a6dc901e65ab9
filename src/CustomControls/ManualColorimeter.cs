// Ignore Spelling: Colorimeter

using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;

namespace Jalnerel.Colorimeter.CustomControls;

public partial class ManualColorimeter : UserControl
{
    /// <summary>
    /// Built afresh from the controls on every read; null means the text box does not parse as a
    /// decimal.
    /// </summary>
    public ColorimeterReading? Reading
    {
        get
        {
            if (!decimal.TryParse(txtReading.Text, out decimal d))
                return null;

            // The stored value is always a transmittance. In absorbance mode the typed number is
            // converted first, while the type still records which mode was chosen.
            float transmission = (float)d;
            ColorimeterReadingType t = ColorimeterReadingType.TRANSMITTANCE;
            if (radAbsorbance.Checked)
            {
                t = ColorimeterReadingType.ABSORBANCE;
                transmission = Components.Conversion.Transmittance((float)d);
            }

            // Red is the fallback when neither Green nor Blue is checked.
            ColorimeterColor c = ColorimeterColor.Red;

            if (radGreen.Checked)
                c = ColorimeterColor.Green;
            else if (radBlue.Checked)
                c = ColorimeterColor.Blue;

            return new(transmission, t, c);
        }
    }

    public ManualColorimeter()
    {
        InitializeComponent();
    }

    public void Localize()
    {
        // Replaces the designer's fixed texts; the constructor does not call this, so the owner
        // must.
        labReading.Text = Localization.GetString("Reading");
        radTransmittance.Text = Localization.GetString("Transmittance");
        radAbsorbance.Text = Localization.GetString("Absorbance");
        radRed.Text = Localization.GetString("Red");
        radGreen.Text = Localization.GetString("Green");
        radBlue.Text = Localization.GetString("Blue");
    }
}
