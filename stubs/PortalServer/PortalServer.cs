// Stand-in for the portal server at MainUrl, which can't be reached from here: an HttpListener on
// 127.0.0.1 at the port given on the command line. GET / answers a plain page; POST
// /request/insert_user_info.php prints the registration that Login sends and answers {"result":200},
// or {"result":400} when userName is missing or empty. Usage: mono PortalServer.exe <port>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

static class PortalServer
{
    static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("Portal stand-in listening on http://127.0.0.1:" + args[0] + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            string body = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Medic</title></head><body><h1>Medic portal (stand-in)</h1></body></html>";
            string contentType = "text/html; charset=utf-8";
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/request/insert_user_info.php")
            {
                string formText;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    formText = reader.ReadToEnd();
                var form = HttpUtility.ParseQueryString(formText);
                Console.WriteLine("Registration: userName={0}, regTime={1}, computerName={2}, productName={3}, deviceId={4}",
                    form["userName"], form["regTime"], form["computerName"], form["productName"], form["deviceId"]);
                body = string.IsNullOrEmpty(form["userName"]) ? "{\"result\":400}" : "{\"result\":200}";
                contentType = "application/json";
            }
            else if (request.HttpMethod != "GET" || request.Url.AbsolutePath != "/")
            {
                context.Response.StatusCode = 404;
                body = "Not found";
                contentType = "text/plain";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
