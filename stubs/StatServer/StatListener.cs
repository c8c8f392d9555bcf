// Stand-in for the stat server: an HTTP listener on 127.0.0.1 that decodes each POST body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace StatServer
{
    public class StatListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Url { get; }

        public StatListener(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
        }

        /// <summary>
        /// Serves requests until disposed. Each decoded metric goes to onMetric and the answer is
        /// 200; a body that does not decode goes to onError and the answer is 400.
        /// </summary>
        public void Run(Action<Metric> onMetric, Action<string> onError)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                if (context.Request.HttpMethod != "POST")
                {
                    context.Response.StatusCode = 405;
                }
                else
                {
                    var body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    List<Metric> metrics = null;
                    try
                    {
                        metrics = MetricPacket.Decode(body.ToArray());
                    }
                    catch (InvalidDataException e)
                    {
                        onError("400: cannot decode a body of " + body.Length + " bytes: " + e.Message);
                    }
                    metrics?.ForEach(onMetric);
                    context.Response.StatusCode = metrics == null ? 400 : 200;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
