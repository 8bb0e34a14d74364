// Stand-in for the vendor's upgrade web service (SOAP 1.1, document/literal) that the instance
// manager 025_EVVETIA calls through EVVETIA.UpgradeService.CMSUpgradeServiceSoapClient.
// It listens on 127.0.0.1 only and answers the operations the manager calls from the files of a
// data folder: hotfixes.xml, upgrades.xml, and the setup downloads under files/ (served at <prefix>files/).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace UpgradeServiceStandIn
{
    /// <summary>
    /// Small SOAP service answering hotfix and upgrade lists from a data folder.
    /// </summary>
    public class UpgradeServiceStandIn : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tns = "http://tempuri.org/";

        private readonly HttpListener mListener = new HttpListener();
        private readonly string mDataFolder;
        private readonly string mPrefix;


        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="dataFolder">Folder holding hotfixes.xml, upgrades.xml and files/</param>
        /// <param name="prefix">Address to listen on, e.g. http://127.0.0.1:8733/</param>
        public UpgradeServiceStandIn(string dataFolder, string prefix)
        {
            mDataFolder = dataFolder;
            mPrefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            if (new Uri(mPrefix).Host != "127.0.0.1")
            {
                throw new ArgumentException("The stand-in listens on 127.0.0.1 only.", nameof(prefix));
            }
            mListener.Prefixes.Add(mPrefix);
            mListener.Start();
            mListener.BeginGetContext(OnRequest, null);
        }


        public static void Main(string[] args)
        {
            string data = (args.Length > 0) ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            string prefix = (args.Length > 1) ? args[1] : "http://127.0.0.1:8733/";
            using (new UpgradeServiceStandIn(data, prefix))
            {
                Console.WriteLine("Upgrade service stand-in on " + prefix + " serving " + data + " (Ctrl+C stops)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }


        public void Dispose()
        {
            mListener.Close();
        }


        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = mListener.EndGetContext(result);
                mListener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                // Listener closed
                return;
            }

            try
            {
                string path = context.Request.Url.AbsolutePath.Substring(new Uri(mPrefix).AbsolutePath.Length);
                if (path.StartsWith("files/", StringComparison.Ordinal))
                {
                    SendFile(context, Path.Combine(mDataFolder, "files", Path.GetFileName(path)));
                }
                else
                {
                    XDocument request = XDocument.Load(context.Request.InputStream);
                    XElement operation = request.Root.Element(Soap + "Body").Elements().First();
                    Send(context, 200, new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", Answer(operation)))));
                }
            }
            catch (Exception ex)
            {
                Send(context, 500, new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message))))));
            }
        }


        /// <summary>
        /// Answers one operation from the data files.
        /// </summary>
        private XElement Answer(XElement operation)
        {
            string name = operation.Name.LocalName;
            Func<string, string> arg = n => (string)operation.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            string baseUrl = mPrefix + "files";

            switch (name)
            {
                case "GetHotfixes":
                    return Result(name, Hotfixes().Where(h => InRange(Major((string)h.Attribute("version")), arg("fromVersion"), arg("toVersion"))).Select(h => HotfixItem(h, baseUrl)));

                case "GetHotfixListFrom":
                    return Result(name, Hotfixes().Where(h => Released(h) >= XmlConvert.ToDateTime(arg("from"), XmlDateTimeSerializationMode.RoundtripKind)).OrderByDescending(Released).Select(h => HotfixItem(h, baseUrl)));

                case "GetUpgrades":
                    return Result(name, Upgrades().Where(u => InRange(Major((string)u.Attribute("from")), arg("fromVersion"), arg("toVersion"))).Select(u => UpgradeItem(u, baseUrl)));

                case "GetUpgradeListFrom":
                    return Result(name, Upgrades().Where(u => Released(u) >= XmlConvert.ToDateTime(arg("from"), XmlDateTimeSerializationMode.RoundtripKind)).OrderByDescending(Released).Select(u => UpgradeItem(u, baseUrl)));

                case "GeHotfixAdditionalInfo":
                case "GeUpgradeDescription":
                    XElement found = Hotfixes().Concat(Upgrades()).FirstOrDefault(e => (string)e.Attribute("documentId") == arg("id"));
                    return new XElement(Tns + (name + "Response"), new XElement(Tns + (name + "Result"), new XElement(Tns + "Description", (string)found?.Element("description") ?? String.Empty)));

                default:
                    throw new InvalidOperationException("Operation '" + name + "' is not served by the stand-in.");
            }
        }


        private XElement[] Hotfixes()
        {
            return Load("hotfixes.xml");
        }


        private XElement[] Upgrades()
        {
            return Load("upgrades.xml");
        }


        private XElement[] Load(string file)
        {
            string path = Path.Combine(mDataFolder, file);
            return File.Exists(path) ? XDocument.Load(path).Root.Elements().ToArray() : new XElement[0];
        }


        private static int Major(string version)
        {
            return Int32.Parse(version.Split('.')[0], CultureInfo.InvariantCulture);
        }


        private static bool InRange(int major, string from, string to)
        {
            return (major >= Int32.Parse(from, CultureInfo.InvariantCulture)) && (major <= Int32.Parse(to, CultureInfo.InvariantCulture));
        }


        private static DateTime Released(XElement item)
        {
            return XmlConvert.ToDateTime((string)item.Attribute("released"), XmlDateTimeSerializationMode.RoundtripKind);
        }


        private static XElement Result(string operation, System.Collections.Generic.IEnumerable<XElement> items)
        {
            return new XElement(Tns + (operation + "Response"), new XElement(Tns + (operation + "Result"), items));
        }


        private static XElement HotfixItem(XElement h, string baseUrl)
        {
            return new XElement(Tns + "HotfixListItem",
                new XElement(Tns + "Version", (string)h.Attribute("version")),
                Common(h, baseUrl));
        }


        private static XElement UpgradeItem(XElement u, string baseUrl)
        {
            return new XElement(Tns + "UpgradeListItem",
                new XElement(Tns + "FromVersion", (string)u.Attribute("from")),
                new XElement(Tns + "ToVersion", (string)u.Attribute("to")),
                Common(u, baseUrl));
        }


        private static XElement[] Common(XElement item, string baseUrl)
        {
            return new[]
            {
                new XElement(Tns + "DocumentID", (string)item.Attribute("documentId")),
                new XElement(Tns + "ReleaseDate", (string)item.Attribute("released")),
                new XElement(Tns + "BaseURLPath", baseUrl),
                new XElement(Tns + "DisplayName", (string)item.Attribute("displayName") ?? String.Empty),
                new XElement(Tns + "AvailableOnlyFor", (string)item.Attribute("availableOnlyFor") ?? String.Empty)
            };
        }


        private static void Send(HttpListenerContext context, int status, XDocument answer)
        {
            byte[] body = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }


        private static void SendFile(HttpListenerContext context, string path)
        {
            if (!File.Exists(path))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }

            byte[] body = File.ReadAllBytes(path);
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
