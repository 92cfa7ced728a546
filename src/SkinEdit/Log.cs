/*
 * Appends timestamped lines to a log file through one shared instance, which is created when the
 * class is first used and takes its file name from the configuration. Exception entries combine
 * the stack trace and the message.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace SkinEdit
{
	/// <summary>
	/// Summary description for Log.
	/// </summary>
    public sealed class Log
    {
        #region SINGLETON CODE
        private static Log instance = new Log();
        public static Log Instance
        {
            get
            {
                return instance;
            }
        }
        private Log()
        {
            tw = new StreamWriter(Config.Instance.getConstant("LOG_FILENAME"), true);
        }
        #endregion

        private TextWriter tw;
        public void log(String str)
        {
            tw.WriteLine(DateTime.Now + ":" + str);
            // Flushing after each line keeps entries on disk even if the process ends abruptly.
            tw.Flush();
        }
        public void log(System.Exception exp)
        {//the exception line
            log("ERROR: Exception" + exp.StackTrace + ":" + exp.Message);
        }
    }
}
