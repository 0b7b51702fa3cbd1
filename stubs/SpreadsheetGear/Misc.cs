// Stand-in for SpreadsheetGear.IFont, IInterior, IHyperlinks/IHyperlink, IAutoFilter, IFormatConditions/IFormatCondition and SortKey, over EPPlus styles, hyperlinks, autofilter and conditional formatting.
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.ConditionalFormatting.Contracts;
using OfficeOpenXml.Style;

namespace SpreadsheetGear
{
    public sealed class SortKey
    {
        public SortKey(int key, SortOrder order, SortDataOption dataOption)
        {
            Key = key;
            Order = order;
            DataOption = dataOption;
        }

        /// <summary>Offset of the key column (sorting rows) or key row (sorting columns) inside the sorted range.</summary>
        public int Key { get; }
        public SortOrder Order { get; }
        public SortDataOption DataOption { get; }
    }

    internal static class Colours
    {
        public static Color FromEp(ExcelColor c)
        {
            string rgb = c?.Rgb;
            if (!string.IsNullOrEmpty(rgb) && int.TryParse(rgb, System.Globalization.NumberStyles.HexNumber, null, out int argb))
            {
                if (rgb.Length == 6) argb |= unchecked((int)0xFF000000);
                return Color.FromDrawing(System.Drawing.Color.FromArgb(argb));
            }
            // A colour with no RGB text, such as a theme, indexed or automatic colour, reads back
            // as black here, while SpreadsheetGear reports the colour it resolves to.
            return Colors.Black;
        }
    }

    internal sealed class Font : IFont
    {
        private readonly System.Func<IEnumerable<ExcelFont>> fonts;
        private readonly Worksheet sheet;

        public Font(System.Func<IEnumerable<ExcelFont>> fonts, Worksheet sheet)
        {
            this.fonts = fonts;
            this.sheet = sheet;
        }

        public bool Bold
        {
            get => fonts().First().Bold;
            set { foreach (var f in fonts()) f.Bold = value; sheet.Touch(); }
        }

        public Color Color
        {
            get => Colours.FromEp(fonts().First().Color);
            set { foreach (var f in fonts()) f.Color.SetColor(value.ToDrawing()); sheet.Touch(); }
        }
    }

    internal sealed class Interior : IInterior
    {
        private readonly System.Func<IEnumerable<ExcelFill>> fills;
        private readonly Worksheet sheet;

        public Interior(System.Func<IEnumerable<ExcelFill>> fills, Worksheet sheet)
        {
            this.fills = fills;
            this.sheet = sheet;
        }

        public Color Color
        {
            get
            {
                var f = fills().First();
                return f.PatternType == ExcelFillStyle.None ? Colors.White : Colours.FromEp(f.BackgroundColor);
            }
            set
            {
                foreach (var f in fills())
                {
                    f.PatternType = ExcelFillStyle.Solid;
                    f.BackgroundColor.SetColor(value.ToDrawing());
                }
                sheet.Touch();
            }
        }
    }

    /// <summary>The hyperlinks of a worksheet, or of the cells of one range.</summary>
    internal sealed class Hyperlinks : IHyperlinks
    {
        private readonly Worksheet sheet;
        private readonly CellRange range;

        public Hyperlinks(Worksheet sheet, CellRange range)
        {
            this.sheet = sheet;
            this.range = range;
        }

        private List<ExcelRangeBase> Cells()
        {
            var list = new List<ExcelRangeBase>();
            var d = sheet.Ws.Dimension;
            if (d == null) return list;
            var used = new Area(d.Start.Row - 1, d.Start.Column - 1, d.End.Row - 1, d.End.Column - 1);
            foreach (var a in range?.AreaList ?? new[] { used })
            {
                if (!a.Intersects(used)) continue;
                var i = a.Intersect(used);
                foreach (var cell in sheet.Ws.Cells[i.R1 + 1, i.C1 + 1, i.R2 + 1, i.C2 + 1])
                    if (cell.Hyperlink != null) list.Add(cell);
            }
            return list;
        }

