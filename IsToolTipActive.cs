using System;

namespace SMARTONE
{
    /// <summary>
    /// Whether the help mode is on: the question mark button turns it on and off, and while it
    /// is on, hovering over a button shows its tool tip window. Off at start.
    /// </summary>
    public static class IsToolTipActive
    {
        private static bool active;

        public static bool Get()
        {
            return active;
        }

        public static void Set(bool state)
        {
            active = state;
        }
    }
}
