// Stand-in for the browser engine behind WinForms' WebBrowser, which Mono does not have here.
// With MONO_BROWSER_ENGINE=webkit, Mono's WebBrowser loads this assembly (mono-webkit) from the
// program's folder and creates Mono.WebKit.WebBrowser. It renders nothing: Navigation.Go(url)
// fetches the page over HTTP (through http_proxy, as the program's own requests go), keeps the
// cookies of the response as Document.Cookie and raises LoadFinished. Like a real engine, it
// serves only the thread that loaded it. One object serves as the browser, its navigation and
// its document; every member the program does not reach does nothing or throws
// NotSupportedException.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation, IDocument
    {
        private string url = "about:blank";
        private string cookie = "";
        private Thread owner;

        /// <summary>The engine belongs to the thread that loads it, the control's UI thread.</summary>
        public bool Load(IntPtr handle, int width, int height) { owner = Thread.CurrentThread; return true; }
        public INavigation Navigation { get { return this; } }
        public IDocument Document { get { return this; } }
        /// <summary>
        /// Setting Cookie replaces the whole string here, whereas assigning document.cookie in a
        /// browser adds or updates one cookie and keeps the rest.
        /// </summary>
        public string Cookie { get { return cookie; } set { cookie = value; } }
        public string Url { get { return url; } }
        public event LoadFinishedEventHandler LoadFinished;

        public void Go(string url)
        {
            if (Thread.CurrentThread != owner)
                throw new InvalidOperationException("The browser engine is driven from a thread other than its own.");
            this.url = url;
            if (url != "about:blank")
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // A new container is made on every call, so cookies from earlier pages are never
                // sent with a request. A browser sends the cookies it has stored for the site.
                request.CookieContainer = new CookieContainer();
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // The body is read and discarded and no DOM is built, which is why the
                    // document members below throw instead of describing the page.
                    reader.ReadToEnd();
                    cookie = request.CookieContainer.GetCookieHeader(response.ResponseUri);
                }
            }
            // LoadFinished is raised before Go returns. LoadStarted, ProgressChanged and the other
            // load events are never raised.
            if (LoadFinished != null)
                LoadFinished(this, new LoadFinishedEventArgs(url));
        }

        /// <summary>
        /// The load flags are ignored.
        /// </summary>
        public void Go(string url, LoadFlags flags) { Go(url); }

        // IWebBrowser
        public bool Initialized { get { return true; } }
        public IWindow Window { get { throw new NotSupportedException(); } }
        public bool Offline { get { return false; } set { } }
        public void Activate() { }
        public void Deactivate() { }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        public void Resize(int width, int height) { }
        public void Shutdown() { }
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;

        // INavigation
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }

        // IDocument
        public IElement Active { get { throw new NotSupportedException(); } }
        public string ActiveLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Anchors { get { throw new NotSupportedException(); } }
        public IElementCollection Applets { get { throw new NotSupportedException(); } }
        public string BackColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string Background { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElement Body { get { throw new NotSupportedException(); } }
        public string Charset { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IDocumentType DocType { get { throw new NotSupportedException(); } }
        public IElement DocumentElement { get { throw new NotSupportedException(); } }
        public string Domain { get { throw new NotSupportedException(); } }
        public string ForeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Forms { get { throw new NotSupportedException(); } }
        public IElementCollection Images { get { throw new NotSupportedException(); } }
        public IDOMImplementation Implementation { get { throw new NotSupportedException(); } }
        public string LinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IElementCollection Links { get { throw new NotSupportedException(); } }
        public IStylesheetList Stylesheets { get { throw new NotSupportedException(); } }
        public string Title { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string VisitedLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement CreateElement(string tagName) { throw new NotSupportedException(); }
        public IElement GetElement(int x, int y) { throw new NotSupportedException(); }
        public IElement GetElementById(string id) { throw new NotSupportedException(); }
        public IElementCollection GetElementsByTagName(string id) { throw new NotSupportedException(); }
        public string InvokeScript(string script) { throw new NotSupportedException(); }
        public void Write(string text) { throw new NotSupportedException(); }
        public event EventHandler LoadStopped;

        // INode
        public IntPtr AccessibleObject { get { throw new NotSupportedException(); } }
        public IAttributeCollection Attributes { get { throw new NotSupportedException(); } }
        public INodeList ChildNodes { get { throw new NotSupportedException(); } }
        public INode FirstChild { get { throw new NotSupportedException(); } }
        public INode LastChild { get { throw new NotSupportedException(); } }
        public string LocalName { get { throw new NotSupportedException(); } }
        public INode Next { get { throw new NotSupportedException(); } }
        public IDocument Owner { get { return this; } }
        public INode Parent { get { return null; } }
        public INode Previous { get { throw new NotSupportedException(); } }
        public NodeType Type { get { return NodeType.Document; } }
        public string Value { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public INode AppendChild(INode child) { throw new NotSupportedException(); }
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void FireEvent(string eventName) { throw new NotSupportedException(); }
        public INode InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
        public INode RemoveChild(INode child) { throw new NotSupportedException(); }
        public INode ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
        public event NodeEventHandler Click;
        public event NodeEventHandler DoubleClick;
        public event NodeEventHandler MouseOver;
        public event NodeEventHandler OnBlur;
        public event NodeEventHandler OnFocus;
    }
}
