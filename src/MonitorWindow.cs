using System.Drawing;
using System.Windows.Forms;

namespace MelriTec
{
    /// <summary>
    /// The window that Tools > Monitor Window opens and closes. No part of the program writes
    /// to it, so it stays empty.
    /// </summary>
    public class MonitorWindow : Form
    {
        public MonitorWindow()
        {
            Text = "Monitor Window";
            ClientSize = new Size(400, 300);
        }
    }
}
