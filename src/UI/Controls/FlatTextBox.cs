/*
 * Wraps a borderless TextBox inside a padded Panel so the panel draws the border and inset.
 * Colors, text, read-only state and password masking pass through to the inner box. SetPlaceholder
 * hands the inner box to TextBoxExtensions.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(TextBox))]
    public class FlatTextBox : Panel
    {
        TextBox textBox;

        public override Color BackColor
        {
            get { return base.BackColor; }
            // One assignment colors both the panel and the inner box, so the padding area matches
            // the text area; textBox must already exist when this runs.
            set { base.BackColor = textBox.BackColor = value; }
        }
        
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = textBox.ForeColor = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        /// <summary>
        /// Hides the panel's own Text, so reads and writes go to the inner box's content.
        /// </summary>
        public string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
        
        public bool UseSystemPasswordChar
        {
            get { return textBox.UseSystemPasswordChar; }
            set { textBox.UseSystemPasswordChar = value; }
        }

        public FlatTextBox()
            : base()
        {
            // 6 px on the sides and 5 px on top and bottom form the visible inset around the
            // docked inner box; the height is fixed at 23 and the current width is kept.
            Padding = new Padding(6, 5, 6, 5);
            Size = new Size(Size.Width, 23);
            
            // The inner box is created after Padding and Size are set and copies the panel's
            // current colors; the BackColor and ForeColor setters write to textBox, so it must
            // exist before either is assigned.
            textBox = new TextBox()
            {
                Dock = DockStyle.Fill,
                BackColor = BackColor,
                BorderStyle = BorderStyle.None,
                ForeColor = ForeColor
            };
            Controls.Add(textBox);
        }

        public void SetPlaceholder(string text)
        {
            TextBoxExtensions.SetPlaceholder(textBox, text);
        }
    }
}
