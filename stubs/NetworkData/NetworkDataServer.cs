// Replacement for the web service at Constants.NetworkDataURL, which can't be had here: it
// answers each request with the caller's IP address, the host name of that address and the
// request's User-Agent, one a line.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NetworkData
{
    public sealed class NetworkDataServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public NetworkDataServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true) Answer(listener.GetContext());
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        static void Answer(HttpListenerContext context)
        {
            IPAddress address = context.Request.RemoteEndPoint.Address;
            string host;
            try
            {
                host = Dns.GetHostEntry(address).HostName;
            }
            catch (SocketException)
            {
                host = address.ToString();
            }
            byte[] reply = Encoding.UTF8.GetBytes(address + "\n" + host + "\n" + context.Request.UserAgent + "\n");
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
