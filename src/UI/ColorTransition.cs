/*
 * Holds a starting color and a count of remaining ticks as plain public fields.
 */
using System.Drawing;

namespace SyroFen.CytaVik.UI {
    class ColorTransition {
        public int RemainingTicks;
        public Color FromColor;
    } // ColorTransition
}
