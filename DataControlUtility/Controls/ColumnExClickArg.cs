/*
 * Holds a column index and a point as read-only values. The constructor also copies the point's
 * coordinates into separate fields, so X and Y always match Location.
 */
using System.Drawing;


namespace DataControlUtility.Controls
{
    public class ColumnExClickArg
    {
        private int _Column;
        private Point _Location;
        private int _X;
        private int _Y;

        /// <summary>
        /// Every value is fixed here; none of the properties has a setter.
        /// </summary>
        public ColumnExClickArg(int c, Point loc)
        {
            _Column = c;
            _Location = loc;
            _X = loc.X;
            _Y = loc.Y;
        }

        public int Column
        {
            get { return _Column; }
        }

        public Point Location
        {
            get { return _Location; }
        }

        public int X
        {
            get { return _X; }
        }

        public int Y
        {
            get { return _Y; }
        }
    }
}
