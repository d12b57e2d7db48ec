/*
 * Paints a pill-shaped outline over the normal panel drawing: two horizontal lines joined by
 * half-circle arcs whose diameter is one less than the height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
    public class CustomPanel : Panel   // 继承自 Panel
    {
        // 自定义属性：边框颜色
        public Color BorderColor { get; set; } = Color.Black;

        // 自定义属性：边框厚度
        public int BorderThickness { get; set; } = 1;

        // 重写绘制方法
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); // 保留原有绘制逻辑

            int radius = this.Height/2; // 圆角半径
            using (Pen borderPen = new Pen(BorderColor, BorderThickness))
            {
                // With Height 40 and Width 200, the lines run from x 20 to x 180 at y 1 and y 39.
                // The right arc's box starts at x 160.
                e.Graphics.DrawLine(borderPen, radius, 1, this.Width - radius, 1); // 上边框
                e.Graphics.DrawLine(borderPen, radius, this.Height-1, this.Width - radius, this.Height-1); // 下边框

                // 布置圆角边框
                e.Graphics.DrawArc(borderPen, 0, 0, this.Height-1, this.Height-1, 90, 180); // 左边框
                e.Graphics.DrawArc(borderPen, this.Width - this.Height, 0, this.Height-1, this.Height-1, 270, 180); // 右边框
            }
        }
    }
}
