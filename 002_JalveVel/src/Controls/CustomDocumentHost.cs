/*
 * Provides the form that hosts DevExpress documents dragged out of a tabbed view, with its own
 * DocumentManager whose container is the form itself. Its tabbed view hides tab headers and sends
 * floating documents to documents-host windows. The constructor handler makes each new host
 * another CustomDocumentHost, so a document floated out of a floating window lands in the same
 * kind of form. The explicit IDocumentsHostWindow members forward to the Form's own Show, Hide,
 * Close, Closing and Closed, and disposing the form disposes its manager.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;
using JalveVel.UI.Services;
using JalveVel.UI;

namespace JalveVel.Controls
{
    class CustomDocumentHost : Form, IDocumentsHostWindow
    {
        DocumentManager floatDocHost;

        public DocumentManager DocumentManager => floatDocHost;
        /// <summary>
        /// Returning true lets the docking library destroy this window once its last document has
        /// been removed.
        /// </summary>
        public bool DestroyOnRemovingChildren => true;

        void InitializeComponent()
        {
            this.SuspendLayout();
            // CustomDocumentHost
            this.ClientSize = new System.Drawing.Size(678, 588);
            this.Name = "CustomDocumentHost";
            this.ResumeLayout(false);

        }

        public CustomDocumentHost()
        {
            floatDocHost = new DocumentManager();
            floatDocHost.ContainerControl = this;

            TabbedView tabbedView = floatDocHost.View as TabbedView;
            tabbedView!.DocumentGroupProperties.ShowTabHeader = false;
            // The header location takes effect only if ShowTabHeader is turned back on.
            tabbedView.DocumentGroupProperties.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            // Sending floating documents to documents-host windows is what raises
            // CustomDocumentsHostWindow, handled below.
            floatDocHost.View.FloatingDocumentContainer = FloatingDocumentContainer.DocumentsHost;
            floatDocHost.View.CustomDocumentsHostWindow += View_CustomDocumentsHostWindow;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WorkbookViewerUserControl? c = base.Controls[0]!.Controls[0]!.Controls[0]! as WorkbookViewerUserControl;
        }

        void View_CustomDocumentsHostWindow(object? sender, CustomDocumentsHostWindowEventArgs e)
        {
            // The library calls this delegate each time it needs a new host window, rather than
            // creating its default one.
            e.Constructor = CreateCustomHost;
        }

        CustomDocumentHost CreateCustomHost()
        {
            return new CustomDocumentHost();
        }

        void View_DocumentClosing(object? sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The manager is released only on explicit disposal, because the finalizer path
                // must not touch managed objects.
                floatDocHost.Dispose();
            }
            base.Dispose(disposing);
        }

        void IDocumentsHostWindow.Show()
        {
            base.Show();
        }
        void IDocumentsHostWindow.Hide()
        {
            base.Hide();
        }
        void IDocumentsHostWindow.Close()
        {
            base.Close();
        }
        /// <summary>
        /// Handlers added through the interface attach directly to the Form's events, so the
        /// library sees the real close sequence.
        /// </summary>
        event System.ComponentModel.CancelEventHandler IDocumentsHostWindow.Closing
        {
            add { base.Closing += value; }
            remove { base.Closing -= value; }
        }
        event System.EventHandler IDocumentsHostWindow.Closed
        {
            add { base.Closed += value; }
            remove { base.Closed -= value; }
        }
    }
}
