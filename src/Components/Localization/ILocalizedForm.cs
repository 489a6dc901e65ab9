namespace Jalnerel.Colorimeter.Components.Localization;

/// <summary>
/// Used for forms which can be localized.
/// </summary>
public interface ILocalizedForm
{
    /// <summary>
    /// Applies current-culture text to the form's controls; call again when the language changes.
    /// </summary>
    void Localize();
}
