/*
 * Tests the static HolidayHandler: Check turns a date into a Holiday whose Name() must match a
 * calendar label, while Log_Month and Log_Date write into the shared Logged_Dates collection,
 * which Check then reads. The logging tests use years that no Check case uses, so their entries
 * stay apart from the name checks.
 */
using System;
using System.Linq;
using Xunit;

namespace MonthValDistro.Tests
{
    // One class, so no two tests touch the shared cache at once.
    public class HolidayHandlerTests
    {
        [Theory]
        [InlineData(2027, 1, 1, "New Years Day")]
        [InlineData(2027, 1, 18, "MLK Day")]
        [InlineData(2027, 2, 15, "President's Day")]
        [InlineData(2027, 5, 31, "Memorial Day")]
        [InlineData(2025, 7, 4, "Independence Day")]
        [InlineData(2025, 9, 1, "Labor Day")]
        [InlineData(2026, 10, 12, "Columbus Day")]
        [InlineData(2026, 11, 11, "Veteran's Day")]
        [InlineData(2026, 11, 26, "Thanksgiving Day")]
        [InlineData(2026, 11, 27, "Black Friday")]
        [InlineData(2026, 12, 25, "Christmas")]
        // Observed: Saturday to the Friday before, Sunday to the Monday after.
        [InlineData(2026, 7, 3, "Independence Day")]
        [InlineData(2027, 7, 5, "Independence Day")]
        [InlineData(2021, 12, 31, "New Years Day")]
        [InlineData(2023, 1, 2, "New Years Day")]
        // Plain days: a Saturday holiday's own date, a Monday before the last of May, the second
        // Monday of January.
        [InlineData(2026, 7, 4, "")]
        [InlineData(2027, 5, 24, "")]
        [InlineData(2027, 1, 11, "")]
        public void Check_gives_the_name_the_calendar_shows(int year, int month, int day, string name)
        {
            // An empty expected name marks a day that must not count as a holiday, such as a
            // Saturday holiday's own date once its observance has moved to the Friday.
            Assert.Equal(name, HolidayHandler.Check(new DateTime(year, month, day)).Name());
        }

        [Fact]
        public void Log_Month_logs_the_months_holidays()
        {
            HolidayHandler.Log_Month(new DateTime(2030, 11, 15));

            // Keeping only this one month and sorting by date lets the assertions ignore other
            // logged entries and the collection's own order.
            var logged = HolidayHandler.Logged_Dates.Where(x => x.Key.Year == 2030 && x.Key.Month == 11).OrderBy(x => x.Key);
            Assert.Equal(new[] { 11, 28, 29 }, logged.Select(x => x.Key.Day));
            Assert.Equal(new[] { Holiday.Veteran__s_Day, Holiday.Thanksgiving_Day, Holiday.Black_Friday }, logged.Select(x => x.Value));
        }

        [Fact]
        public void Log_Date_keeps_the_first_holiday_logged()
        {
            // The same date is logged twice with different holidays; Check must still return the
            // first one.
            var date = new DateTime(2040, 3, 6);
            HolidayHandler.Log_Date(date, Holiday.Christmas);
            HolidayHandler.Log_Date(date, Holiday.Labor_Day);

            Assert.Equal(Holiday.Christmas, HolidayHandler.Check(date));
        }
    }
}
