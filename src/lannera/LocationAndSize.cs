using System.Drawing;

namespace lannera
{
    /// <summary>
    /// A control's place in the window, kept so that a layout can be restored.
    /// </summary>
    public struct LocationAndSize
    {
        public Point Location;
        public Size Size;
    }
}
