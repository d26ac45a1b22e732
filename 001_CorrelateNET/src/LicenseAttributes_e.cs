namespace Correlate.NET
{
    /// <summary>
    /// Licence attribute flags
    /// </summary>
    internal enum LicenseAttributes_e : int
    {
        LA_TIME_LIMITED = 1,
        LA_VIEWER = 2,
        LA_RETAIL = 8,
    }
}
