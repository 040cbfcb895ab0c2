/*
 * Checks that TimeField.ProcessText turns a count of seconds into hours, minutes and seconds.
 */
using System.Globalization;
using talreVel;
using Xunit;

public class TimeFieldTests
{
    static string Time(string hours, string minutes, string seconds)
    {
        // Built with the current culture's separator so the expected text matches on any machine.
        string ts = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
        return hours + ts + minutes + ts + seconds;
    }

    [Fact]
    public void ProcessTextShowsSecondsAsTime()
    {
        // 3723 = 3600 + 120 + 3, that is 1 h 2 min 3 s.
        Assert.Equal(Time("01", "02", "03"), new TimeField().ProcessText("3723"));
    }

    [Fact]
    public void ProcessTextShowsNegativeSecondsAsZero()
    {
        Assert.Equal(Time("00", "00", "00"), new TimeField().ProcessText("-5"));
    }

    [Fact]
    public void ProcessTextGivesEmptyTextForNoNumber()
    {
        Assert.Equal(string.Empty, new TimeField().ProcessText("abc"));
    }
}
