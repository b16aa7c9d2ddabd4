/*
 * Event data that pairs a SimpleProduct with a Rectangle for a click handler.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    class ProductClickedEventArgs : EventArgs
    {
        public SimpleProduct Product;
        public Rectangle Rectangle;
    }
}
