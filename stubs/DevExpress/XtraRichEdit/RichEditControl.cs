// Stand-in for DevExpress (DevExpress.XtraRichEdit): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : Control
    {
        public bool Modified { get; set; }
        private RichEditControlViews _views;
        public RichEditControlViews Views { get => _views ??= new RichEditControlViews(); set => _views = value; }
        private RichEditControlDocument _document;
        public RichEditControlDocument Document { get => _document ??= new RichEditControlDocument(); set => _document = value; }
        public RichEditControl() { }
        public object ActiveViewType { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public object BorderStyle { get; set; }
        public object LayoutUnit { get; set; }
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }
        private RichEditControlOptions _options;
        public RichEditControlOptions Options { get => _options ??= new RichEditControlOptions(); set => _options = value; }
        public void LoadDocument(object p0) { }
        public bool ReadOnly { get; set; }
        public bool ShowCaretInReadOnly { get; set; }
    }

    public class RichEditControlDocument
    {
        private RichEditControlDocumentSections _sections;
        public RichEditControlDocumentSections Sections { get => _sections ??= new RichEditControlDocumentSections(); set => _sections = value; }
        private RichEditControlDocumentCharacterStyles _characterStyles;
        public RichEditControlDocumentCharacterStyles CharacterStyles { get => _characterStyles ??= new RichEditControlDocumentCharacterStyles(); set => _characterStyles = value; }
        private RichEditControlDocumentCaretPosition _caretPosition;
        public RichEditControlDocumentCaretPosition CaretPosition { get => _caretPosition ??= new RichEditControlDocumentCaretPosition(); set => _caretPosition = value; }
    }

    public class RichEditControlDocumentCaretPosition
    {
        public RichEditControlDocumentCaretPositionBeginUpdateDocumentResult BeginUpdateDocument() => default;
        public void EndUpdateDocument(object p0) { }
    }

    public class RichEditControlDocumentCaretPositionBeginUpdateDocumentResult
    {
        public void InsertText(RichEditControlDocumentCaretPosition p0, object p1) { }
    }

    public class RichEditControlDocumentCharacterStyles : System.Collections.ObjectModel.Collection<object>
    {
        public object this[string index] { get => default; set { } }
    }

    public class RichEditControlDocumentSections : System.Collections.ObjectModel.Collection<object>
    {

    }

    public class RichEditControlOptions
    {
        private RichEditControlOptionsDocumentSaveOptions _documentSaveOptions;
        public RichEditControlOptionsDocumentSaveOptions DocumentSaveOptions { get => _documentSaveOptions ??= new RichEditControlOptionsDocumentSaveOptions(); set => _documentSaveOptions = value; }
        private RichEditControlOptionsHorizontalRuler _horizontalRuler;
        public RichEditControlOptionsHorizontalRuler HorizontalRuler { get => _horizontalRuler ??= new RichEditControlOptionsHorizontalRuler(); set => _horizontalRuler = value; }
        private RichEditControlOptionsHorizontalScrollbar _horizontalScrollbar;
        public RichEditControlOptionsHorizontalScrollbar HorizontalScrollbar { get => _horizontalScrollbar ??= new RichEditControlOptionsHorizontalScrollbar(); set => _horizontalScrollbar = value; }
        private RichEditControlOptionsVerticalRuler _verticalRuler;
        public RichEditControlOptionsVerticalRuler VerticalRuler { get => _verticalRuler ??= new RichEditControlOptionsVerticalRuler(); set => _verticalRuler = value; }
        private RichEditControlOptionsVerticalScrollbar _verticalScrollbar;
        public RichEditControlOptionsVerticalScrollbar VerticalScrollbar { get => _verticalScrollbar ??= new RichEditControlOptionsVerticalScrollbar(); set => _verticalScrollbar = value; }
    }

    public class RichEditControlOptionsDocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; }
    }

    public class RichEditControlOptionsHorizontalRuler
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptionsHorizontalScrollbar
    {
        public RichEditScrollbarVisibility Visibility { get; set; }
    }

    public class RichEditControlOptionsVerticalRuler
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptionsVerticalScrollbar
    {
        public RichEditScrollbarVisibility Visibility { get; set; }
    }

    public class RichEditControlViews
    {
        private RichEditControlViewsSimpleView _simpleView;
        public RichEditControlViewsSimpleView SimpleView { get => _simpleView ??= new RichEditControlViewsSimpleView(); set => _simpleView = value; }
    }

    public class RichEditControlViewsSimpleView
    {
        public DevExpress.Portable.PortablePadding Padding { get; set; }
        public bool AllowDisplayLineNumbers { get; set; }
        public Color BackColor { get; set; }
        public bool WordWrap { get; set; }
    }

}
