/*
 * Provides a base settings tab page. The constructor sets a white 720x400 surface whose padding
 * reserves a header band, and the Paint handler draws Icon, Title and Description into that band
 * on every repaint, so callers set those properties before the control is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    /// <summary>
    /// 管理フォームのタブ用の基本的な実装。
    /// Icon、Title、Descriptionプロパティを使ってタブページの情報を設定できます。
    /// </summary>
    [DesignerCategory("Code")]
    public class BaseTab : UserControl
    {
        public Image Icon { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        [Obsolete]
        protected AdministrationForm Form { get; }

        /// <summary>
        /// Formを指定してBaseTab派生インスタンスを初期化します。
        /// </summary>
        /// <param name="form">AdministrationForm</param>
        public BaseTab(AdministrationForm form) : this()
        {
            Form = form;
        }

        /// <summary>
        /// プライベートコンストラクタ。
        /// タブページの基本的な外観を設定します。
        /// </summary>
        private BaseTab()
        {
            BackColor = Color.White;
            Margin = Padding.Empty;
            // The 79-pixel top padding keeps child controls below the header that BaseTab_Paint
            // draws, where the icon spans 15 to 47 pixels.
            Padding = new Padding(12, 79, 12, 12);
            Size = new Size(720, 400);
            // The public constructor chains here, so each instance gets header painting.
            Paint += BaseTab_Paint;
        }

        /// <summary>
        /// 基本的なタブページの外観にイメージ、テキストを描画するハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発信者</param>
        /// <param name="e">描画用Graphicsオブジェクトを含むイベントデータ</param>
        private void BaseTab_Paint(object sender, PaintEventArgs e)
        {
            // The icon is scaled to 32x32 whatever its own size.
            e.Graphics.DrawImage(Icon, 15, 15, 32, 32);

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(Title, _titleFont, SystemBrushes.ControlText, 56f, 10f);
            e.Graphics.DrawString(Description, Font, _descriptionColor, 57f, 35f);
            e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
        }

        /// <summary>
        /// Static, so one font and one brush serve every tab instance.
        /// </summary>
        private static Font _titleFont = new Font("Segoe UI Semibold", 14.25f);
        private static Brush _descriptionColor = new SolidBrush(Color.DimGray);
    }
}
