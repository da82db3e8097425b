using System;

namespace SMARTONE
{
    /// <summary>
    /// The operating mode chosen on the form; it picks the pages and the background shown.
    /// </summary>
    public enum Mode_Of_Operation
    {
        Unselected,     // no mode chosen yet
        Standard,       // tracking; tested beside StandardWO, never selected
        StandardW,      // tracking with motion reporting
        StandardWO,     // tracking without motion reporting
        Theft,          // change of location
        Reduced,        // relocation
        COL             // a layout of the COL pages; the form tests for it but never selects it
    }
}
