// Stand-in for the SpreadsheetGear object model interfaces (namespace SpreadsheetGear): workbook set, workbooks, sheets, ranges, names, fonts, hyperlinks, filters, window settings.
using System.Collections.Generic;
using System.Data;
using SpreadsheetGear.Advanced.Cells;

namespace SpreadsheetGear
{
    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
        void Add(CustomFunctions.Function function);
        void Calculate();
        void GetLock();
        void ReleaseLock();
    }

    public interface IWorkbooks : IEnumerable<IWorkbook>
    {
        IWorkbook Add();
        IWorkbook OpenFromStream(System.IO.Stream stream);
        void Close();
    }

    public interface IWorkbook
    {
        IWorkbookSet WorkbookSet { get; }
        IWorksheets Worksheets { get; }
        ISheets Sheets { get; }
        INames Names { get; }
        ISheet ActiveSheet { get; }
        IWorkbookWindowInfo WindowInfo { get; }
        string FullName { get; set; }
        string Name { get; }
        FileFormat FileFormat { get; }
        bool IsModified { get; set; }
        void Close();
        void Save();
        void SaveAs(string filename, FileFormat fileFormat);
        System.IO.Stream SaveToStream(FileFormat fileFormat);
        void SaveToStream(System.IO.Stream stream, FileFormat fileFormat);
        double DateTimeToNumber(System.DateTime dateTime);
        System.DateTime NumberToDateTime(double serialDate);
    }

    public interface IWorkbookWindowInfo
    {
        IWorksheet ActiveWorksheet { get; set; }
        bool DisplayWorkbookTabs { get; set; }
    }

    public interface ISheet
    {
        string Name { get; set; }
        SheetType Type { get; }
        IWorkbook Workbook { get; }
        SheetVisibility Visible { get; set; }
        void Select();
    }

    public interface ISheets : IEnumerable<ISheet>
    {
        int Count { get; }
        ISheet this[int index] { get; }
        ISheet this[string name] { get; }
    }

    public interface IChartSheet : ISheet
    {
        Charts.IChart Chart { get; }
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet this[string name] { get; }
        IWorksheet Add();
    }

    public interface IWorksheet : ISheet, IValues
    {
        IRange Cells { get; }
        IRange Range { get; }
        IRange UsedRange { get; }
        INames Names { get; }
        Shapes.IShapes Shapes { get; }
        IWorksheetWindowInfo WindowInfo { get; }
        IWorkbookSet WorkbookSet { get; }
        IAutoFilter AutoFilter { get; }
        IHyperlinks Hyperlinks { get; }
        ISheet CopyAfter(ISheet sheet);
        ISheet CopyBefore(ISheet sheet);
        void MoveAfter(ISheet sheet);
        void MoveBefore(ISheet sheet);
        object EvaluateValue(string formula);
        void Delete();
    }

    public interface IWorksheetWindowInfo
    {
        bool DisplayHeadings { get; set; }
        bool FreezePanes { get; set; }
        int ScrollColumn { get; set; }
        int ScrollRow { get; set; }
        int SplitColumns { get; set; }
        int SplitRows { get; set; }
        int Zoom { get; set; }
        double ColumnToPoints(double column);
        double RowToPoints(double row);
    }

    public interface IRange : IEnumerable<IRange>
    {
        IRange this[int rangeRow, int columnIndex] { get; }
        IRange this[int rangeRow, int columnIndex, int lastRangeRow, int lastColumnIndex] { get; }
        IRange this[string address] { get; }
        IRange Cells { get; }
        IRange Range { get; }
        IRange Rows { get; }
        IRange Columns { get; }
        IRange EntireRow { get; }
        IRange EntireColumn { get; }
        IRange MergeArea { get; }
        IAreas Areas { get; }
        IWorksheet Worksheet { get; }
        IWorkbookSet WorkbookSet { get; }
        IName Name { get; }
        IFont Font { get; }
        IInterior Interior { get; }
        IHyperlinks Hyperlinks { get; }
        IFormatConditions FormatConditions { get; }
        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        int CellCount { get; }
        bool IsEntireRows { get; }
        bool IsEntireColumns { get; }
        string Address { get; }
        object Value { get; set; }
        string Text { get; }
        string Formula { get; set; }
        string FormulaR1C1 { get; set; }
        ValueType ValueType { get; }
        string NumberFormat { get; set; }
        NumberFormatType NumberFormatType { get; }
        double ColumnWidth { get; set; }
        bool Hidden { get; set; }
        bool MergeCells { get; set; }
        bool WrapText { get; set; }
        string GetAddress(bool rowAbsolute, bool columnAbsolute);
        string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external);
        string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo);
        IRange Offset(int rowOffset, int columnOffset);
        IRange Intersect(IRange range);
        IRange Union(IRange range);
        IRange Subtract(IRange range);
        void Select();
        void SetText(string text);
        void Clear();
        void ClearContents();
        void Copy(IRange destination);
        void Copy(IRange destination, PasteType pasteType);
        void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation);
        void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
        void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags);
        void Insert();
        void Insert(InsertShiftDirection shiftDirection);
        void Delete();
        void Delete(DeleteShiftDirection shiftDirection);
        void FillDown();
        void FillRight();
        void AutoFit();
        void AutoFilter();
        void AutoFilter(int field, object criteria1, AutoFilterOperator filterOperator, object criteria2, bool visibleDropDown);
        IRange Find(string what);
        IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder);
        IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase);
        bool Sort(SortOrientation orientation, bool matchCase, params SortKey[] keys);
    }

    public interface IAreas : IEnumerable<IRange>
    {
        int Count { get; }
        IRange this[int index] { get; }
    }

    public interface INames : IEnumerable<IName>
    {
        int Count { get; }
        IName this[string name] { get; }
        IName this[int index] { get; }
        IName Add(string name, string refersTo);
        IName Add(string name, string refersTo, ReferenceStyle referenceStyle);
    }

    public interface IName
    {
        string Name { get; }
        IRange RefersToRange { get; }
        string Comment { get; set; }
        bool Visible { get; set; }
        void Delete();
    }

    public interface IFont
    {
        bool Bold { get; set; }
        Color Color { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }

    public interface IHyperlinks
    {
        int Count { get; }
        IHyperlink this[int index] { get; }
        IHyperlink Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay);
    }

    public interface IHyperlink
    {
        string Address { get; }
    }

    public interface IAutoFilter
    {
        IRange Range { get; }
        void ApplyFilter();
        void ShowAllData();
    }

    public interface IFormatConditions
    {
        IFormatCondition Add(FormatConditionType type, FormatConditionOperator conditionOperator, string formula1, string formula2);
        void Delete();
    }

    public interface IFormatCondition
    {
        IFont Font { get; }
        IInterior Interior { get; }
    }
}
