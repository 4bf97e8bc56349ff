// Stand-in for the vendor's statistics service, which can't be had here. Not the real server:
// it takes the reports that MInstallUser posts to /customer_stat/receive and writes each one's
// fields on one line to standard output, so a run can be watched.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;

namespace StatsServer
{
    class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/customer_stat/receive")
                {
                    string body = new StreamReader(request.InputStream, request.ContentEncoding).ReadToEnd();
                    NameValueCollection fields = HttpUtility.ParseQueryString(body);
                    string line = string.Empty;
                    foreach (string name in fields)
                        line += (line.Length > 0 ? "\t" : "") + name + "=" + fields[name].Replace("\r", "\\r").Replace("\n", "\\n");
                    Console.WriteLine(line);
                    context.Response.StatusCode = 200;
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}
