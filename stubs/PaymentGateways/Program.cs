// Stand-in for the PayPal and Authorize.Net payment gateways (outside services), listening on 127.0.0.1 only.
// PayPal: GET /paypal with the payment's parameters pays (denied over the buyer's balance), posts the payment notification
// to notify_url and redirects the buyer to return; POST /paypal with cmd=_notify-validate answers VERIFIED for a
// notification it sent, INVALID otherwise.
// Authorize.Net: POST /authorizenet charges the card: approved for a card number that passes the Luhn check and a card
// that has not expired, declined otherwise; the answer's fields are delimited and encapsulated as the request asks.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace PaymentGateways
{
    public static class Program
    {
        private static readonly ConcurrentDictionary<string, string> mSentNotifications = new ConcurrentDictionary<string, string>();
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
                // Each request on its own thread: a payment's notification is confirmed while the payment is still answered.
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
                Write(context.Response, ChargeCard(form));
            }
            else if ((path == "/paypal") && (form["cmd"] == "_notify-validate"))
            {
                string txnId = form["txn_id"] ?? "";
                string sent;
                bool verified = mSentNotifications.TryGetValue(txnId, out sent) && (sent == Notification(form));
                Write(context.Response, verified ? "VERIFIED" : "INVALID");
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
            decimal amount = decimal.Parse(form["amount"], CultureInfo.InvariantCulture);
            decimal balance = decimal.Parse(ConfigurationManager.AppSettings["PayPalBuyerBalance"], CultureInfo.InvariantCulture);

            var notification = new NameValueCollection
            {
                { "txn_id", "PP" + System.Threading.Interlocked.Increment(ref mLastTransaction) },
                { "invoice", form["invoice"] },
                { "custom", form["custom"] },
                { "receiver_email", form["business"] },
                { "mc_gross", form["amount"] },
                { "mc_currency", form["currency_code"] },
                { "payment_status", (amount <= balance) ? "Completed" : "Denied" }
            };
            mSentNotifications[notification["txn_id"]] = Notification(notification);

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


        private static string Notification(NameValueCollection values)
        {
            return string.Join("&", new[] { "txn_id", "invoice", "custom", "receiver_email", "mc_gross", "mc_currency", "payment_status" }.Select(key => key + "=" + values[key]));
        }


        private static string ChargeCard(NameValueCollection form)
        {
            string delimiter = form["x_delim_char"] ?? ",";
            string encapsulation = form["x_encap_char"] ?? "";
            string cardNumber = form["x_card_num"] ?? "";

            DateTime expiration;
            bool notExpired = DateTime.TryParseExact(form["x_exp_date"] ?? "", "MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiration)
                && (expiration.AddMonths(1) > DateTime.Now);

            string[] fields;
            if (form["x_login"] == null || form["x_tran_key"] == null)
            {
                fields = new[] { "3", "1", "13", "The merchant login ID or password is invalid or the account is inactive.", "", "P", "0" };
            }
            else if (IsLuhnValid(cardNumber) && notExpired)
            {
                int transaction = System.Threading.Interlocked.Increment(ref mLastTransaction);
                fields = new[] { "1", "1", "1", "This transaction has been approved.", "AUTH" + transaction, "Y", "TX" + transaction };
            }
            else
            {
                fields = new[] { "2", "1", "2", "This transaction has been declined.", "", "P", "0" };
            }

            return string.Join(delimiter, fields.Select(field => encapsulation + field + encapsulation));
        }


        private static bool IsLuhnValid(string number)
        {
            if ((number.Length < 12) || !number.All(char.IsDigit))
            {
                return false;
            }

            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[number.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit = (digit * 2 > 9) ? digit * 2 - 9 : digit * 2;
                }
                sum += digit;
            }

            return sum % 10 == 0;
        }


        private static void Write(HttpListenerResponse response, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            response.ContentType = "text/plain";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
