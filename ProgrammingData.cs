using System;

namespace SMARTONE
{
    /// <summary>
    /// Hands a programming run from the form to programmingGeminisForm. The form stores the
    /// information with Set, then builds the three configuration frames with the update calls;
    /// programmingGeminisForm reads the units and the frames back.
    /// </summary>
    public static class ProgrammingData
    {
        private static myProgrammingInfo info;
        private static cOperationalConfiguration opConfig = new cOperationalConfiguration();
        private static cMotionCOLConfiguration motionConfig = new cMotionCOLConfiguration();
        private static cAccumulateCountConfiguration accumConfig = new cAccumulateCountConfiguration();

        public static void Set(myProgrammingInfo programmingInfo)
        {
            info = programmingInfo;
        }

        public static void updateOpCfg()
        {
            opConfig.updateOperationalConfigParameters(info.OpParameters);
        }

        public static void updateMotCfg()
        {
            motionConfig.updateMotionCOLConfigParameters(info.MotionParameters);
        }

        public static void updateAccumCountConfig()
        {
            accumConfig.updateAccumCountConfigParameters(info.AccumParameters);
        }

        public static myProgrammingInfo getInfo()
        {
            return info;
        }

        /// <summary>
        /// The operational frame (0x43) as updateOpCfg built it.
        /// </summary>
        public static byte[] getOpCfg()
        {
            return opConfig.Get();
        }

        /// <summary>
        /// The motion/COL frame (0x46) as updateMotCfg built it.
        /// </summary>
        public static byte[] getMotCfg()
        {
            return motionConfig.Get();
        }

        /// <summary>
        /// The accumulate/count frame (0x48) as updateAccumCountConfig built it.
        /// </summary>
        public static byte[] getAccumCountConfig()
        {
            return accumConfig.Get();
        }
    }
}
