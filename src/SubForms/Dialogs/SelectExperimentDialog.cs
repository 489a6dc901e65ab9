// Ignore Spelling: Colorimeter

using System.ComponentModel;
using Jalnerel.Colorimeter.Components.Project;
using Jalnerel.Colorimeter.Components.Localization;

namespace Jalnerel.Colorimeter.SubForms.Dialogs;

public partial class SelectExperimentDialog : Form, ILocalizedForm
{
    /// <summary>
    /// Hidden keeps the designer from writing this runtime-only value into generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Guid Experiment
    {
        // Guid.Empty stands for no selection, for example with the parameterless constructor,
        // where no list is bound.
        get => ddExperiments.SelectedValue is Guid g ? g : Guid.Empty;
        set => ddExperiments.SelectedValue = value;
    }

    public SelectExperimentDialog(List<Experiment> experiments, Guid currentExperiment)
    {
        InitializeComponent();
        // The list is bound and Id and Name are mapped before SelectedValue is set, so the current
        // experiment is matched by its Id.
        ddExperiments.DataSource = experiments;
        ddExperiments.ValueMember = "Id";
        ddExperiments.DisplayMember = "Name";
        ddExperiments.SelectedValue = currentExperiment;
    }

    public SelectExperimentDialog()
    {
        InitializeComponent();
    }

    private void SelectExperimentDialog_Load(object sender, EventArgs e)
    {
        // Texts are localized on Load, before first display; the OK button takes the "Save"
        // string.
        Localize();
    }

    private void CmdSave_Click(object sender, EventArgs e)
    {
        // Setting DialogResult closes a modally shown dialog; the caller reads Experiment after
        // OK.
        DialogResult = DialogResult.OK;
    }

    private void CmdCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    public void Localize()
    {
        cmdCancel.Text = Localization.GetString("Cancel");
        cmdSave.Text = Localization.GetString("Save");
        Text = Localization.GetString("SelectExperiment");
    }
}
