/*
 * Gets a report string from a native report engine, picking the Windows or the Unix library at run
 * time. The engine returns a pointer and a byte length through ref parameters. The managed side
 * copies and decodes those bytes as UTF-8, then passes the same pointer to the engine's
 * CloseReport, so each open is paired with one close after the copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WebReportCppSharp
{
    public class WebReports
    {
        public string WebReports_GenericHandler(string request, int userId, int requestType)
        {
            IntPtr responseReportHandler = IntPtr.Zero;
            int length = 0;
            _OpenReportForCurrentOS(request, userId, requestType, ref responseReportHandler, ref length);

            // The length comes from the engine. If it is zero, the array is empty and the result
            // is an empty string.
            byte[] responseReport = new byte[length];
            // The bytes are copied out while the pointer is still open, because the pointer is not
            // read again after CloseReport.
            Marshal.Copy(responseReportHandler, responseReport, 0, length);
            string strReport = System.Text.Encoding.UTF8.GetString(responseReport);
    
            // This runs after decoding, since the string is built from the managed copy and not
            // from the native buffer.
            _CloseReportForCurrentOS(responseReportHandler);

            GC.KeepAlive(this);
            return strReport;
        }

        private static void _CloseReportForCurrentOS(IntPtr responseReportHandler)
        {
            // Any platform other than Windows, not just Linux, uses the .so library name.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                WebReportsInvoke_Win.CloseReport(responseReportHandler);
            }
            else
            {
                WebReportsInvoke_Nix.CloseReport(responseReportHandler);
            }
        }

        private static void _OpenReportForCurrentOS(string request, int userId, int requestType, ref IntPtr responseReportHandler, ref int length)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                WebReportsInvoke_Win.OpenReport(request, ref responseReportHandler, ref length, userId, requestType);
            }
            else
            {
                WebReportsInvoke_Nix.OpenReport(request, ref responseReportHandler, ref length, userId, requestType);
            }
        }

        static internal class WebReportsInvoke_Nix
        {
            /// <summary>
            /// request is marshalled as UTF-8, the same encoding the report is read back in,
            /// so characters outside the system code page reach the engine intact.
            /// </summary>
            [DllImport("libCVReportEngine.so", CharSet = CharSet.Ansi)]
            static public extern void OpenReport([MarshalAs(UnmanagedType.LPUTF8Str)] string request, ref IntPtr response, ref int length, int userId,int requestType);
           
            [DllImport("libCVReportEngine.so", CharSet = CharSet.Ansi)]
            static public extern void CloseReport(IntPtr handle);
        }
    

        /// <summary>
        /// These Windows bindings have the same signatures as the Unix ones; only the library file
        /// name differs.
        /// </summary>
        static internal class WebReportsInvoke_Win
        {
            [DllImport("CVReportEngine.dll", CharSet = CharSet.Ansi)]
            static public extern void OpenReport([MarshalAs(UnmanagedType.LPUTF8Str)] string request, ref IntPtr response, ref int length, int userId, int requestType);

            [DllImport("CVReportEngine.dll", CharSet = CharSet.Ansi)]
            static public extern void CloseReport(IntPtr handle);
        }
    }
}
