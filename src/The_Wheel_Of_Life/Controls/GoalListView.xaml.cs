/*
 * Shows a list of goal checkpoints as a stack of row controls, and adds a new goal to the area
 * given as the DataContext. Setting Goals replaces the collection and rebuilds the rows at once.
 * ShowDetails is read only while rows are rebuilt, so a change to it shows at the next
 * RefreshGoals. Adding a goal inserts a point into the data store, reloads the data, then asks the
 * main window to redraw its areas.
 */
using System.Windows;
using System.Windows.Controls;
using The_Wheel_Of_Life.DataClasses;
using System.Collections.ObjectModel;

namespace The_Wheel_Of_Life.Controls
{
    /// <summary>
    /// Interaction logic for GoalListView.xaml
    /// </summary>
    public partial class GoalListView : UserControl
    {
        public bool ShowDetails { get; set; }

        private ObservableCollection<Checkpoint> _UserGoals = new ObservableCollection<Checkpoint>();
        public ObservableCollection<Checkpoint> Goals 
        {
            get { return _UserGoals; } 
            set { _UserGoals = value; RefreshGoals(); }
        }

        public App CurrentApp
        {
            get { return (App)App.Current;  }
        }

        public GoalListView()
        {
            InitializeComponent();
            ShowDetails = true;
            RefreshGoals();
        }

        public void RefreshGoals()
        {
            // Clearing first means repeated calls replace the rows rather than append duplicates.
            GoalsPanel.Children.Clear();
            foreach (Checkpoint Goal in Goals)
            {
                GoalRowControl ViewGoal = new GoalRowControl();
                ViewGoal.DataContext = Goal;
                GoalsPanel.Children.Add(ViewGoal);

                // The edit panel's visibility is set per row from ShowDetails as it stands at this
                // moment.
                if (!ShowDetails)
                    ViewGoal.EditPanelGrid.Visibility = Visibility.Collapsed;
                else
                    ViewGoal.EditPanelGrid.Visibility = Visibility.Visible;
            }
        }

        private void Add_New_Goal_Button_Click(object sender, RoutedEventArgs e)
        {
            // Only a Rating DataContext supplies the area id for the new goal; with any other
            // context the click does nothing.
            Rating GoalArea = this.DataContext as Rating;
            if (GoalArea == null)
                return;
            CurrentApp.WheelContainer.DataStore.InsertPoint("New goal", 5, CurrentApp.WheelContainer.ProjectId, CurrentApp.WheelContainer.SelectedCollectionId, GoalArea.Id, false);
            // The data is reloaded after the insert and before the main window's areas are
            // refreshed.
            CurrentApp.WheelContainer.LoadData();
            MainWindow MainWindow = CurrentApp.MainWindow as MainWindow;
            MainWindow.RefreshAreas();
        }
    }
}
