/*
 * Caches the horizontal screen DPI divided by 96, read from a desktop Graphics object; if the read
 * throws, it returns 1 without caching.
 */
using System;

using System.Drawing;

namespace BelvaTra.UILibrary.Util
{
    public class DpiScale
    {
        static double dpiVal;

        public static double GetDpiScale()
        {
            try
            {
                if (dpiVal != 0)
                {
                    return dpiVal;
                }

                using var g = Graphics.FromHwnd(IntPtr.Zero);
                // For example, 96 DPI gives 1.0 and 144 DPI gives 1.5.
                dpiVal = g.DpiX / 96;
                return dpiVal;
            }
            catch
            { 

            }
            return 1;
        }
    }
}
