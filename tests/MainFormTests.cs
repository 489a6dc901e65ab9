/*
 * Drives the main window as a user would, through private fields reached by reflection. Menu items
 * are clicked with PerformClick, and each dialog that a click opens is answered by a Windows Forms
 * timer that polls the open forms. A click that shows a modal dialog does not return until that
 * dialog closes, so every answer is set up before its click; the timer still ticks inside the
 * dialog's message loop. Each test gets a new window over a freshly saved project file, which the
 * tests expect to hold one experiment, An Experiment. Tests run one at a time because open forms,
 * the synchronization context, the registry and environment variables are shared by the whole
 * process.
 */
using System.Diagnostics;
using System.Reflection;
using ProgramArguments = Jalnerel.Colorimeter.Components.ProgramArguments;
using RegistryManager = Jalnerel.Colorimeter.Components.RegistryManager;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Project;
using Jalnerel.Colorimeter.CustomControls;
using Jalnerel.Colorimeter.SubForms;
using Jalnerel.Colorimeter.SubForms.Dialogs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalnerel.Colorimeter.Tests;

/// <summary>
/// Runs the main window's jobs as a user does: menu clicks, with each dialog that they open
/// answered while it is shown.
/// </summary>
[Collection(nameof(UserSettings))]
public class MainFormTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes and reads its own project
    /// file.
    /// </summary>
    private readonly string projectFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mpr");
    private readonly MainForm main;

    public MainFormTests()
    {
        var pm = new ProjectManager(new TreeView());
        pm.SaveProject(projectFile);
        // Lets awaits in the form's handlers continue on this thread, whose messages are pumped by
        // DoEvents and by modal dialogs.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        main = new MainForm(new CurrentReading(), new ProgramArguments(projectFile));
        main.Show();
        // Runs the messages queued by Show, so the window's load work is done before a test clicks
        // anything.
        Application.DoEvents();
    }

    public void Dispose()
    {
        // Cleared first so that Close does not ask about unsaved changes with a message box that
        // nothing would answer.
        main.PM.Dirty = false;
        main.Close();
        main.Dispose();
    }

    internal static T Field<T>(object owner, string name)
        => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;

    /// <summary>
    /// GetType().GetField does not return private fields declared on a base class, so those are
    /// looked up on the declaring type.
    /// </summary>
    internal static T Field<T>(object owner, Type declaring, string name)
        => (T)declaring.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;

    /// <summary>
    /// PerformClick runs the handler at once, so a dialog it opens must already have an answer
    /// waiting.
    /// </summary>
    private void Click(string menuItem) => Field<ToolStripItem>(main, menuItem).PerformClick();

    /// <summary>
    /// Answers the next form of type T that is shown, from the message loop that shows it.
    /// </summary>
    internal static void Answer<T>(Action<T> answer) where T : Form
        => Answer(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible), answer);

    /// <summary>
    /// The timer ticks on the UI thread, also inside a modal dialog's loop, and checks for the form
    /// every 50 ms. It stops before answering, so each answer is given once.
    /// </summary>
    private static void Answer<T>(Func<T?> find, Action<T> answer) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            T? form = find();
            if (form == null)
                return;
            timer.Stop();
            answer(form);
        };
        timer.Start();
    }

    /// <summary>
    /// Clicks the given buttons of the next message boxes shown, one each, and returns their texts.
    /// </summary>
    internal static List<string> AnswerMessageBoxes(params string[] buttons)
    {
        var texts = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form? box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return;
            if (texts.Count == buttons.Length - 1)
                timer.Stop();
            texts.Add(Field<string>(box, "msgbox_text"));
            Field<Button[]>(box, "buttons").First(b => b?.Text.Replace("&", "") == buttons[texts.Count - 1]).PerformClick();
        };
        timer.Start();
        // Returned empty and filled as the boxes appear, so callers read it only after the click
        // that shows them.
        return texts;
    }

    /// <summary>
    /// Types the path into Mono's file dialog when it is shown, and clicks its Open or Save button.
    /// </summary>
    private void AnswerFileDialog(string dialog, string path)
    {
        FileDialog fileDialog = Field<FileDialog>(main, dialog);
        // The dialog's form is a private field of the FileDialog base class, hence the lookup
        // through that type.
        Form form = Field<Form>(fileDialog, typeof(FileDialog), "form");
        Answer(() => form.Visible ? form : null, _ =>
        {
            Field<ComboBox>(fileDialog, typeof(FileDialog), "fileNameComboBox").Text = path;
            Field<Button>(fileDialog, typeof(FileDialog), "openSaveButton").PerformClick();
        });
    }

    /// <summary>
    /// Finds the root node by its key "P", then searches its children and their children
    /// (experiments and their sequences) for the first node with this text.
    /// </summary>
    private TreeNode Node(string text)
        => Field<TreeView>(main, "tvProjects").Nodes.Find("P", false)[0].Nodes.Cast<TreeNode>()
            .SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == text);

    private void Select(string text) => Field<TreeView>(main, "tvProjects").SelectedNode = Node(text);

    [Fact]
    public void StartOpensTheNamedFileAndANewExperimentIsSavedToIt()
    {
        Answer<RenameDialog>(d =>
        {
            d.NewName = "Dyes";
            d.NewDescription = "food colouring";
            d.DialogResult = DialogResult.OK;
        });
        Click("newExperimentToolStripMenuItem");

        // Reloaded from disk with no save clicked: the new experiment must already be in the file.
        var reloaded = ProjectManager.LoadProject(projectFile, new TreeView())!;
        Assert.Equal(new[] { "An Experiment", "Dyes" }, reloaded.GetExperiments()!.Select(e => e.Name));
    }

    [Fact]
    public void ExperimentsAreRenamedAndOnlyAnEmptyOneIsDeleted()
    {
        Select("An Experiment");
        Answer<RenameDialog>(d =>
        {
            d.NewName = "Samples";
            d.DialogResult = DialogResult.OK;
        });
        Click("renameExperimentToolStripMenuItem");
        Guid samples = main.PM.GetExperiments()![0].Id;
        main.PM.AddSequence(samples, new Sequence("Run", "", SequenceType.UNTIMED, ReadingType.NUMERIC, "pH"));

        Select("Samples");
        // The first box asks to confirm and the second refuses while the experiment still holds a
        // sequence; refused[1] is that refusal.
        List<string> refused = AnswerMessageBoxes("Yes", "OK");
        Click("deleteExperimentToolStripMenuItem");
        main.PM.DeleteSequence(main.PM.GetExperiments()![0].Sequences[0].Id);
        // With the sequence gone, only the confirmation is shown and the delete goes through.
        AnswerMessageBoxes("Yes");
        Click("deleteExperimentToolStripMenuItem");

        Assert.Contains("cannot be deleted", refused[1]);
        Assert.Equal(0, main.PM.ExperimentsCount);
        Assert.Empty(ProjectManager.LoadProject(projectFile, new TreeView())!.GetExperiments()!);
    }

    [Fact]
    public void SeparateEventsTypedByHandAreSavedIntoTheExperimentAndShown()
    {
        Select("An Experiment");
        // Timed readings are refused here because no colorimeter is connected.
        List<string> timedRefused = AnswerMessageBoxes("OK");
        Click("timedToolStripMenuItem");
        Click("untimedToolStripMenuItem");
        var form = main.MdiChildren.OfType<SeperateEvents>().Single();
        // A second click on Untimed is refused while one such window is already open.
        List<string> secondRefused = AnswerMessageBoxes("OK");
        Click("untimedToolStripMenuItem");
        var manual = Field<Control>(form, "manualColorimeter");
        List<string> invalid = new();
        foreach ((string x, string value) in new[] { ("1", "20"), ("3", "70"), ("two", "40") })
        {
            Field<TextBox>(form, "txtX").Text = x;
            Field<TextBox>(manual, "txtReading").Text = value;
            // Only the non-numeric X gets a message box, so only readings 1 and 3 are saved.
            if (x == "two")
                invalid = AnswerMessageBoxes("OK");
            Field<Button>(form, "cmdTakeReading").PerformClick();
        }

        Answer<RenameDialog>(d =>
        {
            d.NewName = "Dilutions";
            d.DialogResult = DialogResult.OK;
        });
        // Saving asks for a name and then closes the window, which the later asserts check.
        Field<Button>(form, "cmdSave").PerformClick();
        Application.DoEvents();

        Assert.Contains("Colourimeter Disconnected", timedRefused[0]);
        Assert.Contains("Only one set", secondRefused[0]);
        Assert.Contains("Invalid value", invalid[0]);
        Assert.Empty(main.MdiChildren.OfType<SeperateEvents>());
        Sequence saved = ProjectManager.LoadProject(projectFile, new TreeView())!.GetExperiments()![0].Sequences.Single();
        Assert.Equal("Dilutions", saved.Name);
        Assert.Equal(new[] { "1", "3" }, saved.Readings.Select(r => r.X));

        var args = new TreeNodeMouseClickEventArgs(Node("Dilutions"), MouseButtons.Left, 2, 0, 0);
        // The tree's double-click handler is invoked directly, with a left-button double click on
        // the saved sequence.
        main.GetType().GetMethod("tvProjects_NodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(main, new object[] { main, args });
        Application.DoEvents();
        var shown = Field<Control>(main.MdiChildren.OfType<ShowSequence>().Single(), "readingSequence");
        // Expects one row for each of the two saved readings.
        Assert.Equal(2, Field<DataGridView>(shown, "dgResults").Rows.Count);
    }

    [Fact]
    public void SequencesAreRenamedMovedAndDeleted()
    {
        var sequence = new Sequence("Run", "", SequenceType.TIMED, ReadingType.INTERVAL, "");
        main.PM.AddSequence(main.PM.GetExperiments()![0].Id, sequence);
        var other = new Experiment("Other", "");
        main.PM.AddExperiment(other);

        Select("Run");
        Answer<RenameDialog>(d =>
        {
            d.NewName = "Run 2";
            d.DialogResult = DialogResult.OK;
        });
        Click("renameSequenceToolStripMenuItem");
        Answer<SelectExperimentDialog>(d =>
        {
            d.Experiment = other.Id;
            d.DialogResult = DialogResult.OK;
        });
        // The move dialog is answered with the other experiment's id, which
        // GetExperimentForSequence must then return.
        Click("moveSequenceToolStripMenuItem");

        Assert.Equal("Run 2", Node("Run 2").Text);
        Assert.Equal(other.Id, main.PM.GetExperimentForSequence(sequence.Id));
        Select("Run 2");
        AnswerMessageBoxes("Yes");
        Click("deleteSequenceToolStripMenuItem");
        Assert.Equal(0, main.PM.SequencesCount);
    }

    [Fact]
    public void ProjectsAreSavedAsLoadedExportedAndImported()
    {
        string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mpr");
        string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        main.PM.AddExperiment(new Experiment("Dyes", ""));
        AnswerFileDialog("dialogSaveFile", copy);
        // Save As writes both experiments to the copy; the export then writes them as XML.
        Click("saveProjectAsToolStripMenuItem");
        AnswerFileDialog("dialogSaveFile", xml);
        Click("exportXMLFileToolStripMenuItem");

        // The original file was never saved with the second experiment, so loading it gives one,
        // and loading the copy gives two.
        AnswerFileDialog("dialogOpenFile", projectFile);
        Click("loadProjectToolStripMenuItem");
        Assert.Equal(1, main.PM.ExperimentsCount);
        AnswerFileDialog("dialogOpenFile", copy);
        Click("loadProjectToolStripMenuItem");
        Assert.Equal(2, main.PM.ExperimentsCount);
        AnswerFileDialog("dialogOpenFile", xml);
        Click("importXMLFileToolStripMenuItem");
        // Importing the XML gives the same two experiments but leaves the project unsaved.
        Assert.Equal(2, main.PM.ExperimentsCount);
        Assert.False(main.PM.Saved);
    }

    [Fact]
    public void ABrokenProjectFileIsNeitherOpenedNorOverwritten()
    {
        string broken = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mpr");
        File.WriteAllText(broken, "not a project");
        main.PM.AddExperiment(new Experiment("Dyes", ""));
        AnswerFileDialog("dialogOpenFile", broken);
        Click("loadProjectToolStripMenuItem");
        // The failed load leaves the open project's two experiments in place.
        Assert.Equal(2, main.PM.ExperimentsCount);

        // Named at the start, and reopened as the last saved project.
        foreach (string argument in new[] { broken, "" })
        {
            RegistryManager.SetLastSavedFilename(broken);
            using var started = new MainForm(new CurrentReading(), new ProgramArguments(argument));
            started.Show();
            Application.DoEvents();
            Assert.False(started.PM.Saved);
            started.Close();
        }

        // The broken file must not be overwritten by any of these attempts.
        Assert.Equal("not a project", File.ReadAllText(broken));
    }

    [Fact]
    public void ExitWithUnsavedChangesAsks()
    {
        Answer<RenameNoDescriptionDialog>(d =>
        {
            d.NewName = "Lab 2";
            d.DialogResult = DialogResult.OK;
        });
        Click("newProjectToolStripMenuItem");
        Assert.Equal("Lab 2", main.PM.P!.Name);
        main.PM.Dirty = true;

        // Cancel keeps the window open; No closes it without saving.
        AnswerMessageBoxes("Cancel");
        main.Close();
        Assert.True(main.Visible);
        AnswerMessageBoxes("No");
        main.Close();
        Assert.False(main.Visible);
    }

    [Fact]
    public void BluetoothColorimeterConnectsAndItsReadingsReachTheWindow()
    {
        BluetoothTests.UseStandInDevice("2C 01 00 01");
        Control bluetooth = Field<Control>(Field<Control>(main, "myColorimeter"), "bluetoothColorimeter");
        var panel = Field<ColourimeterPanel>(main, "cpMain");
        Field<Button>(bluetooth, "cmdConnect").PerformClick();
        Field<Button>(bluetooth, "cmdScan").PerformClick();
        WaitFor(() => Field<ComboBox>(bluetooth, "ddDevices").Items.Count == 1);
        Field<Button>(bluetooth, "cmdConnect").PerformClick();
        WaitFor(() => panel.GetColourimeterReading().On);

        Assert.Equal(ColorimeterColor.Green, panel.GetColourimeterReading().Color);
        Assert.Equal("0.523", Field<Label>(panel, "labReading").Text);
        // With a colorimeter connected, the timed window opens instead of being refused.
        Click("timedToolStripMenuItem");
        Assert.Single(main.MdiChildren.OfType<ContinuousReading>());
        Field<Button>(bluetooth, "cmdDisconnect").PerformClick();
        WaitFor(() => Field<Label>(panel, "labReading").Text == "DIS");
    }

    [Fact]
    public void ChoosingALanguageChangesTheTextsShown()
    {
        Click("germanToolStripMenuItem");
        string german = Field<ToolStripItem>(main, "fileToolStripMenuItem").Text;
        // Read while German is on, then English is restored before any assert can fail, so the
        // window ends in English.
        bool germanChecked = Field<ToolStripMenuItem>(main, "germanToolStripMenuItem").Checked;
        Click("englishToolStripMenuItem");

        Assert.Equal("Datei", german);
        Assert.True(germanChecked);
        Assert.Equal("File", Field<ToolStripItem>(main, "fileToolStripMenuItem").Text);
    }

    /// <summary>
    /// Pumps messages between checks so events posted to the UI thread are handled, and fails once
    /// ten seconds have passed.
    /// </summary>
    private static void WaitFor(Func<bool> condition)
    {
        var waited = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(waited.Elapsed < TimeSpan.FromSeconds(10));
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}
