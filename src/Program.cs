/*
 * Starts the Windows Forms app. It turns on visual styles and the GDI+ text rendering default,
 * then runs Form1's message loop until that form closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WallpaperMagica
{
    static class Program
    {
        private enum DPI_AWARENESS_CONTEXT
        {
            DPI_AWARENESS_CONTEXT_UNAWARE = -1,
            DPI_AWARENESS_CONTEXT_SYSTEM_AWARE = -2,
            DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE = -3,
            DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE_V2 = -4,
            DPI_AWARENESS_CONTEXT_UNAWARE_GDISCALED = -5,
        }

        [DllImport("user32.dll")]
        static extern bool SetProcessDpiAwarenessContext(IntPtr value);

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before the first window is created, which is why it comes before Form1
            // is constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
