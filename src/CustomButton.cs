/*
 * Draws a pill-shaped button whose ends are semicircles sized to the control's height. The
 * constructor turns off the stock flat border and background. OnPaint then fills and outlines a
 * rounded path in BackgroundColor and BorderColor, and draws the text centred over it. OnResize
 * repaints because the shape is recomputed from Width and Height on every paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
    /// <summary>
    /// 自定义的按钮控件，继承自 System.Windows.Forms.Button
    /// </summary>
    public class CustomButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// 设置或获取按钮的背景颜色
        /// </summary>
        public Color BackgroundColor { get; set; } = Color.LightBlue;

        /// <summary>
        /// 设置或获取按钮的边框颜色
        /// </summary>
        public Color BorderColor { get; set; } = Color.Blue;

        /// <summary>
        /// 设置或获取按钮边框的厚度
        /// </summary>
        public int BorderThickness { get; set; } = 2;

        /// <summary>
        /// 初始化 <see cref="CustomButton"/> 类的新实例
        /// </summary>
        public CustomButton()
        {
            // Flat style with a zero-width, fully transparent border and a transparent BackColor
            // keeps the stock chrome from showing around the custom path.
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255); // 透明边框颜色
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 在按钮上绘制内容（自定义绘制逻辑）
        /// </summary>
        /// <param name="e">包含绘制图形上下文的事件参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // 设置绘图背景为平滑
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // 创建圆角矩形
            int radius = (this.Height / 2)*2;
            // The radius is the height rounded down to an even number. With Height 31 and Width
            // 100, radius is 30, so the left arc spans x 0 to 30 and the right arc spans x 69 to
            // 99.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            using GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(rect.Left, rect.Top, radius, radius, 90, 180);
            path.AddArc(rect.Right - radius - 1, rect.Top, radius, radius, 270, 180);
            // CloseFigure and the joins between the two arcs supply the straight top and bottom
            // edges.
            path.CloseFigure();

            // 绘制背景颜色和边框
            using (SolidBrush brush = new SolidBrush(BackgroundColor))
            {
                e.Graphics.FillPath(brush, path);
            }
            using (Pen pen = new Pen(BorderColor, BorderThickness))
            {
                e.Graphics.DrawPath(pen, path);
            }

            // 绘制按钮文本
            TextRenderer.DrawText(e.Graphics, Text, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The path depends on the size, so a resize must trigger a full repaint.
            this.Invalidate(); // 强制重绘
        }
    }
}
