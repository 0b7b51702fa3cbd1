// Stand-in for the SpreadsheetGear enumerations (namespace SpreadsheetGear) the program uses.
namespace SpreadsheetGear
{
    public enum FileFormat
    {
        OpenXMLWorkbook,
        OpenXMLWorkbookMacroEnabled,
        Excel8,
        XLSX = OpenXMLWorkbook,
        ExcelLatest = OpenXMLWorkbook
    }

    public enum PasteType
    {
        All,
        AllExceptValidationAndMergeConditionalFormatting,
        Formats,
        FormattedText,
        Formulas,
        FormulasAndNumberFormats,
        Values,
        ValuesAndNumberFormats
    }

    public enum PasteOperation
    {
        None
    }

    public enum ReferenceStyle { A1, R1C1 }

    public enum FindLookIn { Formulas, Values }

    public enum LookAt { Whole, Part }

    public enum SearchOrder
    {
        ByRows,
        ByColumns,
        Rows = ByRows
    }

    public enum SearchDirection { Next, Previous }

    public enum SheetType { Worksheet, Chart }

    public enum SheetVisibility { Visible, Hidden, VeryHidden }

    public enum SortDataOption
    {
        Normal,
        TextAsNumbers,
        TextAsNumber = TextAsNumbers
    }

    public enum SortOrder { Ascending, Descending }

    public enum SortOrientation { Rows, Columns }

    public enum DeleteShiftDirection { Up, Left }

    public enum InsertShiftDirection { Down, Right }

    /// <summary>Error values a cell or a custom function result can hold.</summary>
    public enum ValueError
    {
        None,
        Null,
        Div0,
        Value,
        Ref,
        Name,
        Num,
        NA
    }

    /// <summary>Type of a cell value (IRange.ValueType) and of a custom function result.</summary>
    public enum ValueType
    {
        Empty,
        Number,
        Text,
        Logical,
        Error,
        /// <summary>Return type of a custom function giving a number in General format.</summary>
        NumberGeneral
    }

    /// <summary>Kind of a cell's number format (IRange.NumberFormatType).</summary>
    public enum NumberFormatType { None, General, Number, Currency, Percent, Fraction, Scientific, Date, Time, DateTime, Text }

    public enum AutoFilterOperator { And, Or, Equal }

    public enum FormatConditionType { CellValue, Expression }

    public enum FormatConditionOperator { Between, NotBetween, Equal, NotEqual, Greater, Less, GreaterEqual, LessEqual }
}
