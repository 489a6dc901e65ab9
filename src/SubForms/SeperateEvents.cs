/*
 * Collects readings one at a time against X values that the user types, and saves them as a
 * sequence. Each click takes the shared current reading when a colorimeter is connected, otherwise
 * the manual colorimeter's value. A reading that is missing, off or calibrating is refused with an
 * InvalidValue message. SaveSequence is shared with ContinuousReading: it works out the
 * experiment, asks for a name and description, builds the Sequence from the grid and passes it to
 * the main window.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.Components.Project;
using Jalnerel.Colorimeter.CustomControls;
using Jalnerel.Colorimeter.SubForms.Dialogs;

namespace Jalnerel.Colorimeter.SubForms;

/// <summary>
/// Untimed readings: each one is taken against an X value that the user types, from the
/// colorimeter when one is connected, else from the value typed into the manual colorimeter.
/// </summary>
public class SeperateEvents : Form, ILocalizedForm
{
    private readonly CurrentReading currentReading;
    /// <summary>
    /// Fixed at construction, so a colorimeter that connects or disconnects while the form is open
    /// does not change which source is read.
    /// </summary>
    private readonly bool colorimeterConnected;
    private readonly Guid? experiment;

    public SeperateEvents(CurrentReading currentReading, bool colorimeterConnected, Guid experiment)
        : this(currentReading, colorimeterConnected)
    {
        this.experiment = experiment;
    }

    public SeperateEvents(CurrentReading currentReading, bool colorimeterConnected)
    {
        InitializeComponent();
        this.currentReading = currentReading;
        this.colorimeterConnected = colorimeterConnected;
        // The manual control is shown only when it is the reading source.
        manualColorimeter.Visible = !colorimeterConnected;
    }

    private void SeperateEvents_Load(object sender, EventArgs e)
    {
        Localize();
    }

    private void cmdTakeReading_Click(object sender, EventArgs e)
    {
        ColorimeterReading? reading = colorimeterConnected ? currentReading.Reading : manualColorimeter.Reading;
        try
        {
            if (reading == null || !reading.On || reading.Calibrating)
                throw new Exception();

            readingSequence.SetXAxisName(txtXAxisName.Text);
            readingSequence.SetUpDataGridXValue();
            // Reading refuses an X value that is not a number, so nothing is added then.
            readingSequence.AddReading(txtX.Text, reading.Transmission, txtLabel.Text, reading.Color);
        }
        catch
        {
            MessageBox.Show(Localization.GetString("InvalidValue"));
        }
    }

    private void cmdSave_Click(object sender, EventArgs e)
    {
        SaveSequence(this, readingSequence, SequenceType.UNTIMED, experiment);
    }

    /// <summary>
    /// Names the form's sequence, asks for its experiment when the form has none, hands it to the
    /// main window and closes the form. Cancelling either dialog keeps the form open.
    /// </summary>
    internal static void SaveSequence(Form form, ReadingSequence readings, SequenceType type, Guid? experiment)
    {
        // Only a form hosted as an MDI child of MainForm can save; otherwise the method returns
        // and the form stays open.
        if (form.MdiParent is not MainForm main)
            return;

        Guid exId;
        if (experiment.HasValue)
            exId = experiment.Value;
        else
        {
            using SelectExperimentDialog dlgSelectExperiment = new SelectExperimentDialog(main.PM.GetExperiments(), main.PM.GetExperiments()[0].Id);
            // Cancelling, or an empty Guid as the chosen experiment, leaves the form open with its
            // readings.
            if (dlgSelectExperiment.ShowDialog() != DialogResult.OK || dlgSelectExperiment.Experiment == Guid.Empty)
                return;
            exId = dlgSelectExperiment.Experiment;
        }

        using RenameDialog dlgName = new RenameDialog(RenameDialog.RenameType.SEQUENCE, true);
        // Cancelling the name dialog also returns before anything is saved.
        if (dlgName.ShowDialog() != DialogResult.OK)
            return;

        // The sequence is built only after both dialogs succeed, and its name, description and
        // type are set here, not taken from the grid.
        Sequence sequence = readings.GetResults();
        sequence.Name = dlgName.NewName;
        sequence.Description = dlgName.NewDescription;
        sequence.Type = type;
        main.SaveResults(sequence, exId);
        // Closing comes last, so if SaveResults throws, the form stays open with its readings.
        form.Close();
    }

    public void Localize()
    {
        Text = Localization.GetString("SeperateEvents");
        labX.Text = Localization.GetString("Xvalue");
        labXAxisName.Text = Localization.GetString("XAxisName");
        labLabel.Text = Localization.GetString("Label");
        cmdTakeReading.Text = Localization.GetString("TakeReading");
        cmdSave.Text = Localization.GetString("Save");
        manualColorimeter.Localize();
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        panTop = new Panel();
        manualColorimeter = new ManualColorimeter();
        labX = new Label();
        txtX = new TextBox();
        labXAxisName = new Label();
        txtXAxisName = new TextBox();
        labLabel = new Label();
        txtLabel = new TextBox();
        cmdTakeReading = new Button();
        cmdSave = new Button();
        readingSequence = new ReadingSequence();
        panTop.SuspendLayout();
        SuspendLayout();
        // 
        // panTop
        // 
        panTop.Controls.AddRange(new Control[] { manualColorimeter, labX, txtX, labXAxisName, txtXAxisName, labLabel, txtLabel, cmdTakeReading, cmdSave });
        panTop.Dock = DockStyle.Top;
        panTop.Name = "panTop";
        panTop.Size = new Size(800, 112);
        // 
        // manualColorimeter
        // 
        manualColorimeter.Location = new Point(0, 0);
        manualColorimeter.Name = "manualColorimeter";
        manualColorimeter.TabIndex = 0;
        // 
        // labX, txtX, labXAxisName, txtXAxisName, labLabel, txtLabel
        // 
        labX.AutoSize = true;
        labX.Location = new Point(6, 53);
        labX.Name = "labX";
        labX.Text = "X value";
        txtX.Location = new Point(100, 50);
        txtX.Name = "txtX";
        txtX.Size = new Size(80, 23);
        txtX.TabIndex = 1;
        labXAxisName.AutoSize = true;
        labXAxisName.Location = new Point(190, 53);
        labXAxisName.Name = "labXAxisName";
        labXAxisName.Text = "X axis name";
        txtXAxisName.Location = new Point(290, 50);
        txtXAxisName.Name = "txtXAxisName";
        txtXAxisName.Size = new Size(120, 23);
        txtXAxisName.TabIndex = 2;
        labLabel.AutoSize = true;
        labLabel.Location = new Point(420, 53);
        labLabel.Name = "labLabel";
        labLabel.Text = "Label";
        txtLabel.Location = new Point(480, 50);
        txtLabel.Name = "txtLabel";
        txtLabel.Size = new Size(120, 23);
        txtLabel.TabIndex = 3;
        // 
        // cmdTakeReading
        // 
        cmdTakeReading.Location = new Point(6, 80);
        cmdTakeReading.Name = "cmdTakeReading";
        cmdTakeReading.Size = new Size(120, 27);
        cmdTakeReading.TabIndex = 4;
        cmdTakeReading.Text = "Take Reading";
        cmdTakeReading.UseVisualStyleBackColor = true;
        cmdTakeReading.Click += cmdTakeReading_Click;
        // 
        // cmdSave
        // 
        cmdSave.Location = new Point(132, 80);
        cmdSave.Name = "cmdSave";
        cmdSave.Size = new Size(120, 27);
        cmdSave.TabIndex = 5;
        cmdSave.Text = "Save";
        cmdSave.UseVisualStyleBackColor = true;
        cmdSave.Click += cmdSave_Click;
        // 
        // readingSequence
        // 
        readingSequence.Dock = DockStyle.Fill;
        readingSequence.Name = "readingSequence";
        readingSequence.TabIndex = 6;
        // 
        // SeperateEvents
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 560);
        Controls.Add(readingSequence);
        Controls.Add(panTop);
        Name = "SeperateEvents";
        Text = "Seperate Events";
        Load += SeperateEvents_Load;
        panTop.ResumeLayout(false);
        panTop.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private Panel panTop;
    private ManualColorimeter manualColorimeter;
    private Label labX;
    private TextBox txtX;
    private Label labXAxisName;
    private TextBox txtXAxisName;
    private Label labLabel;
    private TextBox txtLabel;
    private Button cmdTakeReading;
    private Button cmdSave;
    private ReadingSequence readingSequence;
}
