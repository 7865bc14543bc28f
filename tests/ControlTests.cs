/*
 * Two UI tests. The first shows a form with two text boxes and moves focus between them, calling
 * Application.DoEvents after each move so the focus messages are handled before the assertions
 * run, and checks when PlaceholderTextBox shows its gray placeholder. The second draws a RoundBtn
 * into a bitmap and samples its colours. The assembly attribute runs tests one at a time, because
 * tests in this assembly share Application.OpenForms and Properties.Settings.Default.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MedicDotNet.Tests
{
    public class ControlTests
    {
        [Fact]
        public void PlaceholderTextBoxShowsPlaceholderOnlyWhileEmptyAndUnfocused()
        {
            using (var form = new Form())
            {
                var other = new TextBox();
                var box = new PlaceholderTextBox { PlaceholderText = "병원 명칭" };
                form.Controls.Add(other);
                form.Controls.Add(box);
                // The form must be shown so the boxes get window handles and can take focus.
                form.Show();
                // Focus starts on the other box, so the placeholder box begins empty and
                // unfocused.
                other.Focus();
                Application.DoEvents();
                Assert.True(box.IsPlaceholderActive);
                Assert.Equal("병원 명칭", box.Text);
                Assert.Equal(SystemColors.GrayText, box.ForeColor);

                // Focusing the empty box removes the placeholder, so Text reads as empty rather
                // than as the placeholder.
                box.Focus();
                Application.DoEvents();
                Assert.False(box.IsPlaceholderActive);
                Assert.Equal("", box.Text);

                // Text typed or set while the box has focus counts as real text and is kept when
                // focus leaves.
                box.Text = "서울병원";
                other.Focus();
                Application.DoEvents();
                Assert.False(box.IsPlaceholderActive);
                Assert.Equal("서울병원", box.Text);

                // Text set by code over the placeholder is real text and stays on focus.
                box.Text = "";
                box.Text = "부산병원";
                box.Focus();
                Application.DoEvents();
                Assert.False(box.IsPlaceholderActive);
                Assert.Equal("부산병원", box.Text);
                // Real text is drawn in the normal window text colour, not in GrayText.
                Assert.Equal(SystemColors.WindowText, box.ForeColor);
            }
        }

        [Fact]
        public void RoundBtnPaintsHorizontalGradient()
        {
            using (var button = new RoundBtn { Size = new Size(200, 40) })
            using (var bitmap = new Bitmap(200, 40))
            {
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 40));
                // The pixels are sampled on the middle row near the left edge, the centre and the
                // right edge. The ends should match one colour and the centre the other, so the
                // gradient runs out and back across the width.
                AssertNear(ColorTranslator.FromHtml("#5192e1"), bitmap.GetPixel(1, 20));
                AssertNear(ColorTranslator.FromHtml("#23ced5"), bitmap.GetPixel(102, 20));
                AssertNear(ColorTranslator.FromHtml("#5192e1"), bitmap.GetPixel(198, 20));
            }
        }

        /// <summary>
        /// Allows each channel to differ by up to 6 either way, so anti-aliasing and interpolation
        /// don't fail the check.
        /// </summary>
        private static void AssertNear(Color expected, Color actual)
        {
            Assert.InRange(actual.R, expected.R - 6, expected.R + 6);
            Assert.InRange(actual.G, expected.G - 6, expected.G + 6);
            Assert.InRange(actual.B, expected.B - 6, expected.B + 6);
        }
    }
}
