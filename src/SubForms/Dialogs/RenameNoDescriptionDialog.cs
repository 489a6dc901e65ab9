/*
 * Collects a single name, read from NewName once ShowDialog returns OK; the buttons only set
 * DialogResult, and the title is always the RenameProject string.
 */
using System.ComponentModel;
using Jalnerel.Colorimeter.Components.Localization;

namespace Jalnerel.Colorimeter.SubForms.Dialogs;

/// <summary>
/// Asks for the name of a new or renamed project.
/// </summary>
public partial class RenameNoDescriptionDialog : Form, ILocalizedForm
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string NewName
    {
        get => txtName.Text;
        set => txtName.Text = value;
    }

    public RenameNoDescriptionDialog()
    {
        InitializeComponent();
    }

    private void RenameNoDescriptionDialog_Load(object sender, EventArgs e)
    {
        Localize();
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it, and AcceptButton and CancelButton let Enter
    /// and Escape do the same.
    /// </summary>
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
        Text = Localization.GetString("RenameProject");
    }
}
