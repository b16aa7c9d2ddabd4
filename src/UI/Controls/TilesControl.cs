/*
 * Lays out tiles in a scrollable grid and draws them onto a host control without being a control
 * itself. The constructor hooks the parent's Paint and mouse events, shifts coordinates by
 * Location and forwards them to the On* methods. RecalculateSize turns the tile list and width
 * into grid positions and content height, and GetTileRectangle turns a position into pixels using
 * the scroll offsets and collapse progress. A press that drags five pixels or more scrolls;
 * otherwise the release fires a click, or a long click once the long-click timer fills or on the
 * right button. Three timers animate and repaint through Invalidate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.UI.Controls
{
    public class TilesControl
    {
        #region Fields, colors and size
        public static Color DefaultTileBackColor = Color.FromArgb(218, 220, 232);
        public static Size DefaultTileSize = new Size(120, 75);

        private List<Tile> tiles = null;
        /// <summary>
        /// Grid column and row for each entry of tiles, by the same index; (-1, -1) marks a hidden
        /// tile that is not selected.
        /// </summary>
        private Point[] positions = null;
        private Size size;

        /// <summary>
        /// Total height of the laid-out grid in pixels, used to bound scrolling and, with
        /// AutoHeight, as the control's own height.
        /// </summary>
        private int innerHeight = 0;

        private bool mouseDown = false;
        /// <summary>
        /// Set once a drag passes 5 px; while true, a release commits the scroll instead of
        /// clicking, and hover highlighting is not painted.
        /// </summary>
        private bool scrolling = false;

        /// <summary>
        /// Y of the press that started the current drag, in control coordinates.
        /// </summary>
        private int cursorY = 0;
        /// <summary>
        /// Committed scroll offset; scrollingY is the extra offset of the drag in progress and is
        /// folded into scrollY on release.
        /// </summary>
        private int scrollY = 0;
        private int scrollingY = 0;

        private int columns = 0;
        private int rows = 0;

        /// <summary>
        /// The color properties below read and write these brushes directly, so a new color shows
        /// at the next paint without recreating a brush.
        /// </summary>
        private SolidBrush tileBackBrush         = new SolidBrush(DefaultTileBackColor);
        private SolidBrush tileMouseDownBackBrush = new SolidBrush(Colors.TitleColor);
        private SolidBrush tileMouseOverBackBrush = new SolidBrush(DefaultTileBackColor.ChangeTo(Colors.TitleColor, 0.4));
        private SolidBrush tileSelectedBackBrush  = new SolidBrush(Color.White);

        public Color TileBackColor
        {
            get { return tileBackBrush.Color; }
            set { tileBackBrush.Color = value; }
        }

        public Color TileMouseDownBackColor
        {
            get { return tileMouseDownBackBrush.Color; }
            set { tileMouseDownBackBrush.Color = value; }
        }

        public Color TileMouseOverBackColor
        {
            get { return tileMouseOverBackBrush.Color; }
            set { tileMouseOverBackBrush.Color = value; }
        }

        public Color TileSelectedBackColor
        {
            get { return tileSelectedBackBrush.Color; }
            set { tileSelectedBackBrush.Color = value; }
        }

        public Padding TileMargin { get; set; } = new Padding(3);

        /// <summary>
        /// TileSize is the requested cell size; tileSize is the cell size actually used, whose
        /// width also takes a share of the leftover row width.
        /// </summary>
        public Size TileSize { get; set; } = DefaultTileSize;
        private Size tileSize = DefaultTileSize;

        /// <summary>
        /// When false, painting and all mouse handling return at once.
        /// </summary>
        public bool Visible { get; set; } = true;
        #endregion

        #region Events
        public delegate void TileClickedEventHandler(TilesControl sender, TileClickedEventArgs e);

        /// <summary>
        /// Both paint events get the same arguments as OnPaint, whose clip rectangle is the
        /// control's own area at the origin.
        /// </summary>
        public event PaintEventHandler   AfterPaint;
        public event PaintEventHandler   BeforePaint;
        public event TileClickedEventHandler TileClicked;
        public event TileClickedEventHandler TileClickedLong;
        public event EventHandler       Resized;
        #endregion

        #region Tiles management
        /// <summary>
        /// Replacing the list clears the hovered index and lays everything out again through
        /// OnResize.
        /// </summary>
        public List<Tile> Tiles
        {
            get { return tiles; }
            set
            {
                tiles = value;
                selectedIndex = -1;
                OnResize(EventArgs.Empty);
            }
        }

        public bool Selectable { get; set; }
        #endregion

        #region Size
        public Control Parent { get; private set; }

        public Point Location { get; set; }

        /// <summary>
        /// Does nothing when the size is unchanged; with AutoHeight only the width is taken, since
        /// RecalculateSize sets the height from the content.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set
            {
                if (value != size)
                {
                    size = AutoHeight ? new Size(value.Width, size.Height) : value;
                    OnResize(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The control's area in the parent's client coordinates; mouse events inside it are
        /// forwarded with Location subtracted.
        /// </summary>
        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
        }

        public bool AutoHeight { get; set; }
        #endregion

        #region Methods and events
        public TilesControl(Control parent)
        {
            // Parent is dereferenced below, so it cannot be null.
            Parent = parent;

            // The parent's clip region is replaced by the control's full area at the origin, which
            // is where OnPaint tests tile rectangles before shifting them by Location.
            parent.Paint += (s, e) => OnPaint(new PaintEventArgs(e.Graphics, new Rectangle(Point.Empty, Size)));

            parent.MouseMove += (s, e) => {
                // While collapsing or expanding, all mouse input is ignored.
                if (toggleAnimation.Enabled) return;
                if (Bounds.Contains(e.X, e.Y))
                    OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X - Location.X, e.Y - Location.Y, e.Delta));
                else {
                    // Leaving the control's area clears the hover and repaints the tile that had
                    // it.
                    if (selectedIndex >= 0) {
                        previousSelectedIndex = selectedIndex = -1;
                        Invalidate(selectedRectangle);
                    }
                }
            };
            parent.MouseLeave += (s, e) => {
                if (toggleAnimation.Enabled) return;
                if (selectedIndex >= 0) {
                    previousSelectedIndex = selectedIndex = -1;
                    Invalidate(selectedRectangle);
                }
            };
            parent.MouseDown += (s, e) => {
                if (toggleAnimation.Enabled) return;
                if (Bounds.Contains(e.X, e.Y)) 
                    OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X - Location.X, e.Y - Location.Y, e.Delta)); 
            };
            parent.MouseUp += (s, e) => {
                if (toggleAnimation.Enabled) return;
                // A release outside Bounds is still forwarded when the press began inside, so a
                // drag ending outside still commits its scroll and resets the press state.
                if (Bounds.Contains(e.X, e.Y) || mouseDown) 
                    OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X - Location.X, e.Y - Location.Y, e.Delta));
            };

            // Each 10 ms tick advances the long-click counter and repaints the hovered tile; after
            // 30 ticks the timer stops and the long click is armed.
            longClick.Interval = 10;
            longClick.Tick += (s, e) => {
                if (longClickTicks < longClickTicksMax) {
                    longClickTicks++;
                    Invalidate(selectedRectangle);
                }
                else longClick.Enabled = false;
            };

            clickAnimation.Interval = 8;
            clickAnimation.Tick += (s, e) => {
                if (animationTicks.Count > 0) {
                    // Keys are copied first because entries are removed inside the loop; each
                    // tile's counter drops once per 8 ms tick and the entry goes after its count
                    // falls below zero, starting from 24.
                    foreach (Rectangle item in animationTicks.Keys.ToArray()) {
                        if (animationTicks[item]-- < 0)
                            animationTicks.Remove(item);
                        else
                            Invalidate(item);
                    }
                } else {
                    // With no animations left, the timer stops and one full repaint clears any
                    // faded remains.
                    clickAnimation.Enabled = false;
                    Invalidate();
                }
            };

            toggleAnimation.Interval = 10;
            toggleAnimation.Tick += (s, e) => {
                // Progress moves by ±0.125 per 10 ms tick, so a full collapse or expand takes 8
                // ticks; it is clamped to 0..1 before the repaint.
                toggleAnimationProgress += toggleAnimationStep;
                if (toggleAnimationProgress > 1) toggleAnimationProgress = 1;
                else if (toggleAnimationProgress < 0) toggleAnimationProgress = 0;
                Invalidate();
                // Only a finished animation raises an event: progress 0 raises Collapsed, progress
                // 1 raises Expanded.
                if (toggleAnimationProgress <= 0 || toggleAnimationProgress >= 1) {
                    toggleAnimation.Stop();
                    if (toggleAnimationProgress <= 0)
                        Collapsed?.Invoke(this, EventArgs.Empty);
                    else
                        Expanded?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public void RecalculateSize()
        {
            // columns is used as a divisor below, so it is kept at least 1.
            columns = Math.Max(1, Size.Width / TileSize.Width);
            // Row count: tiles contribute their Span to a running column count, and each RowBreak
            // or the end of the list closes a block of ceil(count / columns) rows; with 4 columns
            // a block of 6 spans gives (6 + 3) / 4 = 2 rows.
            rows = 0;
            if (tiles != null) {
                int columnCount = 0;
                foreach (Tile item in tiles) {
                    if (item.Hidden && !item.Selected) continue;
                    columnCount += item.Span;
                    if (item.RowBreak) {
                        rows += (columnCount + columns - 1) / columns;
                        columnCount = 0;
                    }
                }
                if (columnCount > 0)
                    rows += (columnCount + columns - 1) / columns;
            }
            // Leftover width is shared among columns: width 500 with 120-px tiles gives 4 columns,
            // remainder 20, and cells 120 + 20 / 4 = 125 px wide.
            tileSize = new Size(TileSize.Width + Size.Width % TileSize.Width / columns, TileSize.Height);

            if (tiles != null) {
                positions = new Point[tiles.Count];
                int
                    currentColumn = 0,
                    currentRow = 0;
                for (int i = 0; i < tiles.Count; i++) {
                    // Hidden, unselected tiles get the sentinel and take no grid space; the others
                    // take the current cell, advance the column by their Span and move to a new
                    // row after a RowBreak or once the column reaches the column count.
                    positions[i] = (tiles[i].Hidden && !tiles[i].Selected ? new Point(-1, -1) : new Point(currentColumn, currentRow));
                    if (tiles[i].Hidden && !tiles[i].Selected) continue;
                    currentColumn += tiles[i].Span;
                    if (tiles[i].RowBreak || currentColumn >= columns) {
                        currentColumn = 0;
                        currentRow++;
                    }
                }
            } else {
                positions = new Point[0];
            }

            // The vertical margin is added once, so the last row keeps its bottom spacing.
            innerHeight = rows * tileSize.Height + TileMargin.Vertical;

            // Assigns the field, not Size, because the Size setter would call OnResize and this
            // method again.
            if (AutoHeight) {
                size = new Size(Size.Width, innerHeight);
            }
            Invalidate();
        }

        public void Collapse()
        {
            // Collapsing runs progress from 1 down to 0, which scales every tile's Y toward the
            // top edge.
            toggleAnimationStep = -(0.125);
            toggleAnimationProgress = 1;
            toggleAnimation.Start();
        }
        public void Expand()
        {
            toggleAnimationStep = 0.125;
            toggleAnimationProgress = 0;
            toggleAnimation.Start();
        }

        // GetTileRectangle
        protected Rectangle GetTileRectangle(int index)
        {
            // An index past the laid-out positions, or a tile marked hidden, yields
            // Rectangle.Empty, which contains no point and is skipped when painting.
            if (index >= positions.Length) return Rectangle.Empty;

            Point position = positions[index];
            if (position.X < 0 && position.Y < 0) return Rectangle.Empty;

            // Pixel position from grid cell: column × cell width, and row × tile height minus both
            // scroll offsets; a tile missing from the list counts as span 1.
            int
                x     = position.X * tileSize.Width,
                y     = position.Y * TileSize.Height - (scrollY + scrollingY),
                span  = ((index >= 0 && tiles != null && index < tiles.Count) ? tiles[index] : null)?.Span ?? 1;

            // Scales Y by the collapse progress: row 2 with 75 px tiles and no scroll sits at 150,
            // at 75 when progress is 0.5, and at 0 when fully collapsed.
            y = (int)(y * toggleAnimationProgress);

            // The margin is taken inside the cell: a 125 × 75 cell with a 3 px margin gives a 119
            // × 69 tile starting 3 px in; wider spans add whole cell widths.
            return new Rectangle(
                x + TileMargin.Left,
                y + TileMargin.Top,
                tileSize.Width * span - TileMargin.Horizontal,
                tileSize.Height - TileMargin.Vertical);
        }

        // GetTileIndex
        protected int GetTileIndex(Point pt)
        {
            // Point is in control coordinates; the first tile whose current rectangle contains it
            // wins, and -1 means none.
            if (positions.Length == 0)
                return -1;
            for (int i = 0; i < positions.Length; i++) {
                if (GetTileRectangle(i).Contains(pt))
                    return i;
            }
            return -1;
        }

        // GetTile
        protected Tile GetTile(int index)
        {
            return index >= 0 && tiles != null && index < tiles.Count ? tiles[index] : null;
        }

        // Invalidate
        public void Invalidate()
        {
            // The parent repaints the control's whole area.
            Parent.Invalidate(Bounds);
        }
        protected void Invalidate(Rectangle rc)
        {
            // Converts a control-local rectangle to parent coordinates and clips it to Bounds, so
            // a tile scrolled partly out repaints only its visible part.
            rc.Offset(Location);
            rc.Intersect(Bounds);
            Parent.Invalidate(rc);
        }

        // OnClick
        protected void OnClick(TileClickedEventArgs e)
        {
            // The tile's own click action runs before the TileClicked subscribers.
            e.Tile.PerformClick();

            TileClicked?.Invoke(this, e);
        }

        protected void OnClickLong(TileClickedEventArgs e)
        {
            TileClickedLong?.Invoke(this, e);
        }

        protected void OnResize(EventArgs e)
        {
            // Every resize re-lays out the grid before Resized is raised, so handlers see the new
            // rows and height.
            RecalculateSize();
            Resized?.Invoke(this, e);
        }

        protected void OnMouseDown(MouseEventArgs e)
        {
            if (!Visible) return;
            // Only the first press starts a drag: it records the start Y and clears any leftover
            // drag offset.
            if (!mouseDown) {
                cursorY = e.Y;
                scrollingY = 0;
                Invalidate(selectedRectangle);
            }

            mouseDown = true;
            // The long-click counter keeps running from wherever it stands; OnMouseUp and a hover
            // change reset it to 0.
            if (LongClickEnabled)
                longClick.Enabled = true;
        }

        protected void OnMouseMove(MouseEventArgs e)
        {
            if (!Visible) return;
            if (mouseDown) {
                int oldScrollingY = scrollingY;
                // Dragging up scrolls down, clamped to 0..innerHeight − Size.Height: with scrollY
                // 0, content 300 and height 200, a 150 px upward drag asks for 150 and gets 100.
                scrollingY = -(e.Y - cursorY);
                if (scrollY + scrollingY < 0)
                    scrollingY = -scrollY;
                else if (scrollY + scrollingY > innerHeight - Size.Height)
                    scrollingY = Math.Max(0, innerHeight - Size.Height - scrollY);
                // At 5 px or more from the press point the gesture becomes a scroll: the long
                // click is cancelled and hover tracking is skipped; smaller moves fall through to
                // hover tracking.
                if (Math.Abs(e.Y - cursorY) >= 5) {
                    longClick.Enabled = false;
                    scrolling = true;
                    if (scrollingY != oldScrollingY)
                        Invalidate();
                    return;
                }
            }

            int index = GetTileIndex(e.Location);
            // The hovered tile is found by hit-testing the current layout; selectedRectangle keeps
            // its rectangle so it can still be repainted after the hover moves away.
            selectedIndex = GetTile(index) != null ? index : -1;
            if (selectedIndex != -1) selectedRectangle = GetTileRectangle(selectedIndex);
            // Moving to another tile restarts the long-click progress and repaints both the new
            // tile and the one left.
            if (selectedIndex != previousSelectedIndex) {
                longClickTicks = 0;
                if (selectedIndex != -1)
                    Invalidate(selectedRectangle);
                if (previousSelectedIndex != -1)
                    Invalidate(GetTileRectangle(previousSelectedIndex));
            }
            previousSelectedIndex = selectedIndex;
        }

        protected void OnMouseUp(MouseEventArgs e)
        {
            if (!Visible) return;
            longClick.Enabled = false;

            mouseDown = false;
            if (!scrolling) {
                Tile tile = GetTile(selectedIndex);
                if (tile != null) {
                    // A long click needs the counter at its 30-tick maximum or the right button; a
                    // release before that is a normal click.
                    if (longClickTicks == longClickTicksMax || e.Button == MouseButtons.Right)
                        OnClickLong(new TileClickedEventArgs(tile));
                    else {
                        // The click fade is keyed by the tile's rectangle at click time, and a
                        // repeat click on the same rectangle restarts its count at 24.
                        Rectangle rc = GetTileRectangle(selectedIndex);
                        if (animationTicks.ContainsKey(rc))
                            animationTicks[rc] = clickAnimationTicksMax;
                        else
                            animationTicks.Add(rc, clickAnimationTicksMax);
                        clickAnimation.Enabled = true;
                        OnClick(new TileClickedEventArgs(tile));
                    }
                }
            } else {
                // Ending a drag commits the live offset into the stored scroll position.
                scrollY += scrollingY;
                scrollingY = 0;
                scrolling = false;
            }
            longClickTicks = 0;
            Invalidate(selectedRectangle);
        }

        protected void OnPaint(PaintEventArgs e)
        {
            if (!Visible) return;
            BeforePaint?.Invoke(this, e);

            #region Draw tiles
            if (tiles != null) {
                // While collapsing or expanding, tiles are drawn from last to first, so earlier
                // tiles end up on top as they slide together.
                if (toggleAnimation.Enabled) {
                    for (int index = tiles.Count - 1; index >= 0; index--) {
                        Rectangle tileRectangle = GetTileRectangle(index);
                        if (!tileRectangle.IntersectsWith(e.ClipRectangle)) continue;
                        PaintTile(e.Graphics, tiles[index], index, tileRectangle);
                    }
                } else {
                    for (int index = 0; index < tiles.Count; index++) {
                        Rectangle tileRectangle = GetTileRectangle(index);
                        if (!tileRectangle.IntersectsWith(e.ClipRectangle)) continue;
                        PaintTile(e.Graphics, tiles[index], index, tileRectangle);
                    }
                }
                #endregion

                #region Clear edges (necessary when scrolling)
                // The strips above and below the control are filled with the parent's color,
                // covering parts of tiles that scrolling moved outside the control's area.
                Rectangle[] edges = new Rectangle[] {
                    new Rectangle(0, 0, Size.Width, Location.Y),
                    new Rectangle(0, Location.Y + Size.Height, Size.Width, Parent.Bottom - Size.Height - Location.Y)
                };
                using (SolidBrush brush = new SolidBrush(Parent.BackColor)) {
                    for (int i = 0; i < edges.Length; i++) {
                        if (edges[i].IntersectsWith(e.ClipRectangle))
                            e.Graphics.FillRectangle(brush, edges[i]);
                    }
                }
                #endregion
            }

            AfterPaint?.Invoke(this, e);
        }

        protected void PaintTile(Graphics g, Tile tile, int index, Rectangle tileRectangle)
        {
            // Hidden tiles are drawn only while Selected.
            if (tile.Hidden && !tile.Selected) return;

            // Shifts the control-local rectangle into parent coordinates for drawing.
            Rectangle rcTile = new Rectangle(
                Location.X + tileRectangle.X, Location.Y + tileRectangle.Y,
                tileRectangle.Width, tileRectangle.Height);

            #region Paint tile background and border
            // Click fade strength from the remaining count: 12 of 24 ticks left gives 0.5, falling
            // toward 0; a tile drawn at another rectangle than at click time gets 0.
            double
                animationPercent = animationTicks.ContainsKey(tileRectangle) ? animationTicks[tileRectangle] / (double)(clickAnimationTicksMax) : 0;
            // Hover highlighting is suppressed during a drag scroll.
            bool
                isSelected = !scrolling && index == selectedIndex;

            // CustomTile instances draw their own background; for other tiles, Selected takes
            // priority, then hover, then the normal color.
            if (!(tile is CustomTile)) {
                if (tile.Selected) {
                    g.FillRectangle(tileSelectedBackBrush, rcTile);
                } else if (isSelected) {
                    // After 10 long-click ticks a bar fills from the left: (ticks − 10) / 20, so
                    // 20 ticks draw half the width and 30 the full width.
                    if (longClickTicks > 10) {
                        g.FillRectangle(tileMouseOverBackBrush, rcTile);
                        float percent = (longClickTicks - 10f) / 20f;
                        g.FillRectangle(tileMouseDownBackBrush,
                            rcTile.Left, rcTile.Top,
                            rcTile.Width * percent, rcTile.Height);
                    } else if (animationPercent > 0) {
                        using (SolidBrush brush = new SolidBrush(tileMouseOverBackBrush.Color.ChangeTo(tileMouseDownBackBrush.Color, animationPercent)))
                            g.FillRectangle(brush, rcTile);
                    } else {
                        g.FillRectangle(tileMouseOverBackBrush, rcTile);
                    }
                } else {
                    if (animationPercent > 0) {
                        using (SolidBrush brush = new SolidBrush(tileBackBrush.Color.ChangeTo(tileMouseDownBackBrush.Color, animationPercent)))
                            g.FillRectangle(brush, rcTile);
                    } else
                        g.FillRectangle(tileBackBrush, rcTile);
                }
            }
            #endregion

            #region Invoke tile paint routine
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The tile draws its content in parent coordinates with the hover flag and fade
            // strength; the text hint is reset afterwards for the rest of the parent's painting.
            tile.Invalidate(this, g, rcTile, isSelected, animationPercent);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            #endregion
        }
        #endregion

        #region TileMouseOutTicks
        /// <summary>
        /// When false, pressing never starts the long-click timer, but a right-button release still
        /// raises a long click.
        /// </summary>
        public bool LongClickEnabled { get; set; } = true;

        Timer longClick = new Timer();

        /// <summary>
        /// Index of the tile under the mouse, or -1; previousSelectedIndex holds the last value
        /// seen, so only changes trigger repaints.
        /// </summary>
        int selectedIndex = -1;
        int previousSelectedIndex = -1;
        int longClickTicks = 0;
        const int longClickTicksMax = 30;

        /// <summary>
        /// Rectangle of the last hovered tile in control coordinates, used for repaints even after
        /// the hover is cleared.
        /// </summary>
        Rectangle selectedRectangle = new Rectangle();
        #endregion

        #region ClickAnimation
        const int clickAnimationTicksMax = 24;

        Timer clickAnimation = new Timer();
        /// <summary>
        /// Remaining fade ticks per tile rectangle; an entry is removed by the clickAnimation timer
        /// once its count drops below zero.
        /// </summary>
        Dictionary<Rectangle, int> animationTicks = new Dictionary<Rectangle, int>();
        #endregion

        #region ToggleAnimation
        Timer toggleAnimation = new Timer();
        /// <summary>
        /// 1 is the normal, fully expanded layout and 0 is fully collapsed; GetTileRectangle
        /// multiplies tile Y by this value.
        /// </summary>
        double toggleAnimationProgress = 1;
        double toggleAnimationStep;
        /// <summary>
        /// Raised when the animation makes the control collapse.
        /// </summary>
        public event EventHandler Collapsed;
        /// <summary>
        /// Raised when the animation makes the control expand.
        /// </summary>
        public event EventHandler Expanded;
        #endregion
    }
}
