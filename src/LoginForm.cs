/*
 * Collects a hospital name, posts it with the local time, machine name, OS caption and processor
 * ID, then hides this form and opens MedicWebViewForm. Enter and the WPF button both lead to
 * confirmButton_Click. That handler reads everything on the UI thread and runs only the POST on
 * the thread pool. The name is saved to Settings.UserName only when the server returns result 200,
 * and Program.Main checks that setting to skip this form on later starts.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace MedicDotNet
{
    public partial class Login : Form
    {
        private readonly string mainUrl = Properties.Settings.Default.MainUrl;
        /// <summary>
        /// Set once a submission starts and never cleared, so further Enter presses or clicks do
        /// nothing.
        /// </summary>
        private bool _isSubmitting = false;

        public Login()
        {
            InitializeComponent();
        }

        private void Login_Load(object sender, EventArgs e)
        {

            // 폼이 완전히 로드된 후에 ActiveControl을 설정합니다.
            this.BeginInvoke(new Action(() =>
            {
                // Queued by BeginInvoke so it runs after Load has returned.
                this.ActiveControl = titleLabel;
            }));
        }

        /// <summary>
        /// Public because UTextBox forwards Enter here; Keys.Return and Keys.Enter are the same
        /// value.
        /// </summary>
        public void Login_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true; // 키 이벤트 처리 완료
                e.SuppressKeyPress = true; // 키 입력 무시
                confirmButton_Click(sender, e);
            }
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            // 데이터
            if (_isSubmitting)
                return;
            UTextBox textBox = wpfUTextBoxHost.Child as UTextBox;
            // An empty name shows the error label and leaves _isSubmitting false, so the user can
            // try again.
            if (string.IsNullOrEmpty(textBox.Text))
            {
                errorLabel.Text = "※ 정확한 병원 명칭을 입력해 주세요";
                errorLabel.Visible = true;
                return;
            }

            // Only an empty name is rejected; a name made only of spaces reaches here and is sent
            // as typed.
            _isSubmitting = true;
            string userName = textBox.Text;
            string regTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string computerName = System.Environment.MachineName;
            string productName, deviceId;
            // Each query uses its first result, or "" when none exists or the value is null.
            using (var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
            using (var results = searcher.Get())
                productName = results.Cast<ManagementObject>().FirstOrDefault()?["Caption"]?.ToString() ?? "";
            using (var searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
            using (var results = searcher.Get())
                deviceId = results.Cast<ManagementObject>().FirstOrDefault()?["ProcessorId"]?.ToString() ?? "";

            var content = new FormUrlEncodedContent(new Dictionary<string, string>(){
                    { "userName", userName },
                    { "regTime", regTime },
                    { "computerName", computerName },
                    { "productName", productName },
                    { "deviceId", deviceId },
                });

            _ = Task.Run(async () =>
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        // Plain concatenation, so MainUrl must end with a slash.
                        var response = await client.PostAsync(mainUrl + "request/insert_user_info.php", content);
                        // A non-2xx status throws here and skips the save, yet finally still opens
                        // the web view.
                        response.EnsureSuccessStatusCode();

                        var resBody = await response.Content.ReadAsStringAsync();

                        Dictionary<string, object> hospitalResponse = JsonConvert.DeserializeObject<Dictionary<string, object>>(resBody);
                        if (hospitalResponse != null && hospitalResponse.ContainsKey("result"))
                        {
                            // Json.NET boxes integers in an object dictionary as long, so the
                            // value is unboxed to long before narrowing to int.
                            int result = (int)(long)hospitalResponse["result"];

                            if (result == 200)
                            {
                                Properties.Settings.Default.UserName = userName;
                                Properties.Settings.Default.Save();
                            }
                        }
                    }
                }
                catch (HttpRequestException)
                {
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Invoke marshals back to the UI thread, where the forms must be created and
                    // shown.
                    this.Invoke(new Action(createWebViewForm));
                }
            });
        }



        private void createWebViewForm()
        {
            // Hidden, not closed, since closing Login would end Application.Run; the new form's
            // FormClosed closes it instead.
            this.Hide();

            var medicWebViewForm = new MedicWebViewForm();
            medicWebViewForm.FormClosed += (s, args) => this.Close();
            medicWebViewForm.Show();
        }
    }
}
