using System;
using System.Windows.Forms;
namespace SkinEdit
{
    /// <summary>
    /// Starts SkinEdit: the main window, with the skin given as the first argument opened.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            MainForm form = new MainForm();
            // Only the first argument is taken as a skin path; without one no file is opened.
            if (args.Length > 0)
                form.openFile(args[0]);
            Application.Run(form);
        }
    }
}
