// Ignore Spelling: Colourimeter

using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using System.Drawing.Drawing2D;

namespace Jalnerel.Colorimeter.CustomControls;

/// <summary>
/// User control to display colourimeter reading.
/// </summary>
public partial class ColourimeterPanel : UserControl
{
    /// <summary>
    /// Current reading active in the colourimeter
    /// </summary>
    private ColorimeterReading? reading;

    //colours
    readonly Color inactive = Color.LightGray;
    /// <summary>
    /// Black marks lit items; the three colour values are only applied to the matching R, G or B
    /// label.
    /// </summary>
    readonly Color active = Color.Black;
    readonly Color red = Color.Red;
    readonly Color green = Color.Green;
    readonly Color blue = Color.Blue;

    /// <summary>
    /// Returns reading for this status
    /// </summary>
    public ColorimeterReading GetColourimeterReading()
    {
        // With no reading stored, each call returns a new reading built from an empty string, so
        // callers never get null.
        if (reading == null)
            return new ColorimeterReading("");
        return reading;
    }
    /// <summary>
    /// Sets all items to the inactive/off state
    /// </summary>
    /// <param name="showReading"></param>
    private void ResetColours(bool showReading)
    {
        // All five indicator labels go grey here, and callers then light only the ones that apply.
        labT.ForeColor = inactive;
        labA.ForeColor = inactive;
        labR.ForeColor = inactive;
        labG.ForeColor = inactive;
        labB.ForeColor = inactive;
        //Reading - always display
        if (showReading)
            labReading.ForeColor = active;
        else
        {
            // A hidden reading also has its text reset, so a stale value is not left on screen in
            // grey.
            labReading.ForeColor = inactive;
            labReading.Text = "0.000";
        }
    }

    /// <summary>
    /// Sets the display to the disconnected state
    /// </summary>
    public void SetDisconnected()
    {
        // ResetColours(false) already greys the reading; only the text is then replaced with DIS.
        ResetColours(false);
        labReading.ForeColor = inactive;
        labReading.Text = "DIS";
    }

    /// <summary>
    /// Set the display for the given colourimeter reading
    /// </summary>
    /// <param name="r"></param>
    public void SetColourimeterReading(ColorimeterReading? r)
    {
        // Null clears the stored reading and shows a grey 0.000, the same look as a reading that
        // is off.
        if (r == null)
        {
            reading = null;
            ResetColours(false);
            return;
        }
        reading = r;
        // Calibrating takes priority over On, Color and Type: only a black CAL is shown.
        if (r.Calibrating)
        {
            ResetColours(false);
            labReading.ForeColor = active;
            labReading.Text = "CAL";
            return;
        }
        try
        {
            labA.ForeColor = Color.Gray;

            // When on, the reading is shown in black and exactly one colour label and one type
            // label are lit; an unmatched enum value leaves that group grey.
            if (reading.On)
            {
                ResetColours(true);

                //color
                switch (reading.Color)
                {
                    case ColorimeterColor.Red:
                        labR.ForeColor = red;
                        break;
                    case ColorimeterColor.Green:
                        labG.ForeColor = green;
                        break;
                    case ColorimeterColor.Blue:
                        labB.ForeColor = blue;
                        break;
                    default:
                        break;
                }
                //and type
                switch (reading.Type)
                {
                    case ColorimeterReadingType.ABSORBANCE:
                        labA.ForeColor = active;
                        break;
                    case ColorimeterReadingType.TRANSMITTANCE:
                        labT.ForeColor = active;
                        break;
                    default:
                        break;
                }
                //reading
                if (reading.Type == ColorimeterReadingType.ABSORBANCE)
                    labReading.Text = reading.Absorbtion.ToString("0.000");
                else
                    labReading.Text = reading.Transmission.ToString("###.00");
            }
            else
            {
                ResetColours(false);
            }
        }
        catch { }
    }

    /// <summary>
    /// Creates the control
    /// </summary>
    public ColourimeterPanel()
    {
        // The constructor shows DIS until the first reading is set.
        InitializeComponent();
        SetDisconnected();
    }

    #region Events

    private void ColourimeterPanel_Load(object sender, EventArgs e)
    {
        // Load shows DIS again, so a reading set before the control loads is hidden until the next
        // update.
        SetDisconnected();
    }

    #endregion
}
