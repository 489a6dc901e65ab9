/*
 * Collects timed readings into a ReadingSequence control. Start arms a WinForms timer at the
 * chosen interval and starts a stopwatch. Each tick copies the shared current reading into the
 * sequence, with the rounded elapsed seconds as X. Stop pauses both without resetting the
 * stopwatch, so a later Start goes on counting from where it stopped. Save stops first and then
 * hands the sequence to SeperateEvents.SaveSequence as a timed sequence.
 */
using System.Diagnostics;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.Components.Project;
using Jalnerel.Colorimeter.CustomControls;

namespace Jalnerel.Colorimeter.SubForms;

/// <summary>
/// Timed readings: while started, the current reading is added at the interval that the user
/// sets, with the elapsed seconds as X. A reading that is not On or is calibrating is skipped.
/// </summary>
public class ContinuousReading : Form, ILocalizedForm
{
    private readonly CurrentReading currentReading;
    /// <summary>
    /// Null when the form is opened without an experiment, which makes saving ask for one.
    /// </summary>
    private readonly Guid? experiment;
    private readonly Stopwatch elapsed = new Stopwatch();

    public ContinuousReading(CurrentReading currentReading, Guid experiment)
        : this(currentReading)
    {
        this.experiment = experiment;
    }

    public ContinuousReading(CurrentReading currentReading)
    {
        InitializeComponent();
        this.currentReading = currentReading;
        readingSequence.SetReadingType(ReadingType.INTERVAL);
    }

    private void ContinuousReading_Load(object sender, EventArgs e)
    {
        Localize();
    }

    private void cmdStart_Click(object sender, EventArgs e)
    {
        // numInterval ranges from 1 to 3600 seconds, so the timer interval runs from 1000 to
        // 3,600,000 ms; a value of 5 gives 5000.
        timerReading.Interval = (int)numInterval.Value * 1000;
        elapsed.Start();
        timerReading.Start();
    }

    private void cmdStop_Click(object sender, EventArgs e)
    {
        timerReading.Stop();
        elapsed.Stop();
    }

    private void timerReading_Tick(object sender, EventArgs e)
    {
        ColorimeterReading? reading = currentReading.Reading;
        if (reading == null || !reading.On || reading.Calibrating)
            return;

        // X is the elapsed time rounded to whole seconds, so 12.6 s gives "13"; the label is left
        // empty.
        readingSequence.AddReading(((int)Math.Round(elapsed.Elapsed.TotalSeconds)).ToString(), reading.Transmission, string.Empty, reading.Color);
    }

    private void cmdSave_Click(object sender, EventArgs e)
    {
        // Stopping first keeps the timer from adding readings while the modal save dialogs are
        // open.
        cmdStop_Click(sender, e);
        SeperateEvents.SaveSequence(this, readingSequence, SequenceType.TIMED, experiment);
    }

    private void ContinuousReading_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Stops the timer on close, so ticks no longer add readings to a closed form.
        timerReading.Stop();
    }

    public void Localize()
    {
        Text = Localization.GetString("ContinuousReadings");
        labInterval.Text = Localization.GetString("Interval");
        cmdStart.Text = Localization.GetString("Start");
        cmdStop.Text = Localization.GetString("Stop");
        cmdSave.Text = Localization.GetString("Save");
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        panTop = new Panel();
        labInterval = new Label();
        numInterval = new NumericUpDown();
        cmdStart = new Button();
        cmdStop = new Button();
        cmdSave = new Button();
        timerReading = new System.Windows.Forms.Timer(components);
        readingSequence = new ReadingSequence();
        panTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numInterval).BeginInit();
        SuspendLayout();
        // 
        // panTop
        // 
        panTop.Controls.AddRange(new Control[] { labInterval, numInterval, cmdStart, cmdStop, cmdSave });
        panTop.Dock = DockStyle.Top;
        panTop.Name = "panTop";
        panTop.Size = new Size(800, 40);
        // 
        // labInterval
        // 
        labInterval.AutoSize = true;
        labInterval.Location = new Point(6, 12);
        labInterval.Name = "labInterval";
        labInterval.Text = "Interval (seconds)";
        // 
        // numInterval
        // 
        numInterval.Location = new Point(130, 9);
        numInterval.Minimum = 1;
        numInterval.Maximum = 3600;
        numInterval.Name = "numInterval";
        numInterval.Size = new Size(70, 23);
        numInterval.TabIndex = 0;
        numInterval.Value = 1;
        // 
        // cmdStart
        // 
        cmdStart.Location = new Point(210, 7);
        cmdStart.Name = "cmdStart";
        cmdStart.Size = new Size(88, 27);
        cmdStart.TabIndex = 1;
        cmdStart.Text = "Start";
        cmdStart.UseVisualStyleBackColor = true;
        cmdStart.Click += cmdStart_Click;
        // 
        // cmdStop
        // 
        cmdStop.Location = new Point(304, 7);
        cmdStop.Name = "cmdStop";
        cmdStop.Size = new Size(88, 27);
        cmdStop.TabIndex = 2;
        cmdStop.Text = "Stop";
        cmdStop.UseVisualStyleBackColor = true;
        cmdStop.Click += cmdStop_Click;
        // 
        // cmdSave
        // 
        cmdSave.Location = new Point(398, 7);
        cmdSave.Name = "cmdSave";
        cmdSave.Size = new Size(88, 27);
        cmdSave.TabIndex = 3;
        cmdSave.Text = "Save";
        cmdSave.UseVisualStyleBackColor = true;
        cmdSave.Click += cmdSave_Click;
        // 
        // timerReading
        // 
        timerReading.Tick += timerReading_Tick;
        // 
        // readingSequence
        // 
        readingSequence.Dock = DockStyle.Fill;
        readingSequence.Name = "readingSequence";
        readingSequence.TabIndex = 4;
        // 
        // ContinuousReading
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 500);
        Controls.Add(readingSequence);
        Controls.Add(panTop);
        Name = "ContinuousReading";
        Text = "Continuous Readings";
        Load += ContinuousReading_Load;
        FormClosed += ContinuousReading_FormClosed;
        panTop.ResumeLayout(false);
        panTop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numInterval).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private Panel panTop;
    private Label labInterval;
    private NumericUpDown numInterval;
    private Button cmdStart;
    private Button cmdStop;
    private Button cmdSave;
    private System.Windows.Forms.Timer timerReading;
    private ReadingSequence readingSequence;
}
