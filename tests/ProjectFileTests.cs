/*
 * Round-trips a project through ProjectManager's save and load, and through XML export and import,
 * checking that sequences, readings and experiments come back and that a truncated XML file gives
 * null.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Project;

namespace Jalnerel.Colorimeter.Tests;

/// <summary>
/// Being in the UserSettings collection runs these tests one at a time, in English, and puts the
/// registry's LastProject and Culture values back after the last test.
/// </summary>
[Collection(nameof(UserSettings))]
public class ProjectFileTests
{
    [Fact]
    public void SavedProjectLoadsBackWithItsReadings()
    {
        var tree = new TreeView();
        var pm = new ProjectManager(tree);
        var sequence = new Sequence("pH run", "first", SequenceType.UNTIMED, ReadingType.NUMERIC, "pH");
        sequence.Readings.Add(new Reading("4", 44.7f, "acid", ReadingType.NUMERIC, ColorimeterColor.Green));
        // A new manager starts with one experiment, so the sequence goes into that first one by
        // its Id.
        pm.AddSequence(pm.GetExperiments()![0].Id, sequence);
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mpr");

        pm.SaveProject(path);
        ProjectManager loaded = ProjectManager.LoadProject(path, tree)!;

        Sequence back = loaded.GetExperiments()![0].Sequences.Single();
        Assert.Equal("pH run", back.Name);
        Assert.Equal(44.7f, back.Readings.Single().Transmittance);
        Assert.Equal(ColorimeterColor.Green, back.Readings.Single().Color);
    }

    [Fact]
    public void ExportedXmlImportsBackAndABrokenFileIsRefused()
    {
        var tree = new TreeView();
        var pm = new ProjectManager(tree);
        pm.AddExperiment(new Experiment("Dyes", "food colouring"));
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        Assert.True(pm.ExportXMLFile(path));
        ProjectManager imported = ProjectManager.ImportXMLFile(path, tree)!;

        // The experiment a new manager starts with comes back first, ahead of the added one.
        Assert.Equal(new[] { "An Experiment", "Dyes" }, imported.GetExperiments()!.Select(e => e.Name));
        Assert.True(imported.Dirty);
        // Unclosed elements make this invalid XML, so import returns null instead of throwing.
        File.WriteAllText(path, "<Project><Experiments>");
        Assert.Null(ProjectManager.ImportXMLFile(path, tree));
    }
}
