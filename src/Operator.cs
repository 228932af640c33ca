using System;
using System.Collections.Generic;
using XLokalisten.lokalisten;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Message = XLokalisten.lokalisten.Message;

namespace XLokalisten
{
    class Operator
    {
        XmlDocument _settings;
        internal string _uname;
        internal string _pass;
        
        LokalistenService lokalist;
        /// <summary>
        /// The one shared instance, built the first time the class is touched. Building it reads
        /// config.xml, so a missing file or a missing config/userdata/username or password node
        /// makes that first use fail.
        /// </summary>
        static internal Operator _OPERATOR = new Operator();
        lokalisten.LoginData logindata;
        List<Message> _messages;
        RequestStatus status;
        Profile[] friends;

        private Operator()
        {
            this.initialize();
        }

        void initialize()
        {
            this._settings = new XmlDocument();
            string assmLocation = Assembly.GetExecutingAssembly().Location;
            string configFile = new FileInfo(assmLocation).DirectoryName + "\\config.xml";
            this._settings.Load(configFile);
            this._uname = this._settings["config"]["userdata"]["username"].InnerText;
            this._pass = this._settings["config"]["userdata"]["password"].InnerText;
            // saveValues keeps the password protected for this user; the one shipped in config.xml
            // is plain text and is used as it stands.
            try
            {
                this._pass = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(this._pass), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
            }
            this.lokalist = new lokalisten.LokalistenService();
            // config/endpoint, where present, replaces the service address the proxy starts with.
            if (this._settings["config"]["endpoint"] != null)
                this.lokalist.Url = this._settings["config"]["endpoint"].InnerText;
        }

        internal void saveValues()
        {
            string assmLocation = Assembly.GetExecutingAssembly().Location;
            string configFile = new FileInfo(assmLocation).DirectoryName + "\\config.xml";
            // The file is read again before writing so that only the two userdata nodes change and
            // everything else is written back as it is on disk.
            this._settings.Load(configFile);
            this._settings["config"]["userdata"]["username"].InnerText = this._uname;
            this._settings["config"]["userdata"]["password"].InnerText = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(this._pass), null, DataProtectionScope.CurrentUser));
            this._settings.Save(configFile);
        }

        internal bool login()
        {
            // Every other member reads logindata.SessionId or logindata.Home, so this must run
            // first, and a new call replaces the session for all of them. When the service cannot
            // be reached, the login fails and the last session stays.
            try
            {
                logindata = this.lokalist.Login(this._uname, this._pass);
            }
            catch (System.Net.WebException)
            {
                return false;
            }
            if (logindata.Status == RequestStatus.ok)
                return true;
            else
                return false;
        }


        #region messages
        internal Message[] retrieveMessages(bool refresh)
        {
            // The cached list is reused until refresh is true or forceReaload has cleared it; a
            // failed fetch leaves it as it was.
            if (_messages == null || refresh == true)
            {
                _messages = new List<Message>(lokalist.GetMessages(this.logindata.SessionId, true).Messages);
            }
            return _messages.ToArray();
        }

        internal void deleteMessage(int id)
        {
            this.status = lokalist.DeleteMessage(this.logindata.SessionId, id, 1);
        }

        internal void forceReaload()
        {
            this._messages = null;
        }

        internal void markAsRead(int messageid)
        {
            lokalist.MarkMessageAsRead(this.logindata.SessionId, messageid);
        }
        #endregion

        #region friends
        internal Profile[] getFriends(bool refresh)
        {
            // This reads the home data kept from the last login(); refresh re-reads that copy and
            // does not ask the service again.
            if (friends == null || refresh == true)
                friends = this.logindata.Home.Friends;
            return friends;
        }

        #endregion

        #region messages

        internal void sendMessage(string title, string message, int id)
        {
            // Windows "\r\n" line breaks become "\n", so "a\r\nb" is sent as "a\nb"; lone "\r" is
            // left as is.
            lokalist.SendMessage(this.logindata.SessionId, id, title, message.Replace("\r\n", "\n"));
        }
        #endregion
    }
}
