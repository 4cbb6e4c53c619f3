/*
 * Builds a one-page fixed document holding a Slot_Month calendar and keeps the date picker, that
 * calendar and the Data_Distro panel in step. The constructor fills the static properties, creates
 * the calendar page, wires the handlers and runs a first Update. A new date from the picker or the
 * mouse wheel reaches DTP_Date_ValueChanged, which redraws the calendar and then refreshes the
 * data panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using MonthValDistro.Custom_Controls;

namespace MonthValDistro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// These statics get their values in the constructor, so they are null until the first
        /// window is built, and a second window would overwrite them.
        /// </summary>
        public static MainWindow Main { get; private set; }
        public static Data_Distro Data_Display { get; private set; }
        public static Slot_Month Month_Display { get; private set; }
        public MainWindow()
        {
            InitializeComponent();
            Main = this;
            Data_Display = DD_Main;
            // Add_To_DV creates Month_Display, so it has to run before anything below that uses
            // it.
            Add_To_DV();

            BU_Goal.Click += BU_Goal_Click;
            // The date is set before ValueChanged is subscribed, so this assignment triggers no
            // handler; Add_To_DV already showed today and the Update below covers the data panel.
            DTP_Date.Value = DateTime.Today;
            DTP_Date.MouseWheel += DTP_Date_MouseWheel;
            DTP_Date.ValueChanged += DTP_Date_ValueChanged;

            Doc_Viewer.MouseDoubleClick += Doc_Viewer_MouseDoubleClick;

            HideVal.Checked += HideVal_CheckChanges;
            HideVal.Unchecked += HideVal_CheckChanges;
            Update();
        }

        private void HideVal_CheckChanges(object sender, RoutedEventArgs e)
        {
            // Checked hides the values in the calendar; unchecked shows them.
            Month_Display.Show_Values = !HideVal.IsChecked.Value;
        }

        private void Add_To_DV( )
        {
            Grid DV = new Grid();
            // The page is wider than tall, and the grid is sized to it below so the 950 by 650
            // calendar sits centered on it.
            FixedPage page = new FixedPage() {Width = 1122.24, Height = 793.92 };
            page.Children.Add( DV );
            PageContent content = new PageContent();
            ((System.Windows.Markup.IAddChild)content).AddChild(page);

            FixedDocument doc = new FixedDocument();
            doc.Pages.Add(content);
            Doc_Viewer.Document = doc;

            double S = 650;
            Month_Display = new Slot_Month() {HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center ,Width = S + 300, Height = S};
            Month_Display.Update(DateTime.Today);

            DV.Children.Add( Month_Display );

            DV.Width = page.Width;
            DV.Height = page.Height;

            Doc_Viewer_FTH();
            SizeChanged += MainWindow_SizeChanged;
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Doc_Viewer_FTH();
        }

        private void Doc_Viewer_MouseDoubleClick( object sender, MouseButtonEventArgs e )
        {
            Doc_Viewer.FitToWidth();
            Doc_Viewer_FTH();
        }

        private void Doc_Viewer_FTH()
        {
            Doc_Viewer.FitToHeight();
        }

        int Wheel_Delta;
        private void DTP_Date_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ( DTP_Date.Value.HasValue == false ) return;
            // Deltas add up, and each whole notch of 120 moves one month forward, or back for -120;
            // the rest waits for the next event, so small touchpad deltas move a month in time.
            Wheel_Delta += e.Delta;
            // Integer division truncates toward zero: a running total of -200 moves one month back
            // and keeps -80 for the next event.
            DTP_Date.Value = DTP_Date.Value.Value.AddMonths(Wheel_Delta / Mouse.MouseWheelDeltaForOneLine);
            Wheel_Delta %= Mouse.MouseWheelDeltaForOneLine;
        }

        private void DTP_Date_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if ( DTP_Date.Value.HasValue == false ) return;
            // Dates set by the wheel handler arrive here too, so every date change redraws the
            // calendar before the data panel.
            Month_Display.Update( DTP_Date.Value.Value );
            Update();
        }

        private void BU_Goal_Click( object sender, RoutedEventArgs e ) => Update();

        /// <summary>
        /// Only the data panel is refreshed; the calendar is updated separately in
        /// DTP_Date_ValueChanged.
        /// </summary>
        public void Update()
        {
            Data_Display.Update_All();
        }
    }
}
