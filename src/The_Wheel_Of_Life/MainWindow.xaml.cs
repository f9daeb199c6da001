/*
 * Shows the current project's wheel and one panel for each area, both rebuilt from
 * WheelContainer's in-memory lists. The constructor fills the collection picker and draws once.
 * Picking a collection changes SelectedCollectionId, rescores and rebuilds everything. Changing an
 * area's status saves its Level and redraws only the wheel. RefreshAreas is public because the
 * goal row controls call it after they change data.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using The_Wheel_Of_Life.Controls;
using The_Wheel_Of_Life.DataClasses;
using The_Wheel_Of_Life.ServiceClasses;
using The_Wheel_Of_Life.Windows;

namespace The_Wheel_Of_Life
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public App CurrentApp
        {
            get { return (App)App.Current; }
        }

        public MainWindow()
        {
            InitializeComponent();
            CollectionComboBox.ItemsSource = CurrentApp.WheelContainer.Collections;
            CollectionComboBox.SelectedItem = CurrentApp.WheelContainer.FindCollectionById(CurrentApp.WheelContainer.SelectedCollectionId);
            // The handler is attached only after SelectedItem is set, so the first selection does
            // not fire it and rescore during construction.
            CollectionComboBox.SelectionChanged += CollectionComboBox_SelectionChanged;
            RefreshAreas();
        }

        // rebuilds the wheel and the list of areas with their goals
        public void RefreshAreas()
        {
            WheelOfLifeService wheel = CurrentApp.WheelContainer;
            DrawWheel();
            AreasPanel.Children.Clear();
            foreach (Rating area in wheel.Areas)
            {
                StackPanel areaPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 15) };
                areaPanel.Children.Add(new TextBlock { Text = area.Title, FontWeight = FontWeights.Bold, Background = area.ColourBrush });

                // SelectedItem binds two-way by default, so a choice writes the entry into the
                // area's StatusText. The handler is attached after the binding, so setting the
                // first value does not save anything.
                ComboBox statusBox = new ComboBox { ItemsSource = new StatusList(), DataContext = area };
                statusBox.SetBinding(ComboBox.SelectedItemProperty, "StatusText");
                statusBox.SelectionChanged += StatusBox_SelectionChanged;
                areaPanel.Children.Add(statusBox);

                areaPanel.Children.Add(new TextBlock { Text = area.RoundedProgress + " %" });
                // Only this area's goals in the selected collection are listed. The
                // ObservableCollection is a copy, so changing it leaves wheel.Checkpoints as it
                // was.
                areaPanel.Children.Add(new GoalListView
                {
                    DataContext = area,
                    Goals = new ObservableCollection<Checkpoint>(wheel.Checkpoints.Where(goal => goal.AreaId == area.Id && goal.CollectionId == wheel.SelectedCollectionId))
                });
                AreasPanel.Children.Add(areaPanel);
            }
        }

        // one slice for each area, its length the area's status on the nine-step scale
        private void DrawWheel()
        {
            ObservableCollection<Rating> areas = CurrentApp.WheelContainer.Areas;
            double radius = WheelCanvas.Width / 2;
            // With 8 areas each slice spans 45 degrees, and slice 3 starts at 135. With no areas
            // the angle is infinite, but the loop draws nothing.
            double angle = 360.0 / areas.Count;
            WheelCanvas.Children.Clear();
            for (int index = 0; index < areas.Count; index++)
            {
                // Level 9 fills the whole radius. With a radius of 150, Level 5 gives 150 * 5 / 9
                // ≈ 83.3.
                WheelCanvas.Children.Add(new PieSlice
                {
                    CentreX = radius,
                    CentreY = radius,
                    Angle = angle,
                    Rotation = index * angle,
                    Fill = areas[index].ColourBrush,
                    Radius = radius * areas[index].Level / 9
                });
            }
            OverallScoreText.Text = CurrentApp.WheelContainer.OverallScore + " %";
        }

        private void CollectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScoreRange collection = CollectionComboBox.SelectedItem as ScoreRange;
            // SelectedItem is null when the selection is cleared; nothing changes then.
            if (collection == null)
                return;
            CurrentApp.WheelContainer.SelectedCollectionId = collection.Id;
            // Rescoring comes before the rebuild, so the progress texts and the overall score
            // belong to the new collection.
            CurrentApp.WheelContainer.RecalculateScores();
            RefreshAreas();
        }

        // the binding has set the area's level: save it and redraw the wheel
        private void StatusBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Rating area = ((ComboBox)sender).DataContext as Rating;
            // Only the wheel is redrawn; the area panels, including the combo box that raised this
            // event, stay in place.
            CurrentApp.WheelContainer.DataStore.UpdateAreaField(area.Id, area.Level.ToString(), "PRIORITY");
            DrawWheel();
        }

        private void SummaryButton_Click(object sender, RoutedEventArgs e)
        {
            new LifeWheelWindow { Owner = this }.ShowDialog();
        }
    }
}
