using System;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// What a programming run needs: the units to program and the three parameter sets.
    /// </summary>
    public class myProgrammingInfo
    {
        public ListViewItem[] pLVIA;                        // the units: SubItems [0] ESN, [1] firmware versions, [2] port
        public cGeminiConfigParameters OpParameters;
        public cMotionCOLParameters MotionParameters;
        public cAccumCountParameters AccumParameters;
    }
}
