// Stand-in for the phone: DispatcherTimer, ticking on the stand-in's clock, which its host advances.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Threading
{
    public class DispatcherTimer
    {
        internal static readonly List<DispatcherTimer> Running = new List<DispatcherTimer>();
        static TimeSpan now;
        TimeSpan due;
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            due = now + Interval;
            Running.Add(this);
        }

        /// <summary>
        /// Moves the clock on by the given time: each started timer ticks once per Interval that passes, in order.
        /// </summary>
        public static void Advance(TimeSpan time)
        {
            TimeSpan end = now + time;
            for (DispatcherTimer next; (next = Running.Where(t => t.due <= end).MinBy(t => t.due)) != null;)
            {
                now = next.due;
                next.due += next.Interval;
                next.Tick?.Invoke(next, EventArgs.Empty);
            }
            now = end;
        }
    }
}
