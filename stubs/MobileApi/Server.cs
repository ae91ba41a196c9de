// The mobile API stand-in's server: answers CreateGuidFromUdid, GetBaselineContent, GetDailyContent
// and GetLocalityListByZipcode from each request and its data folder. localities.xml in that folder
// is its table of localities (id, name, zipcode, baseline and update documents with their
// timestamps); the Guids it makes for UDIDs are kept in guids.xml there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace MobileApi
{
    public sealed class Server : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Api = "http://galleria.net/schema/mobileapi";

        private readonly HttpListener listener = new HttpListener();
        private readonly string data;
        private readonly object guidsLock = new object();

        /// <summary>
        /// address is an http prefix on a loopback address, such as http://127.0.0.1:8090/.
        /// </summary>
        public Server(string address, string dataFolder)
        {
            if (!IPAddress.IsLoopback(Dns.GetHostAddresses(new Uri(address).Host)[0]))
                throw new ArgumentException("the stand-in serves on a loopback address only: " + address);
            listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
            data = dataFolder;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "MobileApi" }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement body;
            int status = 200;
            try
            {
                XElement request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                body = Dispatch(request);
            }
            catch (NotFound e)
            {
                status = 500;
                body = new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"),
                    new XElement("faultstring", e.Message),
                    new XElement("detail", new XElement(Api + "NotFoundFault")));
            }
            catch (Exception e)
            {
                status = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", e.Message));
            }

            var envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body)));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private XElement Dispatch(XElement request)
        {
            switch (request.Name.LocalName)
            {
                case "CreateGuidFromUdidRequest":
                    return new XElement(Api + "CreateGuidFromUdidResponse", new XElement(Api + "Guid", GuidFor((string)request.Element(Api + "Udid"))));
                case "GetBaselineContentRequest":
                {
                    XElement locality = Locality((string)request.Element(Api + "LocalityId"));
                    return new XElement(Api + "GetBaselineContentResponse",
                        new XElement(Api + "Content", Document(locality, "baseline")),
                        new XElement(Api + "Timestamp", (string)locality.Attribute("baseline-timestamp")));
                }
                case "GetDailyContentRequest":
                {
                    XElement locality = Locality((string)request.Element(Api + "LocalityId"));
                    DateTime since = XmlConvert.ToDateTime((string)request.Element(Api + "Timestamp"), XmlDateTimeSerializationMode.Utc);
                    var response = new XElement(Api + "GetDailyContentResponse");
                    // Only an update newer than what the app has is sent.
                    string updated = (string)locality.Attribute("update-timestamp");
                    if (locality.Attribute("update") != null && XmlConvert.ToDateTime(updated, XmlDateTimeSerializationMode.Utc) > since)
                        response.Add(new XElement(Api + "Content", Document(locality, "update")), new XElement(Api + "Timestamp", updated));
                    else
                        response.Add(new XElement(Api + "Timestamp", XmlConvert.ToString(since, XmlDateTimeSerializationMode.Utc)));
                    return response;
                }
                case "GetLocalityListByZipcodeRequest":
                {
                    string zipcode = (string)request.Element(Api + "Zipcode");
                    return new XElement(Api + "GetLocalityListByZipcodeResponse",
                        new XElement(Api + "Localities", Localities().Where(l => (string)l.Attribute("zipcode") == zipcode).Select(l =>
                            new XElement(Api + "LocalityType", new XElement(Api + "Id", (string)l.Attribute("id")), new XElement(Api + "Name", (string)l.Attribute("name"))))));
                }
                default:
                    throw new InvalidOperationException("no operation " + request.Name.LocalName);
            }
        }

        private IEnumerable<XElement> Localities()
        {
            return XDocument.Load(Path.Combine(data, "localities.xml")).Root.Elements("locality");
        }

        private XElement Locality(string id)
        {
            XElement locality = Localities().FirstOrDefault(l => string.Equals((string)l.Attribute("id"), id, StringComparison.OrdinalIgnoreCase));
            if (locality == null)
                throw new NotFound("no locality " + id);
            return locality;
        }

        private string Document(XElement locality, string kind)
        {
            return File.ReadAllText(Path.Combine(data, (string)locality.Attribute(kind)));
        }

        private string GuidFor(string udid)
        {
            lock (guidsLock)
            {
                string file = Path.Combine(data, "guids.xml");
                XDocument guids = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("guids"));
                XElement known = guids.Root.Elements("device").FirstOrDefault(d => (string)d.Attribute("udid") == udid);
                if (known == null)
                {
                    known = new XElement("device", new XAttribute("udid", udid), new XAttribute("guid", Guid.NewGuid()));
                    guids.Root.Add(known);
                    guids.Save(file);
                }
                return (string)known.Attribute("guid");
            }
        }

        private sealed class NotFound : Exception
        {
            public NotFound(string message) : base(message)
            {
            }
        }
    }
}
