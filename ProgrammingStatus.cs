using System;

namespace SMARTONE
{
    /// <summary>
    /// State of a programming run, shared between programmingGeminisForm, which runs on its own
    /// thread, and the form's timer, which polls it to enable the controls again once the run
    /// has finished.
    /// </summary>
    public static class ProgrammingStatus
    {
        private static readonly object statusLock = new object();
        private static bool hasStarted;
        private static bool programmingDone;

        /// <summary>
        /// True once a run that has started has finished.
        /// </summary>
        public static bool GetProgrammingStatus()
        {
            lock (statusLock)
            {
                return hasStarted && programmingDone;
            }
        }

        public static void SetProgrammingStatus(bool state)
        {
            lock (statusLock)
            {
                programmingDone = state;
            }
        }

        public static void SetHasStarted(bool state)
        {
            lock (statusLock)
            {
                hasStarted = state;
            }
        }
    }
}
