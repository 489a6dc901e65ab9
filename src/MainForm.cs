/*
 * Runs the main window of a colorimeter program. It holds the current project in a ProjectManager
 * that draws into the tree view, opens one reading form at a time as an MDI child, and saves after
 * each change to projects, experiments and sequences. Tree node names carry a type letter (P, E or
 * S), and from the third character on they carry the GUID of the item; the tree and context menu
 * handlers dispatch on that letter. Readings from the colorimeter control go into the shared
 * CurrentReading, which is also passed to each reading form. PM is only created in MainForm_Load,
 * so handlers that use it rely on Load having run first, and ConfirmCloseProject guards exit,
 * load, import and new project.
 */
using Jalnerel.Colorimeter.Components;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.Components.Project;

namespace Jalnerel.Colorimeter;

public partial class MainForm : Form, ILocalizedForm
{
    /// <summary>
    /// The one open reading form, timed or untimed; while it is non-null no other reading form can
    /// be launched, until sequenceForm_FormClosed clears it.
    /// </summary>
    private Form? _sequenceForm;
    /// <summary>
    /// Follows the colorimeter control's Connected and Disconnected events; it starts false, so
    /// timed readings are refused until a Connected event arrives.
    /// </summary>
    private bool colorimeterConnected;
    /// <summary>
    /// Handed to each reading form through its constructor and overwritten by every ReadingReceived
    /// event.
    /// </summary>
    private readonly CurrentReading _currentReading;

    /// <summary>
    /// Only records the start-up file; the project itself is loaded in MainForm_Load, after the
    /// controls exist.
    /// </summary>
    public MainForm(CurrentReading currentReading, ProgramArguments arguments)
    {
        _currentReading = currentReading;
        // An empty string means no file was passed, which is what MainForm_Load tests for.
        _initialFile = arguments.HasInitialFile ? arguments.InitialFile : string.Empty;
        InitializeComponent();
    }

    /// <summary>
    /// Unassigned until MainForm_Load runs; new, load and import later replace it with a manager
    /// bound to the same tree view.
    /// </summary>
    public ProjectManager PM { get; private set; }

    private readonly string _initialFile = string.Empty;

    /// <summary>
    /// Writes silently only when the project already has a file (Saved); otherwise it just flags
    /// the project as Dirty, which ConfirmCloseProject later uses to decide whether to prompt. Each
    /// editing handler calls this after its change.
    /// </summary>
    private void SaveProject()
    {
        // Only save if we've already specified a directory to save in
        if (PM.Saved)
        {
            PM.SaveProject();
            return;
        }

        // Otherwise mark it as dirty so that it gets prompted when the program exits
        PM.Dirty = true;
    }


    /// <summary>
    /// Builds the caption from the localized program name plus the title in brackets, e.g. title
    /// "Trial" gives the localized name followed by " (Trial)". Callers pass a project name, a file
    /// path or the new-project text.
    /// </summary>
    private void ChangeTitle(string title)
    {
        Text = $"{Localization.GetString("JalnerelColorimeter")} ({title})";
    }

    /// <summary>
    /// Order matters: Localize runs first so the strings below come out in the stored language,
    /// icons load before the tree is filled, and PM is created last. A start-up file takes
    /// precedence over the last saved file recorded in the registry, and with neither an empty
    /// project is made.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        // Set language for first use
        Localize();

        // Start up with a new project
        ChangeTitle(Localization.GetString("NewProject") ?? "NewProject");

        // Load images and icons
        LoadIcons();

        // Readjust control size
        cpMain.Width = scMain.Panel1.ClientRectangle.Width;

