/*
 * Tests for the browser form, which gets its portal address from
 * Properties.Settings.Default["MainUrl"]. Each test either serves one page from a loopback
 * HttpListener or points the form at a port where nothing listens. It then pumps the message loop
 * until the WebView2 control or a message box shows the expected result. Message boxes are modal
 * and would block the test thread, so AnswerNextMessageBox answers them from a WinForms timer,
 * which keeps ticking inside the modal loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace MedicDotNet.Tests
{
    public class MedicWebViewFormTests
    {
        /// <summary>
        /// Binding to port 0 lets the system pick an unused port, which is released again at once.
        /// Until a test starts a listener there, requests to this URL fail.
        /// </summary>
        private static string FreeUrl()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        private static void PumpUntil(Func<bool> done)
        {
            // Waits at most 1000 rounds of about 10 ms each, so roughly ten seconds plus the time
            // spent handling events.
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Fails the test if the condition never became true within the limit.
            Assert.True(done());
        }

        // Answers the next message box with the given button and returns its caption.
        private static Func<string> AnswerNextMessageBox(DialogResult answer)
        {
            string caption = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The first modal open form is taken to be the message box. Before one appears,
                // the tick does nothing and the timer keeps running.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                // Disposing the timer here means only one box is answered.
                timer.Dispose();
                caption = box.Text;
                // Setting DialogResult on a modal form closes it and returns that answer to the
                // code that showed it.
                box.DialogResult = answer;
            };
            timer.Start();
            return () => caption;
        }

        private static MedicWebViewForm ShowBrowser(string mainUrl)
        {
            Properties.Settings.Default["MainUrl"] = mainUrl;
            var form = new MedicWebViewForm();
            form.Show();
            return form;
        }

        [Fact]
        public void ShowsThePortalPage()
        {
            string url = FreeUrl();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Only the first request gets an answer, and it is handled on a thread-pool thread.
            listener.BeginGetContext(result =>
            {
                HttpListenerContext context = listener.EndGetContext(result);
                byte[] page = Encoding.UTF8.GetBytes("<html><body>portal page</body></html>");
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }, null);

            using (MedicWebViewForm form = ShowBrowser(url))
            {
                WebView2 webView = form.Controls.OfType<WebView2>().Single();
                // The WebView2 control puts the text it fetched into Text, so the page body shows
                // up there.
                PumpUntil(() => webView.Text.Contains("portal page"));
            }
            listener.Close();
        }

        [Fact]
        public void FailedNavigationShowsErrorPageOrMessage()
        {
            string errorHtml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assets", "error.html");
            using (MedicWebViewForm form = ShowBrowser(FreeUrl()))
            {
                WebView2 webView = form.Controls.OfType<WebView2>().Single();
                // After a failed navigation, the form is expected to switch to a local file URI.
                PumpUntil(() => webView.Source.IsFile);
                Assert.Equal(errorHtml, webView.Source.LocalPath);
            }

            // With error.html moved away, the test expects a message box captioned "Error"
            // instead.
            File.Move(errorHtml, errorHtml + ".moved");
            try
            {
                Func<string> caption = AnswerNextMessageBox(DialogResult.OK);
                using (ShowBrowser(FreeUrl()))
                {
                    PumpUntil(() => caption() == "Error");
                }
            }
            finally
            {
                // The finally block puts the file back, so later tests still find it.
                File.Move(errorHtml + ".moved", errorHtml);
            }
        }

        [Fact]
        public void ClosingAsksFirst()
        {
            // No using block here, because the test checks IsDisposed itself.
            MedicWebViewForm form = ShowBrowser(FreeUrl());

            Func<string> caption = AnswerNextMessageBox(DialogResult.No);
            // Close shows the question box at once. The timer answers it inside the modal loop, so
            // the caption is already recorded when Close returns.
            form.Close();
            Assert.Equal("Medic", caption());
            Assert.False(form.IsDisposed);

            // Answering Yes lets the close go ahead, and the form is disposed.
            AnswerNextMessageBox(DialogResult.Yes);
            form.Close();
            Assert.True(form.IsDisposed);
        }
    }
}
