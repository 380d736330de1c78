/*
 * An axis-aligned rectangle is stored as two Vector2D corners, Min and Max, with Y growing upward:
 * Top reads Max.Y and Bottom reads Min.Y. The constructors order each axis so Min holds the
 * smaller coordinates. The property setters, FromString, Grow and Scale write the fields directly,
 * so later code can leave the box inverted. Two notions of emptiness coexist: IsEmpty defers to
 * the corners' own IsEmpty, while ResetToEmpty fills the coordinates with NaN, which
 * Contains(double, double) tests for. Equality is split too: == compares corner identity and
 * emptiness, while Equals compares coordinates.
 */
using System;
using System.Globalization;

namespace Spring.Drawing
{
    [Serializable]
    public class RectangleD
    {

        public static RectangleD Empty
        {
            get
            {
                // A new RectangleD is built from Vector2D.Empty corners on each read.
                return new RectangleD(Vector2D.Empty, Vector2D.Empty);

            }
        }


        public Vector2D Min = new Vector2D();

        public Vector2D Max = new Vector2D();

        public RectangleD()
        {

        }

        public RectangleD(Vector2D min, Vector2D max)
        {
            // Each axis is ordered independently: corners (5,1) and (2,4) become Min (2,1) and Max
            // (5,4).
            if (min.X > max.X) { double s = min.X; min.X = max.X; max.X = s; }
            if (min.Y > max.Y) { double s = min.Y; min.Y = max.Y; max.Y = s; }
            Min = min;
            Max = max;

        }
        public RectangleD(double minX, double minY, double maxX, double maxY)
        {

            if (minX > maxX)
            {
                // Applies the same per-axis ordering as the vector constructor, to the raw numbers
                // before the corners are built.
                SMath.Swap(ref minX, ref maxX);
            }
            if (minY > maxY)
            {
                SMath.Swap(ref minY, ref maxY);
            }

            Min = new Vector2D(minX, minY);
            Max = new Vector2D(maxX, maxY);
        }

        public RectangleD Clone()
        {
            // Goes through the numeric constructor, so the copy gets newly built corner vectors.
            return new RectangleD(Min.X, Min.Y, Max.X, Max.Y);
        }

        public double Left
        {
            get
            {
                return Min.X;
            }
            set
            {
                Min.X = value;
            }
        }
        public double Right
        {
            get
            {
                return Max.X;
            }
            set
            {
                Max.X = value;
            }
        }

        /// <summary>
        /// Top maps to Max.Y and Bottom to Min.Y, so the box assumes Y grows upward; setters write
        /// the field without reordering.
        /// </summary>
        public double Top
        {
            get
            {
                return Max.Y;
            }
            set
            {
                Max.Y = value;
            }
        }
        public double Bottom
        {
            get
            {
                return Min.Y;
            }
            set
            {
                Min.Y = value;
            }
        }

        public double MinX
        {
            get
            {
                return Min.X;
            }
            set
            {
                Min.X = value;
            }
        }

        public double MaxX
        {
            get
            {
                return Max.X;
            }
            set
            {
                Max.X = value;
            }
        }
        public double MaxY
        {
            get
            {
                return Max.Y;
            }
            set
            {
                Max.Y = value;
            }
        }
        public double MinY
        {
            get
            {
                return Min.Y;
            }
            set
            {
                Min.Y = value;
            }
        }
        public double Width
        {
            get
            {
                // Negative if a setter has moved Max.X below Min.X.
                return Max.X - Min.X;
            }
        }
        public double Height
        {
            get
            {
                return Max.Y - Min.Y;
            }
        }

        public Vector2D this[int index]
        {
            get
            {
                // Corners run Min, (Max.X, Min.Y), Max, (Min.X, Max.Y), which is counterclockwise
                // with Y upward; any other index throws.
                if (index == 0) return new Vector2D(Min.X, Min.Y);
                if (index == 1) return new Vector2D(Max.X, Min.Y);
                if (index == 2) return new Vector2D(Max.X, Max.Y);
                if (index == 3) return new Vector2D(Min.X, Max.Y);
                throw new IndexOutOfRangeException();
            }
        }


        public override int GetHashCode()
        {
            return Min.X.GetHashCode() ^ Min.Y.GetHashCode() ^ Max.X.GetHashCode() ^ Max.Y.GetHashCode();
        }

        public Vector2D Center
        {
            get
            {
                return new Vector2D((Min.X + Max.X) * 0.5, (Min.Y + Max.Y) * 0.5);
            }
        }

