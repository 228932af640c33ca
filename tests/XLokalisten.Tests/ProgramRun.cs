using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Xunit;

namespace XLokalisten.Tests
{
    /// <summary>
    /// Each test starts the program as its start does (Operator built from config.xml beside the
    /// program, then Form1), against a fresh service stand-in process on this machine, and works Form1
    /// through its own controls. Modal boxes are read and closed with their button, as a user does.
    /// </summary>
    public abstract class ProgramRun : IDisposable
    {
        static readonly int Port = FreePort();
        protected static readonly string Folder = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
        protected static readonly string Endpoint = "http://127.0.0.1:" + Port + "/L.asmx";

        Process service;
        readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer();
        readonly HashSet<Form> seen = new HashSet<Form>();
        protected readonly List<string> boxes = new List<string>();
        protected Form1 form;

        protected ProgramRun()
        {
            StartService();
            File.WriteAllText(Path.Combine(Folder, "config.xml"),
                "<config><userdata><username>anna</username><password>sonne</password></userdata>" +
                "<endpoint>" + Endpoint + "</endpoint></config>");
            Start();
            boxCloser.Interval = 50;
            boxCloser.Tick += CloseBoxes;
            boxCloser.Start();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A start of the program: a new Operator reads config.xml, a new Form1 shows.</summary>
        protected void Start()
        {
            if (form != null)
                form.Dispose();
            Operator._OPERATOR = (Operator)Activator.CreateInstance(typeof(Operator), true);
            form = new Form1();
            form.Show();
        }

        /// <summary>A fresh stand-in with the data in data.xml.</summary>
        protected void StartService()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ServiceStandIn.exe " + Port + " data.xml");
            start.WorkingDirectory = Folder;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            service = Process.Start(start);
            service.StandardOutput.ReadLine(); // it says so once it listens
        }

        protected void StopService()
        {
            service.Kill();
            service.WaitForExit();
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        protected MenuItem LeftKey
        {
            get { return Get<MenuItem>("but_main1"); }
        }

        protected string Header
        {
            get { return Get<ManilaHeader>("header").Text; }
        }

        protected MessageView View
        {
            get { return (MessageView)Get<Panel>("mainPanel").Controls[0]; }
        }

        protected void Login(string user, string password)
        {
            Get<ManilaNewTextBox>("box_uname").Text = user;
            Get<ManilaNewTextBox>("box_pass").Text = password;
            Get<ManilaButton>("button1").PerformClick();
        }

        /// <summary>Runs a step that loads a list on the worker thread and waits for the list.</summary>
        protected KListControl LoadList(Action step)
        {
            step();
            PumpUntil(() => Get<Thread>("t") == null);
            return Get<KListControl>("messagelist");
        }

        protected void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out; boxes seen: " + string.Join(" / ", boxes));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The list as drawn, top to bottom: "[separator]" or an entry's main text.</summary>
        protected static List<string> Rows(KListControl list)
        {
            List<KListItem> items = new List<KListItem>();
            for (int i = 0; i < list.Count; i++)
                items.Add(list[i]);
            return items.OrderBy(i => i.YIndex).Select(i => i is ManilaPanelSeparatorItem
                ? "[" + ((ManilaPanelSeparatorItem)i).Text + "]"
                : ((ManilaPanelItem)i).MainText.Trim()).ToList();
        }

        protected static T Entry<T>(KListControl list, string mainText) where T : ManilaPanelItem
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i] is T && ((T)list[i]).MainText.Trim() == mainText)
                    return (T)list[i];
            throw new Exception("no entry " + mainText);
        }

        /// <summary>A tap on an entry: raises the item's OnClick, as the list does.</summary>
        protected static void Tap(ManilaPanelItem item)
        {
            Delegate handlers = (Delegate)typeof(ManilaPanelItem).GetField("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            handlers.DynamicInvoke(item);
        }

        /// <summary>A user's inbox on the service, read through the program's own proxy.</summary>
        protected static lokalisten.Message[] Inbox(string user, string password)
        {
            lokalisten.LokalistenService service = new lokalisten.LokalistenService();
            service.Url = Endpoint;
            return service.GetMessages(service.Login(user, password).SessionId, true).Messages;
        }

        protected void AssertBox(string caption, string text)
        {
            PumpUntil(() => boxes.Any(b => b.StartsWith(caption + ":")));
            Assert.Contains(boxes, b => b.StartsWith(caption + ":") && b.Contains(text));
        }

        void CloseBoxes(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!box.Modal || !seen.Add(box))
                    continue;
                boxes.Add(box.Text + ": " + string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                Button ok = box.Controls.OfType<Button>().First();
                box.BeginInvoke(new MethodInvoker(ok.PerformClick));
            }
        }

        public void Dispose()
        {
            boxCloser.Stop();
            Thread loader = Get<Thread>("t");
            if (loader != null)
                loader.Abort();
            form.Dispose();
            if (!service.HasExited)
                StopService();
        }
    }
}
