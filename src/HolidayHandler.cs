/*
 * Classifies a calendar date as one of the Holiday values from its month, day and weekday, and
 * caches each hit in a shared dictionary. Check is the entry point: it returns a cached answer
 * first, otherwise tests its rules in order and stores a match through Log_Date. Log_Month runs
 * Check over every day of a month to fill the cache ahead of use, and Name turns a Holiday into
 * display text.
 */
using System;
using System.Collections.Generic;

namespace MonthValDistro
{
    public static class HolidayHandler
    {
        /// <summary>
        /// Keys are exact DateTime values with the time of day included, so a non-midnight lookup
        /// misses that day's entry. Only holidays are stored; a date that yields None is worked out
        /// again on every Check.
        /// </summary>
        public static Dictionary< DateTime, Holiday > Logged_Dates = new Dictionary< DateTime, Holiday >();

        /// <summary>
        /// The first holiday logged for a date stays; a later call for that date leaves the entry
        /// alone but still returns the Holiday passed in.
        /// </summary>
        public static Holiday Log_Date( DateTime DT, Holiday Holiday )
        {
            if ( Logged_Dates.ContainsKey( DT ) == false )
            {
                Logged_Dates.Add( DT, Holiday );
            }
            return Holiday;
        }

        public static string Name( this Holiday Holiday )
        {
            // Any value not listed, None included, gets an empty string.
            return Holiday switch
            {
                Holiday.New_Years_Day => "New Years Day",
                Holiday.MLK_day => "MLK Day",
                Holiday.President__s_Day => "President's Day",
                Holiday.Memorial_Day => "Memorial Day",
                Holiday.Independence_Day => "Independence Day",
                Holiday.Labor_Day => "Labor Day",
                Holiday.Columbus_Day => "Columbus Day",
                Holiday.Veteran__s_Day => "Veteran's Day",
                Holiday.Thanksgiving_Day => "Thanksgiving Day",
                Holiday.Black_Friday => "Black Friday",
                Holiday.Christmas => "Christmas",
                _ => "",
            };
        }

        public static void Log_Month(DateTime DT)
        {
            var Start = new DateTime( DT.Year, DT.Month, 1 );

            // DV steps from day 1 until AddDays carries it into the next month, e.g. 28 steps for
            // February 2023; the results are dropped, only the cache fills.
            for (var DV = Start; Start.Month == DV.Month; DV = DV.AddDays(1))
            {
                Check( DV );
            }
        }

        public static Holiday Check(DateTime DT)
        {
            if(Logged_Dates.ContainsKey(DT))
            {
                return Logged_Dates[ DT ];
            }

            var DOW = DT.DayOfWeek;
            // Week_Num is the 7-day block of the month, not the calendar week: days 1–7 give 1 and
            // days 15–21 give 3, so a Monday with Week_Num 3 is the third Monday.
            var Week_Num = (int)Math.Ceiling((DT.Day /7.0));
            bool Thursday = DOW == DayOfWeek.Thursday;
            bool Friday = DOW == DayOfWeek.Friday;
            bool Monday = DOW == DayOfWeek.Monday;
            bool WeekEnd = DOW == DayOfWeek.Saturday || DOW == DayOfWeek.Sunday;

            // This and the other fixed-date rules mark the date itself on a weekday, the Friday
            // before when it falls on Saturday, and the Monday after when it falls on Sunday; a
            // Saturday New Year's Day is marked on Friday, December 31 of the prior year.
            if ((DT.Month == 12 && DT.Day == 31 && Friday) || (DT.Month == 1 && DT.Day == 1 && !WeekEnd) || (DT.Month == 1 && DT.Day == 2 && Monday) )
            {
                return Log_Date( DT, Holiday.New_Years_Day );
            }

            //MLK day
            if ( DT.Month == 1 && Monday && Week_Num == 3)
            {
                return Log_Date(DT, Holiday.MLK_day);
            }
            //President’s Day
            if (DT.Month == 2 && Monday && Week_Num == 3)
            {
                return Log_Date( DT, Holiday.President__s_Day );
            }
            //Memorial Day 
            if(DT.Month == 5 && Monday)
            {
                // A May Monday whose next Monday is in June is the last Monday of May.
                if( DT.AddDays(7).Month == 6 )
                {
                    return Log_Date( DT, Holiday.Memorial_Day );
                }
            }

            //Independence Day
            if ( (DT.Month == 7 && DT.Day == 3 && Friday) || (DT.Month == 7 && DT.Day == 4 && !WeekEnd) || (DT.Month == 7 && DT.Day == 5 && Monday) )
            {
                return Log_Date( DT, Holiday.Independence_Day );
            }

            //Labor Day
            if (DT.Month == 9 && Monday && Week_Num == 1 )
            {
                return Log_Date( DT, Holiday.Labor_Day );
            }

            //Columbus Day
            if (DT.Month == 10 && Monday && Week_Num == 2 )
            {
                return Log_Date( DT, Holiday.Columbus_Day );
            }

            //Veteran’s Day
            if ( (DT.Month == 11 && DT.Day == 10 && Friday) || (DT.Month == 11 && DT.Day == 11 && !WeekEnd) || (DT.Month == 11 && DT.Day == 12 && Monday) )
            {
                return Log_Date( DT, Holiday.Veteran__s_Day );
            }

            //Thanksgiving 
            if ( DT.Month == 11 && Thursday && Week_Num == 4 )
            {
                return Log_Date( DT, Holiday.Thanksgiving_Day );
            }

            //Black Friday
            if ( DT.Month == 11 && Friday && (int)Math.Ceiling( DT.AddDays( -1 ).Day / 7.0 ) == 4 )
            {
                return Log_Date( DT, Holiday.Black_Friday );
            }

            // Christmas
            if ( (DT.Month == 12 && DT.Day == 24 && Friday) || (DT.Month == 12 && DT.Day == 25 && !WeekEnd) || (DT.Month == 12 && DT.Day == 26 && Monday) )
            {
                return Log_Date( DT, Holiday.Christmas );
            }
            return Holiday.None;
        }


    }
}
