using System.Windows;
using The_Wheel_Of_Life.DataClasses;
using The_Wheel_Of_Life.ServiceClasses;

namespace The_Wheel_Of_Life
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public SQLiteDatabase Database = new SQLiteDatabase();
        public WheelOfLifeService WheelContainer = new WheelOfLifeService { DataStore = new WheelService() };
        public DisplaySettings ApplicationSettings = new DisplaySettings();

        // opens (on the first run creates) the data file, loads the first project and shows the wheel
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The file has to be open before any query runs. On a first run this also creates the
            // tables and imports the sample project, so there is a project to load.
            WheelContainer.DataStore.InitializeFile();
            WheelContainer.Projects = WheelContainer.DataStore.LoadProjects();
            // The first project returned becomes the current one. LoadData reads only rows
            // carrying this project id, so it must be set first.
            WheelContainer.ProjectId = WheelContainer.Projects[0].Id;
            WheelContainer.LoadData();

            MainWindow = new MainWindow();
            MainWindow.Show();
        }
    }
}
