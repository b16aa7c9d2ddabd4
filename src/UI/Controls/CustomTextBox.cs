namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class CustomTextBox : FlatTextBox
    {
        public CustomTextBox()
        {
            BackColor = Colors.InputBackground;
            ForeColor = System.Drawing.Color.White;
        }
    }
}
