// Stand-in for the host application's maths library (QUADATO.Harness.MathLib.*): the tolerance
// comparison and the application's colour value.
using System;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.MathLib.Core
{
    public static class DoubleExtensions
    {
        public static bool IsEqual(this double a, double b, double tolerance) => Math.Abs(a - b) <= tolerance;
    }
}

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>The application's colour value (RGB).</summary>
    public struct FlexColor
    {
        public FlexColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public static explicit operator Color(FlexColor c) => Color.FromArgb(c.R, c.G, c.B);
        public override string ToString() => FlexColors.GetName(this);
    }

    public static class FlexColors
    {
        /// <summary>The name of a known colour with the same RGB value, otherwise "RGB(r, g, b)".</summary>
        public static string GetName(FlexColor c)
        {
            Color known = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor)
                .FirstOrDefault(k => !k.IsSystemColor && k.A == 255 && k.R == c.R && k.G == c.G && k.B == c.B);
            return known.IsEmpty ? $"RGB({c.R}, {c.G}, {c.B})" : known.Name;
        }
    }
}
