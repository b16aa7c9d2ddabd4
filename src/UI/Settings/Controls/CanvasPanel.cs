/*
 * Lets the user lay out map tables on a canvas. The mouse handlers hit-test Tables and decide on
 * press whether the press landed on a table's remove, resize or rotate button or on its body, then
 * move, resize, rotate or remove that table. MouseDown sets mouseDown, selectedTable, mode and
 * diff; MouseMove uses them while dragging, or only tracks the hovered table otherwise; MouseUp
 * applies rotate or remove and resets all four. Paint draws the grid, each table image with its
 * name, and the buttons of the hovered table, and draws only the images while DrawToBitmap runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;
using SyroFen.CytaVik.UI.Controls;
using Table = SyroFen.CytaVik.UI.Settings.Controls.MapTableControl;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	/// <summary>
	/// 地図を描画・編集する操作モード。
	/// </summary>
	internal enum Transformation
	{
		/// <summary>
		/// 編集しない通常モード。
		/// </summary>
		None = 0,

		/// <summary>
		/// 卓の四つ角をドラッグして拡大・縮小するモード。
		/// </summary>
		Resizing = 1,

		/// <summary>
		/// 卓を移動するモード。
		/// </summary>
		Moving = 2,

		/// <summary>
		/// 卓を 90 度回転するモード。
		/// </summary>
		Rotating = 3,

		/// <summary>
		/// 卓を地図から削除するモード。
		/// </summary>
		Removing = 4
	}

	/// <summary>
	/// 地図モードの設定画面上で卓を描画、拡大・縮小、回転、移動、削除するパネル。
	/// </summary>
	internal class CanvasPanel : DoubleBufferedPanel
	{
		/// <summary>
		/// 卓をダブルクリックしたときに発生するイベントを処理するデリゲート。
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="table">ダブルクリックされた卓。</param>
		public delegate void TableEventHandler(object sender, Table table);

		/// <summary>
		/// 卓をダブルクリックしたときに発生します。
		/// </summary>
		public event TableEventHandler TableDoubleClick;

		/// <summary>
		/// マウスボタンが押下された状態を表します。
		/// </summary>
		private bool mouseDown;

		#region Snapping

		/// <summary>
		/// 卓の移動および拡大・縮小を格子に合わせます。
		/// </summary>
		public bool SnapToGrid { get; set; } = true;

		/// <summary>
		/// 背景の格子の大きさです。
		/// </summary>
		private Size gridSize = new Size(16, 16);

		/// <summary>
		/// 卓の最小サイズです。
		/// </summary>
		private Size minTableSize = new Size(96, 96);

		/// <summary>
		/// マウスのカーソル位置と移動中の卓の左上座標とのずれです。
		/// </summary>
		private Point diff;

		/// <summary>
		/// 背景の格子を表示するかどうかを取得または設定します。
		/// </summary>
		public bool ShowGrid
		{
			get { return showGrid; }
			set
			{
				showGrid = value;
				// Redraw at once so the grid appears or disappears without waiting for another
				// repaint.
				Invalidate();
			}
		}

		#endregion

		/// <summary>
		/// 地図モードの設定画面上の卓
		/// </summary>
		public List<Table> Tables = new List<Table>();

		/// <summary>
		/// 選択されている卓です。選択されていない場合は <c>null</c>
		/// </summary>
		private Table selectedTable;

		/// <summary>
		/// 背景の格子を表示するかどうかを表します。
		/// </summary>
		private bool showGrid = true;

		/// <summary>
		/// ビットマップへの描画中かどうかを表すフラグ
		/// </summary>
		private bool drawingToBitmap;

		/// <summary>
		/// 拡大中の卓の、拡大を開始したときのサイズ
		/// </summary>
		private Size resizingFrom;

		/// <summary>
		/// 操作モード
		/// </summary>
		private Transformation mode;

		/// <summary>
		/// <see cref="CanvasPanel"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public CanvasPanel()
		{
			BackColor = Colors.AppBackColor;

			MouseDoubleClick += CanvasPanel_MouseDoubleClick;
			MouseDown += CanvasPanel_MouseDown;
			MouseMove += CanvasPanel_MouseMove;
			MouseUp += CanvasPanel_MouseUp;

			Paint += CanvasPanel_Paint;
		}

		public void DrawToBitmap(Bitmap bitmap, Rectangle bounds)
		{
			// Paint, which base.DrawToBitmap triggers, reads this flag to leave out the grid,
			// names and selection buttons, so the bitmap holds only table images.
			drawingToBitmap = true;
			base.DrawToBitmap(bitmap, bounds);
			drawingToBitmap = false;
		}

		/// <summary>
		/// 卓をダブルクリックしたときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CanvasPanel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The second press of a double click runs MouseDown first, so mode is Moving only when
			// that press hit the table body rather than one of its buttons.
			if (selectedTable != null && mode == Transformation.Moving)
			{
				TableDoubleClick?.Invoke(this, selectedTable);
			}
		}

		/// <summary>
		/// マウスボタンが押下されたときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CanvasPanel_MouseDown(object sender, MouseEventArgs e)
		{
			// Ignores a further press while a drag is already in progress.
			if (mouseDown)
				return;

			Table table = GetTable(e.Location);

			if (table != null)
			{
				// Offset of the cursor from the table's top-left corner, which MouseMove subtracts
				// so the table keeps its grab point; a press at (130,90) on a table at (100,80)
				// gives (30,10).
				diff = new Point(e.Location.X - table.Location.X, e.Location.Y - table.Location.Y);

				mouseDown = true;
				selectedTable = table;

				// Buttons are tested before the body: RemoveArea and RotateArea sit side by side
				// at the top-left, ResizeArea at the bottom-right.
				if (table.RemoveArea.Contains(e.Location))
				{
					mode = Transformation.Removing;
				}
				else if (table.ResizeArea.Contains(e.Location))
				{
					// Size at the press; MouseMove adds the cursor's travel to it.
					resizingFrom = table.Rectangle.Size;
					mode = Transformation.Resizing;
					Cursor = Cursors.SizeNWSE;
				}
				else if (table.RotateArea.Contains(e.Location))
				{
					mode = Transformation.Rotating;
				}
				else
				{
					mode = Transformation.Moving;
					Cursor = Cursors.SizeAll;
				}
			}
		}

		/// <summary>
		/// マウスが移動したときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CanvasPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (mouseDown && selectedTable != null)
			{
				// Where the table's top-left corner would be if it followed the cursor exactly.
				int x = e.Location.X - diff.X;
				int y = e.Location.Y - diff.Y;

				switch (mode)
				{
					case Transformation.Moving:
						{
							// Integer division rounds down to a grid line, e.g. x=37 on a 16-pixel
							// grid gives 32.
							selectedTable.Location = SnapToGrid ?
								new Point(x / gridSize.Width * gridSize.Width, y / gridSize.Height * gridSize.Height) :
								new Point(x, y);
							
							Invalidate();

							break;
						}

					case Transformation.Resizing:
						{
							// Location stays fixed while resizing, so dx and dy are the negated
							// cursor travel since the press. Starting at width 160 and dragging 40
							// pixels right gives dx=-40 and width 200, which snaps to 192; width
							// is never below 96 before snapping.
							int dx = selectedTable.Rectangle.X - x;
							int dy = selectedTable.Rectangle.Y - y;
							int width = Math.Max(minTableSize.Width, resizingFrom.Width - dx);
							int height = Math.Max(minTableSize.Height, resizingFrom.Height - dy);
							if (SnapToGrid)
							{
								width = width / gridSize.Width * gridSize.Width;
								height = height / gridSize.Height * gridSize.Height;
							}

							// Resize rebuilds the scaled image and sets Rectangle to its size.
							selectedTable.Resize(width, height);
							Invalidate();

							break;
						}
				}
			}
			else if (!mouseDown)
			{
				// With no button held only hover is tracked: the hovered table becomes
				// selectedTable so Paint shows its buttons, and the panel redraws only when that
				// choice changes.
				Table table = GetTable(e.Location);

				if (table != null)
				{
					if (table.ResizeArea.Contains(e.Location))
					{
						Cursor = Cursors.SizeNWSE;
					}
					else
					{
						Cursor = Cursors.Default;
					}

					if (selectedTable != table)
					{
						selectedTable = table;
						Invalidate();
					}
				}
				else
				{
					if (selectedTable != null)
					{
						Cursor = Cursors.Default;
						selectedTable = null;
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// マウスボタンが解放されたときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CanvasPanel_MouseUp(object sender, MouseEventArgs e)
		{
			// Rotate and remove act on release, and only if the cursor is still over the button it
			// was pressed on.
			if (selectedTable != null)
			{
				if (mode == Transformation.Rotating && selectedTable.RotateArea.Contains(e.Location))
				{
					selectedTable.Rotate();
				}
				else if (mode == Transformation.Removing && selectedTable.RemoveArea.Contains(e.Location))
				{
					Tables.Remove(selectedTable);
					Invalidate();
				}
			}

			// Clearing selectedTable hides the buttons until the next mouse move hovers a table.
			mouseDown = false;
			selectedTable = null;
			mode = Transformation.None;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// パネルを描画します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CanvasPanel_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if (showGrid && !drawingToBitmap)
			{
				using (Pen pen = new Pen(Brushes.PanelBackground))
				{
					// Lines start one cell in, so none is drawn along the top or left edge.
					for (int height = gridSize.Height; height < Height; height += gridSize.Height)
					{
						g.DrawLine(pen, 0, height, Width, height);
					}

					for (int width = gridSize.Width; width < Width; width += gridSize.Width)
					{
						g.DrawLine(pen, width, 0, width, Height);
					}
				}
			}

			foreach (Table table in Tables)
			{
				// Tables are drawn in list order, so later entries cover earlier ones.
				g.DrawImage(table.ResizedImage, table.Location);

				if (!drawingToBitmap && table.Name.Length > 0)
				{
					using (Font font = new Font("Georgia", 12F))
					{
						// The name is measured wrapped to the table width and drawn over a light
						// box at the table's bottom-left.
						SizeF size = g.MeasureString(table.Name, font, table.Rectangle.Width);
						g.FillRectangle(Brushes.WhiteSmoke, table.Rectangle.X + 2, table.Rectangle.Bottom - 4 - size.Height, size.Width + 2, size.Height + 2);
						g.DrawString(table.Name, font, Brushes.AppBackground, table.Rectangle.X + 4, table.Rectangle.Bottom - 3 - size.Height);
					}
				}
			}

			// The buttons show only while hovering, not during a drag.
			if (selectedTable != null && !mouseDown && !drawingToBitmap)
			{
				using (Pen pen = new Pen(Brushes.WhiteSmoke))
				{
					Rectangle rect = selectedTable.Rectangle;
					// Keeps the outline 2 pixels outside the table.
					rect.Inflate(2, 2);
					g.DrawRectangle(pen, rect);
				}

				g.FillRectangle(Brushes.WhiteSmoke, selectedTable.RemoveArea);
				g.DrawImage(Resources.rubbish_bin_16x16_D80027, selectedTable.RemoveArea.Location.X + 4, selectedTable.RemoveArea.Location.Y + 4);

				g.FillRectangle(Brushes.WhiteSmoke, selectedTable.RotateArea);
				g.DrawImage(Resources.rotate_option_16x16_2D3038, selectedTable.RotateArea.Location.X + 4, selectedTable.RotateArea.Location.Y + 4);

				// A triangle filling the lower-right half of the resize area marks the resize
				// handle.
				g.FillPolygon(Brushes.WhiteSmoke, new[]
				{
					new Point(selectedTable.ResizeArea.Left + selectedTable.ResizeArea.Width / 2, selectedTable.ResizeArea.Bottom),
					new Point(selectedTable.ResizeArea.Right, selectedTable.ResizeArea.Bottom),
					new Point(selectedTable.ResizeArea.Right, selectedTable.ResizeArea.Top + selectedTable.ResizeArea.Height / 2)
				});
			}
		}

		private Table GetTable(Point point)
		{
			// Returns the first table in list order whose rectangle contains the point, or null
			// when none does.
			foreach (Table table in Tables)
			{
				if (table.Rectangle.Contains(point))
				{
					return table;
				}
			}

			return null;
		}
	}
}
