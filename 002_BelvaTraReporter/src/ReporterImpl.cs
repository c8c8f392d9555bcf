using System;

namespace BelvaTra.Reporter
{
    /// <summary>
    /// 上报库接口。
    /// </summary>
    public static class ReporterImpl
    {
        /// <summary>
        /// Handed in by the calling program: answers a machine info key such as "machine_id" or
        /// "os_version".
        /// </summary>
        public static Func<string, string> FuncGetMachineInfo { get; set; }

        /// <summary>
        /// The stat server's address that every report is posted to.
        /// </summary>
        public static string ReportUrl { get; set; } = "http://statwup.example";
    }
}
