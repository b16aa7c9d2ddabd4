/*
 * A FlowLayoutPanel that enables double buffering in its constructor to reduce flicker on redraw;
 * with no access modifier the class is internal to this assembly.
 */
namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.FlowLayoutPanel))]
    class DoubleBufferedFlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel
    {
        #region Constructors

        public DoubleBufferedFlowLayoutPanel()
        {
            this.DoubleBuffered = true;
        }

        #endregion Constructors

    }
}
