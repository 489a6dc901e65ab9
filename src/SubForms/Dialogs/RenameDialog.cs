/*
 * Collects a name and description for an experiment or sequence; callers read NewName and
 * NewDescription after ShowDialog returns OK. The OK and Cancel buttons only set DialogResult,
 * which closes the modal dialog. The title key is built from whether the item is new and from its
 * kind.
 */
using System.ComponentModel;
using Jalnerel.Colorimeter.Components.Localization;

namespace Jalnerel.Colorimeter.SubForms.Dialogs;

/// <summary>
/// Asks for the name and description of a new or renamed experiment or sequence.
/// </summary>
public partial class RenameDialog : Form, ILocalizedForm
{
    public enum RenameType
    {
        EXPERIMENT,
        SEQUENCE
    }

    private readonly RenameType renameType;
    private readonly bool isNew;

    /// <summary>
    /// Hidden from designer serialization, so the designer does not write the text box contents
    /// into generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string NewName
    {
        get => txtName.Text;
        set => txtName.Text = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string NewDescription
    {
        get => txtDescription.Text;
        set => txtDescription.Text = value;
    }

    public RenameDialog(RenameType renameType, bool isNew)
    {
        InitializeComponent();
        this.renameType = renameType;
        this.isNew = isNew;
    }

    private void RenameDialog_Load(object sender, EventArgs e)
    {
        Localize();
    }

    private void CmdSave_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    private void CmdCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    public void Localize()
    {
        cmdCancel.Text = Localization.GetString("Cancel");
        cmdSave.Text = Localization.GetString("OK");
        labName.Text = Localization.GetString("Name");
        labDescription.Text = Localization.GetString("Description");
        // The key joins two parts: a new sequence gives "NewSequence" and renaming an experiment
        // gives "RenameExperiment".
        Text = Localization.GetString((isNew ? "New" : "Rename") + (renameType == RenameType.EXPERIMENT ? "Experiment" : "Sequence"));
    }
}
