/*
 * Draws a checkbox entirely by hand: a square outline sized from the control's height, a
 * three-point tick when Checked, and the text to the right of the box. The colour properties
 * invalidate the control when set, so a change shows on the next paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
    public class CustomCheckBox : CheckBox
    {
        private Color checkColor = Color.Blue;   // 对勾的颜色
        private Color boxColor = Color.Gray;     // 方框的颜色

        /// <summary>
        /// With UserPaint on, OnPaint does all of the drawing, so it starts by clearing to
        /// BackColor.
        /// </summary>
        public CustomCheckBox()
        {
            // 禁用默认绘制，启用自定义绘制
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        // 自定义属性：对勾的颜色
        public Color CheckColor
        {
            get { return checkColor; }
            set
            {
                checkColor = value;
                this.Invalidate();  // 强制重绘
            }
        }

        //自定义属性：方框的颜色
        public Color BoxColor
        {
            get { return boxColor; }
            set
            {
                boxColor = value;
                this.Invalidate();  // 强制重绘
            }
        }

        // 重写绘制方法，完全自定义绘制外观
        protected override void OnPaint(PaintEventArgs e)
        {
            // 用背景色填充
            e.Graphics.Clear(this.BackColor);
            // 方框绘制：只绘制边框
            Rectangle rect = new Rectangle(4, 4, this.Height-8, this.Height - 8);
            // The 4-pixel pen is centred on the rectangle's edges, which is why the box is inset
            // by 4 on each side.
            using (Pen boxPen = new Pen(BoxColor, 4))  // 绘制方框
            {
                e.Graphics.DrawRectangle(boxPen, rect);  // 绘制方框边框
            }

            // 如果选中，绘制对勾
            if (Checked)
            {
                // The tick offsets are fixed pixels. With Height 30 the box is (4,4,22,22), which
                // gives the points (7,14), (12,20) and (21,8).
                Point[] checkPoints = new Point[]
                {
                    new Point(rect.Left + 3, rect.Top + 10),   // 左侧起点
                    new Point(rect.Left + 8, rect.Bottom - 6), // 中间底部
                    new Point(rect.Right - 5, rect.Top + 4)   // 右上角
                };

                using (Pen checkPen = new Pen(CheckColor, 4))  // 设置对勾颜色
                {
                    e.Graphics.DrawLines(checkPen, checkPoints);  // 绘制对勾
                }
            }

            // 绘制文本
            int textX = rect.Right + 5; // 文本的X位置
            // The text is centred vertically against the box, not the whole control, using its
            // measured height.
            int textY = rect.Top + (rect.Height - TextRenderer.MeasureText(Text, Font).Height) / 2; // 垂直居中
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(textX, textY), ForeColor);
        }
    }
}
