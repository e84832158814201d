/*
 * Overlays guide marks on a picture box in a window without a control box: up to two thick
 * vectors, a centered rectangle inset from the edges, and a small double square around a star.
 * Each draw or remove method sets points and an enable flag, then calls Refresh, and the Paint
 * handler draws whatever is enabled. Star selection uses shared state. initGuideWin stores the
 * pixels and size and turns selecting on, mouse moves show the position and value in the title,
 * and the first click stores the position and turns selecting off.
 */
namespace SC11
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;

    public class Guide : Form
    {
        private Point _pS1;
        private Point _pD1;
        private Point _pS2;
        private Point _pD2;
        private Point _pR1;
        private Point _pR2;
        private Point _pStar1;
        private Point _pStar2;
        private bool drawVecEnable1;
        private bool drawVecEnable2;
        private bool drawRectangleEnable;
        private bool drawStarRectangleEnable;
        private int imageWidth;
        private int imageHeight;
        /// <summary>
        /// Set by initGuideWin and cleared by the first click; while true, moves update the title
        /// and clicks record a position.
        /// </summary>
        private bool mouseMoveEnable;
        /// <summary>
        /// Pixel values in row-major order, kept by reference from initGuideWin and read only by
        /// the mouse-move handler.
        /// </summary>
        private ushort[] apt;
        private Point mouseXY;
        public Label lSelectManually;
        public PictureBox pbGuide;
        private Container components;

        public Guide()
        {
            this.InitializeComponent();
            this.drawStarRectangleEnable = false;
            this.drawRectangleEnable = false;
            this.drawVecEnable1 = false;
            this.drawVecEnable2 = false;
        }

        private void ReleaseComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// The label is added before the picture box, so it sits above it in the z-order; the
        /// picture box starts at 64 by 64.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            resources = new ComponentResourceManager(typeof(Guide));
            this.lSelectManually = new Label();
            this.pbGuide = new PictureBox();
            ((ISupportInitialize)this.pbGuide).BeginInit();
            base.SuspendLayout();
            this.lSelectManually.AutoSize = true;
            this.lSelectManually.BackColor = Color.Gold;
            this.lSelectManually.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lSelectManually.Location = new Point(12, 9);
            this.lSelectManually.Name = "lSelectManually";
            this.lSelectManually.Size = new Size(278, 0x10);
            this.lSelectManually.TabIndex = 3;
            this.lSelectManually.Text = "Select the moved star with mouse click!";
            this.pbGuide.Location = new Point(-1, 4);
            this.pbGuide.Name = "pbGuide";
            this.pbGuide.Size = new Size(0x40, 0x40);
            this.pbGuide.TabIndex = 2;
            this.pbGuide.TabStop = false;
            this.pbGuide.Paint += new PaintEventHandler(this.pbGuide_Paint);
            this.pbGuide.MouseClick += new MouseEventHandler(this.pbGuide_MouseClick);
            this.pbGuide.MouseMove += new MouseEventHandler(this.pbGuide_MouseMove);
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x17e, 0xb5);
            base.ControlBox = false;
            base.Controls.Add(this.lSelectManually);
            base.Controls.Add(this.pbGuide);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "Guide";
            this.Text = "Calibrate";
            ((ISupportInitialize)this.pbGuide).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void drawCenterRectangle(int _borderPixel, int width, int height)
        {
            this.drawRectangleEnable = true;
            int borderX = _borderPixel;
            // Each border is capped at half the size minus 50, which keeps the rectangle 100
            // pixels across; e.g. width 640 and border 400 gives borderX 270, so the rectangle
            // runs from 270 to 370.
            if (((width / 2) - 50) < borderX)
            {
                borderX = (width / 2) - 50;
            }
            int borderY = _borderPixel;
            if (((height / 2) - 50) < borderY)
            {
                borderY = (height / 2) - 50;
            }
            this._pR1.X = borderX;
            this._pR1.Y = borderY;
            this._pR2.X = width - borderX;
            this._pR2.Y = height - borderY;
            this.pbGuide.Refresh();
        }

        public void removeCenterRectangle()
        {
            this.drawRectangleEnable = false;
            // Hiding the center rectangle also hides both vectors, but the star square stays until
            // removeStarRectangle.
            this.drawVecEnable1 = false;
            this.drawVecEnable2 = false;
            this.pbGuide.Refresh();
        }

        public void drawStarRectangle(int x, int y)
        {
            this.drawStarRectangleEnable = true;
            // Only the low side is clamped, so the square never starts below 0; e.g. (3, 20) gives
            // a square from (0, 15) to (10, 25).
            if (x < 5)
            {
                x = 5;
            }
            if (y < 5)
            {
                y = 5;
            }
            this._pStar1.X = x - 5;
            this._pStar1.Y = y - 5;
            this._pStar2.X = x + 5;
            this._pStar2.Y = y + 5;
            this.pbGuide.Refresh();
        }

        public void removeStarRectangle()
        {
            this.drawStarRectangleEnable = false;
            this.pbGuide.Refresh();
        }

        private void pbGuide_Paint(object sender, PaintEventArgs e)
        {
            Point point2;
            Point point = new Point();
            // Each vector is drawn twice, the copy shifted one pixel right and down, giving a line
            // two pixels thick.
            if (this.drawVecEnable1)
            {
                point = this._pS1;
                point2 = this._pD1;
                e.Graphics.DrawLine(Pens.Orange, point, point2);
                point.X++;
                point.Y++;
                point2.X++;
                point2.Y++;
                e.Graphics.DrawLine(Pens.Orange, point, point2);
            }
            if (this.drawVecEnable2)
            {
                point = this._pS2;
                point2 = this._pD2;
                e.Graphics.DrawLine(Pens.Orange, point, point2);
                point.X++;
                point.Y++;
                point2.X++;
                point2.Y++;
                e.Graphics.DrawLine(Pens.Orange, point, point2);
            }
            // Overlays are drawn as vectors, then center rectangle, then star square, so later
            // ones cover earlier ones where they cross.
            if (this.drawRectangleEnable)
            {
                e.Graphics.DrawRectangle(Pens.Cyan, this._pR1.X, this._pR1.Y, this._pR2.X - this._pR1.X, this._pR2.Y - this._pR1.Y);
            }
            if (this.drawStarRectangleEnable)
            {
                e.Graphics.DrawRectangle(Pens.DarkCyan, this._pStar1.X, this._pStar1.Y, this._pStar2.X - this._pStar1.X, this._pStar2.Y - this._pStar1.Y);
                // The inner square is inset by 2 on each side, so inside the 10-pixel outer square
                // it is 6 pixels across.
                e.Graphics.DrawRectangle(Pens.DarkCyan, this._pStar1.X + 2, this._pStar1.Y + 2, (this._pStar2.X - this._pStar1.X) - 4, (this._pStar2.Y - this._pStar1.Y) - 4);
            }
        }

        /// <summary>
        /// Draws the first vector (a star's path) from s to d; the second likewise.
        /// </summary>
        public void drawVector1(Point s, Point d)
        {
            this._pS1 = s;
            this._pD1 = d;
            this.drawVecEnable1 = true;
            this.pbGuide.Refresh();
        }

        public void drawVector2(Point s, Point d)
        {
            this._pS2 = s;
            this._pD2 = d;
            this.drawVecEnable2 = true;
            this.pbGuide.Refresh();
        }

        /// <summary>
        /// True while a click on the image is awaited (initGuideWin with enableMouseMove).
        /// </summary>
        public bool Selecting
        {
            get { return this.mouseMoveEnable; }
        }

        /// <summary>
        /// The image position of the last click.
        /// </summary>
        public Point MouseXY
        {
            get { return this.mouseXY; }
        }

        public void initGuideWin(ushort[] _apt, int _width, int _height, bool enableMouseMove)
        {
            // Nothing is repainted here; width and height must match apt's layout because the
            // mouse handlers index apt with them.
            this.imageWidth = _width;
            this.imageHeight = _height;
            this.mouseMoveEnable = enableMouseMove;
            this.apt = _apt;
        }

        private void pbGuide_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseMoveEnable)
            {
                int x;
                // Mouse positions past the image are pulled back to its first or last column and
                // row so the pixel index stays inside the image.
                if (e.X >= this.imageWidth)
                {
                    x = this.imageWidth - 1;
                }
                else
                {
                    x = System.Math.Max(0, e.X);
                }
                int y;
                if (e.Y >= this.imageHeight)
                {
                    y = this.imageHeight - 1;
                }
                else
                {
                    y = System.Math.Max(0, e.Y);
                }
                // The title's ADU value reads apt in row-major order, index y*imageWidth+x; e.g.
                // width 640, pixel (10,2) reads apt[1290], so apt must hold at least
                // imageWidth*imageHeight values.
                this.Text = "Select Star: X: " + x.ToString() + "   Y: " + y.ToString() + "   ADU: " + this.apt[(y * this.imageWidth) + x].ToString();
            }
        }

        private void pbGuide_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the first click while selecting counts: it stores the clamped position and
            // clears the flag, which also stops the title updates.
            if (this.mouseMoveEnable)
            {
                int x;
                if (e.X >= this.imageWidth)
                {
                    x = this.imageWidth - 1;
                }
                else
                {
                    x = System.Math.Max(0, e.X);
                }
                int y;
                if (e.Y >= this.imageHeight)
                {
                    y = this.imageHeight - 1;
                }
                else
                {
                    y = System.Math.Max(0, e.Y);
                }
                this.mouseXY.X = x;
                this.mouseXY.Y = y;
                this.mouseMoveEnable = false;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releasing the container sits in try so base.Dispose still runs if it throws.
                try
                {
                    this.ReleaseComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
