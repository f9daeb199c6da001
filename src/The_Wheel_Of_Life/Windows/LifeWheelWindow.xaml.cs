/*
 * Builds a printable summary of the selected wheel collection in a flow document, with one heading
 * per rated area and a marked line for each of its checkpoints. The constructor wraps every area
 * in a GoalEntry, and the window's list box binds to that list. ChangeColumnWidth clears and
 * rebuilds the whole document from those entries and the application settings. The loaded, resize,
 * toggle and checkbox handlers all write their settings first and then call it. Printing
 * temporarily swaps the document's page geometry for the printer's and restores it afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Printing;
using System.Collections.ObjectModel;
using The_Wheel_Of_Life;
using The_Wheel_Of_Life.DataClasses;
using The_Wheel_Of_Life.ServiceClasses;
using System.Windows.Markup;

namespace The_Wheel_Of_Life.Windows
{
    // окно итоговой сводки
    public partial class LifeWheelWindow : Window
    {
        /// <summary>
        /// Shortcut to the running application object, which holds both the wheel data and the user
        /// settings that every method here reads or writes.
        /// </summary>
        public App CurrentApp
        {
            get { return (App)App.Current; }
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        private static string _L(string _l)
        {
            return _l;
        }

        // сохранение состояния объектов Rating
        private ObservableCollection<GoalEntry> gAreaSummaryList = new ObservableCollection<GoalEntry>();

        // для автообновления страниц
        private DispatcherTimer gTimerRefreshPageViewer = new DispatcherTimer();
        /// <summary>
        /// Every area starts ticked, with its own title as the description, so the first rebuild
        /// lists all areas.
        /// </summary>
        public LifeWheelWindow()
        {
            InitializeComponent();

            foreach (Rating cs in CurrentApp.WheelContainer.Areas)
            {
                gAreaSummaryList.Add(new GoalEntry() { GoalRating = cs, IsComplete = true, Description = cs.Title });
            }

        }

        // печать 
        private void ButtonPrinting(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            // The document is changed only when the user confirms the dialog, so cancelling leaves
            // the on-screen layout untouched.
            if (printDialog.ShowDialog() == true)
            {
                // всегда в PrintDialog будет стоять вертикальное распределение страниц
                // но мы можем это програмно поменять.
                // Make sure it prints correctly
                double pageHeight = ReportDocument.PageHeight;
                // The current on-screen geometry is saved here and written back after printing, so
                // the viewer keeps its own layout.
                double pageWidth = ReportDocument.PageWidth;
                Thickness pagePadding = ReportDocument.PagePadding;
                double columnGap = ReportDocument.ColumnGap;
                double columnWidth = ReportDocument.ColumnWidth;
                // Page size is taken from the printer's printable area, so pagination follows the
                // paper rather than the window.
                ReportDocument.PageHeight = printDialog.PrintableAreaHeight;
                ReportDocument.PageWidth = printDialog.PrintableAreaWidth;
                ReportDocument.PagePadding = new Thickness(20);
                ReportDocument.ColumnGap = 25;
                // Column width is the usable width split by the column setting; for a printable
                // width of 800 with two columns, (800 - 25 - 20 - 20) / 2 = 367.5.
                ReportDocument.ColumnWidth = (ReportDocument.PageWidth - ReportDocument.ColumnGap - ReportDocument.PagePadding.Left - ReportDocument.PagePadding.Right) / CurrentApp.ApplicationSettings.MaximumSummaryColumns;
                if (Double.NaN == ReportDocument.ColumnWidth)
                {
                    ReportDocument.ColumnWidth = (ReportDocument.PageWidth - 50) / CurrentApp.ApplicationSettings.MaximumSummaryColumns;
                }

                // The print job is named after the title of the currently selected collection.
                printDialog.PrintDocument(((IDocumentPaginatorSource)ReportDocument).DocumentPaginator, CurrentApp.WheelContainer.FindCollectionById(CurrentApp.WheelContainer.SelectedCollectionId).Title);

                // Restores the five saved values, undoing the print-only layout for the viewer.
                ReportDocument.PageHeight = pageHeight;
                ReportDocument.PageWidth = pageWidth;
                ReportDocument.PagePadding = pagePadding;
                ReportDocument.ColumnGap = columnGap;
                ReportDocument.ColumnWidth = columnWidth;
            }
        }

        // инициализация окна журнала
        private void WindowDebug_Loaded(object sender, RoutedEventArgs e)
        {
            // The list must be bound first, because ChangeColumnWidth walks the same entries that
            // the list box edits.
            DisplayInformationInDocumentViewer();
            UpdateCheckBoxesTypeOfSummary();

            // Both checkboxes show the inverse of their setting: ticked means hidden.
            HideUncheckedCheckBox.IsChecked = !CurrentApp.ApplicationSettings.IsShowActiveInSummary;
            HideHeadingCheckBox.IsChecked = !CurrentApp.ApplicationSettings.IsShowWheelName;
            
            // The first build runs here, once DocumentViewer has an actual width to size columns
            // from.
            ChangeColumnWidth();
        }

        // изменение ширины колонки
        private void ChangeColumnWidth()
        {
            // On screen, the width comes from the viewer; for example, 770 wide with two columns
            // gives (770 - 70) / 2 = 350 per column.
            double fFullWidth = DocumentViewer.ActualWidth;
            ReportDocument.ColumnGap = 25;
            ReportDocument.ColumnWidth = (fFullWidth - 70) / CurrentApp.ApplicationSettings.MaximumSummaryColumns;
            // The document is rebuilt from scratch on each call, so old blocks must go first or
            // every refresh would duplicate them.
            ReportDocument.Blocks.Clear();

            foreach (GoalEntry entry in gAreaSummaryList)
            {
                // Areas unticked in the list box are left out of the summary entirely.
                if (entry.IsComplete == false)
                {
                    continue;
                }

                Paragraph paragraphheader = new Paragraph();
                paragraphheader.FontSize = 16;
                paragraphheader.Foreground = new SolidColorBrush(Colors.Black);
                paragraphheader.FontFamily = new FontFamily("Segoe UI");
                paragraphheader.Margin = new Thickness(20, 40, 0, 0);
                paragraphheader.Inlines.Add(new Run(entry.GoalRating.Title));

                Rectangle line = new Rectangle();
                line.Stroke = new SolidColorBrush(Colors.DarkGray);
                line.StrokeThickness = 0;
                line.Fill = new SolidColorBrush(Colors.Black);
                line.Height = 1;
                line.HorizontalAlignment = HorizontalAlignment.Left;
                // The rule under each area heading spans exactly one column.
                line.Width = ReportDocument.ColumnWidth;
                BlockUIContainer lineContainer = new BlockUIContainer(line);
                lineContainer.Margin = new Thickness(20, 0, 0, 0);

                ReportDocument.Blocks.Add(paragraphheader);
                ReportDocument.Blocks.Add(lineContainer);

                // Only checkpoints belonging to both the selected collection and this area are
                // listed.
                foreach (Checkpoint sd in CurrentApp.WheelContainer.Checkpoints)
                {
                    if (sd.CollectionId == CurrentApp.WheelContainer.SelectedCollectionId && sd.AreaId == entry.GoalRating.Id)
                    {
                        // When the setting is off, active checkpoints are hidden and only inactive
                        // ones remain.
                        if (!CurrentApp.ApplicationSettings.IsShowActiveInSummary && sd.IsActive)
                        {
                            continue;
                        }
                        Paragraph paragraph = new Paragraph();

                        paragraph.FontSize = 13;
                        paragraph.Foreground = new SolidColorBrush(Colors.Black);
                        paragraph.FontFamily = new FontFamily("Segoe UI");
                        paragraph.Margin = new Thickness(20, 3, 3, 3);

                        Image img1 = new Image();
                        BitmapImage logo = new BitmapImage();
                        logo.BeginInit();
                        // The icon reflects the checkpoint's active flag: one image when active,
                        // another when not.
                        if (sd.IsActive)
                        {
                            logo.UriSource = new Uri("pack://application:,,,/" + "Resources/check-ok.png");
                        }
                        else
                        {
                            logo.UriSource = new Uri("pack://application:,,,/" + "Resources/check-no.png");
                        }
                        logo.EndInit();
                        img1.Source = logo;
                        img1.Width = 14;
                        img1.Height = 14;
                        img1.Margin = new Thickness(2, 2, 2, 2);
                        img1.VerticalAlignment = VerticalAlignment.Center;
                        paragraph.Inlines.Add(img1);
                        // The text is a fixed decrypted prefix followed by the checkpoint title,
                        // centred on the icon's baseline.
                        paragraph.Inlines.Add(new Run(StringCipher.DecryptString("CpTFeKQzyn0=") + sd.Title) { BaselineAlignment = BaselineAlignment.Center });

                        ReportDocument.Blocks.Add(paragraph);
                    }
                }
            }

            {
                // The collection title heading is built last but placed at the top of the
                // document.
                Paragraph paragraph = new Paragraph();

                paragraph.FontSize = 20;
                paragraph.Foreground = new SolidColorBrush(Colors.Black);
                paragraph.FontFamily = new FontFamily("Segoe UI");
                paragraph.Margin = new Thickness(0, 40, 0, 0);

                if (CurrentApp.ApplicationSettings.IsShowWheelName)
                {
                    paragraph.Inlines.Add(new Run(CurrentApp.WheelContainer.FindCollectionById(CurrentApp.WheelContainer.SelectedCollectionId).Title));
                    // InsertBefore needs an existing first block, so an empty document gets the
                    // heading appended instead.
                    if (ReportDocument.Blocks.FirstBlock == null)
                    {
                        ReportDocument.Blocks.Add(paragraph);
                    }
                    else
                    {
                        ReportDocument.Blocks.InsertBefore(ReportDocument.Blocks.FirstBlock, paragraph);
                    }
                }
                
                DocumentViewer.FirstPage();
                
                // Detaching before attaching keeps exactly one Tick handler, even though this
                // method runs on every resize and toggle.
                gTimerRefreshPageViewer.Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 500);
                gTimerRefreshPageViewer.Tick -= gTimerRefreshPageViewer_Tick;
                gTimerRefreshPageViewer.Tick += gTimerRefreshPageViewer_Tick;
                gTimerRefreshPageViewer.Start();
            }
        }

        void gTimerRefreshPageViewer_Tick(object sender, EventArgs e)
        {
            // The timer acts as a one-shot: 500 ms after a rebuild, it returns the viewer to the
            // first page once the new layout has settled.
            gTimerRefreshPageViewer.Stop();
            DocumentViewer.FirstPage();
        }

        // заполнение журнала
        private void DisplayInformationInDocumentViewer()
        {
            // Clearing ItemsSource before reassigning it forces the list box to rebind even when
            // the collection is the same instance.
            AreaListBox.ItemsSource = null;
            AreaListBox.ItemsSource = gAreaSummaryList;
            AreaListBox.DataContext = gAreaSummaryList;
        }

        // 2 колонки и 1 колонка
        private void ButtonChangeTypeOfSheet_Click(object sender, RoutedEventArgs e)
        {
            UpdateTypePresentationData();
            ChangeColumnWidth();
        }

        // обновить состояние типа распределение параграфов 1 или 2 колонки
        private void UpdateCheckBoxesTypeOfSummary()
        {
            // Any value other than 1 is shown as the two-column choice.
            if (CurrentApp.ApplicationSettings.MaximumSummaryColumns == 1)
            {
                OneColumnToggle.IsChecked = true;
                TwoColumnToggle.IsChecked = false;
            }
            else
            {
                OneColumnToggle.IsChecked = false;
                TwoColumnToggle.IsChecked = true;
            }
        }

        // обновить состояние
        private void UpdateTypePresentationData()
        {
            // Flips between one and two columns; any other stored value, such as 3, becomes 1.
            CurrentApp.ApplicationSettings.MaximumSummaryColumns = (1 == CurrentApp.ApplicationSettings.MaximumSummaryColumns) ? 2 : 1;
            UpdateCheckBoxesTypeOfSummary();
        }


        // обновить состояние
        private void ButtonUpdatePageView_Click(object sender, RoutedEventArgs e)
        {
            ChangeColumnWidth();
        }

        /// <summary>
        /// A resize changes the viewer width, so the columns are recomputed and the document
        /// rebuilt.
        /// </summary>
        private void WindowFullSummary_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ChangeColumnWidth();
        }

        /// <summary>
        /// Ticking "hide heading" turns the wheel-name setting off and rebuilds without the title
        /// paragraph.
        /// </summary>
        private void HideHeadingCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CurrentApp.ApplicationSettings.IsShowWheelName = false;
            ChangeColumnWidth();
        }

        private void HideHeadingCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CurrentApp.ApplicationSettings.IsShowWheelName = true;
            ChangeColumnWidth();
        }

        /// <summary>
        /// Ticking this box turns the active-checkpoint setting off, so the rebuild omits active
        /// checkpoints.
        /// </summary>
        private void HideUncheckedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CurrentApp.ApplicationSettings.IsShowActiveInSummary = false;
            ChangeColumnWidth();
        }

        private void HideUncheckedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CurrentApp.ApplicationSettings.IsShowActiveInSummary = true;
            ChangeColumnWidth();
        }
    }
}
