namespace BelvaTra.Reporter
{
    /// <summary>
    /// User and client values that the calling program sets; each report reads them.
    /// </summary>
    public static class QuotaValueReport
    {
        public static long Uid { get; set; }
        public static string sUa { get; set; }
        public static string Version { get; set; }
        public static string sProduct { get; set; }
    }
}
