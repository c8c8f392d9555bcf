/*
 * Reads the system DPI by reflection on the non-public static Dpi property of SystemParameters and
 * divides it by 96 to get a scale factor.
 */
using System.Windows;
using System.Reflection;
using System.Security;

namespace BelvaTra.UILibrary.Wnd.Utils
{
    static public class SystemHelper
    {
        static public int GetCurrentDPI()
        {
            return (int)typeof(SystemParameters).GetProperty("Dpi", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
        }

        static public double GetCurrentDPIScaleFactor()
        {
            return dWndDIP = (double)GetCurrentDPI() / 96;
        }
        /// <summary>
        /// Starts at 1 and afterwards holds the last value computed by GetCurrentDPIScaleFactor.
        /// </summary>
        static public double dWndDIP { get; set; } = 1;
    }
}
