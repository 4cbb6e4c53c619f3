/*
 * Wraps one row of seven values as day-named string properties, index 0 for Sunday through 6 for
 * Saturday, so a DataGrid can show and edit the row.
 */
using System;
using System.Collections.Generic;

namespace MonthValDistro.Custom_Controls {
    public class Week_Simple {
        public List<double> Week_Values = new List<double> { 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Stores the given list itself, not a copy, so setters change the caller's matrix row.
        /// </summary>
        public Week_Simple(List<double> LD){ Week_Values = LD; }
        public Week_Simple(double u1, double u2, double u3, double u4, double u5, double u6, double u7) {
            Week_Values = new List<double>() { u1, u2, u3, u4, u5, u6, u7 };
		}
        /// <summary>
        /// Getters show the full double, while setters store the result of ToInt32, so a fraction
        /// entered in the grid is not kept as typed.
        /// </summary>
        public String Sunday    { get { return Week_Values[0].ToString(); } set { Week_Values[0] = value.ToInt32(); }}
        public String Monday    { get { return Week_Values[1].ToString(); } set { Week_Values[1] = value.ToInt32(); }}
        public String Tuesday   { get { return Week_Values[2].ToString(); } set { Week_Values[2] = value.ToInt32(); }}
        public String Wednesday { get { return Week_Values[3].ToString(); } set { Week_Values[3] = value.ToInt32(); }}
        public String Thursday  { get { return Week_Values[4].ToString(); } set { Week_Values[4] = value.ToInt32(); }}
        public String Friday    { get { return Week_Values[5].ToString(); } set { Week_Values[5] = value.ToInt32(); }}
        public String Saturday  { get { return Week_Values[6].ToString(); } set { Week_Values[6] = value.ToInt32(); }}
    }
}
