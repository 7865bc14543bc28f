/*
 * Hosts the main site in a WebView2 control that fills the form and is created once the form
 * loads. Failed navigations are sent to a local error page, and closing asks for confirmation
 * before the control is disposed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.IO;
using System.Windows.Forms;


namespace MedicDotNet
{
    public partial class MedicWebViewForm : Form
    {
        private WebView2 webView;
        private readonly string mainUrl = Properties.Settings.Default.MainUrl;

        public MedicWebViewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Being async void, this lets Load return before the control is ready; the control is
        /// added and navigated only after its CoreWebView2 exists.
        /// </summary>
        private async void InitializeWebView()
        {
            // Replaces any earlier control, so calling this again still leaves one WebView2 in
            // Controls.
            if (webView != null)
            {
                Controls.Remove(webView);
                webView.Dispose();
            }

            webView = new WebView2
            {
                Dock = DockStyle.Fill,
            };


            string cacheFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "MedicWebView2Cache"
            );

            // A null browser folder uses the installed WebView2 runtime; cookies and cache persist
            // in the per-user folder across runs.
            var environment = await CoreWebView2Environment.CreateAsync(
                null,
                cacheFolderPath,
                null
            );
            await webView.EnsureCoreWebView2Async(environment);

            webView.NavigationCompleted += (sender, e) =>
            {
                if (!e.IsSuccess)
                {
                    // 에러가 발생한 경우, HTML 파일 URI만 Source에 할당
                    string errorHtmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assets/error.html");
                    if (File.Exists(errorHtmlPath))
                    {
                        // Assigning Source inside NavigationCompleted starts a new navigation, to
                        // the local file.
                        webView.Source = new Uri(errorHtmlPath); // 파일 URI 설정
                    }
                    else
                    {
                        MessageBox.Show("Error file not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            };
            Controls.Add(webView);
            // 메인 URL
            webView.Source = new Uri(mainUrl);
        }

        private async void Medic_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = MessageBox.Show("종료하시겠습니까?", "Medic", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                // Answering No keeps the form open; Yes lets the close go on, which also closes a
                // hidden Login through its FormClosed handler when one opened this form.
                e.Cancel = true; // 폼 닫기를 취소
                return;
            }
            webView?.Dispose();
        }

        private void MedicWebViewForm_Load(object sender, EventArgs e)
        {

            InitializeWebView();
        }
    }
}
