/*
 * Names the holidays a calendar date can fall on, numbered from 0.
 */
namespace MonthValDistro
{
    public enum Holiday
    {
        New_Years_Day = 0,
        MLK_day = 1,
        President__s_Day = 2,
        Memorial_Day = 3,
        Independence_Day = 4,
        Labor_Day = 5,
        Columbus_Day = 6,
        Veteran__s_Day = 7,
        Thanksgiving_Day = 8,
        Black_Friday = 9,
        Christmas = 10,
        /// <summary>
        /// Marks a date that is not a listed holiday.
        /// </summary>
        None = 11
    }
}
