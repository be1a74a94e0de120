/*
 * Appends lines to Log.log in the executable's folder, each tagged with the time and the calling
 * type and method. The static constructor creates or empties that file on first use of the class,
 * and every call then opens the file, appends one line and closes it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.BRARENIA.SPT.Tools
{
    public class DebugLog
    {
        // Fields
        private static string filePath = "";
        private static string logFile = "";
    
        static void Log(int skipFrames, string format, params object[] args)
        {
            // Skipping two frames passes over this method and the public overload, so frame 0 is
            // the code that called Log.
            StackTrace st = new StackTrace(skipFrames, true);

	        StackFrame sf = st.GetFrame(0);
            System.Reflection.MethodBase mi = sf.GetMethod();
            Type type = mi.ReflectedType;

            // The line reads time:Type.Method(...): followed by the caller's format, whose
            // placeholders WriteLine fills from args.
            format = String.Format("{3}:{1}.{2}(...): {0}", format, 
                type.Name, mi.Name, DateTime.Now.ToShortTimeString().ToString());
            // Any failure to open or write the file, such as a lock, drops this line without
            // raising.
            try
            {                
                using (StreamWriter sw = File.AppendText(filePath))
                {
                 
                sw.WriteLine(format, args);
                sw.Flush();
                sw.Close();
                }
            }
            catch (Exception)
            {
                //no Handling if file is locked
            }           
        }

        static DebugLog()
        {
            logFile = "Log.log";
            filePath = Path.GetDirectoryName(Application.ExecutablePath)+ "\\" + logFile;
            FileStream fs = File.Create(filePath);
            fs.Close();
            
        }

        public static void Log(string msg)
        {
            Log(2, msg);
        }

        public static void Log(string format, params object[] args)
        {
            Log(2, format, args);
        }
    }
}
