/*
 * Client-side proxy for a SOAP web service, together with the data types its replies are read
 * into. Each remote operation appears in three forms: a blocking method and a Begin/End pair for
 * the same call. All three forms send their arguments through the base SoapHttpClientProtocol,
 * which serializes them with XmlSerializer into the service namespace. The reply classes are plain
 * property bags that the serializer fills from the response XML. Operator uses only the blocking
 * forms: Login first, then the session id from its LoginData in every message call.
 */
namespace XLokalisten.lokalisten {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. DesignerCategory("code")
    /// makes Visual Studio open the file as code rather than in a designer. WebServiceBinding gives
    /// the binding name and namespace that each SoapDocumentMethod below is matched against.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LSoap", Namespace="http://i.lokalisten.de/")]
    public class LokalistenService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every new instance starts at this address. Operator.initialize then overwrites Url when
        /// config.xml has an endpoint element, so the setting applies only to the instance Operator
        /// holds.
        /// </summary>
        public LokalistenService() {
            this.Url = "https://i.lokalisten.de/L/L.asmx";
        }
        
        /// <summary>
        /// Wrapped and Literal mean the request body is one element named after the operation, in
        /// the service namespace, holding one child per parameter under the parameter's own name.
        /// Renaming a parameter therefore changes the XML the service receives, even though callers
        /// compile unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/Login", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LoginData Login(string UserName, string Password) {
            // Invoke finds this method's metadata by the name string, so that string must equal
            // the C# method name. It serializes the array in parameter order and blocks until the
            // reply arrives. A SOAP fault surfaces as SoapException and a transport failure as
            // WebException. Operator.login catches only the latter.
            object[] results = this.Invoke("Login", new object[] {
                        UserName,
                        Password});
            // The operation has no out or ref parameters, so the return value is the only entry.
            return ((LoginData)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback, if given, runs on another thread
        /// once the reply is in. The IAsyncResult must then go to EndLogin on this same proxy
        /// instance.
        /// </summary>
        public System.IAsyncResult BeginLogin(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        UserName,
                        Password}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the started call finishes and rethrows any fault or transport error it met,
        /// so errors appear here, not in BeginLogin.
        /// </summary>
        public LoginData EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other operations it takes no session id, so it can be called before Login has
        /// succeeded.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/LostPassword", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus LostPassword(string Email) {
            object[] results = this.Invoke("LostPassword", new object[] {
                        Email});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginLostPassword(string Email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LostPassword", new object[] {
                        Email}, callback, asyncState);
        }
        
        public RequestStatus EndLostPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Returns the same HomeData shape that Login embeds in LoginData.Home. Operator never
        /// calls it, so its friend list comes only from the Home received at login.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/GetHome", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public HomeData GetHome(string SessionId) {
            object[] results = this.Invoke("GetHome", new object[] {
                        SessionId});
            return ((HomeData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetHome(string SessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHome", new object[] {
                        SessionId}, callback, asyncState);
        }
        
        public HomeData EndGetHome(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HomeData)(results[0]));
        }
        
        /// <summary>
        /// Arguments go out in the order session, Type, UserId. SearchType has a single member, so
        /// Type is always sent as Friends.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/FindUsers", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FindData FindUsers(string SessionId, SearchType Type, int UserId) {
            object[] results = this.Invoke("FindUsers", new object[] {
                        SessionId,
                        Type,
                        UserId});
            return ((FindData)(results[0]));
        }
        
        public System.IAsyncResult BeginFindUsers(string SessionId, SearchType Type, int UserId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUsers", new object[] {
                        SessionId,
                        Type,
                        UserId}, callback, asyncState);
        }
        
        public FindData EndFindUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FindData)(results[0]));
        }
        
        /// <summary>
        /// All five search strings are sent as separate elements in this order. XmlSerializer
        /// leaves out the element of any string passed as null, rather than sending it empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/FindUser", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FindData FindUser(string SessionId, string Nick, string EMail, string FirstName, string LastName, string MaidenName) {
            object[] results = this.Invoke("FindUser", new object[] {
                        SessionId,
                        Nick,
                        EMail,
                        FirstName,
                        LastName,
                        MaidenName});
            return ((FindData)(results[0]));
        }
        
        public System.IAsyncResult BeginFindUser(string SessionId, string Nick, string EMail, string FirstName, string LastName, string MaidenName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUser", new object[] {
                        SessionId,
                        Nick,
                        EMail,
                        FirstName,
                        LastName,
                        MaidenName}, callback, asyncState);
        }
        
        public FindData EndFindUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FindData)(results[0]));
        }
        
        /// <summary>
        /// UserId is an int, so it is always sent; with no explicit value it would carry 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/GetProfile", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileData GetProfile(string SessionId, int UserId) {
            object[] results = this.Invoke("GetProfile", new object[] {
                        SessionId,
                        UserId});
            return ((ProfileData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProfile(string SessionId, int UserId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProfile", new object[] {
                        SessionId,
                        UserId}, callback, asyncState);
        }
        
        public ProfileData EndGetProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileData)(results[0]));
        }
        
        /// <summary>
        /// Longitude and Latitude are strings sent as given, so any number formatting is up to the
        /// caller. Validity can only be Day, StatusValidity's one member.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/SetStatus", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus SetStatus(string SessionId, string UserStatus, StatusValidity Validity, string Longitude, string Latitude) {
            object[] results = this.Invoke("SetStatus", new object[] {
                        SessionId,
                        UserStatus,
                        Validity,
                        Longitude,
                        Latitude});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginSetStatus(string SessionId, string UserStatus, StatusValidity Validity, string Longitude, string Latitude, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetStatus", new object[] {
                        SessionId,
                        UserStatus,
                        Validity,
                        Longitude,
                        Latitude}, callback, asyncState);
        }
        
        public RequestStatus EndSetStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
        
        /// <summary>
        /// FriendshipAction has only Request, so this can only send that action. Description
        /// travels as a plain string next to it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/Friendship", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus Friendship(string SessionId, FriendshipAction Action, int UserId, string Description) {
            object[] results = this.Invoke("Friendship", new object[] {
                        SessionId,
                        Action,
                        UserId,
                        Description});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFriendship(string SessionId, FriendshipAction Action, int UserId, string Description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Friendship", new object[] {
                        SessionId,
                        Action,
                        UserId,
                        Description}, callback, asyncState);
        }
        
        public RequestStatus EndFriendship(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Operator.retrieveMessages always passes true for IsInbox and copies Messages into its
        /// cached list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/GetMessages", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MessagesData GetMessages(string SessionId, bool IsInbox) {
            object[] results = this.Invoke("GetMessages", new object[] {
                        SessionId,
                        IsInbox});
            return ((MessagesData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMessages(string SessionId, bool IsInbox, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMessages", new object[] {
                        SessionId,
                        IsInbox}, callback, asyncState);
        }
        
        public MessagesData EndGetMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessagesData)(results[0]));
        }
        
        /// <summary>
        /// Operator.sendMessage turns each CRLF into a lone LF before passing Body. Past that, the
        /// proxy only XML-escapes the text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/SendMessage", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus SendMessage(string SessionId, int UserId, string Subject, string Body) {
            object[] results = this.Invoke("SendMessage", new object[] {
                        SessionId,
                        UserId,
                        Subject,
                        Body});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginSendMessage(string SessionId, int UserId, string Subject, string Body, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        SessionId,
                        UserId,
                        Subject,
                        Body}, callback, asyncState);
        }
        
        public RequestStatus EndSendMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
        
        /// <summary>
        /// MessageId is a Message.Id as received from GetMessages. Operator.deleteMessage passes 1
        /// for MessageType and keeps the returned status in its status field. It never clears its
        /// message cache, so the deleted message stays listed until a refresh.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/DeleteMessage", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus DeleteMessage(string SessionId, int MessageId, int MessageType) {
            object[] results = this.Invoke("DeleteMessage", new object[] {
                        SessionId,
                        MessageId,
                        MessageType});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteMessage(string SessionId, int MessageId, int MessageType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteMessage", new object[] {
                        SessionId,
                        MessageId,
                        MessageType}, callback, asyncState);
        }
        
        public RequestStatus EndDeleteMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Operator.markAsRead ignores the returned status and does not touch its cached Message
        /// objects. Their IsRead stays false until the list is fetched again.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://i.lokalisten.de/MarkMessageAsRead", RequestNamespace="http://i.lokalisten.de/", ResponseNamespace="http://i.lokalisten.de/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestStatus MarkMessageAsRead(string SessionId, int MessageId) {
            object[] results = this.Invoke("MarkMessageAsRead", new object[] {
                        SessionId,
                        MessageId});
            return ((RequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginMarkMessageAsRead(string SessionId, int MessageId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkMessageAsRead", new object[] {
                        SessionId,
                        MessageId}, callback, asyncState);
        }
        
        public RequestStatus EndMarkMessageAsRead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RequestStatus)(results[0]));
        }
    }
    
    /// <summary>
    /// Reply to Login. Status is checked before anything else: Operator.login returns true only for
    /// ok, and keeps the whole object so later calls can read SessionId and Home.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class LoginData {
        
        /// <summary>
        /// Any element missing from the reply leaves its field at the default: ok for Status, null
        /// for strings and Home, 0 for UserId.
        /// </summary>
        private RequestStatus statusField;
        
        private string sessionIdField;
        
        private string userStatusField;
        
        private int userIdField;
        
        private HomeData homeField;
        
        public RequestStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <summary>
        /// Passed as the first argument of every operation except Login and LostPassword.
        /// </summary>
        public string SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        public string UserStatus {
            get {
                return this.userStatusField;
            }
            set {
                this.userStatusField = value;
            }
        }
        
        public int UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <summary>
        /// Operator.getFriends reads Friends from here. A refresh there rereads this same object,
        /// so the list changes only after another Login.
        /// </summary>
        public HomeData Home {
            get {
                return this.homeField;
            }
            set {
                this.homeField = value;
            }
        }
    }

    /// <summary>
    /// Home page summary. FriendRequests and UnreadMessages are plain counts and read as 0 when
    /// absent from the reply.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class HomeData {
        
        private RequestStatus statusField;
        
        private Profile[] friendsField;
        
        private Profile selfField;
        
        private int friendRequestsField;
        
        private int unreadMessagesField;
        
        public RequestStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <summary>
        /// IsNullable=false means each entry is written as a Profile element with no nil marker. If
        /// the Friends element is absent, the array stays null and getFriends returns that null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Profile[] Friends {
            get {
                return this.friendsField;
            }
            set {
                this.friendsField = value;
            }
        }
        
        public Profile Self {
            get {
                return this.selfField;
            }
            set {
                this.selfField = value;
            }
        }
        
        public int FriendRequests {
            get {
                return this.friendRequestsField;
            }
            set {
                this.friendRequestsField = value;
            }
        }
        
        public int UnreadMessages {
            get {
                return this.unreadMessagesField;
            }
            set {
                this.unreadMessagesField = value;
            }
        }
    }
    
    /// <summary>
    /// A user as listed among friends or as Self. Id is an int and reads as 0 if missing.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class Profile {
        
        private int idField;
        
        private string nickField;
        
        private string photoUrlField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string Nick {
            get {
                return this.nickField;
            }
            set {
                this.nickField = value;
            }
        }
        
        public string PhotoUrl {
            get {
                return this.photoUrlField;
            }
            set {
                this.photoUrlField = value;
            }
        }
    }
    
    /// <summary>
    /// Id is the message's own id, the one DeleteMessage and MarkMessageAsRead take. UserId, Nick and
    /// PhotoUrl belong to the sender.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class Message {
        
        private int idField;
        
        private int userIdField;
        
        private string nickField;
        
        private string subjectField;
        
        private string bodyField;
        
        /// <summary>
        /// Read from xs:dateTime text. If the element is absent, the field stays DateTime.MinValue.
        /// </summary>
        private System.DateTime createDateField;
        
        private string photoUrlField;
        
        private bool isReadField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        public string Nick {
            get {
                return this.nickField;
            }
            set {
                this.nickField = value;
            }
        }
        
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string Body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        public string PhotoUrl {
            get {
                return this.photoUrlField;
            }
            set {
                this.photoUrlField = value;
            }
        }
        
        /// <summary>
        /// Reads false when the reply has no IsRead element, the same as an unread message.
        /// </summary>
        public bool IsRead {
            get {
                return this.isReadField;
            }
            set {
                this.isReadField = value;
            }
        }
    }
    
    /// <summary>
    /// Returned by GetMessages. Messages is null when the reply has no Messages element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class MessagesData {
        
        /// <summary>
        /// Like every reply type here, Status is ok when the element is missing, since ok is the
        /// enum's first member.
        /// </summary>
        private RequestStatus statusField;
        
        private Message[] messagesField;
        
        public RequestStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Message[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class FindData {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public class ProfileData {
    }
    
    /// <summary>
    /// Every reply carries one. error is a refused request: a wrong password, or an unknown
    /// session, user or message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public enum RequestStatus {
        
        /// <summary>
        /// First member, so its value is 0 and it is what an unset or missing Status field holds. A
        /// reply with no Status therefore reads as ok. The serializer writes and reads members by
        /// name, and any other text in a reply makes deserialization throw.
        /// </summary>
        ok,
        
        error,
    }
    
    /// <summary>
    /// The members of this enum and of StatusValidity and FriendshipAction are sent as their names.
    /// Renaming a member changes the wire value, and adding one is needed before a call can send
    /// anything else.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public enum SearchType {
        
        Friends,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public enum StatusValidity {
        
        Day,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://i.lokalisten.de/")]
    public enum FriendshipAction {
        
        Request,
    }
}
