using System;
using System.Globalization;
using System.Windows.Forms;

namespace Exchanger.Help
{
    internal static class LocalizableUtils
    {
        public static CultureInfo LoadCulture() { return System.Threading.Thread.CurrentThread.CurrentUICulture; }
        public static void SaveCulture(CultureInfo culture) { throw new NotImplementedException(); }
        public static void TranslateFormTo(Form form) { throw new NotImplementedException(); }
    }
}
