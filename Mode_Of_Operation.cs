namespace SMARTONE
{
    /// <summary>
    /// The operating mode chosen on the form; it picks the pages and the background shown.
    /// Tracking with motion reporting goes by four names in the code: the handlers select it as
    /// StandardW and test for it as Standard, COL or Unselected, so the four are one value.
    /// </summary>
    public enum Mode_Of_Operation
    {
        StandardW,                  // tracking with motion reporting
        Standard = StandardW,
        COL = StandardW,
        Unselected = StandardW,
        StandardWO,                 // tracking without motion reporting
        Theft,                      // change of location
        Reduced                     // relocation
    }
}