        public Vector2D LT
        {
            get
            {
                return new Vector2D(Left, Top);
            }
        }
        public Vector2D LB
        {
            get
            {
                return new Vector2D(Left, Bottom);
            }
        }
        public Vector2D RT
        {
            get
            {
                return new Vector2D(Right, Top);
            }
        }
        public Vector2D RB
        {
            get
            {
                return new Vector2D(Right, Bottom);
            }
        }
        /// <summary>
        /// Expects four comma-separated invariant-culture numbers in the order written by ToString:
        /// MinX, MinY, MaxX, MaxY. Fields are set directly, so inverted values are not swapped, and
        /// fewer than four parts throws.
        /// </summary>
        public static RectangleD FromString(string target)
        {
            string[] vs = target.Split(',');
            RectangleD d = new RectangleD();
            d.Min.X = Convert.ToDouble(vs[0], CultureInfo.InvariantCulture);
            d.Min.Y = Convert.ToDouble(vs[1], CultureInfo.InvariantCulture);
            d.Max.X = Convert.ToDouble(vs[2], CultureInfo.InvariantCulture);
            d.Max.Y = Convert.ToDouble(vs[3], CultureInfo.InvariantCulture);
            return d;

        }
        public override string ToString()
        {
            // Five fixed decimals in invariant culture keep the text parseable by FromString but
            // round the values: 1.234567 is written as 1.23457.
            return Min.X.ToString("##0.00000", CultureInfo.InvariantCulture)
                + "," + Min.Y.ToString("##0.00000", CultureInfo.InvariantCulture)
                + "," + Max.X.ToString("##0.00000", CultureInfo.InvariantCulture)
                + "," + Max.Y.ToString("##0.00000", CultureInfo.InvariantCulture);
        }


        public RectangleD[] QuadSplit(double split)
        {
            // Along X the split fraction is measured from the left. Along Y the dividing line sits
            // at Min.Y + (1-split)*Height, so split is measured down from the top. Order is
            // top-left, top-right, bottom-left, bottom-right: (0,0,10,10) with split 0.3 gives
            // (0,7,3,10), (3,7,10,10), (0,0,3,7), (3,0,10,7).
            return new RectangleD[] {
             new RectangleD(Min.X, Min.Y + (1-split) * Height, Min.X + split * Width, Max.Y),
             new RectangleD(Min.X + split * Width, Min.Y + (1-split) * Height, Max.X, Max.Y),
             new RectangleD(Min.X, Min.Y, Min.X + split * Width, Min.Y + (1-split) * Height),
             new RectangleD(Min.X + split * Width, Min.Y,  Max.X, Min.Y + (1-split) * Height)
             };

        }

        public bool Intersects(RectangleD box)
        {
            // Edges are inclusive, so boxes that only touch count as intersecting.
            if (box.Min.X > Max.X || box.Max.X < Min.X || box.Min.Y > Max.Y || box.Max.Y < Min.Y)
            {
                return false;
            }

            return true;
        }
        public bool IsEmpty
        {
            get
            {
                return Min.IsEmpty || Max.IsEmpty;
            }
        }
        public bool Contains(RectangleD box)
        {

            // Inclusive on every side, so a box contains itself.
            if (
                       box.Min.X >= Min.X
            && box.Min.Y >= Min.Y
            && box.Max.X <= Max.X
            && box.Max.Y <= Max.Y

            )
            {
                return true;
            }

            return false;
        }
        public static bool operator ==(RectangleD a, RectangleD b)
        {
            // Casting to object makes the null checks compare references instead of recursing into
            // this operator.
            object a1 = a;
            object b1 = b;
            if (a1 == null)
            {
                if (b1 == null)
                {
                    return true;
                }
                // A null operand also equals a box whose four edges are all zero.
                if (b.Left == 0 && b.Right == 0 && b.Top == 0 && b.Bottom == 0)
                    return true;
                if (b1 != null)
                {
                    return false;
                }
            }
            if (b1 == null)
            {
                if (a1 == null)
                {
                    return true;
                }
                if (a.Left == 0 && a.Right == 0 && a.Top == 0 && a.Bottom == 0)
                    return true;
                if (a1 != null)
                {
                    return false;
                }
            }
            if (a1 == b1)
            {
                return true;
            }
            // Corners are compared as objects, that is by reference and not by coordinates. Two
            // separately built boxes with the same numbers are therefore not == unless both are
            // empty; Equals compares values.
            return (((object)a.Min == (object)b.Min && (object)a.Max == (object)b.Max)
                || (a.IsEmpty && b.IsEmpty));
        }

        public static bool operator !=(RectangleD a, RectangleD b)
        {
            return !(a == b);

        }

