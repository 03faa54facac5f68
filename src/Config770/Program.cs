/*
 * Creates the main form, subscribes its DeviceChanged handler to the shared LiveList's
 * LiveListChanges event before the message loop starts, then runs the form.
 */
namespace Config770
{
    using System;
    using System.Windows.Forms;
    using Velledex.FoundationFieldbus;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = new Form1();
            LiveList.Instance.LiveListChanges += form.DeviceChanged;
            Application.Run(form);
        }
    }
}
