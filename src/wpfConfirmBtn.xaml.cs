using System.Windows;
using System.Windows.Controls;

namespace MedicDotNet
{
    public partial class wpfConfirmBtn : System.Windows.Controls.UserControl
    {
        public wpfConfirmBtn()
        {
            InitializeComponent();
            confirmButton.Click += ConfirmButton_Click;
        }

        /// <summary>
        /// Login subscribes to this to receive clicks from the hosted WPF button.
        /// </summary>
        public event RoutedEventHandler ConfirmButtonClick;

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmButtonClick?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>
        /// Neither this method nor PerformClick is called anywhere in this project.
        /// </summary>
        protected virtual void OnConfirmButtonClick()
        {
            ConfirmButtonClick?.Invoke(this, new RoutedEventArgs());
        }

        public void PerformClick()
        {
            // 버튼 클릭 이벤트를 강제로 실행
            ConfirmButton_Click(this, new RoutedEventArgs());
        }
    }
}
