// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private bool _initializing;
        private bool _forcedInitialize;
        void System.ComponentModel.ISupportInitialize.BeginInit() => _initializing = true;
        void System.ComponentModel.ISupportInitialize.EndInit() => _initializing = false;
        public DockManager() { }
        public DockManager(System.ComponentModel.IContainer container) { container?.Add(this); }

        /// <summary>Asks the ClosingPanel handlers; true when none cancelled.</summary>
        internal bool RaiseClosingPanel(DockPanel panel)
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs { Panel = panel };
            ClosingPanel?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseClosedPanel(DockPanel panel) => ClosedPanel?.Invoke(this, new DockPanelEventArgs { Panel = panel });
        internal void RaiseVisibilityChanged(DockPanel panel) => VisibilityChanged?.Invoke(this, new DockPanelEventArgs { Panel = panel });
        internal void RaiseEndSizing() => EndSizing?.Invoke(this, new EndSizingEventArgs());

        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelEventHandler VisibilityChanged;

        /// <summary>Every panel of the manager: its root and hidden panels and the dock panels on its form.</summary>
        public IEnumerable<DockPanel> Panels
        {
            get
            {
                IEnumerable<DockPanel> onForm = Form == null ? Enumerable.Empty<DockPanel>() : Descendants(Form).OfType<DockPanel>();
                return RootPanels.Concat(HiddenPanels).Concat(onForm).Distinct();
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        /// <summary>Writes each panel's side, state and size (an auto-hidden one's open size) to an XML file.</summary>
        public void SaveLayoutToXml(string fileName)
        {
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("DockLayout", new System.Xml.Linq.XAttribute("Version", LayoutVersion ?? string.Empty),
                Panels.Where(p => !string.IsNullOrEmpty(p.Name)).Select(p => new System.Xml.Linq.XElement("Panel",
                    new System.Xml.Linq.XAttribute("Name", p.Name),
                    new System.Xml.Linq.XAttribute("Dock", p.Dock),
                    new System.Xml.Linq.XAttribute("Visibility", p.Visibility),
                    new System.Xml.Linq.XAttribute("Width", p.ShownSize.Width),
                    new System.Xml.Linq.XAttribute("Height", p.ShownSize.Height))));
            new System.Xml.Linq.XDocument(root).Save(fileName);
        }

        /// <summary>Gives the panels the side, state and size a saved layout holds (BeforeLoadLayout may refuse a layout of another version).</summary>
        public void RestoreLayoutFromXml(string fileName)
        {
            System.Xml.Linq.XElement root = System.Xml.Linq.XDocument.Load(fileName).Root;
            if (root == null)
                return;
            string version = (string)root.Attribute("Version") ?? string.Empty;
            DevExpress.Utils.LayoutAllowEventArgs allow = new DevExpress.Utils.LayoutAllowEventArgs(version);
            BeforeLoadLayout?.Invoke(this, allow);
            if (!allow.Allow)
                return;
            Dictionary<string, DockPanel> panels = Panels.Where(p => !string.IsNullOrEmpty(p.Name)).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (System.Xml.Linq.XElement element in root.Elements("Panel"))
            {
                if (!panels.TryGetValue((string)element.Attribute("Name") ?? string.Empty, out DockPanel panel))
                    continue;
                if (Enum.TryParse((string)element.Attribute("Dock"), out DockingStyle dock))
                    panel.Dock = dock;
                if (int.TryParse((string)element.Attribute("Width"), out int width) && int.TryParse((string)element.Attribute("Height"), out int height))
                    panel.Size = new Size(width, height);
                if (Enum.TryParse((string)element.Attribute("Visibility"), out DockVisibility visibility))
                    panel.Visibility = visibility;
            }
        }
        public int AutoHideSpeed { get; set; }
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.Helpers.DockMode DockMode { get; set; }
        public UserControl Form { get; set; }
        private DockPanelCollection _hiddenPanels;
        public DockPanelCollection HiddenPanels
        {
            get
            {
                if (_hiddenPanels == null)
                {
                    _hiddenPanels = new DockPanelCollection();
                    _hiddenPanels.ItemAdded += panel =>
                    {
                        panel.DockManager = this;
                        panel.Visibility = DockVisibility.Hidden;
                    };
                }
                return _hiddenPanels;
            }
        }
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; set; } = new System.Collections.Specialized.StringCollection();
        public object AutoHiddenPanelShowMode { get; set; }
        private DockManagerDockingOptions _dockingOptions;
        public DockManagerDockingOptions DockingOptions { get => _dockingOptions ??= new DockManagerDockingOptions(); set => _dockingOptions = value; }
        private DockPanelCollection _rootPanels;
        public DockPanelCollection RootPanels
        {
            get
            {
                if (_rootPanels == null)
                {
                    _rootPanels = new DockPanelCollection();
                    _rootPanels.ItemAdded += panel => panel.DockManager = this;
                }
                return _rootPanels;
            }
        }
        public event DockPanelCancelEventHandler ClosingPanel;
        /// <summary>
        /// StartDocking and PopupMenuShowing are never raised in this stub, unlike DevExpress,
        /// which raises them when a panel drag starts and before a panel's context menu opens.
        /// </summary>
        public event DockPanelCancelEventHandler StartDocking;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing here, unlike DevExpress, where they hold back
        /// layout updates until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        public string LayoutVersion { get; set; } = string.Empty;

        /// <summary>True once the designer's initialization has ended and the control the panels dock in has been created,
        /// or ForceInitialize finished the initialization before.</summary>
        public bool IsInitialized => _forcedInitialize || (!_initializing && Form != null && Form.IsHandleCreated);
        public event DevExpress.Utils.LayoutAllowEventHandler BeforeLoadLayout;
        public event EndSizingEventHandler EndSizing;
        public void ForceInitialize()
        {
            _initializing = false;
            _forcedInitialize = true;
        }
    }

    public class DockManagerDockingOptions
    {
        public bool CloseActiveTabOnly { get; set; }
        public bool FloatOnDblClick { get; set; }
        public DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode HidePanelsImmediately { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

}
