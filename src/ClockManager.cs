/*
 * Runs an alarm clock in Unity: each frame, Update shows the current time and, while an alarm is
 * armed, counts down to it and plays the sound once it passes. SetAlarm turns the hour and minute
 * fields and the AM/PM choice into the next future time. StopAlarm disarms the alarm, and
 * SnoozeAlarm re-arms it for later. The flags alarmSet and alarmTriggered decide whether Update
 * counts down.
 */
using System;
using UnityEngine;
using TMPro;

public class ClockManager : MonoBehaviour
{
    public TMP_Text currentTimeText;
    public TMP_Text timeLeftText;
    public TMP_InputField hourInput;
    public TMP_InputField minuteInput;
    public TMP_Dropdown amPmDropdown;
    public AudioSource alarmSound;

    private DateTime alarmTime;
    private bool alarmSet;
    /// <summary>
    /// Once the alarm fires, this flag keeps Update from replaying the sound on every later frame.
    /// </summary>
    private bool alarmTriggered;

    private void Update()
    {
        currentTimeText.text = DateTime.Now.ToString("hh:mm tt");

        if (alarmSet && !alarmTriggered)
        {
            TimeSpan timeLeft = alarmTime - DateTime.Now;
            if (timeLeft <= TimeSpan.Zero)
            {
                TriggerAlarm();
                alarmTriggered = true;
                timeLeftText.text = "Time's up!";
            }
            else
            {
                timeLeftText.text = "Time left until alarm: " + timeLeft.ToString(@"hh\:mm\:ss");
            }
        }
    }

    public void SetAlarm()
    {
        int minute = 0;
        // An empty minute field keeps minute at 0. An hour or minute that does not parse leaves
        // the previous alarm unchanged.
        if (!int.TryParse(hourInput.text, out int hour)
            || (!string.IsNullOrEmpty(minuteInput.text) && !int.TryParse(minuteInput.text, out minute)))
        {
            return;
        }

        // Converts to 24-hour time: 3 PM becomes 15, 12 PM stays 12, and 12 AM becomes 0.
        if (amPmDropdown.value == 1) // PM
        {
            if (hour < 12)
            {
                hour += 12;
            }
        }
        else // AM
        {
            if (hour == 12)
            {
                hour = 0;
            }
        }

        alarmTime = DateTime.Today.AddHours(hour).AddMinutes(minute);
        // A time already past today moves to tomorrow, so 7:00 AM set at 8:00 AM fires the next
        // morning.
        if (alarmTime <= DateTime.Now)
        {
            alarmTime = alarmTime.AddDays(1);
        }
        alarmSet = true;
        alarmTriggered = false;
    }

    private void TriggerAlarm()
    {
        alarmSound.Play();
    }

    public void StopAlarm()
    {
        alarmSound.Stop();
        alarmSet = false;
        alarmTriggered = false;
        timeLeftText.text = "";
    }

    public void SnoozeAlarm()
    {
        alarmSound.Stop();
        // Snooze adds five minutes to the current time. Clearing
        // alarmTriggered resumes the countdown.
        alarmTime = DateTime.Now.AddMinutes(5);
        alarmTriggered = false;
    }
}
