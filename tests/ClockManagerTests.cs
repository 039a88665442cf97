/*
 * Drives a ClockManager through the Example helpers, calling Update by hand in place of the
 * engine. The theory checks that each parsed alarm time yields a matching countdown and
 * current-time text. The fact sets an alarm a minute ahead, waits for it to ring, then snoozes,
 * stops and feeds bad input.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

public class ClockManagerTests
{
    [Theory]
    [InlineData("12 AM", "00:00")]
    [InlineData("12 PM", "12:00")]
    [InlineData("11 59 PM", "23:59")]
    [InlineData("7 30 AM", "07:30")]
    public void SetsAlarmAndCountsDown(string line, string expected)
    {
        ClockManager clock = Example.Create();
        Example.Enter(clock, line);
        Example.Update(clock);
        // The countdown follows ": " and parses as a TimeSpan, so adding it to now should land on
        // the alarm time, e.g. 07:30 for "7 30 AM".
        TimeSpan left = TimeSpan.Parse(clock.timeLeftText.text.Split(": ")[1]);
        Assert.Equal(expected, DateTime.Now.Add(left).AddSeconds(1).ToString("HH:mm"));
        Assert.Equal(DateTime.Now.ToString("hh:mm tt"), clock.currentTimeText.text);
    }

    [Fact]
    public void RingsSnoozesAndStops()
    {
        ClockManager clock = Example.Create();
        // Invariant culture keeps the marker a literal AM or PM, e.g. "3 16 PM", matching Enter's
        // parsing.
        Example.Enter(clock, DateTime.Now.AddMinutes(1).ToString("h mm tt", CultureInfo.InvariantCulture));
        // Polls for up to 70 seconds, which covers the one-minute wait with margin.
        Assert.True(SpinWait.SpinUntil(() =>
        {
            Example.Update(clock);
            return clock.timeLeftText.text == "Time's up!";
        }, TimeSpan.FromSeconds(70)));
        Assert.True(clock.alarmSound.isPlaying);
        Example.Enter(clock, "snooze");
        Example.Update(clock);
        Assert.False(clock.alarmSound.isPlaying);
        // After a snooze, four-odd minutes should be left.
        Assert.Contains(": 00:04:", clock.timeLeftText.text);
        Example.Enter(clock, "stop");
        // After stop, the test expects neither malformed line to leave a countdown showing.
        Example.Enter(clock, "x PM");
        Example.Enter(clock, "7 x PM");
        Example.Update(clock);
        Assert.Equal("", clock.timeLeftText.text);
    }
}
