// Stand-in for the Microsoft.Web.WebView2 package (the Edge WebView2 browser control), which needs a
// browser runtime that this machine lacks. It holds only the members that MedicWebViewForm calls: setting
// Source fetches that address (http, https or a file URI), shows the text it got in the control, and raises
// NavigationCompleted on the UI thread. It renders no HTML and runs no script. On Windows the real package
// is built in instead.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, object options = null)
        {
            if (userDataFolder != null)
                Directory.CreateDirectory(userDataFolder);
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control
    {
        private Uri source;

        public WebView2()
        {
            ResizeRedraw = true;
        }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                Navigate(value);
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            return Task.CompletedTask;
        }

        // Awaited on the UI thread, so the handlers run there as they do with the real control.
        private async void Navigate(Uri uri)
        {
            bool isSuccess = true;
            string text;
            try
            {
                using (var client = new WebClient())
                    text = await client.DownloadStringTaskAsync(uri);
            }
            catch (Exception ex)
            {
                isSuccess = false;
                text = ex.Message;
            }
            if (IsDisposed)
                return;
            Text = text;
            Invalidate();
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(isSuccess));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
