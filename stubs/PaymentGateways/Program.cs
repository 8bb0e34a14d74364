// Stand-in for the PayPal and Authorize.Net payment gateways (outside billing services), listening on 127.0.0.1 only.
// It answers unpaid: nothing is charged and no payment completes.
// PayPal: GET /paypal with the payment's parameters posts a notification of the denied payment to notify_url and redirects
// the buyer to return; POST /paypal with cmd=_notify-validate answers INVALID.
// Authorize.Net: POST /authorizenet answers that the card was declined, its fields delimited and encapsulated as the
// request asks.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace PaymentGateways
{
    public static class Program
    {
        private static int mLastTransaction = 1000;


        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(ConfigurationManager.AppSettings["Prefix"]);
            listener.Start();
            Console.WriteLine("Payment gateways listening on " + ConfigurationManager.AppSettings["Prefix"]);

            while (true)
            {
                var context = listener.GetContext();
                // Each request on its own thread: the check of a notification is answered while the payment that sent it waits.
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        Handle(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        context.Response.StatusCode = 500;
                    }
                    context.Response.Close();
                });
            }
        }


        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            NameValueCollection form = (request.HttpMethod == "POST") ? HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()) : request.QueryString;
            string path = request.Url.AbsolutePath.TrimEnd('/');

            if (path == "/authorizenet")
            {
                string encapsulation = form["x_encap_char"] ?? "";
                var fields = new[] { "2", "1", "2", "This transaction has been declined.", "", "P", "0" };
                Write(context.Response, string.Join(form["x_delim_char"] ?? ",", fields.Select(field => encapsulation + field + encapsulation)));
            }
            else if ((path == "/paypal") && (form["cmd"] == "_notify-validate"))
            {
                Write(context.Response, "INVALID");
            }
            else if ((path == "/paypal") && (form["cmd"] == "_xclick"))
            {
                PayPalPay(form, context.Response);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }


        private static void PayPalPay(NameValueCollection form, HttpListenerResponse response)
        {
            var notification = new NameValueCollection
            {
                { "txn_id", "PP" + System.Threading.Interlocked.Increment(ref mLastTransaction) },
                { "invoice", form["invoice"] },
                { "custom", form["custom"] },
                { "receiver_email", form["business"] },
                { "mc_gross", form["amount"] },
                { "mc_currency", form["currency_code"] },
                { "payment_status", "Denied" }
            };

            if (!string.IsNullOrEmpty(form["notify_url"]))
            {
                using (var client = new WebClient())
                {
                    client.UploadValues(form["notify_url"], "POST", notification);
                }
            }

            if (!string.IsNullOrEmpty(form["return"]))
            {
                response.Redirect(form["return"]);
            }
            else
            {
                Write(response, notification["payment_status"]);
            }
        }


        private static void Write(HttpListenerResponse response, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            response.ContentType = "text/plain";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
