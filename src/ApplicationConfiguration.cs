namespace Jalnerel.Colorimeter;

/// <summary>
/// The start-up settings that the SDK generates only for .NET 6 and later on Windows.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
