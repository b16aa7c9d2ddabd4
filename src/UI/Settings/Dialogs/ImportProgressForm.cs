using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Dialogs
{
	/// <summary>
	/// Shows how far an import of the given file has got. It has no buttons; the caller disposes
	/// it when the import ends.
	/// </summary>
	public class ImportProgressForm : Form
	{
		private readonly ProgressBar progressBar;
		private readonly Label lblProgress;

		public ImportProgressForm(string file)
		{
			BackColor = Color.White;
			ClientSize = new Size(360, 90);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Import " + Path.GetFileName(file);

			progressBar = new ProgressBar { Location = new Point(12, 24), Size = new Size(336, 23) };
			lblProgress = new Label { AutoSize = true, Location = new Point(9, 56), Text = "Načítám soubor…" };
			Controls.Add(progressBar);
			Controls.Add(lblProgress);
		}

		public void UpdateProgress(int counter, int count)
		{
			progressBar.Maximum = count > 0 ? count : 1;
			progressBar.Value = counter < progressBar.Maximum ? counter : progressBar.Maximum;
			lblProgress.Text = string.Format("Zpracováno {0} z {1} položek", counter, count);
		}
	}
}
