/*
 * Saves a control's text and, for text boxes, its selection, so both can be written back later.
 * Set takes the snapshot and ResetState restores it; ResetState does nothing until Set has been
 * called.
 */
namespace SyroFen.CytaVik.UI
{
    internal class  ControlState
    {
        public System.Windows.Forms.Control Control { get; private set; }
        public int SelectionLength { get; private set; }
        public int SelectionStart { get; private set; }
        public string Text { get; private set; }

        public void Set(System.Windows.Forms.Control control)
        {
            this.Control = control;
            if (control is System.Windows.Forms.TextBoxBase textBox)
            {
                this.SelectionLength = textBox.SelectionLength;
                this.SelectionStart = textBox.SelectionStart;
            }
            else
            {
                // Controls that are not text boxes get zero, so a selection from an earlier
                // snapshot does not carry over.
                this.SelectionLength = 0;
                this.SelectionStart = 0;
            }
            this.Text = control.Text;
        }

        public void ResetState()
        {
            if (this.Control == null)
            {
                return;
            }
            // Text is restored before the selection because assigning a text box's Text moves the
            // caret, which would undo a selection set first.
            this.Control.Text = this.Text;
            if (this.Control is System.Windows.Forms.TextBoxBase textBox)
            {
                textBox.SelectionStart = this.SelectionStart;
                textBox.SelectionLength = this.SelectionLength;
            }
        }
    }
}
