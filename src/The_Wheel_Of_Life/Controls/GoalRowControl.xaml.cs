/*
 * Handles edits to one goal row. Each handler takes the Checkpoint from the row's DataContext and
 * writes the changed field to the data store under the goal's Id. Ticking the box rescores in
 * memory and then rebuilds the main window. Deleting reloads all data, because the set of goals
 * itself has changed. Editing the title only saves.
 */
using System.Windows;
using System.Windows.Controls;
using The_Wheel_Of_Life.DataClasses;

namespace The_Wheel_Of_Life.Controls
{
    /// <summary>
    /// Interaction logic for GoalRowControl.xaml
    /// </summary>
    public partial class GoalRowControl : UserControl
    {
        public App CurrentApp
        {
            get { return (App)App.Current; }
        }

        public GoalRowControl()
        {
            InitializeComponent();
        }

        private void GoalCheckBox_Click(object sender, RoutedEventArgs e)
        {
            Checkpoint Goal = this.DataContext as Checkpoint;
            // IsActive is saved as it stands when the handler runs, as the text "1" or "0" in the
            // STATUS field.
            CurrentApp.WheelContainer.DataStore.UpdatePointField(Goal.Id, Goal.IsActive ? "1" : "0", "STATUS");
            CurrentApp.WheelContainer.RecalculateScores();
            MainWindow MainWindow = CurrentApp.MainWindow as MainWindow;
            MainWindow.RefreshAreas();
        }

        private void TitleTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Checkpoint Goal = this.DataContext as Checkpoint;
            CurrentApp.WheelContainer.DataStore.UpdatePointField(Goal.Id, Goal.Title, "NAME");
        }

        private void DeleteGoalButton_Click(object sender, RoutedEventArgs e)
        {
            Checkpoint Goal = this.DataContext as Checkpoint;
            CurrentApp.WheelContainer.DataStore.DeletePoint(Goal.Id);
            // Reloading keeps wheel.Checkpoints matching the file, since RefreshAreas builds the
            // goal lists from it.
            CurrentApp.WheelContainer.LoadData();
            MainWindow MainWindow = CurrentApp.MainWindow as MainWindow;
            MainWindow.RefreshAreas();
        }
    }
}
