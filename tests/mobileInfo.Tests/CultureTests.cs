/*
 * Checks that the culture panel follows the thread's current culture: it switches to el-GR, runs
 * the phone and compares the panel with that culture's own names and formats.
 */
using System;
using System.Globalization;
using Xunit;

namespace mobileInfo.Tests
{
    public class CultureTests
    {
        [Fact]
        public void PanelShowsTheCurrentCulture()
        {
            CultureInfo previous = CultureInfo.CurrentCulture;
            // The finally block puts the previous culture back even when an assertion fails, so
            // other tests on this thread don't inherit Greek formatting.
            CultureInfo.CurrentCulture = new CultureInfo("el-GR");
            try
            {
                string screen = Phone.Run("start\nwait 300\nshow culture");

                Assert.Contains("cultureData_name: " + CultureInfo.CurrentCulture.DisplayName + ", el-GR, " + CultureInfo.CurrentCulture.NativeName + "\n", screen);
                Assert.Contains("cultureData_fullday: " + String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.DayNames) + "\n", screen);
                Assert.Contains("cultureData_fullmonth: Ιανουάριος, ", screen);
                Assert.Contains("cultureData_patternLongDate: " + CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern + "\n", screen);
                // Greek writes a comma as its decimal separator, so this line proves the panel
                // reads the set culture rather than the invariant one.
                Assert.Contains("cultureData_NumberDecimalSeparator: ,\n", screen);
                Assert.Contains("buttonToggleCulture: [refresh]\n", screen);
                Assert.DoesNotContain("cultureData_timestamp: \n", screen);
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }
    }
}
