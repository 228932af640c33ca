// Stand-in for the program's SOAP messaging service, which cannot be had here. SOAP 1.1,
// document/literal, wrapped, namespace http://i.lokalisten.de/, over HTTP on 127.0.0.1. It serves
// the operations the program calls (Login, GetMessages, SendMessage, DeleteMessage,
// MarkMessageAsRead) and each user's photo. Users, friendships and inboxes are read from a data
// file at the start and then live in memory while it runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace ServiceStandIn
{
    class Server
    {
        const string Ns = "http://i.lokalisten.de/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly Color[] Colors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple };

        class User { public int Id; public string Nick, Password; public int[] Friends; }
        class Mail { public int Id, From, To; public DateTime Date; public bool Read; public string Subject, Body; }

        readonly Dictionary<int, User> users = new Dictionary<int, User>();
        readonly List<Mail> mails = new List<Mail>();
        readonly Dictionary<string, int> sessions = new Dictionary<string, int>();
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;

        public Server(int port, string dataFile)
        {
            XmlDocument data = new XmlDocument();
            data.Load(dataFile);
            foreach (XmlElement u in data.SelectNodes("/data/user"))
                users[int.Parse(u.GetAttribute("id"))] = new User
                {
                    Id = int.Parse(u.GetAttribute("id")),
                    Nick = u.GetAttribute("nick"),
                    Password = u.GetAttribute("password"),
                    Friends = u.GetAttribute("friends").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray()
                };
            foreach (XmlElement m in data.SelectNodes("/data/message"))
                mails.Add(new Mail
                {
                    Id = int.Parse(m.GetAttribute("id")),
                    From = int.Parse(m.GetAttribute("from")),
                    To = int.Parse(m.GetAttribute("to")),
                    Date = XmlConvert.ToDateTime(m.GetAttribute("date"), XmlDateTimeSerializationMode.Unspecified),
                    Read = XmlConvert.ToBoolean(m.GetAttribute("read")),
                    Subject = m["subject"].InnerText,
                    Body = m["body"].InnerText
                });
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            Server server = new Server(port, dataFile);
            server.listener.Start();
            Console.WriteLine("Service stand-in listening on " + server.baseUrl);
            server.Serve();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] reply;
                try
                {
                    reply = Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                    reply = new byte[0];
                }
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        byte[] Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path.StartsWith("/photo/"))
            {
                context.Response.ContentType = "image/png";
                return Photo(int.Parse(Path.GetFileNameWithoutExtension(path)));
            }
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("soap", SoapNs);
            XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", names);
            Func<string, string> arg = name => call[name, Ns] == null ? null : call[name, Ns].InnerText;
            int user;
            bool known = sessions.TryGetValue(arg("SessionId") ?? "", out user);

            MemoryStream body = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                w.WriteStartElement(call.LocalName + "Response", Ns);
                w.WriteStartElement(call.LocalName + "Result", Ns);
                switch (call.LocalName)
                {
                    case "Login":
                        Login(w, arg("UserName"), arg("Password"));
                        break;
                    case "GetMessages":
                        w.WriteElementString("Status", Ns, known ? "ok" : "error");
                        if (known)
                            WriteMessages(w, user);
                        break;
                    case "SendMessage":
                        int to = int.Parse(arg("UserId"));
                        if (known && users.ContainsKey(to))
                            mails.Add(new Mail { Id = mails.Select(m => m.Id).DefaultIfEmpty().Max() + 1, From = user, To = to, Date = DateTime.Now, Subject = arg("Subject"), Body = arg("Body") });
                        w.WriteString(known && users.ContainsKey(to) ? "ok" : "error");
                        break;
                    case "DeleteMessage":
                        Mail deleted = known ? Inbox(user).FirstOrDefault(m => m.Id == int.Parse(arg("MessageId"))) : null;
                        w.WriteString(deleted != null && mails.Remove(deleted) ? "ok" : "error");
                        break;
                    case "MarkMessageAsRead":
                        Mail read = known ? Inbox(user).FirstOrDefault(m => m.Id == int.Parse(arg("MessageId"))) : null;
                        if (read != null)
                            read.Read = true;
                        w.WriteString(read != null ? "ok" : "error");
                        break;
                    default:
                        throw new NotSupportedException("The stand-in does not serve " + call.LocalName);
                }
                w.WriteEndDocument();
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            return body.ToArray();
        }

        void Login(XmlWriter w, string nick, string password)
        {
            User u = users.Values.FirstOrDefault(x => x.Nick == nick && x.Password == password);
            if (u == null)
            {
                w.WriteElementString("Status", Ns, "error");
                return;
            }
            string session = Guid.NewGuid().ToString("N");
            sessions[session] = u.Id;
            w.WriteElementString("Status", Ns, "ok");
            w.WriteElementString("SessionId", Ns, session);
            w.WriteElementString("UserId", Ns, XmlConvert.ToString(u.Id));
            w.WriteStartElement("Home", Ns);
            w.WriteElementString("Status", Ns, "ok");
            w.WriteStartElement("Friends", Ns);
            foreach (int id in u.Friends)
            {
                w.WriteStartElement("Profile", Ns);
                w.WriteElementString("Id", Ns, XmlConvert.ToString(id));
                w.WriteElementString("Nick", Ns, users[id].Nick);
                w.WriteElementString("PhotoUrl", Ns, PhotoUrl(id));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteElementString("UnreadMessages", Ns, XmlConvert.ToString(Inbox(u.Id).Count(m => !m.Read)));
            w.WriteEndElement();
        }

        IEnumerable<Mail> Inbox(int user)
        {
            return mails.Where(m => m.To == user);
        }

        // Unread messages come first, then the read ones, each newest first.
        void WriteMessages(XmlWriter w, int user)
        {
            w.WriteStartElement("Messages", Ns);
            foreach (Mail m in Inbox(user).OrderBy(m => m.Read).ThenByDescending(m => m.Date))
            {
                w.WriteStartElement("Message", Ns);
                w.WriteElementString("Id", Ns, XmlConvert.ToString(m.Id));
                w.WriteElementString("UserId", Ns, XmlConvert.ToString(m.From));
                w.WriteElementString("Nick", Ns, users[m.From].Nick);
                w.WriteElementString("Subject", Ns, m.Subject);
                w.WriteElementString("Body", Ns, m.Body);
                w.WriteElementString("CreateDate", Ns, XmlConvert.ToString(m.Date, XmlDateTimeSerializationMode.Unspecified));
                w.WriteElementString("PhotoUrl", Ns, PhotoUrl(m.From));
                w.WriteElementString("IsRead", Ns, XmlConvert.ToString(m.Read));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        string PhotoUrl(int user)
        {
            return baseUrl + "photo/" + user + ".png";
        }

        // A 48 x 48 picture: a head and shoulders in white on a colour of the user's own.
        static byte[] Photo(int user)
        {
            using (Bitmap bitmap = new Bitmap(48, 48))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            {
                g.Clear(Colors[user % Colors.Length]);
                g.FillEllipse(Brushes.White, 14, 6, 20, 20);
                g.FillEllipse(Brushes.White, 6, 30, 36, 30);
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }
    }
}
