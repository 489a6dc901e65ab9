namespace Jalnerel.Colorimeter;

using Components;
using Components.ColorimeterSupport;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

public static class Program
{
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // Only the first argument is used; an empty string means no file was named.
        var initialFile = args.Length > 0 ? args[0] : string.Empty;

        // To customize application configuration such as set high DPI settings or default font,
        // see https://aka.ms/applicationconfiguration.
        ApplicationConfiguration.Initialize();

        ServiceProvider = CreateHostBuilder(initialFile).Build().Services;

        // The form is resolved only after the container is built, and Application.Run's message
        // loop ends when this form closes, so its lifetime decides when the program exits.
        Application.Run(ServiceProvider.GetRequiredService<MainForm>());
    }

    public static IServiceProvider ServiceProvider { get; private set; }

    private static IHostBuilder CreateHostBuilder(string initialFile) =>
        Host.CreateDefaultBuilder()
            .ConfigureServices(
                (context, services) =>
                {
                    // A singleton, so every consumer shares one current reading.
                    services.AddSingleton<CurrentReading>();

                    services.AddSingleton<ProgramArguments>(_ => new ProgramArguments(initialFile));
                    
                    services.AddTransient<MainForm>();
                }
            );
}