        public int Count => Cells().Count;

        public IHyperlink this[int index] => new Hyperlink(Cells()[index].Hyperlink);

        /// <summary>Links the anchor's cell to a file or web address, or (subAddress) to a place in the workbook such as "'Sheet 1'!A1".</summary>
        public IHyperlink Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay)
        {
            var a = ((CellRange)anchor).A;
            var cell = sheet.Ws.Cells[a.R1 + 1, a.C1 + 1];
            ExcelHyperLink link;
            if (!string.IsNullOrEmpty(subAddress))
                link = new ExcelHyperLink(subAddress, textToDisplay ?? subAddress);
            else
                link = new ExcelHyperLink(address ?? "", System.UriKind.RelativeOrAbsolute) { Display = textToDisplay };
            if (!string.IsNullOrEmpty(screenTip)) link.ToolTip = screenTip;
            cell.Hyperlink = link;
            if (!string.IsNullOrEmpty(textToDisplay)) cell.Value = textToDisplay;
            else if (cell.Value == null) cell.Value = string.IsNullOrEmpty(address) ? subAddress : address;
            sheet.Touch();
            return new Hyperlink(link);
        }
    }

    internal sealed class Hyperlink : IHyperlink
    {
        private readonly System.Uri uri;

        public Hyperlink(System.Uri uri) { this.uri = uri; }

        /// <summary>The file (as a path, also when read back from a file) or web address; empty for a link to a place in the workbook.</summary>
        public string Address => uri is ExcelHyperLink h && !string.IsNullOrEmpty(h.ReferenceAddress) ? "" : uri.IsAbsoluteUri && uri.IsFile ? uri.LocalPath : uri.OriginalString;
    }

    /// <summary>The worksheet's autofilter: its range, and the criteria last set per field.</summary>
    internal sealed class AutoFilter : IAutoFilter
    {
        private readonly Worksheet sheet;

        public AutoFilter(Worksheet sheet) { this.sheet = sheet; }

        private Area FilterArea
        {
            get
            {
                Addr.TryParseArea(sheet.Ws.AutoFilterAddress.Address, out Area a);
                return a;
            }
        }

        public IRange Range => new CellRange(sheet, FilterArea);

        /// <summary>Hides the data rows (below the header row) that fail any field's criteria and shows the others.</summary>
        public void ApplyFilter()
        {
            var a = FilterArea;
            for (int r = a.R1 + 1; r <= a.R2; r++)
            {
                bool visible = true;
                foreach (var kv in sheet.FilterCriteria)
                {
                    var cell = new CellRange(sheet, new Area(r, a.C1 + kv.Key, r, a.C1 + kv.Key));
                    string text = cell.Text;
                    var (c1, op, c2) = kv.Value;
                    bool m1 = CellRange.MatchesCriteria(text, c1);
                    bool ok = c2 == null ? m1 : op == AutoFilterOperator.And ? m1 && CellRange.MatchesCriteria(text, c2) : m1 || CellRange.MatchesCriteria(text, c2);
                    if (!ok) { visible = false; break; }
                }
                sheet.Ws.Row(r + 1).Hidden = !visible;
            }
            sheet.Touch();
        }

        public void ShowAllData()
        {
            var a = FilterArea;
            for (int r = a.R1 + 1; r <= a.R2; r++)
                if (sheet.Ws.Row(r + 1).Hidden) sheet.Ws.Row(r + 1).Hidden = false;
            sheet.FilterCriteria.Clear();
            sheet.Touch();
        }
    }

    /// <summary>Conditional formats of a range, as EPPlus conditional formatting rules.</summary>
    internal sealed class FormatConditions : IFormatConditions
    {
        private readonly CellRange range;

        public FormatConditions(CellRange range) { this.range = range; }

        private ExcelAddress Address => new ExcelAddress(string.Join(",", range.AreaList.Select(a => Addr.A1(a, false, false))));

        public IFormatCondition Add(FormatConditionType type, FormatConditionOperator conditionOperator, string formula1, string formula2)
        {
            var cf = range.Sheet.Ws.ConditionalFormatting;
            string f1 = Strip(formula1), f2 = Strip(formula2);
            IExcelConditionalFormattingRule rule;
            if (type == FormatConditionType.Expression)
            {
                var r = cf.AddExpression(Address); r.Formula = f1; rule = r;
            }
            else
            {
                switch (conditionOperator)
                {
                    case FormatConditionOperator.Between: { var r = cf.AddBetween(Address); r.Formula = f1; r.Formula2 = f2; rule = r; break; }
                    case FormatConditionOperator.NotBetween: { var r = cf.AddNotBetween(Address); r.Formula = f1; r.Formula2 = f2; rule = r; break; }
                    case FormatConditionOperator.NotEqual: { var r = cf.AddNotEqual(Address); r.Formula = f1; rule = r; break; }
                    case FormatConditionOperator.Greater: { var r = cf.AddGreaterThan(Address); r.Formula = f1; rule = r; break; }
                    case FormatConditionOperator.GreaterEqual: { var r = cf.AddGreaterThanOrEqual(Address); r.Formula = f1; rule = r; break; }
                    case FormatConditionOperator.Less: { var r = cf.AddLessThan(Address); r.Formula = f1; rule = r; break; }
                    case FormatConditionOperator.LessEqual: { var r = cf.AddLessThanOrEqual(Address); r.Formula = f1; rule = r; break; }
                    default: { var r = cf.AddEqual(Address); r.Formula = f1; rule = r; break; }
                }
            }
            range.Sheet.Touch();
            return new FormatCondition(rule, range.Sheet);
        }

        private static string Strip(string f) => f == null ? null : f.StartsWith("=") ? f.Substring(1) : f;

        /// <summary>Removes the rules that apply to cells of this range.</summary>
        public void Delete()
        {
            var cf = range.Sheet.Ws.ConditionalFormatting;
            for (int i = cf.Count - 1; i >= 0; i--)
            {
                var rule = cf[i];
                bool hit = Addr.SplitList(rule.Address.Address.Replace(' ', ',')).Any(p => Addr.TryParseArea(p, out Area a) && range.AreaList.Any(x => x.Intersects(a)));
                if (hit) cf.Remove(rule);
            }
            range.Sheet.Touch();
        }
    }

    internal sealed class FormatCondition : IFormatCondition
    {
        private readonly IExcelConditionalFormattingRule rule;
        private readonly Worksheet sheet;

        public FormatCondition(IExcelConditionalFormattingRule rule, Worksheet sheet)
        {
            this.rule = rule;
            this.sheet = sheet;
        }

        public IFont Font => new DxfFont(rule);
        public IInterior Interior => new DxfInterior(rule);

        private sealed class DxfFont : IFont
        {
            private readonly IExcelConditionalFormattingRule rule;
            public DxfFont(IExcelConditionalFormattingRule rule) { this.rule = rule; }
            public bool Bold { get => rule.Style.Font.Bold ?? false; set => rule.Style.Font.Bold = value; }
            public Color Color
            {
                get => rule.Style.Font.Color.Color.HasValue ? Color.FromDrawing(rule.Style.Font.Color.Color.Value) : Colors.Black;
                set => rule.Style.Font.Color.Color = value.ToDrawing();
            }
        }

        private sealed class DxfInterior : IInterior
        {
            private readonly IExcelConditionalFormattingRule rule;
            public DxfInterior(IExcelConditionalFormattingRule rule) { this.rule = rule; }
            public Color Color
            {
                get => rule.Style.Fill.BackgroundColor.Color.HasValue ? Color.FromDrawing(rule.Style.Fill.BackgroundColor.Color.Value) : Colors.White;
                set
                {
                    rule.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    rule.Style.Fill.BackgroundColor.Color = value.ToDrawing();
                }
            }
        }
    }
}