        public static RectangleD Join(RectangleD b1, RectangleD b2)
        {
            // An empty operand makes the other argument itself the result, not a copy; otherwise a
            // new box spanning both is built.
            if (b2.IsEmpty)
                return b1;
            if (b1.IsEmpty)
                return b2;
            return new RectangleD(Math.Min(b1.Min.X, b2.Min.X)
                , Math.Min(b1.Min.Y, b2.Min.Y)
                , Math.Max(b1.Max.X, b2.Max.X), Math.Max(b1.Max.Y, b2.Max.Y));
        }

        public void Join(RectangleD box)
        {

            if (box.IsEmpty)
            {
                return;
            }
            // Unlike the static Join, an empty receiver stays as it is instead of taking box's
            // extent.
            if (IsEmpty)
            {
                return;
            }
            if (Min.X > box.Min.X)
            {
                this.Min.X = box.Min.X;
            }
            if (this.Min.Y > box.Min.Y)
            {
                this.Min.Y = box.Min.Y;
            }
            if (this.Max.X < box.Max.X)
            {
                this.Max.X = box.Max.X;
            }
            if (this.Max.Y < box.Max.Y)
            {
                this.Max.Y = box.Max.Y;
            }
        }

        public RectangleD IntersectRect(RectangleD box)
        {
            // Goes through the == operator, so any box that compares equal to Empty yields Empty.
            if (box == Empty)
            {
                return Empty;
            }

            if (!this.Intersects(box))
            {
                return Empty;
            }
            // Boxes that only touch give a result with zero width or height.
            return new RectangleD(Math.Max(this.Min.X, box.Min.X), Math.Max(this.Min.Y, box.Min.Y)
                , Math.Min(this.Max.X, box.Max.X), Math.Min(this.Max.Y, box.Max.Y));
        }

        public RectangleD Grow(double amount)
        {
            RectangleD temp = this.Clone();

            // Each side moves out by amount: (0,0,10,10) grown by 2 becomes (-2,-2,12,12). A
            // negative amount shrinks the box and can invert it, since nothing is reordered.
            temp.Min.X -= amount;
            temp.Min.Y -= amount;
            temp.Max.X += amount;
            temp.Max.Y += amount;
            return temp;
        }

        public RectangleD Scale(float rate)
        {
            // dw and dh are half the size change, applied to both sides so the center stays put: a
            // 10 by 4 box at rate 2 gives dw 5 and dh 2, becoming 20 by 8.
            double dw = Width * rate - (Width);
            double dh = (Height * rate - (Height));
            dw /= 2;
            dh /= 2;


            RectangleD temp = Clone();
            temp.Min.X -= dw;
            temp.Max.X += dw;
            temp.Min.Y -= dh;
            temp.Max.Y += dh;
            return temp;
        }

        public void MoveTo(Vector2D p)
        {
            // Both offsets are taken before any field changes, so the move keeps width and height
            // and puts Center at p.
            double moveX = p.X - Center.X;
            double moveY = p.Y - Center.Y;
            this.Min.X += moveX;
            this.Min.Y += moveY;
            this.Max.X += moveX;
            this.Max.Y += moveY;

        }
        public override bool Equals(object obj)
        {
            // A non-RectangleD argument is not equal. A box that == Empty never counts as equal,
            // even to itself.
            RectangleD box = obj as RectangleD;
            if ((object)box == null || box == Empty)
                return false;

            // Coordinates are compared exactly, so unlike == two separately built boxes with the
            // same values are equal.
            if (box.Max.X == this.Max.X && box.Max.Y == this.Max.Y && box.Min.X == this.Min.X && box.Min.Y == this.Min.Y)
                return true;
            return false;

        }
        public bool Contains(IVector p)
        {
            // An empty box contains no point; otherwise every bound is inclusive.
            if (IsEmpty == true)
            {
                return false;
            }

            if (Max.X < p.X)
            {
                return false;
            }
            if (Min.X > p.X)
            {
                return false;

            }

            if (Max.Y < p.Y)
            {
                return false;
            }
            if (Min.Y > p.Y)
            {
                return false;

            }
            return true;
        }

        internal void ResetToEmpty()
        {
            // Contains(double, double) detects this all-NaN state by testing each coordinate.
            this.Min.X = this.Min.Y = this.Max.X = this.Max.Y = double.NaN;
        }
        public bool Contains(double x, double y)
        {
            // Any NaN coordinate, as left by ResetToEmpty, makes the box contain nothing.
            if (double.IsNaN(Min.X) || double.IsNaN(Min.Y) || double.IsNaN(Max.X) || double.IsNaN(Max.Y))
            {
                return false;

            }

            if (Max.X < x)
            {
                return false;
            }
            if (Min.X > x)
            {
                return false;

            }

            if (Max.Y < y)
            {
                return false;
            }
            if (Min.Y > y)
            {
                return false;

            }
            return true;
        }

    }
}
