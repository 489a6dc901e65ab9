using Microsoft.Win32;
using Jalnerel.Colorimeter.Components;

namespace Jalnerel.Colorimeter.Tests;

/// <summary>
/// Keeps the user's last project and language from before the tests, runs the tests in English,
/// and puts both back after the last test, so that a test run does not change how the program
/// starts.
/// </summary>
public sealed class UserSettings : IDisposable
{
    private const string Key = @"Software\Jalnerel Ltd\Jalnerel Colorimeter";
    private static readonly string[] Names = { "LastProject", "Culture" };
    private readonly object?[] kept;

    public UserSettings()
    {
        using (RegistryKey? rk = Registry.CurrentUser.OpenSubKey(Key))
            kept = Names.Select(name => rk?.GetValue(name)).ToArray();
        RegistryManager.SetCulture("en-GB");
    }

    public void Dispose()
    {
        using RegistryKey rk = Registry.CurrentUser.CreateSubKey(Key);
        for (int i = 0; i < Names.Length; i++)
        {
            if (kept[i] == null)
                rk.DeleteValue(Names[i], false);
            else
                rk.SetValue(Names[i], kept[i]!);
        }
    }
}

[CollectionDefinition(nameof(UserSettings))]
public class UserSettingsCollection : ICollectionFixture<UserSettings>
{
}
