// Stand-in for a browser engine, for Mono's WebBrowser control: Mono.WebBrowser.Manager loads the
// assembly mono-webkit and its class Mono.WebKit.WebBrowser when MONO_BROWSER_ENGINE=webkit. It is
// no browser and draws nothing. A navigation prints the URL, fetches the page with WebClient off
// the UI thread (so http_proxy is honoured; a failed fetch gives an empty page) and raises
// LoadStarted, LoadCommited and LoadFinished on the UI thread. A small DOM parsed from the page
// answers what the plug-in reads; other members throw NotSupportedException or do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private SynchronizationContext ui;
        private Node document = Node.Parse("");
        private int navigations;

        public bool Load(IntPtr handle, int width, int height) { ui = SynchronizationContext.Current; return true; }
        public bool Initialized { get { return true; } }
        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }

        /// <summary>
        /// LoadStarted is raised only after the page has been fetched, so its Cancel can only keep
        /// the old document; a real engine raises it as the navigation begins, before any content
        /// arrives.
        /// </summary>
        public void Go(string url)
        {
            Console.WriteLine("mono-webkit: " + url);
            SynchronizationContext context = SynchronizationContext.Current ?? ui ?? new SynchronizationContext();
            int navigation = ++navigations;
            ThreadPool.QueueUserWorkItem(state =>
            {
                string text = "";
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                        text = client.DownloadString(url);
                }
                catch (System.Exception) { }
                // A newer navigation replaces this one, as in a browser.
                context.Post(loaded => { if (navigation == navigations) Loaded(url, text); }, null);
            });
        }

        private void Loaded(string url, string text)
        {
            var started = new LoadStartedEventArgs(url, "");
            if (LoadStarted != null) LoadStarted(this, started);
            if (started.Cancel) return;
            document = Node.Parse(text);
            if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
            if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }
        /// <summary>
        /// No history is kept, so Back and Forward always return false and HistoryCount stays 0
        /// after any number of Go calls; a real engine steps through the pages visited.
        /// </summary>
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        /// <summary>
        /// Stop does nothing in this stub, so a fetch already queued still raises its load events;
        /// a real engine aborts the pending load.
        /// </summary>
        public void Stop() { }
        public void Go(int index) { throw new NotSupportedException(); }
        public void Go(int index, bool relative) { throw new NotSupportedException(); }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        /// <summary>
        /// ProgressChanged, StatusChanged, SecurityChanged, NavigationRequested and the input
        /// events are never raised by this stub, unlike a real engine, which raises them as pages
        /// load and the user acts.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    /// <summary>Elements found by the DOM, in document order.</summary>
    internal class Nodes : ArrayList, IElementCollection
    {
        public Nodes(IEnumerable<Node> nodes) : base(nodes.ToList()) { }
        IElement IElementCollection.this[int index] { get { return (IElement)this[index]; } set { throw new NotSupportedException(); } }
        INode INodeList.this[int index] { get { return (INode)this[index]; } set { throw new NotSupportedException(); } }
    }

    /// <summary>The document, or one element of it, as a span of the page's text.</summary>
    internal class Node : IDocument, IElement
    {
        private static readonly Regex StartTag = new Regex(@"\G<([a-zA-Z][\w:-]*)((?:\s+[^\s=>/]+(?:\s*=\s*(?:""[^""]*""|'[^']*'|[^\s>]+))?)*)\s*(/?)>");
        private static readonly Regex Attribute = new Regex(@"([^\s=>/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");
        private static readonly string[] Empty = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };

        private string page;
        private Node parent;
        private List<Node> children = new List<Node>();
        private Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private int start, innerStart, innerEnd = -1, end = -1;

        public string TagName { get; private set; }
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }

        /// <summary>Reads the page into a tree of elements; an end tag closes the nearest open element of its name.</summary>
        public static Node Parse(string page)
        {
            var document = new Node { page = page, TagName = "" };
            var open = new Stack<Node>();
            open.Push(document);
            int i = 0, lt;
            while ((lt = page.IndexOf('<', i)) >= 0)
            {
                i = lt + 1;
                if (string.CompareOrdinal(page, lt, "<!--", 0, 4) == 0)
                    i = Find(page, "-->", lt) + 3;
                else if (lt + 1 < page.Length && (page[lt + 1] == '!' || page[lt + 1] == '?'))
                    i = Find(page, ">", lt) + 1;
                else if (lt + 1 < page.Length && page[lt + 1] == '/')
                {
                    i = Find(page, ">", lt) + 1;
                    string name = page.Substring(lt + 2, i - lt - 3).Trim();
                    if (open.Any(n => n.TagName.Equals(name, StringComparison.OrdinalIgnoreCase)))
                        while (true)
                        {
                            Node node = open.Pop();
                            node.innerEnd = lt;
                            node.end = i;
                            if (node.TagName.Equals(name, StringComparison.OrdinalIgnoreCase)) break;
                        }
                }
                else
                {
                    Match m = StartTag.Match(page, lt);
                    if (!m.Success) continue;
                    var node = new Node { page = page, parent = open.Peek(), TagName = m.Groups[1].Value.ToUpperInvariant(), start = lt, innerStart = m.Index + m.Length };
                    foreach (Match a in Attribute.Matches(m.Groups[2].Value))
                        node.attributes[a.Groups[1].Value] = WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value);
                    node.parent.children.Add(node);
                    i = node.innerStart;
                    string tag = m.Groups[1].Value.ToLowerInvariant();
                    if (m.Groups[3].Value == "/" || Empty.Contains(tag))
                        node.innerEnd = node.end = i;
                    else if (tag == "script" || tag == "style")
                    {
                        node.innerEnd = Find(page, "</" + tag, i);
                        node.end = i = Find(page, ">", node.innerEnd) + 1;
                    }
                    else
                        open.Push(node);
                }
            }
            foreach (Node node in open)
            {
                node.innerEnd = node.innerEnd < 0 ? page.Length : node.innerEnd;
                node.end = node.end < 0 ? page.Length : node.end;
            }
            return document;
        }

        private static int Find(string page, string what, int from)
        {
            int at = page.IndexOf(what, from, StringComparison.OrdinalIgnoreCase);
            return at < 0 ? page.Length : at;
        }

        private IEnumerable<Node> Descendants()
        {
            foreach (Node child in children)
            {
                yield return child;
                foreach (Node node in child.Descendants())
                    yield return node;
            }
        }

        public string OuterHTML { get { return page.Substring(start, end - start); } set { throw new NotSupportedException(); } }
        public string InnerHTML { get { return page.Substring(innerStart, innerEnd - innerStart); } set { throw new NotSupportedException(); } }
        public string InnerText { get { return WebUtility.HtmlDecode(Regex.Replace(InnerHTML, "<[^>]*>", "")); } set { throw new NotSupportedException(); } }
        public string OuterText { get { return InnerText; } set { throw new NotSupportedException(); } }
        public IElement GetElementById(string id) { return Descendants().FirstOrDefault(n => n.GetAttribute("id") == id); }
        public IElementCollection GetElementsByTagName(string name) { return new Nodes(Descendants().Where(n => n.TagName.Equals(name, StringComparison.OrdinalIgnoreCase))); }
        /// <summary>
        /// A page without a BODY tag gives the document node itself here, where a browser DOM
        /// always has a body element.
        /// </summary>
        public IElement Body { get { return Descendants().FirstOrDefault(n => n.TagName == "BODY") ?? this; } }
        /// <summary>
        /// DocumentElement is the document node, not the HTML element a browser returns.
        /// </summary>
        public IElement DocumentElement { get { return this; } }
        public IElementCollection All { get { return new Nodes(Descendants()); } }
        public IElementCollection Children { get { return new Nodes(children); } }
        /// <summary>
        /// Only elements become nodes, so ChildNodes, FirstChild and LastChild skip the text and
        /// comment nodes a browser DOM includes.
        /// </summary>
        public INodeList ChildNodes { get { return new Nodes(children); } }
        public bool HasAttribute(string name) { return attributes.ContainsKey(name); }
        public string GetAttribute(string name) { string value; return attributes.TryGetValue(name, out value) ? value : null; }
        public INode Parent { get { return parent; } }
        public IDocument Owner { get { throw new NotSupportedException(); } }
        public string LocalName { get { return TagName.ToLowerInvariant(); } }
        public NodeType Type { get { return parent == null ? NodeType.Document : NodeType.Element; } }

        public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
        public IElement CreateElement(string tagName) { throw new NotSupportedException(); }
        public IElement GetElement(int x, int y) { throw new NotSupportedException(); }
        public void Write(string text) { throw new NotSupportedException(); }
        public string InvokeScript(string script) { throw new NotSupportedException(); }
        public IElement Active { get { throw new NotSupportedException(); } }
        public string ActiveLinkColor { get { return ""; } set { } }
        public IElementCollection Anchors { get { return GetElementsByTagName("a"); } }
        public IElementCollection Applets { get { throw new NotSupportedException(); } }
        public string Background { get { return ""; } set { } }
        public string BackColor { get { return ""; } set { } }
        /// <summary>
        /// Charset always reports UTF-8, matching how Go decodes every page, where a browser
        /// reports the page's own encoding.
        /// </summary>
        public string Charset { get { return "UTF-8"; } set { } }
        public string Cookie { get { return ""; } set { } }
        public IDocumentType DocType { get { throw new NotSupportedException(); } }
        public string Domain { get { throw new NotSupportedException(); } }
        public string ForeColor { get { return ""; } set { } }
        public IElementCollection Forms { get { return GetElementsByTagName("form"); } }
        public IElementCollection Images { get { return GetElementsByTagName("img"); } }
        public IDOMImplementation Implementation { get { throw new NotSupportedException(); } }
        public string LinkColor { get { return ""; } set { } }
        public IElementCollection Links { get { return GetElementsByTagName("a"); } }
        public IStylesheetList Stylesheets { get { throw new NotSupportedException(); } }
        /// <summary>
        /// Title is always empty, even when the page has a TITLE element, whose text a browser
        /// document would return.
        /// </summary>
        public string Title { get { return ""; } set { } }
        public string Url { get { throw new NotSupportedException(); } }
        public string VisitedLinkColor { get { return ""; } set { } }
        public IWindow Window { get { return null; } }
        public IElement AppendChild(IElement child) { throw new NotSupportedException(); }
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }
        public void SetAttribute(string name, string value) { throw new NotSupportedException(); }
        public int ClientWidth { get { return 0; } }
        public int ClientHeight { get { return 0; } }
        public int ScrollHeight { get { return 0; } }
        public int ScrollWidth { get { return 0; } }
        public int OffsetHeight { get { return 0; } }
        public int OffsetWidth { get { return 0; } }
        public int OffsetLeft { get { return 0; } }
        public int OffsetTop { get { return 0; } }
        public IElement OffsetParent { get { return null; } }
        public string Style { get { return ""; } set { } }
        public int TabIndex { get { return 0; } set { } }
        public bool Disabled { get { return false; } set { } }
        public Stream ContentStream { get { throw new NotSupportedException(); } }
        public INode InsertBefore(INode child, INode refChild) { throw new NotSupportedException(); }
        public INode ReplaceChild(INode child, INode oldChild) { throw new NotSupportedException(); }
        public INode RemoveChild(INode child) { throw new NotSupportedException(); }
        public INode AppendChild(INode child) { throw new NotSupportedException(); }
        public void FireEvent(string name) { throw new NotSupportedException(); }
        public void AttachEventHandler(string name, EventHandler handler) { }
        public void DetachEventHandler(string name, EventHandler handler) { }
        public void AttachEventHandler(string name, Delegate handler) { }
        public void DetachEventHandler(string name, Delegate handler) { }
        public IAttributeCollection Attributes { get { throw new NotSupportedException(); } }
        public INode FirstChild { get { return children.FirstOrDefault(); } }
        public INode LastChild { get { return children.LastOrDefault(); } }
        public INode Next { get { throw new NotSupportedException(); } }
        public INode Previous { get { throw new NotSupportedException(); } }
        public string Value { get { return null; } set { } }
        public IntPtr AccessibleObject { get { return IntPtr.Zero; } }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
        public event EventHandler LoadStopped;
    }
}
