using System;
using System.Windows.Forms;

namespace BehaviorEditor
{
    static class Program
    {
        // starts the editor with its main window
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
