using System;
using System.Collections.Generic;

/// <summary>
/// Runs actions after a delay, once or in a loop.
/// </summary>
public class TimerManager
{
    private class Timer
    {
        public float seconds, left;
        public Action action;
        public bool loop;
    }
    private readonly List<Timer> _timers = new List<Timer>();

    public void Invoke(float seconds, Action action, bool loop = false)
    {
        _timers.Add(new Timer { seconds = seconds, left = seconds, action = action, loop = loop });
    }

    public void Clear()
    {
        _timers.Clear();
    }

    public void Update(float dt)
    {
        foreach (Timer t in _timers.ToArray())
        {
            // An action may clear the timers: those cleared don't run.
            if (!_timers.Contains(t) || (t.left -= dt) > 0)
                continue;
            if (t.loop)
                t.left += t.seconds;
            else
                _timers.Remove(t);
            t.action();
        }
    }
}
