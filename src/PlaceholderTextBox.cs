using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace MedicDotNet
{
    /// <summary>
    /// A RichTextBox that shows gray placeholder text while it is empty and has no focus.
    /// </summary>
    public class PlaceholderTextBox : RichTextBox
    {
        private string placeholderText = "";
        /// <summary>
        /// While true, Text holds the placeholder, so callers should check IsPlaceholderActive
        /// before reading Text as user input.
        /// </summary>
        private Boolean isPlaceholderActive = false;

        // Placeholder 텍스트를 외부에서 설정하거나 읽을 수 있도록
        public string PlaceholderText
        {
            get { return placeholderText; }
            set
            {
                placeholderText = value;
                // Takes effect right away only when the box is empty; otherwise it shows the next
                // time the box becomes empty.
                SetPlaceholder();
            }
        }

        // Placeholder 초기화
        public PlaceholderTextBox()
        {
            // GotFocus 이벤트: Placeholder 제거
            this.GotFocus += RemovePlaceholder;

            // LostFocus 이벤트: 텍스트가 없으면 Placeholder 설정
            this.LostFocus += SetPlaceholder;

            // 스크롤바 설정 및 단일 라인 설정
            this.Multiline = false; // 단일 행 설정
            this.BorderStyle = BorderStyle.FixedSingle; // 테두리 스타일
            this.ScrollBars = RichTextBoxScrollBars.None;
        }

        // Placeholder 활성화 상태를 확인하는 메서드 또는 속성
        public bool IsPlaceholderActive
        {
            get { return isPlaceholderActive; }
        }

        // Placeholder 설정
        private void SetPlaceholder(object sender = null, EventArgs e = null)
        {
            // When the placeholder is already shown, Text is not empty, so calling this again does
            // nothing.
            if (string.IsNullOrEmpty(this.Text))
            {
                isPlaceholderActive = true;
                // Assigning Text raises OnTextChanged, which does not loop back because Text is no
                // longer empty.
                this.Text = placeholderText;
                this.ForeColor = SystemColors.GrayText;

                // Placeholder가 선택되지 않도록 커서를 처음으로 이동
                this.Select(0, 0);
            }

        }

        // 텍스트 입력 시 Placeholder 제거
        private void RemovePlaceholder(object sender, EventArgs e)
        {
            if (isPlaceholderActive)
            {
                this.Text = "";
                this.ForeColor = SystemColors.WindowText;
                isPlaceholderActive = false;
            }
        }

        // 텍스트가 변경될 때 호출
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Brings the placeholder back when code clears the text while the box has no focus.
            if (this.Text == "" && !this.Focused)
            {
                SetPlaceholder();
            }
            // Text that code sets over the placeholder is real text.
            else if (isPlaceholderActive && this.Text != placeholderText)
            {
                isPlaceholderActive = false;
                this.ForeColor = SystemColors.WindowText;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CenterTextVertically();
        }

        private void CenterTextVertically()
        {
            // Example: a 30 px client height and a 16 px font give an offset of 7, applied as a
            // character offset of 3.
            int offset = Math.Max((ClientSize.Height - Font.Height) / 2, 0);
            this.SelectionStart = 0;
            this.SelectionLength = 0;
            // Selection formatting applies only to selected text, so everything is selected before
            // the offset is set.
            this.SelectAll();
            this.SelectionCharOffset = 0;
            this.SelectionIndent = 0;
            this.SelectionRightIndent = 0;
            this.SelectionCharOffset = offset / 2;
            this.DeselectAll();
        }

    }
}
