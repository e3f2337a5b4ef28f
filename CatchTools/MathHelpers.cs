using System;
using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// A 2D vector in float. A Point converts to it implicitly; back to Point explicitly (rounded).
    /// </summary>
    public struct Vector
    {
        public float X;
        public float Y;

        public Vector(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static implicit operator Vector(Point p)
        {
            return new Vector(p.X, p.Y);
        }

        public static explicit operator Point(Vector v)
        {
            return new Point((int)Math.Round(v.X), (int)Math.Round(v.Y));
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y);
        }
    }

    /// <summary>
    /// Angle helpers for snapping lines and arrows (screen coordinates: y grows downwards).
    /// </summary>
    public static class MathHelpers
    {
        public static float DegreeToRadian(float degree)
        {
            return (float)(degree * Math.PI / 180.0);
        }

        /// <summary>
        /// Direction from pos to target, in radians.
        /// </summary>
        public static float LookAtRadian(Vector pos, Vector target)
        {
            return (float)Math.Atan2(target.Y - pos.Y, target.X - pos.X);
        }

        /// <summary>
        /// A vector of the given length pointing in the given direction.
        /// </summary>
        public static Vector RadianToVector2(float radian, float length)
        {
            return new Vector((float)Math.Cos(radian) * length, (float)Math.Sin(radian) * length);
        }

        public static float Distance(Vector pos1, Vector pos2)
        {
            float x = pos2.X - pos1.X;
            float y = pos2.Y - pos1.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }
}
