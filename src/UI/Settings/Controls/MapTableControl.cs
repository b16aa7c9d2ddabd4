using System;
using System.Drawing;
using System.Globalization;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	/// <summary>
	/// 地図上の卓を表します。
	/// </summary>
	internal class MapTableControl : MapTable
	{
		/// <summary>
		/// 卓を操作するボタンのサイズを表します。
		/// </summary>
		protected static Size ButtonSize = new Size(24, 24);

		/// <summary>
		/// 表示に使用する元画像
		/// </summary>
		private Image image;

		/// <summary>
		/// <see cref="image"/> をサイズ変更または回転したもの
		/// </summary>
		private Image resizedImage;

		/// <summary>
		/// 表示に使用する画像を取得または設定します。
		/// <para>
		/// 新しい画像を設定すると拡大・縮小や回転をリセットします。
		/// </para>
		/// </summary>
		public Image Image
		{
			get { return image; }
			set
			{
				// A new picture drops scaling and rotation; the rectangle takes its natural size,
				// and null leaves the size unchanged.
				image = resizedImage = value;
				angle = 0;

				if (value != null)
					rectangle.Size = value.Size;
			}
		}

		/// <summary>
		/// サイズ変更した画像を取得します。
		/// </summary>
		public Image ResizedImage => resizedImage;

		/// <summary>
		/// 表示の位置を取得または設定します。
		/// </summary>
		public Point Location
		{
			get { return Rectangle.Location; }
			set { rectangle.Location = value; }
		}

		/// <summary>
		/// 表示の占める長方形を取得します。
		/// </summary>
		public Rectangle Rectangle => rectangle;

		/// <summary>
		/// サイズ変更ボタンが押されたときに、変更可能な範囲を調べるための長方形を取得します。
		/// </summary>
		public Rectangle ResizeArea => new Rectangle(Rectangle.Right - ButtonSize.Width, Rectangle.Bottom - ButtonSize.Height, ButtonSize.Width, ButtonSize.Height);

		/// <summary>
		/// 削除ボタンが押されたときに、削除可能な範囲を調べるための長方形を取得します。
		/// </summary>
		public Rectangle RemoveArea => new Rectangle(Rectangle.X + ButtonSize.Width + 2, Rectangle.Y, ButtonSize.Width, ButtonSize.Height);

		/// <summary>
		/// 回転ボタンが押されたときに、回転可能な範囲を調べるための長方形を取得します。
		/// </summary>
		public Rectangle RotateArea => new Rectangle(Rectangle.X, Rectangle.Y, ButtonSize.Width, ButtonSize.Height);

		/// <summary>
		/// 指定した名前、画像キー、画像、および座標を使用して、<see cref="MapTableControl"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="name"></param>
		/// <param name="imageKey"></param>
		/// <param name="image"></param>
		/// <param name="location"></param>
		public MapTableControl(string name, string imageKey, Image image, Point location)
			: base(name, imageKey, new Rectangle(location, image.Size), 0)
		{
			this.image = resizedImage = image;
		}

		/// <summary>
		/// 指定した <see cref="MapTable"/> を使用して、<see cref="MapTableControl"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="table"></param>
		public MapTableControl(MapTable table)
			: base(table.Id, table.Name, table.ImageKey, table.Rectangle, table.Angle)
		{
			if (MapResources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).GetObject(ImageKey) is Image image)
			{
				this.image = image;
				resizedImage = image.GetThumbnailImage(image.Width, image.Height, null, IntPtr.Zero);
				resizedImage.RotateFlip((RotateFlipType)(angle / 90));
				// Applies the stored size and angle to the picture loaded from the resources.
				Resize(rectangle.Width, rectangle.Height);
			}
		}

		/// <summary>
		/// 指定したサイズに卓の表示を変更します。
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="width"/> または <paramref name="height"/> が 0 以下。</exception>
		public void Resize(int width, int height)
		{
			if (width <= 0)
				throw new ArgumentOutOfRangeException(nameof(width));
			if (height <= 0)
				throw new ArgumentOutOfRangeException(nameof(height));

			// The scaled picture is rebuilt only when the size changes.
			if (width != resizedImage.Width || height != resizedImage.Height)
			{
				// The source picture is unrotated, so at 90 or 270 degrees width and height are
				// swapped before scaling. Example: angle 90, request 200×100, scale to 100×200,
				// then turn to 200×100.
				resizedImage = image.GetThumbnailImage(angle % 180 == 0 ? width : height, angle % 180 == 0 ? height : width, null, IntPtr.Zero);
				// RotateFlipType values 0 to 3 are no turn and 90, 180 and 270 degrees clockwise,
				// so angles 0, 90, 180 and 270 map onto them.
				resizedImage.RotateFlip((RotateFlipType)(angle / 90));
				rectangle.Size = resizedImage.Size;
			}
		}

		/// <summary>
		/// 90 度回転させます。
		/// </summary>
		public void Rotate()
		{
			Angle += 90;
			resizedImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
			// Width and height swap after each quarter turn.
			rectangle.Size = resizedImage.Size;
		}
	}
}
