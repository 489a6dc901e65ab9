namespace Jalnerel.Colorimeter;

partial class MainForm
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        ssMain = new System.Windows.Forms.StatusStrip();
        menuMain = new System.Windows.Forms.MenuStrip();
        fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        loadProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        importXMLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        exportXMLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        readingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        timedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        untimedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        changeLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        netherlandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        irishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        welshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        tsMain = new System.Windows.Forms.ToolStrip();
        tsbTimedReading = new System.Windows.Forms.ToolStripButton();
        tsbUnTimedReading = new System.Windows.Forms.ToolStripButton();
        tvProjects = new System.Windows.Forms.TreeView();
        ilIcons = new System.Windows.Forms.ImageList(components);
        scMain = new System.Windows.Forms.SplitContainer();
        cpMain = new CustomControls.ColourimeterPanel();
        splProjects = new System.Windows.Forms.Splitter();
        cmsProject = new System.Windows.Forms.ContextMenuStrip(components);
        newExperimentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        renameProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        cmsExperiment = new System.Windows.Forms.ContextMenuStrip(components);
        deleteExperimentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        renameExperimentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        newContinuousReadingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        newSeperateEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        cmsSequence = new System.Windows.Forms.ContextMenuStrip(components);
        deleteSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        renameSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        moveSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        dialogOpenFile = new System.Windows.Forms.OpenFileDialog();
        dialogFolder = new System.Windows.Forms.FolderBrowserDialog();
        dialogSaveFile = new System.Windows.Forms.SaveFileDialog();
        myColorimeter = new CustomControls.Colorimeter();
        panel1 = new System.Windows.Forms.Panel();
        menuMain.SuspendLayout();
        tsMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)scMain).BeginInit();
        scMain.Panel1.SuspendLayout();
        scMain.Panel2.SuspendLayout();
        scMain.SuspendLayout();
        cmsProject.SuspendLayout();
        cmsExperiment.SuspendLayout();
        cmsSequence.SuspendLayout();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // ssMain
        // 
        ssMain.Location = new System.Drawing.Point(0, 702);
        ssMain.Name = "ssMain";
        ssMain.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
        ssMain.Size = new System.Drawing.Size(1227, 22);
        ssMain.TabIndex = 3;
        ssMain.Text = "statusStrip1";
        // 
        // menuMain
        // 
        menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, readingsToolStripMenuItem, changeLanguageToolStripMenuItem });
        menuMain.Location = new System.Drawing.Point(0, 0);
        menuMain.Name = "menuMain";
        menuMain.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
        menuMain.Size = new System.Drawing.Size(1227, 24);
        menuMain.TabIndex = 4;
        menuMain.Text = "menuStrip1";
        // 
        // fileToolStripMenuItem
        // 
        fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newProjectToolStripMenuItem, toolStripSeparator4, loadProjectToolStripMenuItem, saveProjectToolStripMenuItem, saveProjectAsToolStripMenuItem, toolStripSeparator2, importXMLFileToolStripMenuItem, exportXMLFileToolStripMenuItem, toolStripSeparator3, exitToolStripMenuItem });
        fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
        fileToolStripMenuItem.Text = "File";
        // 
        // newProjectToolStripMenuItem
        // 
        newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
        newProjectToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        newProjectToolStripMenuItem.Text = "NewProject";
        newProjectToolStripMenuItem.Click += newProjectToolStripMenuItem_Click;
        // 
        // toolStripSeparator4
        // 
        toolStripSeparator4.Name = "toolStripSeparator4";
        toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
        // 
        // loadProjectToolStripMenuItem
        // 
        loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
        loadProjectToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        loadProjectToolStripMenuItem.Text = "LoadProject";
        loadProjectToolStripMenuItem.Click += loadProjectToolStripMenuItem_Click;
        // 
        // saveProjectToolStripMenuItem
        // 
        saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
        saveProjectToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        saveProjectToolStripMenuItem.Text = "SaveProject";
        saveProjectToolStripMenuItem.Click += saveProjectToolStripMenuItem_Click;
        // 
        // saveProjectAsToolStripMenuItem
        // 
        saveProjectAsToolStripMenuItem.Name = "saveProjectAsToolStripMenuItem";
        saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        saveProjectAsToolStripMenuItem.Text = "SaveProjectAs";
        saveProjectAsToolStripMenuItem.Click += saveProjectAsToolStripMenuItem_Click;
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
        // 
        // importXMLFileToolStripMenuItem
        // 
        importXMLFileToolStripMenuItem.Name = "importXMLFileToolStripMenuItem";
        importXMLFileToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        importXMLFileToolStripMenuItem.Text = "ImportXML";
        importXMLFileToolStripMenuItem.Click += importXMLFileToolStripMenuItem_Click;
        // 
        // exportXMLFileToolStripMenuItem
        // 
        exportXMLFileToolStripMenuItem.Name = "exportXMLFileToolStripMenuItem";
        exportXMLFileToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        exportXMLFileToolStripMenuItem.Text = "ExportXML";
        exportXMLFileToolStripMenuItem.Click += exportXMLFileToolStripMenuItem_Click;
        // 
        // toolStripSeparator3
        // 
        toolStripSeparator3.Name = "toolStripSeparator3";
        toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
        // 
        // exitToolStripMenuItem
        // 
        exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        exitToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        exitToolStripMenuItem.Text = "Exit";
        exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
        // 
        // readingsToolStripMenuItem
        // 
        readingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { timedToolStripMenuItem, untimedToolStripMenuItem });
        readingsToolStripMenuItem.Name = "readingsToolStripMenuItem";
        readingsToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
        readingsToolStripMenuItem.Text = "TakeReadings";
        // 
        // timedToolStripMenuItem
        // 
        timedToolStripMenuItem.Name = "timedToolStripMenuItem";
        timedToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
        timedToolStripMenuItem.Text = "TimedResults";
        timedToolStripMenuItem.Click += timedToolStripMenuItem_Click;
        // 
        // untimedToolStripMenuItem
        // 
        untimedToolStripMenuItem.Name = "untimedToolStripMenuItem";
        untimedToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
        untimedToolStripMenuItem.Text = "UntimedResults";
        untimedToolStripMenuItem.Click += untimedToolStripMenuItem_Click;
        // 
        // changeLanguageToolStripMenuItem
        // 
        changeLanguageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { englishToolStripMenuItem, netherlandsToolStripMenuItem, frenchToolStripMenuItem, germanToolStripMenuItem, italianToolStripMenuItem, spanishToolStripMenuItem, irishToolStripMenuItem, welshToolStripMenuItem });
        changeLanguageToolStripMenuItem.Name = "changeLanguageToolStripMenuItem";
        changeLanguageToolStripMenuItem.Size = new System.Drawing.Size(112, 20);
        changeLanguageToolStripMenuItem.Text = "ChangeLanguage";
        // 
        // englishToolStripMenuItem
        // 
        englishToolStripMenuItem.Name = "englishToolStripMenuItem";
        englishToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        englishToolStripMenuItem.Text = "English";
        englishToolStripMenuItem.Click += englishToolStripMenuItem_Click;
        // 
        // netherlandsToolStripMenuItem
        // 
        netherlandsToolStripMenuItem.Name = "netherlandsToolStripMenuItem";
        netherlandsToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        netherlandsToolStripMenuItem.Text = "Netherlands";
        netherlandsToolStripMenuItem.Click += netherlandsToolStripMenuItem_Click;
        // 
        // frenchToolStripMenuItem
        // 
        frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
        frenchToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        frenchToolStripMenuItem.Text = "French";
        frenchToolStripMenuItem.Click += frenchToolStripMenuItem_Click;
        // 
        // germanToolStripMenuItem
        // 
        germanToolStripMenuItem.Name = "germanToolStripMenuItem";
        germanToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        germanToolStripMenuItem.Text = "German";
        germanToolStripMenuItem.Click += germanToolStripMenuItem_Click;
        // 
        // italianToolStripMenuItem
        // 
        italianToolStripMenuItem.Name = "italianToolStripMenuItem";
        italianToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        italianToolStripMenuItem.Text = "Italian";
        italianToolStripMenuItem.Click += italianToolStripMenuItem_Click;
        // 
        // spanishToolStripMenuItem
        // 
        spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
        spanishToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        spanishToolStripMenuItem.Text = "Spanish";
        spanishToolStripMenuItem.Click += spanishToolStripMenuItem_Click;
        // 
        // irishToolStripMenuItem
        // 
        irishToolStripMenuItem.Name = "irishToolStripMenuItem";
        irishToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        irishToolStripMenuItem.Text = "Irish";
        irishToolStripMenuItem.Click += irishToolStripMenuItem_Click;
        // 
        // welshToolStripMenuItem
        // 
        welshToolStripMenuItem.Name = "welshToolStripMenuItem";
        welshToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        welshToolStripMenuItem.Text = "Welsh";
        welshToolStripMenuItem.Click += welshToolStripMenuItem_Click;
        // 
        // tsMain
        // 
        tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbTimedReading, tsbUnTimedReading });
        tsMain.Location = new System.Drawing.Point(0, 24);
        tsMain.Name = "tsMain";
        tsMain.Size = new System.Drawing.Size(1227, 25);
        tsMain.TabIndex = 5;
        tsMain.Text = "toolStrip1";
        // 
        // tsbTimedReading
        // 
        tsbTimedReading.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbTimedReading.Image = (System.Drawing.Image)resources.GetObject("tsbTimedReading.Image");
        tsbTimedReading.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbTimedReading.Name = "tsbTimedReading";
        tsbTimedReading.Size = new System.Drawing.Size(23, 22);
        tsbTimedReading.Text = "TimedResults";
        tsbTimedReading.Click += tsbTimedReading_Click;
        // 
        // tsbUnTimedReading
        // 
        tsbUnTimedReading.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbUnTimedReading.Image = (System.Drawing.Image)resources.GetObject("tsbUnTimedReading.Image");
        tsbUnTimedReading.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbUnTimedReading.Name = "tsbUnTimedReading";
        tsbUnTimedReading.Size = new System.Drawing.Size(23, 22);
        tsbUnTimedReading.Text = "UntimedResults";
        tsbUnTimedReading.Click += tsbUnTimedReading_Click;
        // 
        // tvProjects
        // 
        tvProjects.Dock = System.Windows.Forms.DockStyle.Fill;
        tvProjects.Location = new System.Drawing.Point(0, 0);
        tvProjects.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tvProjects.Name = "tvProjects";
        tvProjects.Size = new System.Drawing.Size(230, 593);
        tvProjects.TabIndex = 6;
        tvProjects.NodeMouseClick += tvProjects_NodeMouseClick;
        tvProjects.NodeMouseDoubleClick += tvProjects_NodeMouseDoubleClick;
        // 
        // ilIcons
        // 
        ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        ilIcons.ImageSize = new System.Drawing.Size(16, 16);
        ilIcons.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // scMain
        // 
        scMain.Dock = System.Windows.Forms.DockStyle.Left;
        scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        scMain.IsSplitterFixed = true;
        scMain.Location = new System.Drawing.Point(0, 49);
        scMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        scMain.Name = "scMain";
        scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // scMain.Panel1
        // 
        scMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
        scMain.Panel1.Controls.Add(cpMain);
        // 
        // scMain.Panel2
        // 
        scMain.Panel2.Controls.Add(tvProjects);
        scMain.Size = new System.Drawing.Size(230, 653);
        scMain.SplitterDistance = 59;
        scMain.SplitterWidth = 1;
        scMain.TabIndex = 9;
        // 
        // cpMain
        // 
        cpMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        cpMain.Location = new System.Drawing.Point(0, 0);
        cpMain.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        cpMain.Name = "cpMain";
        cpMain.Size = new System.Drawing.Size(225, 59);
        cpMain.TabIndex = 0;
        // 
        // splProjects
        // 
        splProjects.Location = new System.Drawing.Point(230, 49);
        splProjects.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        splProjects.MinSize = 103;
        splProjects.Name = "splProjects";
        splProjects.Size = new System.Drawing.Size(4, 653);
        splProjects.TabIndex = 11;
        splProjects.TabStop = false;
        splProjects.SplitterMoved += splProjects_SplitterMoved;
        // 
        // cmsProject
        // 
        cmsProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { newExperimentToolStripMenuItem, renameProjectToolStripMenuItem });
        cmsProject.Name = "cmsProject";
        cmsProject.ShowImageMargin = false;
        cmsProject.Size = new System.Drawing.Size(133, 48);
        // 
        // newExperimentToolStripMenuItem
        // 
        newExperimentToolStripMenuItem.Name = "newExperimentToolStripMenuItem";
        newExperimentToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
        newExperimentToolStripMenuItem.Text = "NewExperiment";
        newExperimentToolStripMenuItem.Click += newExperimentToolStripMenuItem_Click;
        // 
        // renameProjectToolStripMenuItem
        // 
        renameProjectToolStripMenuItem.Name = "renameProjectToolStripMenuItem";
        renameProjectToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
        renameProjectToolStripMenuItem.Text = "RenameProject";
        renameProjectToolStripMenuItem.Click += renameProjectToolStripMenuItem_Click;
        // 
        // cmsExperiment
        // 
        cmsExperiment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteExperimentToolStripMenuItem, renameExperimentToolStripMenuItem, toolStripSeparator1, newContinuousReadingToolStripMenuItem, newSeperateEventsToolStripMenuItem });
        cmsExperiment.Name = "cmsExperiment";
        cmsExperiment.ShowImageMargin = false;
        cmsExperiment.Size = new System.Drawing.Size(152, 98);
        // 
        // deleteExperimentToolStripMenuItem
        // 
        deleteExperimentToolStripMenuItem.Name = "deleteExperimentToolStripMenuItem";
        deleteExperimentToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        deleteExperimentToolStripMenuItem.Text = "DeleteExperiment";
        deleteExperimentToolStripMenuItem.Click += deleteExperimentToolStripMenuItem_Click;
        // 
        // renameExperimentToolStripMenuItem
        // 
        renameExperimentToolStripMenuItem.Name = "renameExperimentToolStripMenuItem";
        renameExperimentToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        renameExperimentToolStripMenuItem.Text = "RenameExperiment";
        renameExperimentToolStripMenuItem.Click += renameExperimentToolStripMenuItem_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new System.Drawing.Size(148, 6);
        // 
        // newContinuousReadingToolStripMenuItem
        // 
        newContinuousReadingToolStripMenuItem.Name = "newContinuousReadingToolStripMenuItem";
        newContinuousReadingToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        newContinuousReadingToolStripMenuItem.Text = "TimedResults";
        newContinuousReadingToolStripMenuItem.Click += newContinuousReadingToolStripMenuItem_Click;
        // 
        // newSeperateEventsToolStripMenuItem
        // 
        newSeperateEventsToolStripMenuItem.Name = "newSeperateEventsToolStripMenuItem";
        newSeperateEventsToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
        newSeperateEventsToolStripMenuItem.Text = "UntimedResults";
        newSeperateEventsToolStripMenuItem.Click += newSeperateEventsToolStripMenuItem_Click;
        // 
        // cmsSequence
        // 
        cmsSequence.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteSequenceToolStripMenuItem, renameSequenceToolStripMenuItem, moveSequenceToolStripMenuItem });
        cmsSequence.Name = "cmsSequence";
        cmsSequence.ShowImageMargin = false;
        cmsSequence.Size = new System.Drawing.Size(147, 70);
        // 
        // deleteSequenceToolStripMenuItem
        // 
        deleteSequenceToolStripMenuItem.Name = "deleteSequenceToolStripMenuItem";
        deleteSequenceToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        deleteSequenceToolStripMenuItem.Text = "Delete Sequence";
        deleteSequenceToolStripMenuItem.Click += deleteSequenceToolStripMenuItem_Click;
        // 
        // renameSequenceToolStripMenuItem
        // 
        renameSequenceToolStripMenuItem.Name = "renameSequenceToolStripMenuItem";
        renameSequenceToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        renameSequenceToolStripMenuItem.Text = "Rename Sequence";
        renameSequenceToolStripMenuItem.Click += renameSequenceToolStripMenuItem_Click;
        // 
        // moveSequenceToolStripMenuItem
        // 
        moveSequenceToolStripMenuItem.Name = "moveSequenceToolStripMenuItem";
        moveSequenceToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        moveSequenceToolStripMenuItem.Text = "Move Sequence";
        moveSequenceToolStripMenuItem.Click += moveSequenceToolStripMenuItem_Click;
        // 
        // dialogOpenFile
        // 
        dialogOpenFile.FileName = "openFileDialog1";
        // 
        // myColorimeter
        // 
        myColorimeter.Dock = System.Windows.Forms.DockStyle.Fill;
        myColorimeter.Location = new System.Drawing.Point(0, 0);
        myColorimeter.Name = "myColorimeter";
        myColorimeter.Size = new System.Drawing.Size(993, 93);
        myColorimeter.TabIndex = 13;
        myColorimeter.ReadingReceived += myColorimeter_ReadingReceived;
        myColorimeter.Connected += myColorimeter_Connected;
        myColorimeter.Disconnected += myColorimeter_Disconnected;
        // 
        // panel1
        // 
        panel1.Controls.Add(myColorimeter);
        panel1.Dock = System.Windows.Forms.DockStyle.Top;
        panel1.Location = new System.Drawing.Point(234, 49);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(993, 93);
        panel1.TabIndex = 15;
        // 
        // MainForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1227, 724);
        Controls.Add(panel1);
        Controls.Add(splProjects);
        Controls.Add(scMain);
        Controls.Add(tsMain);
        Controls.Add(ssMain);
        Controls.Add(menuMain);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        IsMdiContainer = true;
        MainMenuStrip = menuMain;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        Name = "MainForm";
        Text = "Jalnerel Colourimeter (new project)";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
        FormClosing += MainForm_FormClosing;
        Load += MainForm_Load;
        menuMain.ResumeLayout(false);
        menuMain.PerformLayout();
        tsMain.ResumeLayout(false);
        tsMain.PerformLayout();
        scMain.Panel1.ResumeLayout(false);
        scMain.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)scMain).EndInit();
        scMain.ResumeLayout(false);
        cmsProject.ResumeLayout(false);
        cmsExperiment.ResumeLayout(false);
        cmsSequence.ResumeLayout(false);
        panel1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip ssMain;
    private System.Windows.Forms.MenuStrip menuMain;
    private System.Windows.Forms.ToolStrip tsMain;
    private System.Windows.Forms.TreeView tvProjects;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ImageList ilIcons;
    private System.Windows.Forms.ToolStripButton tsbTimedReading;
    private System.Windows.Forms.ToolStripButton tsbUnTimedReading;
    private System.Windows.Forms.ToolStripMenuItem readingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem timedToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem untimedToolStripMenuItem;
    private System.Windows.Forms.SplitContainer scMain;
    private System.Windows.Forms.Splitter splProjects;
    private CustomControls.ColourimeterPanel cpMain;
    private System.Windows.Forms.ContextMenuStrip cmsProject;
    private System.Windows.Forms.ToolStripMenuItem newExperimentToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip cmsExperiment;
    private System.Windows.Forms.ToolStripMenuItem deleteExperimentToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip cmsSequence;
    private System.Windows.Forms.ToolStripMenuItem deleteSequenceToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem renameExperimentToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem renameSequenceToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem newContinuousReadingToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newSeperateEventsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveSequenceToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem renameProjectToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem loadProjectToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem importXMLFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exportXMLFileToolStripMenuItem;
    private System.Windows.Forms.OpenFileDialog dialogOpenFile;
    private System.Windows.Forms.FolderBrowserDialog dialogFolder;
    private System.Windows.Forms.SaveFileDialog dialogSaveFile;
    private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveProjectAsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem changeLanguageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem netherlandsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem frenchToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem italianToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem irishToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem welshToolStripMenuItem;
    private CustomControls.Colorimeter myColorimeter;
    private System.Windows.Forms.Panel panel1;
}
