// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>How a document manager shows its documents (the base shows none).</summary>
    public class BaseView : System.ComponentModel.Component
    {
        private readonly List<BaseDocument> _documents = new List<BaseDocument>();

        public FloatingDocumentContainer FloatingDocumentContainer { get; set; }
        public event CustomDocumentsHostWindowEventHandler CustomDocumentsHostWindow;

        /// <summary>The manager showing this view.</summary>
        public DocumentManager Manager { get; private set; }

        /// <summary>Every document of the view (docked and floating).</summary>
        public IReadOnlyList<BaseDocument> Documents => _documents;

        internal void Attach(DocumentManager manager)
        {
            Manager = manager;
            OnAttached();
        }

        internal void Detach()
        {
            OnDetached();
            Manager = null;
        }

        protected virtual void OnAttached() { }
        protected virtual void OnDetached() { }

        internal void AddToList(BaseDocument document) => _documents.Add(document);
        internal void RemoveFromList(BaseDocument document) => _documents.Remove(document);

        /// <summary>Takes the control's document out of the view (without the closing events).</summary>
        public virtual void RemoveDocument(Control control)
        {
            BaseDocument document = _documents.FirstOrDefault(d => d.Control == control);
            if (document != null)
                RemoveFromList(document);
        }

        public virtual void ActivateDocument(Control control) { }

        /// <summary>Asks the handlers for the window a floating document shows in.</summary>
        protected void RaiseCustomDocumentsHostWindow(CustomDocumentsHostWindowEventArgs e) => CustomDocumentsHostWindow?.Invoke(this, e);
    }

}
