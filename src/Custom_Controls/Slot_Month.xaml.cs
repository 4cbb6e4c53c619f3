/*
 * Lays out a month calendar as a 7×7 grid of Slot_Day cells and derives 0/1 matrices from it.
 * Reload builds the cells once, keyed by position. Update names the weekdays in the top row,
 * numbers the month's days starting at the first day's weekday column, and rebuilds Identity and
 * Holidays from the 42 cells below. Set_Day_Values then writes one value per cell in that same
 * order, so Update must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MonthValDistro.Custom_Controls
{
    /// <summary>
    /// Interaction logic for Slot_Month.xaml
    /// </summary>
    public partial class Slot_Month : UserControl
    {
        /// <summary>
        /// Maps a column index to its weekday name; the indices match the integer values of
        /// DayOfWeek, with Sunday as 0.
        /// </summary>
        public Dictionary<int, string> Day_Header = new Dictionary<int, string>()
        {
            { 0, "Sunday" },
            { 1, "Monday" },
            { 2, "Tuesday" },
            { 3, "Wednesday" },
            { 4, "Thursday" },
            { 5, "Friday" },
            { 6, "Saturday" }
        };

        /// <summary>
        /// Holds all 49 cells keyed by position, row * 7 + column, so keys 0 to 6 are the header
        /// row.
        /// </summary>
        public Dictionary<int, Slot_Day> Day_Array = new Dictionary<int, Slot_Day>();
        public List<Slot_Day> Day_Slots = new List<Slot_Day>();

        /// <summary>
        /// Six rows of seven entries, one per cell in Day_Slots, taken from each cell's Show_Tab;
        /// Holidays holds 1 where a cell has holiday text, else 0.
        /// </summary>
        public List<List<double>> Identity = new List<List<double>>();
        public List<List<double>> Holidays = new List<List<double>>();

        public Slot_Month()
        {
            InitializeComponent();

            Reload();
        }

        public void Reload()
        {
            // Clearing both first lets Reload run again without duplicate children or a duplicate
            // key in Day_Array.Add.
            Grid_Day.Children.Clear();
            Day_Array.Clear();

            var ctr = 0;
            for (int j = 0; j <= 6; j++)
            {
                for (int i = 0; i <= 6; i++)
                {
                    var temp = new Slot_Day() { Text_1 = "Day " + ctr.ToString() };

                    int side = 2;
                    // The order is left, top, right, bottom: every cell draws its right and bottom
                    // edges, and only the first column also draws its left.
                    var temp_border = new List<int>() { 0, 0, side, side };

                    if (i == 0)
                        temp_border[0] = side;

                    temp.BorderThickness = new Thickness(temp_border[0], temp_border[1], temp_border[2], temp_border[3]);

                    Grid.SetColumn(temp, i);
                    Grid.SetRow(temp, j);

                    Grid_Day.Children.Add(temp);

                    Day_Array.Add(ctr, temp);
                    ctr++;
                }
            }
        }

        public DateTime Date { get; private set; }

        public void Update(DateTime DT)
        {
            Date = DT;
            TB_Month.Text = DT.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture) + " " + DT.Year.ToString();
            var days_set = 0;

            var first = Utils.First(DT);

            var day = (int)first.DayOfWeek;
            var max = System.DateTime.DaysInMonth(DT.Year, DT.Month) - 1;
            var _header = 0;

            Day_Slots = new List<Slot_Day>();
            HolidayHandler.Log_Month(first);

            foreach (var item in Day_Array)
            {
                var temp = item.Value;

                if (item.Key <= 6) // Sets the header 
                {
                    temp.Text_1 = "";
                    temp.TB_SubText.Visibility = Visibility.Collapsed;

                    temp.Text_2 = Day_Header[_header];
                    temp.FG_Text_2 = System.Windows.Media.Brushes.White;
                    temp.BG_Text = System.Windows.Media.Brushes.Black;
                    temp.HA_Text_2 = HorizontalAlignment.Center;
                    _header += 1;
                    continue;
                }
                else if (item.Key > 6 + day && days_set <= max) // sets the days of the month
                {
                    // A cell is reached here once its key passes the header row plus the first
                    // day's weekday; for a month starting on Wednesday (day 3), keys 7 to 9 stay
                    // blank and key 10 gets day 1.
                    temp.Show_Tab = true;
                    temp.Text_1 = (days_set + 1).ToString();

                    // Because days_set stops at max, the date built from days_set + 1 stays within
                    // DT's month.
                    temp.Text_SubText = HolidayHandler.Name(HolidayHandler.Check(new DateTime(DT.Year, DT.Month, days_set + 1)));

                    Day_Slots.Add(temp);

                    days_set += 1;
                    continue;
                }
                else // sets days outside the month
                {
                    temp.Show_Tab = false;
                    // Clears a holiday left from the month shown before, which the Holidays matrix
                    // would count.
                    temp.Text_SubText = "";
                    Day_Slots.Add(temp);
                    continue;
                }
            }

            /// Builds out the identity matrix
            {
                Identity = new List<List<double>>();
                Identity.Add(new List<double>());

                Holidays = new List<List<double>>();
                Holidays.Add(new List<double>());

                var col = 0;
                var row = 0;

                foreach (var item in Day_Slots)
                {
                    // Starts a new row in both matrices after each seventh cell, giving six rows
                    // for the 42 cells.
                    if (col > 6)
                    {
                        col = 0;
                        row += 1;
                        Identity.Add(new List<double>());
                        Holidays.Add(new List<double>());
                    }

                    Identity[row].Add(Utils.ToInt32(item.Show_Tab));

                    if (item.Text_SubText != "")
                        Holidays[row].Add(1);
                    else
                        Holidays[row].Add(0);

                    col += 1;
                }
            }
            // Called only after Identity and Holidays are rebuilt for the new month.
            MainWindow.Data_Display.RB_Week.Update_TB();
            MainWindow.Data_Display.Update_All();
        }

        public void Set_Day_Values(List<List<double>> ValMa)
        {
            /// Sets the value to what was given
            List<double> DayVal = new List<double>();
            // Flattens the rows in order, so value i goes to Day_Slots[i]; the rows must hold no
            // more values than Day_Slots has cells, which is 42 after Update.
            ValMa.ForEach(x => DayVal.AddRange(x));

            for (int i = 0; i < DayVal.Count; i++)
            {
                Day_Slots[i].Text_2 = String.Format("{0:c}", DayVal[i]);
                Day_Slots[i].Update(Date);
            }
        }

        private bool _Show_Values = true;

        /// <summary>
        /// The setter applies the flag only to the cells in Day_Slots at that moment.
        /// </summary>
        public bool Show_Values
        {
            set {
                _Show_Values = value;

                if (_Show_Values)
                    Day_Slots.ForEach(x => x.Show_Text_2 = true);
                else
                    Day_Slots.ForEach(x => x.Show_Text_2 = false);
            }
            get { return _Show_Values; }
        }
    }
}
