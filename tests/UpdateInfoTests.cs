/*
 * Checks that IsOutdated is false for the running assembly's version string and true for a
 * different one.
 */
using The_Wheel_Of_Life.DataClasses;
using Xunit;

public class UpdateInfoTests
{
    [Fact]
    public void OnlyAnotherVersionIsOutdated()
    {
        string running = typeof(UpdateInfo).Assembly.GetName().Version.ToString();
        Assert.False(new UpdateInfo { version = running }.IsOutdated());
        Assert.True(new UpdateInfo { version = "0.0.0.1" }.IsOutdated());
    }
}
