/*
 * A WPF text box with a placeholder label, hosted in Login through an ElementHost. The placeholder
 * collapses while the inner textBox has focus, holds text or has IME composition in progress, and
 * it shows again when the box is empty. Enter is passed to Login so it submits like the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MedicDotNet
{
    public partial class UTextBox : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty PlaceholderTextProperty =
           DependencyProperty.Register("PlaceholderText", typeof(string), typeof(UTextBox), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Changes to this property re-run ShowPlaceholder through OnTextChanged, which checks the
        /// inner textBox's text, not this property's value.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(UTextBox), new PropertyMetadata(string.Empty, OnTextChanged));

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        }
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        private Login _loginForm;
        public UTextBox(Login loginForm)
        {
            this.InitializeComponent();
            this._loginForm = loginForm;

            // TextInputUpdate fires while an IME is still composing, before textBox.Text changes,
            // so the placeholder can hide on the first Hangul keystroke.
            TextCompositionManager.AddTextInputUpdateHandler(textBox, OnTextInputUpdate);

            textBox.GotFocus += RemovePlaceholder;
            textBox.LostFocus += ShowPlaceholder;
            textBox.TextChanged += textBox_TextChanged;
            textBox.KeyDown += TextBox_KeyDown;
            textBox.TextInput += TextBox_TextInput;

            // 초기 상태에서 Placeholder를 표시
            ShowPlaceholder(null, null);
        }

        private static void OnTextChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var utextBox = (UTextBox)d;
            utextBox.ShowPlaceholder(null, null);
        }


        /// <summary>
        /// Visibility depends only on whether the inner textBox is empty, so a TextChanged that
        /// empties a focused box shows the placeholder again.
        /// </summary>
        private void ShowPlaceholder(object sender, RoutedEventArgs e)
        {
            // TextBox에 텍스트가 없으면 Placeholder를 표시
            if (string.IsNullOrEmpty(textBox.Text))
            {
                placeholder.Visibility = Visibility.Visible;

            }
            else
            {
                placeholder.Visibility = Visibility.Collapsed;

            }
        }

        private void RemovePlaceholder(object sender, RoutedEventArgs e)
        {
            // TextBox에 포커스가 있으면 Placeholder를 숨김
            placeholder.Visibility = Visibility.Collapsed;
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ShowPlaceholder(sender, e);
        }

        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A new WinForms KeyEventArgs for Enter is built so Login_KeyDown takes its submit
            // path; setting Handled on it does not mark this WPF event handled.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter 키 처리
                _loginForm.Login_KeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            }
        }

        private void TextBox_TextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // TextBox에 텍스트가 없으면 Placeholder를 표시
            if (string.IsNullOrEmpty(textBox.Text))
            {
                placeholder.Visibility = Visibility.Visible;
            }
            else
            {
                placeholder.Visibility = Visibility.Collapsed;
            }
        }

        private void OnTextInputUpdate(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // 사용자가 텍스트를 입력했을 때 Placeholder 숨김
            if (string.IsNullOrEmpty(e.Text) && string.IsNullOrEmpty(textBox.Text))
            {
                placeholder.Visibility = Visibility.Visible;
            }
            else
            {
                placeholder.Visibility = Visibility.Collapsed;
            }
        }
    }
}
