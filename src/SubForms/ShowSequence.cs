using System.ComponentModel;
using Jalnerel.Colorimeter.Components.Project;
using Jalnerel.Colorimeter.CustomControls;

namespace Jalnerel.Colorimeter.SubForms;

/// <summary>
/// Shows a saved sequence's readings as a grid and a graph.
/// </summary>
public class ShowSequence : Form
{
    private Sequence? sequence;

    /// <summary>
    /// ReadingSequence's own Load sets the grid's columns, which a bound grid refuses, so the
    /// sequence is handed on after that Load.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Sequence? DisplaySequence
    {
        get => sequence;
        set
        {
            sequence = value;
            Text = value?.Name ?? string.Empty;
        }
    }

    public ShowSequence()
    {
        InitializeComponent();
        readingSequence.Load += (s, e) =>
        {
            if (sequence != null)
                readingSequence.SetSequence(sequence);
        };
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        readingSequence = new ReadingSequence();
        SuspendLayout();
        // 
        // readingSequence
        // 
        readingSequence.Dock = DockStyle.Fill;
        readingSequence.Name = "readingSequence";
        readingSequence.TabIndex = 0;
        // 
        // ShowSequence
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(640, 480);
        Controls.Add(readingSequence);
        Name = "ShowSequence";
        ResumeLayout(false);
    }

    #endregion

    private ReadingSequence readingSequence;
}
