/*
 * Exercises the data layer against a real SQLite file. Start repeats the startup steps and returns
 * a fresh service, so calling it again shows what was kept in the file. The first test checks that
 * the sample project is made only once and that an import under the same name gets its own
 * collections and areas. The second test saves goals and an area status, restarts, and checks the
 * scores for each collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using The_Wheel_Of_Life;
using The_Wheel_Of_Life.DataClasses;
using The_Wheel_Of_Life.ServiceClasses;
using Xunit;

// the data jobs, run as App.Application_Startup, MainWindow and the goal controls run them,
// each test on a data folder of its own
public class WheelDataTests : IDisposable
{
    private readonly string DataHome = Path.Combine(Path.GetTempPath(), "wol-tests-" + Guid.NewGuid());

    public WheelDataTests()
    {
        Directory.CreateDirectory(DataHome);
        // The data file then lands under DataHome, as the first test asserts.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome); // the application-data folder on Linux
    }

    public void Dispose()
    {
        Directory.Delete(DataHome, true);
    }

    private static WheelOfLifeService Start()
    {
        // A new App on each start also gives a new, unopened SQLiteDatabase.
        Application.Current = new App();
        WheelOfLifeService wheel = new WheelOfLifeService { DataStore = new WheelService() };
        wheel.DataStore.InitializeFile();
        wheel.Projects = wheel.DataStore.LoadProjects();
        wheel.ProjectId = wheel.Projects[0].Id;
        wheel.LoadData();
        return wheel;
    }

    [Fact]
    public void FirstStartMakesTheSampleProjectOnce()
    {
        WheelOfLifeService wheel = Start();

        Assert.Equal(new[] { "My wheel of life" }, wheel.Projects.Select(project => project.Label));
        Assert.Equal(new[] { "Today", "In a year", "In five years" }, wheel.Collections.Select(collection => collection.Title));
        Assert.Equal(8, wheel.Areas.Count);
        Assert.All(wheel.Areas, area => Assert.Equal(5, area.Level));
        Assert.Equal(wheel.Collections[0].Id, wheel.SelectedCollectionId);
        Assert.True(File.Exists(Path.Combine(DataHome, "Wheel Of Life", "wolapp.db")));

        // A second start on the same file must not add the sample data again.
        wheel = Start();

        Assert.Single(wheel.Projects);
        Assert.Equal(3, wheel.Collections.Count);
        Assert.Equal(8, wheel.Areas.Count);

        // a project imported under the same name gets its own collections and areas
        wheel.DataStore.ImportProjectByName("My wheel of life");
        wheel = Start();

        Assert.Equal(2, wheel.Projects.Count);
        Assert.Equal(3, wheel.Collections.Count);
        Assert.Equal(8, wheel.Areas.Count);
        // The imported project, second in the list, has three collections of its own.
        Assert.Equal(3, wheel.DataStore.LoadCollections(wheel.Projects[1].Id).Count);
    }

    [Fact]
    public void GoalsAndAreaStatusAreSavedAndScoredPerCollection()
    {
        WheelOfLifeService wheel = Start();
        int selected = wheel.SelectedCollectionId;
        int other = wheel.Collections[1].Id;
        Rating area = wheel.Areas[5];
        Rating otherArea = wheel.Areas[6];

        // Two inactive goals go into the selected collection for area, and one active goal goes
        // into the other collection for otherArea.
        wheel.DataStore.InsertPoint("New goal", 5, wheel.ProjectId, selected, area.Id, false);
        wheel.DataStore.InsertPoint("New goal", 5, wheel.ProjectId, selected, area.Id, false);
        wheel.DataStore.InsertPoint("New goal", 5, wheel.ProjectId, other, otherArea.Id, true);
        wheel.LoadData();
        Checkpoint goal = wheel.Checkpoints.First(point => point.CollectionId == selected);
        goal.IsActive = true;
        wheel.DataStore.UpdatePointField(goal.Id, goal.IsActive ? "1" : "0", "STATUS");
        goal.Title = "Mum's birthday";
        wheel.DataStore.UpdatePointField(goal.Id, goal.Title, "NAME");
        // The assertion below expects Level 7 after entry 6 is chosen.
        area.StatusText = new StatusList()[6];
        wheel.DataStore.UpdateAreaField(area.Id, area.Level.ToString(), "PRIORITY");

        wheel = Start();
        area = wheel.Areas.Single(saved => saved.Id == area.Id);
        Checkpoint savedGoal = wheel.Checkpoints.Single(point => point.Id == goal.Id);

        // One of the area's two goals in the selected collection is active, so its progress and
        // the overall score both come out at 50.
        Assert.Equal(50, area.Progress);
        Assert.Equal(50, wheel.OverallScore);
        Assert.Equal(7, area.Level);
        Assert.Equal("Mum's birthday", savedGoal.Title);
        Assert.True(savedGoal.IsActive);
        Assert.Equal(area.Id, savedGoal.AreaId);
        Assert.Equal(selected, savedGoal.CollectionId);

        wheel.SelectedCollectionId = other;
        wheel.RecalculateScores();

        // In the other collection the only goal is active and belongs to otherArea, so the overall
        // score is 100, while area has no goals there and scores 0.
        Assert.Equal(100, wheel.OverallScore);
        Assert.Equal(0, area.Progress);

        wheel.DataStore.DeletePoint(goal.Id);
        wheel.LoadData();

        Assert.DoesNotContain(wheel.Checkpoints, point => point.Id == goal.Id);
        // Three goals were inserted and one was deleted, leaving two.
        Assert.Equal(2, wheel.Checkpoints.Count);
    }
}
