using System.Windows.Forms;

namespace DataControlUtility
{
    /// <summary>
    /// A separator line: a thin control drawn in its BackColor.
    /// </summary>
    public class myLine : Control
    {
        public enum Direction
        {
            Horizontal,
            Vertical
        }

        public Direction DirectionMode { get; set; }
    }
}
