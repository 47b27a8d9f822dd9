using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;

namespace JalleZa.Utilities.ColorUtilities
{
    /// <summary>
    /// Holds one colour as four bytes, 0 to 255 each, and converts it to and from
    /// System.Drawing.Color and HSL.
    /// </summary>
    public class ColorRGB
    {
        /// <summary>RGBA representation of color.</summary>
        public byte R;
        /// <summary>RGBA representation of color.</summary>
        public byte G;
        /// <summary>RGBA representation of color.</summary>
        public byte B;
        /// <summary>RGBA representation of color.</summary>
        public byte A;

        /// <summary>Default constructor.</summary>
        public ColorRGB()
        {
            // A new instance is opaque white, with all four channels at 255.
            R = byte.MaxValue;
            G = byte.MaxValue;
            B = byte.MaxValue;
            A = byte.MaxValue;
        }

        /// <summary>Color Constructor</summary>
        public ColorRGB(Color value)
        {
            R = value.R;
            G = value.G;
            B = value.B;
            A = value.A;
        }

        /// <summary>Converts a ColorRGB to System.Drawing.Color implicitly.</summary>
        public static implicit operator Color(ColorRGB rgb)
        {
            return Color.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
        }

        /// <summary>Converts a System.Drawing.Color to ColorRGB explicitly.</summary>
        public static explicit operator ColorRGB(Color c)
        {
            return new ColorRGB(c);
        }

        /// <summary>Converts HSL to RGB.</summary>
        /// <param name="H">Hue</param>
        /// <param name="S">Saturation</param>
        /// <param name="L">Lightness</param>
        /// <returns>an RGB color</returns>
        public static ColorRGB FromHSL(double H, double S, double L)
        {
            // Alpha 1.0 becomes 255, so the result is always fully opaque.
            return FromHSLA(H, S, L, 1.0);
        }

        /// <summary>Converts an HSLA color to RGBA.</summary>
        /// <param name="H">Hue</param>
        /// <param name="S">Saturation</param>
        /// <param name="L">Lightness</param>
        /// <param name="A">Alpha (Transparency)</param>
        /// <returns>A color converted from a HSLA</returns>
        public static ColorRGB FromHSLA(double H, double S, double L, double A)
        {
            // Only values above 1 are clamped. A negative alpha reaches Convert.ToByte and throws
            // OverflowException.
            if (A > 1.0)
            {
                A = 1.0;
            }

            double red = L;
            double green = L;
            double blue = L;
            // Upper bound of the channel range. For L=0.25, S=0.5 this gives 0.25*1.5 = 0.375. For
            // L=0.75, S=0.5 it gives 0.75+0.5-0.375 = 0.875.
            double upper = L <= 0.5 ? L * (1.0 + S) : L + S - L * S;
            // When this is zero (black, or L=0) every channel keeps L, which gives grey or black.
            if (upper > 0.0)
            {
                // Lower bound of the channel range, mirrored about L. For L=0.25, S=0.5 it is
                // 0.5-0.375 = 0.125.
                double lower = L + L - upper;
                double relativeRange = (upper - lower) / upper;
                // H is expected in 0..1 and is scaled to six 60-degree sectors. H=1.0 gives sector
                // 6, the full circle, which is read as sector 0 (red). H above 1, or below 0,
                // matches no case and leaves the channels at L (grey).
                H *= 6.0;
                int sector = (int)H;
                // Fraction within the sector, used to ramp the one channel that changes there.
                double fraction = H - sector;
                double ramp = upper * relativeRange * fraction;
                double rising = lower + ramp;
                double falling = upper - ramp;
                switch (sector)
                {
                    case 0:
                    case 6:
                        red = upper;
                        green = rising;
                        blue = lower;
                        break;
                    case 1:
                        red = falling;
                        green = upper;
                        blue = lower;
                        break;
                    case 2:
                        red = lower;
                        green = upper;
                        blue = rising;
                        break;
                    case 3:
                        red = lower;
                        green = falling;
                        blue = upper;
                        break;
                    case 4:
                        red = rising;
                        green = lower;
                        blue = upper;
                        break;
                    case 5:
                        red = upper;
                        green = lower;
                        blue = falling;
                        break;
                }
            }

            // Convert.ToByte rounds to the nearest value, with midpoints going to the even number.
            // Any channel outside 0..1 (for example from S>1) throws OverflowException.
            return new ColorRGB
            {
                R = Convert.ToByte(red * 255.0),
                G = Convert.ToByte(green * 255.0),
                B = Convert.ToByte(blue * 255.0),
                A = Convert.ToByte(A * 255.0)
            };
        }

        /// <summary>Gets a value indicating hue.</summary>
        public float H => ((Color)this).GetHue() / 360f;

        /// <summary>Gets a value indicating Saturation</summary>
        public float S => ((Color)this).GetSaturation();

        /// <summary>Gets a value indicating Lightness.</summary>
        public float L => ((Color)this).GetBrightness();
    }
}
