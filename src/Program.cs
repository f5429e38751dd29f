using System;
using System.Windows.Forms;

namespace MelriTec
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs, the clipboard and drag and
        /// drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new DipoleForm());
        }
    }
}
