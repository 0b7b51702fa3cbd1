// Stand-in for DevExpress (DevExpress.XtraRichEdit): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraRichEdit
{
    /// <summary>Text editor on a rich text box: the document, caret insertion and loading a file.</summary>
    public class RichEditControl : RichTextBox
    {
        private RichEditControlViews _views;
        public RichEditControlViews Views { get => _views ??= new RichEditControlViews(); set => _views = value; }
        private RichEditControlDocument _document;
        public RichEditControlDocument Document { get => _document ??= new RichEditControlDocument(this); set => _document = value; }
        public RichEditControl() { }
        public RichEditViewType ActiveViewType { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        /// <summary>
        /// This hides RichTextBox.BorderStyle and is only stored, so setting it leaves the drawn
        /// border unchanged. In DevExpress it changes the control's border.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }
        private RichEditControlOptions _options;
        public RichEditControlOptions Options { get => _options ??= new RichEditControlOptions(); set => _options = value; }
        /// <summary>Loads a file: rich text when it starts as such, otherwise plain text.</summary>
        public void LoadDocument(string fileName)
        {
            string text = File.ReadAllText(fileName);
            if (text.StartsWith(@"{\rtf", StringComparison.Ordinal))
                Rtf = text;
            else
                Text = text;
        }
        /// <summary>
        /// Only stored, so the caret is not shown in read-only mode, unlike DevExpress, where this
        /// property shows it.
        /// </summary>
        public bool ShowCaretInReadOnly { get; set; }
    }

    public class RichEditControlDocument
    {
        private readonly RichEditControl _owner;
        public RichEditControlDocument() { }
        internal RichEditControlDocument(RichEditControl owner) { _owner = owner; }
        private RichEditControlDocumentSections _sections;
        public RichEditControlDocumentSections Sections { get => _sections ??= new RichEditControlDocumentSections(); set => _sections = value; }
        private RichEditControlDocumentCharacterStyles _characterStyles;
        public RichEditControlDocumentCharacterStyles CharacterStyles { get => _characterStyles ??= new RichEditControlDocumentCharacterStyles(); set => _characterStyles = value; }
        private RichEditControlDocumentCaretPosition _caretPosition;
        public RichEditControlDocumentCaretPosition CaretPosition { get => _caretPosition ??= new RichEditControlDocumentCaretPosition(_owner); set => _caretPosition = value; }
    }

    /// <summary>The caret of the editor; text is inserted at it.</summary>
    public class RichEditControlDocumentCaretPosition
    {
        internal readonly RichEditControl Owner;
        public RichEditControlDocumentCaretPosition() { }
        internal RichEditControlDocumentCaretPosition(RichEditControl owner) { Owner = owner; }
        public RichEditControlDocumentCaretPositionBeginUpdateDocumentResult BeginUpdateDocument() => new RichEditControlDocumentCaretPositionBeginUpdateDocumentResult(Owner);
        /// <summary>
        /// Does nothing here, because the stub opens no update in BeginUpdateDocument and
        /// InsertText has already changed the text box. In DevExpress, this call ends the update
        /// that BeginUpdateDocument began.
        /// </summary>
        public void EndUpdateDocument(RichEditControlDocumentCaretPositionBeginUpdateDocumentResult document) { }
    }

    public class RichEditControlDocumentCaretPositionBeginUpdateDocumentResult
    {
        private readonly RichEditControl _owner;
        internal RichEditControlDocumentCaretPositionBeginUpdateDocumentResult(RichEditControl owner) { _owner = owner; }
        /// <summary>
        /// The position only picks the editor; its place in the text is ignored. The selection is
        /// collapsed, so the text goes in at the selection start, whereas DevExpress inserts it at
        /// the given position.
        /// </summary>
        public void InsertText(RichEditControlDocumentCaretPosition position, string text)
        {
            RichEditControl editor = position?.Owner ?? _owner;
            if (editor == null)
                return;
            editor.SelectionLength = 0;
            editor.SelectedText = text;
            editor.Modified = true;
        }
    }

    /// <summary>A named character style of the document (the line numbers' style).</summary>
    public class CharacterStyle
    {
        public string Name { get; set; }
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public Color? ForeColor { get; set; }
        public bool? Bold { get; set; }
    }

    public class RichEditControlDocumentCharacterStyles : System.Collections.ObjectModel.Collection<CharacterStyle>
    {
        /// <summary>The style of that name, made on first use.</summary>
        public CharacterStyle this[string name]
        {
            get
            {
                CharacterStyle style = this.FirstOrDefault(s => s.Name == name);
                if (style == null)
                    Add(style = new CharacterStyle { Name = name });
                return style;
            }
        }
    }

    /// <summary>Line numbering of a section.</summary>
    public class SectionLineNumbering
    {
        public DevExpress.XtraRichEdit.API.Native.LineNumberingRestart RestartType { get; set; }
        public int Start { get; set; }
        public int CountBy { get; set; }
        public float Distance { get; set; }
    }

    public class Section
    {
        public SectionLineNumbering LineNumbering { get; } = new SectionLineNumbering();
    }

    /// <summary>The document's sections; a plain text document has one.</summary>
    public class RichEditControlDocumentSections : System.Collections.ObjectModel.Collection<Section>
    {
        public RichEditControlDocumentSections() { Add(new Section()); }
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
        /// <summary>
        /// Only stored; nothing here draws line numbers, while DevExpress shows them in the simple
        /// view when this is set and the section numbers its lines.
        /// </summary>
        public bool AllowDisplayLineNumbers { get; set; }
        public Color BackColor { get; set; }
        public bool WordWrap { get; set; }
    }

}
