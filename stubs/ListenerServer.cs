// Listener shared by the stand-in services (no stand-in itself; each stand-in's project compiles it in by a link): listens on
// 127.0.0.1 at the given address and hands each request, one at a time on a background thread, to the stand-in's Answer;
// what Answer throws is answered with status 500.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIns
{
    /// <summary>
    /// Base of the stand-in services: the listener and its loop.
    /// </summary>
    public abstract class ListenerServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">URL to listen on, e.g. http://127.0.0.1:8093/</param>
        protected ListenerServer(string url)
        {
            mListener.Prefixes.Add(url);
        }


        /// <summary>
        /// Starts answering the requests.
        /// </summary>
        public void Start()
        {
            mListener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }


        /// <summary>
        /// Stops the service.
        /// </summary>
        public void Dispose()
        {
            mListener.Close();
        }


        /// <summary>
        /// Answers the request.
        /// </summary>
        protected abstract void Answer(HttpListenerContext context);


        /// <summary>
        /// Body of the answer with status 500.
        /// </summary>
        protected virtual string Failure(Exception ex)
        {
            return ex.Message;
        }


        private void Listen()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Write(context.Response, 500, Failure(ex));
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }


        /// <summary>
        /// Writes the status and body of the answer.
        /// </summary>
        protected static void Write(HttpListenerResponse response, int status, string body, string contentType = "application/json")
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
