// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views.Tabbed): documents as the tabs of a Windows Forms tab control.

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>Shows each docked document as a tab filling the manager's container; floating documents show in forms
    /// of their own (or in a documents host window the CustomDocumentsHostWindow handler makes). A document closes
    /// from its tab (middle click, or Ctrl+F4) or its form: DocumentClosing may cancel, then DocumentClosed follows and
    /// the document's control is disposed. Selecting a tab raises DocumentActivated.</summary>
    public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private TabControl _tabs;
        private BaseDocument _activeDocument;

        public TabbedView() { }
        public TabbedView(System.ComponentModel.IContainer container) { container?.Add(this); }

        private TabbedViewDocumentGroupProperties _documentGroupProperties;
        public TabbedViewDocumentGroupProperties DocumentGroupProperties { get => _documentGroupProperties ??= new TabbedViewDocumentGroupProperties(this); set => _documentGroupProperties = value; }

        /// <summary>The documents, docked and floating, in the order they were added.</summary>
        public new TabbedViewDocuments Documents => new TabbedViewDocuments(base.Documents);

        public BaseDocument ActiveDocument => _activeDocument;

        private TabbedViewDocumentProperties _documentProperties;
        public TabbedViewDocumentProperties DocumentProperties { get => _documentProperties ??= new TabbedViewDocumentProperties(); set => _documentProperties = value; }
        private TabbedViewLoadingIndicatorProperties _loadingIndicatorProperties;
        public TabbedViewLoadingIndicatorProperties LoadingIndicatorProperties { get => _loadingIndicatorProperties ??= new TabbedViewLoadingIndicatorProperties(); set => _loadingIndicatorProperties = value; }
        public event DocumentEventHandler DocumentActivated;
        public event DocumentCancelEventHandler DocumentClosing;
        public event DocumentEventHandler DocumentClosed;
        public event DocumentEventHandler DocumentAdded;
        public event DocumentEventHandler EndFloating;
        public event DocumentEventHandler EndDocking;
        public event DevExpress.XtraBars.Docking2010.DocumentsHostWindowEventHandler RegisterDocumentsHostWindow;
        public Orientation Orientation { get; set; }
        private TabbedViewRootContainer _rootContainer;
        public TabbedViewRootContainer RootContainer { get => _rootContainer ??= new TabbedViewRootContainer(); set => _rootContainer = value; }

        protected override void OnAttached()
        {
            Control container = Manager?.ContainerControl;
            if (container == null)
                return;
            if (_tabs == null)
            {
                _tabs = new TabControl { Dock = DockStyle.Fill };
                _tabs.SelectedIndexChanged += (s, e) => Activate(_tabs.SelectedTab?.Tag as BaseDocument);
                _tabs.MouseUp += Tabs_MouseUp;
                _tabs.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.F4 && e.Control && _tabs.SelectedTab?.Tag is BaseDocument doc)
                        Close(doc);
                };
                DocumentGroupProperties.Apply();
            }
            if (_tabs.Parent != container)
            {
                container.Controls.Add(_tabs);
                _tabs.BringToFront();
            }
            foreach (BaseDocument document in base.Documents.Where(d => d.Tab != null && d.Tab.Parent != _tabs))
                _tabs.TabPages.Add(document.Tab);
        }

        protected override void OnDetached()
        {
            _tabs?.Parent?.Controls.Remove(_tabs);
        }

        internal TabControl Tabs => _tabs;

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Middle)
                return;
            for (int i = 0; i < _tabs.TabCount; i++)
            {
                if (_tabs.GetTabRect(i).Contains(e.Location) && _tabs.TabPages[i].Tag is BaseDocument document)
                {
                    Close(document);
                    return;
                }
            }
        }

        public BaseDocument AddDocument(Control control) => AddDocument(control, null);

        /// <summary>Adds the control as a docked document (a tab) captioned with the caption or the control's text; a control
        /// that already has a document of this view keeps that one, which is returned.</summary>
        public BaseDocument AddDocument(Control control, string caption)
        {
            if (base.Documents.FirstOrDefault(d => d.Control == control) is BaseDocument existing)
                return existing;
            BaseDocument document = new BaseDocument { Control = control };
            TabPage tab = new TabPage { Tag = document };
            document.Tab = tab;
            document.Caption = caption ?? control.Text;
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            AddToList(document);
            if (_tabs == null)
                OnAttached();
            _tabs?.TabPages.Add(tab);
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
            if (_activeDocument == null)
                Activate(document);
            return document;
        }

        /// <summary>Adds the control as a floating document: in a documents host window when the view asks for one
        /// (FloatingDocumentContainer DocumentsHost and a CustomDocumentsHostWindow handler), else in a form of its own.</summary>
        public BaseDocument AddFloatDocument(Control control, string caption)
        {
            BaseDocument document = new BaseDocument { Control = control };
            Form form = null;
            if (FloatingDocumentContainer == FloatingDocumentContainer.DocumentsHost)
            {
                CustomDocumentsHostWindowEventArgs e = new CustomDocumentsHostWindowEventArgs();
                RaiseCustomDocumentsHostWindow(e);
                if (e.Constructor?.Invoke() is IDocumentsHostWindow host && host is Form hostForm)
                {
                    (host.DocumentManager?.View as TabbedView)?.AddDocument(control, caption);
                    form = hostForm;
                    RegisterDocumentsHostWindow?.Invoke(this, new DevExpress.XtraBars.Docking2010.DocumentsHostWindowEventArgs());
                }
            }
            if (form == null)
            {
                form = new Form { ClientSize = control.Size.IsEmpty ? new Size(800, 600) : control.Size, StartPosition = FormStartPosition.CenterScreen };
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
            }
            document.Form = form;
            document.Caption = caption ?? control.Text;
            form.Owner = Manager?.ContainerControl?.FindForm();
            form.FormClosing += (s, e) =>
            {
                if (!base.Documents.Contains(document))
                    return;
                DocumentCancelEventArgs closing = new DocumentCancelEventArgs(document);
                DocumentClosing?.Invoke(this, closing);
                e.Cancel = closing.Cancel;
            };
            form.FormClosed += (s, e) =>
            {
                if (!base.Documents.Contains(document))
                    return;
                RemoveFromList(document);
                DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
            };
            form.Activated += (s, e) => Activate(document);
            AddToList(document);
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
            form.Show();
            EndFloating?.Invoke(this, new DocumentEventArgs(document));
            return document;
        }

        /// <summary>Shows the control's document: selects its tab or activates its form.</summary>
        public override void ActivateDocument(Control control)
        {
            BaseDocument document = base.Documents.FirstOrDefault(d => d.Control == control);
            if (document == null)
                return;
            if (document.Tab != null && _tabs != null)
            {
                if (_tabs.SelectedTab == document.Tab)
                    Activate(document);
                else
                    _tabs.SelectedTab = document.Tab;
            }
            else
            {
                document.Form?.Activate();
                Activate(document);
            }
        }

        /// <summary>Takes the control's document out (its tab or form goes away; no closing events).</summary>
        public override void RemoveDocument(Control control)
        {
            BaseDocument document = base.Documents.FirstOrDefault(d => d.Control == control);
            if (document == null)
                return;
            RemoveFromList(document);
            if (document.Tab != null)
            {
                // A page holding the keyboard, or the active control of a window or control around the tabs (as after a dialog),
                // hands it to the tabs first: Windows Forms on Mono otherwise gives it back to the tabs while their selected index is the removed page's.
                if (document.Tab.ContainsFocus)
                    _tabs?.Focus();
                for (Control around = _tabs?.Parent; around != null; around = around.Parent)
                    if (around is ContainerControl container && document.Tab.Contains(container.ActiveControl))
                        container.ActiveControl = _tabs;
                _tabs?.TabPages.Remove(document.Tab);
                // The tab taking a closed selected tab's place shows its document, as the view does (Windows Forms on Mono leaves it hidden).
                _tabs?.SelectedTab?.Show();
                document.Tab.Controls.Remove(control);
                document.Tab.Dispose();
                document.Tab = null;
            }
            if (document.Form != null)
            {
                document.Form.Controls.Remove(control);
                document.Form.Close();
            }
            if (_activeDocument == document)
                Activate(_tabs?.SelectedTab?.Tag as BaseDocument);
        }

        /// <summary>Closes a docked document as the user does: DocumentClosing may cancel; then it goes, DocumentClosed
        /// is raised and its control disposed.</summary>
        public bool Close(BaseDocument document)
        {
            DocumentCancelEventArgs closing = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, closing);
            if (closing.Cancel)
                return false;
            Control control = document.Control;
            RemoveDocument(control);
            DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
            control?.Dispose();
            return true;
        }

        private void Activate(BaseDocument document)
        {
            if (_activeDocument == document)
                return;
            _activeDocument = document;
            if (document != null)
                DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        }
    }

    public class TabbedViewDocumentGroupProperties
    {
        private readonly TabbedView _owner;
        private bool _showTabHeader = true;
        private DevExpress.XtraTab.TabHeaderLocation _headerLocation;

        public TabbedViewDocumentGroupProperties() { }
        internal TabbedViewDocumentGroupProperties(TabbedView owner) { _owner = owner; }

        public bool ShowTabHeader { get => _showTabHeader; set { _showTabHeader = value; Apply(); } }
        public DevExpress.XtraTab.TabHeaderLocation HeaderLocation { get => _headerLocation; set { _headerLocation = value; Apply(); } }

        internal void Apply()
        {
            TabControl tabs = _owner?.Tabs;
            if (tabs == null)
                return;
            tabs.Alignment = _headerLocation == DevExpress.XtraTab.TabHeaderLocation.Bottom ? TabAlignment.Bottom : _headerLocation == DevExpress.XtraTab.TabHeaderLocation.Left ? TabAlignment.Left : _headerLocation == DevExpress.XtraTab.TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            if (!_showTabHeader)
            {
                tabs.Appearance = TabAppearance.FlatButtons;
                tabs.SizeMode = TabSizeMode.Fixed;
                tabs.ItemSize = new Size(0, 1);
            }
        }
    }

    public class TabbedViewDocumentProperties
    {
        public int MaxTabWidth { get; set; }
        public int TabWidth { get; set; }
    }

    /// <summary>The documents of a tabbed view.</summary>
    public class TabbedViewDocuments : IEnumerable<BaseDocument>
    {
        private readonly IReadOnlyList<BaseDocument> _documents;
        internal TabbedViewDocuments(IReadOnlyList<BaseDocument> documents) { _documents = documents; }
        public int Count => _documents.Count;
        public BaseDocument this[int index] => _documents[index];
        public IEnumerator<BaseDocument> GetEnumerator() => _documents.ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TabbedViewLoadingIndicatorProperties
    {
        public string Caption { get; set; }
    }

    public class TabbedViewRootContainer
    {
        public Orientation Orientation { get; set; }
    }

}
