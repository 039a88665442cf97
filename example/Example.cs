// Does the Unity engine's part for ClockManager.
using System;
using System.Reflection;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Gives the clock a fresh stub widget for every field it reads or writes, so Update and
    /// SetAlarm can run outside the engine.
    /// </summary>
    public static ClockManager Create()
    {
        ClockManager clock = new ClockManager();
        clock.currentTimeText = new TMP_Text();
        clock.timeLeftText = new TMP_Text();
        clock.hourInput = new TMP_InputField();
        clock.minuteInput = new TMP_InputField();
        clock.amPmDropdown = new TMP_Dropdown();
        clock.alarmSound = new AudioSource();
        return clock;
    }

    public static void Update(ClockManager clock)
    {
        // Update is non-public, so it is found by name through reflection and invoked with no
        // arguments, as the engine would call it each frame.
        typeof(ClockManager).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(clock, null);
    }

    public static void Enter(ClockManager clock, string line)
    {
        // The exact words "snooze" and "stop" are matched before any time parsing, so they are
        // never read as an hour.
        if (line == "snooze")
        {
            clock.SnoozeAlarm();
        }
        else if (line == "stop")
        {
            clock.StopAlarm();
        }
        else if (line.Trim() != "")
        {
            // Input reads as "hour [minute] AM|PM": "7 30 PM" gives hour "7", minute "30" and
            // dropdown 1, while "12 AM" has only two words, so the minute is "" and the dropdown
            // is 0.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            clock.hourInput.text = words[0];
            clock.minuteInput.text = words.Length > 2 ? words[1] : "";
            // Any last word other than PM, in any case, selects index 0 (AM).
            clock.amPmDropdown.value = words[^1].ToUpperInvariant() == "PM" ? 1 : 0;
            clock.SetAlarm();
        }
    }

    public static void Main()
    {
        ClockManager clock = Create();
        // Reading runs on a background task, so the loop keeps ticking while no line has been
        // typed.
        Task<string> reading = Task.Run(Console.ReadLine);
        string shown = null;
        // Runs until ReadLine finishes with null at end of input.
        while (!reading.IsCompleted || reading.Result != null)
        {
            if (reading.IsCompleted)
            {
                Enter(clock, reading.Result);
                reading = Task.Run(Console.ReadLine);
            }
            Update(clock);
            string line = clock.currentTimeText.text + "  " + clock.timeLeftText.text + (clock.alarmSound.isPlaying ? "  (ringing)" : "");
            // Prints only when the status text changes, not on every 100 ms tick.
            if (line != shown)
            {
                Console.WriteLine(line);
                shown = line;
            }
            Task.Delay(100).Wait();
        }
    }
}