        // Load project file if passed
        if (_initialFile != string.Empty)
        {
            // A null result falls back to an empty project bound to the same tree.
            PM = ProjectManager.LoadProject(_initialFile, tvProjects) ?? new ProjectManager(tvProjects);
            ChangeTitle(PM.P.Name);
        }
        else if (RegistryManager.GetLastSavedFilename() != "" &&
                 File.Exists(RegistryManager.GetLastSavedFilename()))
        {
            // Load last project that was saved
            PM = ProjectManager.LoadProject(RegistryManager.GetLastSavedFilename(), tvProjects) ?? new ProjectManager(tvProjects);
        }
        else
        {
            PM = new ProjectManager(tvProjects);
        }
    }

    /// <summary>
    /// Setting Cancel keeps the window open; it becomes true only when the user cancels the prompt
    /// or the save dialog.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        e.Cancel = !ConfirmCloseProject(Localization.GetString("ErrorExitWithoutSaving") ?? "ErrorExitWithoutSaving");
    }

    /// <summary>
    /// Fills the image list through Includes.Utilities.LoadIcons, then picks images by resource
    /// key; the tree view shares the same list for its node icons.
    /// </summary>
    private void LoadIcons()
    {
        Includes.Utilities.LoadIcons(ilIcons);
        tvProjects.ImageList = ilIcons;
        tsbTimedReading.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.TimedSequence.ico"];
        tsbUnTimedReading.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.UntimedSequence.ico"];
        timedToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.TimedSequence.ico"];
        untimedToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.UntimedSequence.ico"];
        exitToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Exit.ico"];
        loadProjectToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Load.ico"];
        saveProjectToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Save.ico"];
        importXMLFileToolStripMenuItem.Image =
            ilIcons.Images["Jalnerel.Colorimeter.Icons.Import.ico"];
        exportXMLFileToolStripMenuItem.Image =
            ilIcons.Images["Jalnerel.Colorimeter.Icons.Export.ico"];
        newProjectToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.New.ico"];
        englishToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.gb.ico"];
        netherlandsToolStripMenuItem.Image =
            ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.nl.ico"];
        frenchToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.fr.ico"];
        germanToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.de.ico"];
        italianToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.it.ico"];
        spanishToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.es.ico"];
        irishToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.ie.ico"];
        welshToolStripMenuItem.Image = ilIcons.Images["Jalnerel.Colorimeter.Icons.Flags.cy.ico"];
    }

    /// <summary>
    /// Confirms whether the user wants to close the project
    /// </summary>
    /// <returns>True if we can close the project, false otherwise</returns>
    private bool ConfirmCloseProject(string message)
    {
        // Prompts only when the project has never been given a file and has edits marked Dirty; a
        // project that already has a file is written by SaveProject after each edit.
        if (PM.Saved == false && PM.Dirty)
        {
            switch (MessageBox.Show(message, "Project not saved.", MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning))
            {
                // Yes saves to a new .mpr file; cancelling that file dialog aborts the caller's
                // action rather than discarding the project.
                case DialogResult.Yes:
                    dialogSaveFile.Filter = "Jalnerel Project (*.mpr)|*.mpr";
                    dialogSaveFile.FileName = "";

                    if (dialogSaveFile.ShowDialog() == DialogResult.OK)
                    {
                        PM.SaveProject(dialogSaveFile.FileName);
                        return true;
                    }

                    return false;
                // No discards the unsaved edits and lets the caller go on.
                case DialogResult.No:
                    return true;
                case DialogResult.Cancel:
                    return false;
                default:
                    return false;
            }
        }

        return true;
    }

    #region Main Form - File

    /// <summary>
    /// Picks the experiment a new reading belongs to from the tree selection: no selection or a
    /// project node gives the first experiment, an experiment node gives its own id, a sequence
    /// node gives the experiment holding it. Returns false, leaving g unchanged, when there is no
    /// experiment or the node letter is unknown.
    /// </summary>
    private bool GetCurrentExperiment(ref Guid g)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
        {
            if (PM.ExperimentsCount > 0)
            {
                g = PM.GetExperiments()[0].Id;
                return true;
            }

            return false;
        }

        // The first character of the node name is its type letter; the GUID is read from the third
        // character on.
        if (selectedNode.Name[..1] == "P")
        {
            if (PM.ExperimentsCount > 0)
            {
                g = PM.GetExperiments()[0].Id;
                return true;
            }

            return false;
        }

        if (selectedNode.Name[..1] == "E")
        {
            g = new Guid(selectedNode.Name[2..]);
            return true;
        }

        if (selectedNode.Name[..1] != "S")
            return false;

        g = PM.GetExperimentForSequence(new Guid(selectedNode.Name[2..]));
        return true;
    }

    #endregion

    /// <summary>
    /// English default for the disconnected warning until Localize replaces it.
    /// </summary>
    private string DISCONNECTED_TEXT = "Colourimeter Disconnected";

    #region Main Form - Forms

    /// <summary>
    /// Opens the timed reading form as an MDI child after three guards, checked in order: connected
    /// colorimeter, no other reading form open, at least one experiment. Once an experiment exists,
    /// validGuid is false only for a selected node whose letter is not P, E or S, and the form then
    /// opens without a preset experiment.
    /// </summary>
    private void LaunchTimedForm()
    {
        Guid g = new Guid();

        bool validGuid = GetCurrentExperiment(ref g);

        if (!colorimeterConnected)
            MessageBox.Show(DISCONNECTED_TEXT);
        else if (_sequenceForm != null)
            MessageBox.Show(Localization.GetString("ErrorOneReadingAtATime"));
        else if (PM.ExperimentsCount == 0)
            MessageBox.Show(Localization.GetString("ErrorMustCreateExperiment"));
        else
        {
            if (validGuid)
                _sequenceForm = new SubForms.ContinuousReading(_currentReading, g);
            else
                _sequenceForm = new SubForms.ContinuousReading(_currentReading);
            _sequenceForm.MdiParent = this;
            _sequenceForm.Show();
            // This handler clears _sequenceForm when the form closes, which is what lets the next
            // reading form open.
            _sequenceForm.FormClosed += sequenceForm_FormClosed;
        }
    }

    /// <summary>
    /// Like LaunchTimedForm but without the connection guard: the untimed form opens even when
    /// disconnected and is given the current connection state instead.
    /// </summary>
    private void LaunchUntimedForm()
    {
        Guid g = new Guid();

        bool validGuid = GetCurrentExperiment(ref g);

        if (_sequenceForm != null)
            MessageBox.Show(Localization.GetString("ErrorOneReadingAtATime"));
        else if (PM.ExperimentsCount == 0)
            MessageBox.Show(Localization.GetString("ErrorMustCreateExperiment"));
        else
        {
            if (validGuid)
                _sequenceForm = new SubForms.SeperateEvents(_currentReading, colorimeterConnected, g);
            else
                _sequenceForm = new SubForms.SeperateEvents(_currentReading, colorimeterConnected);
            _sequenceForm.MdiParent = this;
            _sequenceForm.Show();
            _sequenceForm.FormClosed += sequenceForm_FormClosed;
        }
    }

    /// <summary>
    /// Public entry point for reading forms: adds the sequence under experiment exId, then saves or
    /// marks Dirty through SaveProject.
    /// </summary>
    public void SaveResults(Sequence s, Guid exId)
    {
        PM.AddSequence(exId, s);
        SaveProject();
    }

    #endregion

    #region Main Form - Event Handling

    /// <summary>
    /// Releases the closed reading form and empties the slot, so a null _sequenceForm again means a
    /// new reading may start.
    /// </summary>
    private void sequenceForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        _sequenceForm?.Dispose();

        // Child forms will call SaveResults if they need to before closing

        _sequenceForm = null;
    }

    #endregion

    #region Main Form - Controls

    /// <summary>
    /// Keeps the colourimeter panel as wide as the upper split panel; MainForm_Load applies the
    /// same width once at start-up.
    /// </summary>
    private void splProjects_SplitterMoved(object sender, SplitterEventArgs e)
    {
        cpMain.Width = scMain.Panel1.ClientRectangle.Width;
    }

    #endregion

    #region Main Form - Colorimeter Control Events

    private void myColorimeter_Connected(object sender, CustomControls.ColorimeterConnectionType e)
    {
        colorimeterConnected = true;
    }

    /// <summary>
    /// Clears the flag LaunchTimedForm checks and has the panel show the disconnected state.
    /// </summary>
    private void myColorimeter_Disconnected(object sender, CustomControls.ColorimeterConnectionType e)
    {
        colorimeterConnected = false;
        cpMain.SetDisconnected();
    }

    /// <summary>
    /// Stores the reading in the shared CurrentReading first, then shows that stored value on the
    /// panel.
    /// </summary>
    private void myColorimeter_ReadingReceived(object sender, ColorimeterReading e)
    {
        _currentReading.Reading = e;
        cpMain.SetColourimeterReading(_currentReading.Reading);
    }

    #endregion

    #region File Menu Events

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Closing asks for confirmation in MainForm_FormClosing
        Close();
    }

    #endregion

    #region Get Readings Events

    private void timedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        LaunchTimedForm();
    }

    private void untimedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        LaunchUntimedForm();
    }

    #endregion

    #region Import / Export File Events

    /// <summary>
    /// Offers to save the current project before replacing it; a null import result keeps the
    /// current project, and a successful one puts the imported file's path in the title.
    /// </summary>
    private void importXMLFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (ConfirmCloseProject(Localization.GetString("ErrorSaveBeforeImportingXML") ?? "ErrorSaveBeforeImportingXML")
            == false)
            return;

        dialogOpenFile.Filter = "XML Files (*.xml)|*.xml";
        dialogOpenFile.FileName = "";

        if (dialogOpenFile.ShowDialog() == DialogResult.OK)
        {
            ProjectManager? tmpPm = ProjectManager.ImportXMLFile(dialogOpenFile.FileName, tvProjects);
            if (tmpPm != null)
            {
                PM = tmpPm;
                ChangeTitle(dialogOpenFile.FileName);
            }
        }
    }

    /// <summary>
    /// Exports the current project as XML; no save prompt is needed because the current project
    /// stays loaded.
    /// </summary>
    private void exportXMLFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
        dialogSaveFile.Filter = "XML Files (*.xml)|*.xml";
        dialogSaveFile.FileName = "";

        if (dialogSaveFile.ShowDialog() == DialogResult.OK)
            PM.ExportXMLFile(dialogSaveFile.FileName);
    }

    #endregion

    #region Load / Save / SaveAs Project Events

    /// <summary>
    /// Same flow as import but for .mpr project files; a null result from LoadProject keeps the
    /// current project.
    /// </summary>
    private void loadProjectToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (ConfirmCloseProject(Localization.GetString("ErrorSaveBeforeLoadingNew") ?? "ErrorSaveBeforeLoadingNew")
            == false)
            return;

        // Clicked Open - OK
        dialogOpenFile.Filter = "Jalnerel Project Files (*.mpr)|*.mpr";
        dialogOpenFile.FileName = "";

        if (dialogOpenFile.ShowDialog() == DialogResult.OK)
        {
            ProjectManager? tmpPm = ProjectManager.LoadProject(dialogOpenFile.FileName, tvProjects);
            if (tmpPm != null)
            {
                PM = tmpPm;
                ChangeTitle(dialogOpenFile.FileName);
            }
        }
    }

    /// <summary>
    /// With a known file this saves in place; otherwise it behaves as Save As, and cancelling the
    /// dialog leaves the project without a file.
    /// </summary>
    private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (PM.Saved)
        {
            PM.SaveProject();
            return;
        }

        dialogSaveFile.Filter = "Jalnerel Project (*.mpr)|*.mpr";
        dialogSaveFile.FileName = "";

        if (dialogSaveFile.ShowDialog() != DialogResult.OK)
            return;

        PM.SaveProject(dialogSaveFile.FileName);
        ChangeTitle(dialogSaveFile.FileName);
    }

    /// <summary>
    /// Always asks for a file name, even when the project already has one, and retitles the window
    /// with the chosen path.
    /// </summary>
    private void saveProjectAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        dialogSaveFile.Filter = "Jalnerel Project (*.mpr)|*.mpr";
        dialogSaveFile.FileName = "";

        if (dialogSaveFile.ShowDialog() != DialogResult.OK)
            return;

        PM.SaveProject(dialogSaveFile.FileName);
        ChangeTitle(dialogSaveFile.FileName);
    }

    /// <summary>
    /// Cancelling the name dialog keeps the old project, because the replacement is built only
    /// after OK. The title shows the lowercased new-project text, not the chosen name.
    /// </summary>
    private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (ConfirmCloseProject(Localization.GetString("ErrorSaveBeforeCreatingNew") ?? "ErrorSaveBeforeCreatingNew")
            == false)
            return;

        using (SubForms.Dialogs.RenameNoDescriptionDialog dlgRename = new SubForms.Dialogs.RenameNoDescriptionDialog())
        {
            dlgRename.NewName = Localization.GetString("NewProject") ?? "NewProject";

            if (dlgRename.ShowDialog() != DialogResult.OK)
                return;

            PM = new ProjectManager(tvProjects);
            PM.RenameProject(dlgRename.NewName);
            ChangeTitle((Localization.GetString("NewProject") ?? "NewProject").ToLower());
        }
    }

    #endregion

    #region ToolStrip Events

    private void tsbTimedReading_Click(object sender, EventArgs e)
    {
        LaunchTimedForm();
    }

    private void tsbUnTimedReading_Click(object sender, EventArgs e)
    {
        LaunchUntimedForm();
    }

    #endregion

    #region Experiment Menu Events

    /// <summary>
    /// Adds an experiment from the dialog's name and description, then saves or marks Dirty.
    /// </summary>
    private void newExperimentToolStripMenuItem_Click(object sender, EventArgs e)
    {
        using SubForms.Dialogs.RenameDialog dlgAddExperiment =
            new SubForms.Dialogs.RenameDialog(SubForms.Dialogs.RenameDialog.RenameType.EXPERIMENT, true);

        if (dlgAddExperiment.ShowDialog() != DialogResult.OK)
            return;

        PM.AddExperiment(new Experiment(dlgAddExperiment.NewName, dlgAddExperiment.NewDescription));
        SaveProject();
    }

    private void renameProjectToolStripMenuItem_Click(object sender, EventArgs e)
    {
        using SubForms.Dialogs.RenameNoDescriptionDialog dlgRename = new SubForms.Dialogs.RenameNoDescriptionDialog();

        // The dialog opens with the current project name filled in.
        dlgRename.NewName = PM.P.Name;

        if (dlgRename.ShowDialog() != DialogResult.OK)
            return;

        PM.RenameProject(dlgRename.NewName);

        SaveProject();
    }

    private void newContinuousReadingToolStripMenuItem_Click(object sender, EventArgs e)
    {
        LaunchTimedForm();
    }

    private void newSeperateEventsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        LaunchUntimedForm();
    }

    #endregion

    #region Experiment Context Menu Events

    /// <summary>
    /// Acts only on an experiment node and only after a Yes. A false result from DeleteExperiment
    /// is reported as the experiment not being empty, and nothing is saved then.
    /// </summary>
    private void deleteExperimentToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
            return;

        if (selectedNode.Name[..1] != "E")
            return;

        if (MessageBox.Show(Localization.GetString("ErrorConfirmDeleteExperiment"),
                Localization.GetString("DeleteExperiment"), MessageBoxButtons.YesNo) != DialogResult.Yes)
            return;

        if (!PM.DeleteExperiment(new Guid(selectedNode.Name[2..])))
        {
            MessageBox.Show(Localization.GetString("ErrorCannotDeleteNonEmptyExperiment"));
            return;
        }

        SaveProject();
    }

    private void renameExperimentToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
            return;

        if (selectedNode.Name[..1] != "E")
            return;

        // If null, simply handle so there is not crash
        Experiment? tmpExperiment = PM.GetExperiment(new Guid(selectedNode.Name[2..]));
        if (tmpExperiment == null)
            return;

        using (SubForms.Dialogs.RenameDialog dlgRenameExperiment =
               new SubForms.Dialogs.RenameDialog(SubForms.Dialogs.RenameDialog.RenameType.EXPERIMENT, false))
        {
            dlgRenameExperiment.NewName = tmpExperiment.Name;
            dlgRenameExperiment.NewDescription = tmpExperiment.Description;

            if (dlgRenameExperiment.ShowDialog() != DialogResult.OK)
                return;

            PM.RenameExperiment(tmpExperiment.Id, dlgRenameExperiment.NewName,
                dlgRenameExperiment.NewDescription);

            SaveProject();
        }
    }

    #endregion

    #region Sequence Context Menu Events

    /// <summary>
    /// Deletes the sequence of a selected sequence node after a Yes, then saves or marks Dirty.
    /// </summary>
    private void deleteSequenceToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
            return;

        if (selectedNode.Name[..1] != "S")
            return;

        if (MessageBox.Show(Localization.GetString("ErrorConfirmDeleteSequence"),
                Localization.GetString("DeleteSequence"), MessageBoxButtons.YesNo) != DialogResult.Yes)
            return;

        PM.DeleteSequence(new Guid(selectedNode.Name[2..]));

        SaveProject();
    }

    /// <summary>
    /// Pre-fills the dialog with the sequence's current name and description; a lookup that returns
    /// null ends quietly.
    /// </summary>
    private void renameSequenceToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
            return;

        if (selectedNode.Name[..1] != "S")
            return;

        Sequence? tmpSequence = PM.GetSequence(new Guid(selectedNode.Name[2..]));

        if (tmpSequence == null)
            return;

        using (SubForms.Dialogs.RenameDialog dlgRenameSequence =
               new SubForms.Dialogs.RenameDialog(SubForms.Dialogs.RenameDialog.RenameType.SEQUENCE, false))
        {
            dlgRenameSequence.NewName = tmpSequence.Name;
            dlgRenameSequence.NewDescription = tmpSequence.Description;

            if (dlgRenameSequence.ShowDialog() != DialogResult.OK)
                return;

            PM.RenameSequence(tmpSequence.Id, dlgRenameSequence.NewName,
                dlgRenameSequence.NewDescription);

            SaveProject();
        }
    }

    /// <summary>
    /// Offers every experiment, passing in the one that holds the sequence now, and moves the
    /// sequence to the one chosen.
    /// </summary>
    private void moveSequenceToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TreeNode? selectedNode = tvProjects.SelectedNode;

        if (selectedNode == null)
            return;

        if (selectedNode.Name[..1] != "S")
            return;

        Sequence? tmpSequence = PM.GetSequence(new Guid(selectedNode.Name[2..]));

        if (tmpSequence == null)
            return;

        using (SubForms.Dialogs.SelectExperimentDialog dlgSelectExperiment =
               new SubForms.Dialogs.SelectExperimentDialog(PM.GetExperiments(),
                   PM.GetExperimentForSequence(tmpSequence.Id)))
        {
            if (dlgSelectExperiment.ShowDialog() != DialogResult.OK)
                return;

            PM.MoveSequence(tmpSequence.Id, dlgSelectExperiment.Experiment);

            SaveProject();
        }
    }

    #endregion

    #region Language Setting Evants

    /// <summary>
    /// Each language item stores its culture name through RegistryManager, then Localize reads the
    /// culture back and relabels the form; e.g. choosing Welsh stores "cy-GB", whose two-letter
    /// code "cy" ticks the Welsh item.
    /// </summary>
    private void englishToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("en-GB");
        Localize();
    }

    private void netherlandsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("nl-NL");
        Localize();
    }

    private void frenchToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("fr-FR");
        Localize();
    }

    private void germanToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("de-DE");
        Localize();
    }

    private void italianToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("it-IT");
        Localize();
    }

    private void spanishToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("es-ES");
        Localize();
    }

    private void irishToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("ga-IE");
        Localize();
    }

    private void welshToolStripMenuItem_Click(object sender, EventArgs e)
    {
        RegistryManager.SetCulture("cy-GB");
        Localize();
    }





    #endregion

    #region Treeview Events

    /// <summary>
    /// Right-click only: the node under the mouse is selected first, so the context menu handlers,
    /// which read SelectedNode, act on the clicked node. The menu is then chosen by type letter;
    /// another letter leaves the previously attached menu, and any exception is swallowed.
    /// </summary>
    private void tvProjects_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (e.Button != MouseButtons.Right) return;

        // Select Item under mouse
        tvProjects.SelectedNode = e.Node;

        try
        {
            TreeNode? selectedNode = tvProjects.SelectedNode;
            if (selectedNode == null) return;

            switch (selectedNode.Name[..1])
            {
                case "P":
                    tvProjects.ContextMenuStrip = cmsProject;
                    break;
                case "E":
                    tvProjects.ContextMenuStrip = cmsExperiment;
                    break;
                case "S":
                    tvProjects.ContextMenuStrip = cmsSequence;
                    break;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Opens a double-clicked sequence in a new ShowSequence MDI child; these windows are not kept
    /// in _sequenceForm, so several can be open beside a reading form.
    /// </summary>
    private void tvProjects_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (e.Node == null)
            return;

        if (e.Node.Name[..1] != "S")
            return;

        Sequence? tmpSequence = PM.GetSequence(new Guid(e.Node.Name[2..]));

        if (tmpSequence == null)
            return;

        SubForms.ShowSequence showSequence = new SubForms.ShowSequence();
        showSequence.MdiParent = this;
        showSequence.DisplaySequence = tmpSequence;
        showSequence.Show();
    }

    #endregion

    #region ILocalizedForm Members

    /// <summary>
    /// Called at load and after each language change. Clears every language tick, then ticks the
    /// one matching the stored culture's two-letter code; any code not listed, en included, ticks
    /// English. Then relabels menus and buttons, refreshes the disconnected message and passes the
    /// call on to the colorimeter control.
    /// </summary>
    public void Localize()
    {
        englishToolStripMenuItem.Checked = false;
        netherlandsToolStripMenuItem.Checked = false;
        frenchToolStripMenuItem.Checked = false;
        germanToolStripMenuItem.Checked = false;
        italianToolStripMenuItem.Checked = false;
        spanishToolStripMenuItem.Checked = false;
        irishToolStripMenuItem.Checked = false;
        welshToolStripMenuItem.Checked = false;

        switch(RegistryManager.GetCulture().TwoLetterISOLanguageName.ToLower())
        {
            case "nl":
                netherlandsToolStripMenuItem.Checked = true;
                break;
            case "fr":
                frenchToolStripMenuItem.Checked = true;
                break;
            case "de":
                germanToolStripMenuItem.Checked = true;
                break;
            case "it":
                italianToolStripMenuItem.Checked = true;
                break;
            case "es":
                spanishToolStripMenuItem.Checked = true;
                break;
            case "ga":
                irishToolStripMenuItem.Checked = true;
                break;
            case "cy":
                welshToolStripMenuItem.Checked = true;
                break;
            default:
                englishToolStripMenuItem.Checked = true;
                break;
        }

        tsbTimedReading.Text = Localization.GetString("ContinuousReadings");
        tsbUnTimedReading.Text = Localization.GetString("SeperateEvents");

        fileToolStripMenuItem.Text = Localization.GetString("File");
            exitToolStripMenuItem.Text = Localization.GetString("Exit");

        readingsToolStripMenuItem.Text = Localization.GetString("TakeReadings");
            timedToolStripMenuItem.Text = Localization.GetString("ContinuousReadings");
                untimedToolStripMenuItem.Text = Localization.GetString("SeperateEvents");

        deleteExperimentToolStripMenuItem.Text = Localization.GetString("DeleteExperiment");
        deleteSequenceToolStripMenuItem.Text = Localization.GetString("DeleteSequence");
        renameExperimentToolStripMenuItem.Text = Localization.GetString("RenameExperiment");
        renameSequenceToolStripMenuItem.Text = Localization.GetString("RenameSequence");

        newContinuousReadingToolStripMenuItem.Text = Localization.GetString("NewContinuousReadings");
        newSeperateEventsToolStripMenuItem.Text = Localization.GetString("NewSeperateEvents");

        moveSequenceToolStripMenuItem.Text = Localization.GetString("MoveSequence");

        renameProjectToolStripMenuItem.Text = Localization.GetString("RenameProject");
        loadProjectToolStripMenuItem.Text = Localization.GetString("LoadProject");
        importXMLFileToolStripMenuItem.Text = Localization.GetString("ImportXML");
        exportXMLFileToolStripMenuItem.Text = Localization.GetString("ExportXML");
        newExperimentToolStripMenuItem.Text = Localization.GetString("NewExperiment");
        saveProjectToolStripMenuItem.Text = Localization.GetString("SaveProject");
        saveProjectAsToolStripMenuItem.Text = Localization.GetString("SaveProjectAs");
        newProjectToolStripMenuItem.Text = Localization.GetString("NewProject");

        changeLanguageToolStripMenuItem.Text = Localization.GetString("ChangeLanguage");
                    englishToolStripMenuItem.Text = Localization.GetString("English");
                    netherlandsToolStripMenuItem.Text = Localization.GetString("Nederlands");
                    frenchToolStripMenuItem.Text = Localization.GetString("French");
                    germanToolStripMenuItem.Text = Localization.GetString("German");
                    italianToolStripMenuItem.Text = Localization.GetString("Italian");
                    spanishToolStripMenuItem.Text = Localization.GetString("Spanish");
                    irishToolStripMenuItem.Text = Localization.GetString("Irish");
                    welshToolStripMenuItem.Text = Localization.GetString("Welsh");

        // Uses the key itself when the lookup returns null.
        DISCONNECTED_TEXT = Localization.GetString("ColorimeterDisconnected") ?? "ColorimeterDisconnected";
        myColorimeter.Localize();
    }

    #endregion
}
