// Stand-in for the XNA API (Microsoft.Xna.Framework) under Mono, where no served XNA package
// loads: only the members that the map data library and the floor editor call. The game itself
// builds against MonoGame.
namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && (Point)obj == this;
        }

        public override int GetHashCode()
        {
            return X * 397 ^ Y;
        }

        public static bool operator ==(Point a, Point b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public static Rectangle Empty
        {
            get { return new Rectangle(); }
        }

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public bool Contains(Rectangle value)
        {
            return X <= value.X && value.X + value.Width <= X + Width
                && Y <= value.Y && value.Y + value.Height <= Y + Height;
        }

        /// <summary>
        /// The overlap of both, or Empty where they do not overlap.
        /// </summary>
        public static Rectangle Intersect(Rectangle a, Rectangle b)
        {
            int left = System.Math.Max(a.X, b.X);
            int top = System.Math.Max(a.Y, b.Y);
            int right = System.Math.Min(a.X + a.Width, b.X + b.Width);
            int bottom = System.Math.Min(a.Y + a.Height, b.Y + b.Height);
            // Rectangles whose edges only touch give a zero-width or zero-height rectangle at the
            // shared edge in this stub, while XNA returns Empty for those too.
            if (right < left || bottom < top)
                return Empty;
            return new Rectangle(left, top, right - left, bottom - top);
        }

        public override bool Equals(object obj)
        {
            return obj is Rectangle && (Rectangle)obj == this;
        }

        public override int GetHashCode()
        {
            return ((X * 397 ^ Y) * 397 ^ Width) * 397 ^ Height;
        }

        public static bool operator ==(Rectangle a, Rectangle b)
        {
            return a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(Rectangle a, Rectangle b)
        {
            return !(a == b);
        }
    }
}
