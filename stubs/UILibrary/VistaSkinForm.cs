// UILibrary(程序厂商的界面库)的替代：无边框窗体，自绘标题栏，最大化、最小化、关闭三个按钮。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UILibrary.SkinForm
{
    public class VistaSkinForm : Form
    {
        private const int TitleHeight = 27;     //标题栏高度

        protected PictureBox pictureBoxMax;
        protected PictureBox pictureBoxMin;
        protected PictureBox pictureBoxClose;

        private Point m_ptDragStart;    //拖动标题栏的起点

        public VistaSkinForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.pictureBoxMax = NewTitleBox("□", 26, (sender, e) => this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized);
            this.pictureBoxMin = NewTitleBox("_", 27, (sender, e) => this.WindowState = FormWindowState.Minimized);
            this.pictureBoxClose = NewTitleBox("×", 43, (sender, e) => this.Close());
            this.Controls.AddRange(new Control[] { this.pictureBoxMax, this.pictureBoxMin, this.pictureBoxClose });
        }

        private PictureBox NewTitleBox(string strGlyph, int iWidth, EventHandler onClick)
        {
            PictureBox box = new PictureBox();
            box.Size = new Size(iWidth, 20);
            box.BackColor = strGlyph == "×" ? Color.IndianRed : Color.SteelBlue;
            box.Paint += (sender, e) => TextRenderer.DrawText(e.Graphics, strGlyph, this.Font, box.ClientRectangle, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            box.Click += onClick;
            return box;
        }

        //三个按钮靠右上角
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.pictureBoxClose.Location = new Point(this.ClientSize.Width - this.pictureBoxClose.Width - 3, 0);
            this.pictureBoxMax.Location = new Point(this.pictureBoxClose.Left - this.pictureBoxMax.Width, 0);
            this.pictureBoxMin.Location = new Point(this.pictureBoxMax.Left - this.pictureBoxMin.Width, 0);
            this.Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TitleHeight));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TitleHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.SteelBlue, 0, 0, this.ClientSize.Width, TitleHeight);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(8, 7), Color.White);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_ptDragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && m_ptDragStart.Y < TitleHeight && this.WindowState == FormWindowState.Normal)
            {
                this.Location = new Point(this.Left + e.X - m_ptDragStart.X, this.Top + e.Y - m_ptDragStart.Y);
            }
        }
    }
}
