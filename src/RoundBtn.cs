/*
 * Paints a button with a horizontal three-stop gradient over its whole client area, then its text
 * centered on top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace MedicDotNet
{
    public class RoundBtn : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Gradient 배경 그리기
            Rectangle rect = this.ClientRectangle;
            // The two Empty colors only satisfy the constructor; InterpolationColors below
            // replaces them with the blend.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Empty, Color.Empty, LinearGradientMode.Horizontal))
            {
                // Stops at 0, 0.51 and 1 with matching end colors, so the middle color peaks just
                // right of center.
                ColorBlend blend = new ColorBlend
                {
                    Colors = new Color[]
                    {
                        ColorTranslator.FromHtml("#5192e1"),    // Start color
                        ColorTranslator.FromHtml("#23ced5"),   // Middle color
                        ColorTranslator.FromHtml("#5192e1")    // End color
                    },
                    Positions = new float[] { 0f, 0.51f, 1f }  // Position for each color
                };
                brush.InterpolationColors = blend;

                pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Filling after base.OnPaint covers the standard button face, so the text has to
                // be drawn again afterwards.
                pevent.Graphics.FillRectangle(brush, rect);
            }

            // 텍스트 그리기
            TextRenderer.DrawText(
            pevent.Graphics,
            Text,
            Font,
            rect,
            ForeColor,
            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

    }
}
