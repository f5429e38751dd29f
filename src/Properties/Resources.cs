using System.Drawing;
using System.Resources;

namespace MelriTec.Properties
{
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("MelriTec.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A missing resource gives null, and the cast passes null through.
        /// </summary>
        internal static Bitmap Arrow_Up { get { return (Bitmap)manager.GetObject("Arrow_Up"); } }
    }
}
