// Stand-in for SpreadsheetGear.INames / IName: defined names of a workbook or of one worksheet, over EPPlus named ranges.
using System.Collections;
using System.Collections.Generic;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal sealed class Names : INames
    {
        private readonly Workbook book;
        private readonly Worksheet sheet;

        /// <summary>Names of the workbook (sheet null) or local to one worksheet.</summary>
        public Names(Workbook book, Worksheet sheet)
        {
            this.book = book;
            this.sheet = sheet;
        }

        private ExcelNamedRangeCollection Coll => sheet == null ? book.Xl.Names : sheet.Ws.Names;

        public int Count => Coll.Count;

        /// <summary>
        /// Looks a name up by name, ignoring case; null when missing. A worksheet's collection falls
        /// back to the workbook's names, the workbook's collection to names local to its sheets.
        /// </summary>
        public IName this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name)) return null;
                var n = Find(Coll, name);
                if (n != null) return new Name(book, Coll, n);
                if (sheet != null)
                {
                    n = Find(book.Xl.Names, name);
                    return n != null ? new Name(book, book.Xl.Names, n) : null;
                }
                var active = book.ActiveSheet as Worksheet;
                foreach (var ws in new[] { active }.Concat(book.AllWorksheets))
                {
                    if (ws == null) continue;
                    n = Find(ws.Ws.Names, name);
                    if (n != null) return new Name(book, ws.Ws.Names, n);
                }
                return null;
            }
        }

        private static ExcelNamedRange Find(ExcelNamedRangeCollection coll, string name)
        {
            if (coll.ContainsKey(name)) return coll[name];
            return coll.FirstOrDefault(n => string.Equals(n.Name, name, System.StringComparison.OrdinalIgnoreCase));
        }

        public IName this[int index] => index >= 0 && index < Coll.Count ? new Name(book, Coll, Coll[index]) : null;

        public IName Add(string name, string refersTo) => Add(name, refersTo, ReferenceStyle.A1);

        /// <summary>Defines (or redefines) a name; refersTo is a reference such as "=Values!$A$2:$D$40" or a formula.</summary>
        public IName Add(string name, string refersTo, ReferenceStyle referenceStyle)
        {
            var coll = Coll;
            var old = Find(coll, name);
            if (old != null) coll.Remove(old.Name);
            string text = (refersTo ?? "").Trim();
            if (text.StartsWith("=")) text = text.Substring(1);
            ExcelNamedRange added;
            // An R1C1 reference is taken in either style, as the program's callers give them
            // ("=Data!R4C1:R8C14" from GetAddress in R1C1).
            var range = ResolveReference(text, referenceStyle) ?? (referenceStyle == ReferenceStyle.A1 ? ResolveReference(text, ReferenceStyle.R1C1) : null);
            if (range != null)
                added = coll.Add(name, range.Sheet.Ws.Cells[string.Join(",", range.AreaList.Select(a => Addr.A1(a, true, true)))]);
            else if (text.Length == 0)
                added = coll.AddFormula(name, "\"\""); // a name that refers to nothing (EPPlus cannot save an empty formula)
            else
                added = coll.AddFormula(name, referenceStyle == ReferenceStyle.R1C1 ? ExcelCellBase.TranslateFromR1C1(text, 1, 1) : text);
            book.Touch();
            return new Name(book, coll, added);
        }

        /// <summary>The range a reference list names, all on one sheet; null when the text is no plain reference.</summary>
        private CellRange ResolveReference(string text, ReferenceStyle style)
        {
            Worksheet target = null;
            var areas = new List<Area>();
            foreach (string part in Addr.SplitList(text))
            {
                Addr.SplitSheet(part, out string sheetName, out string rest);
                Worksheet ws = sheetName == null ? (sheet ?? book.ActiveSheet as Worksheet) : book.AllWorksheets.FirstOrDefault(w => string.Equals(w.Ws.Name, sheetName, System.StringComparison.OrdinalIgnoreCase));
                if (ws == null || (target != null && target != ws)) return null;
                target = ws;
                Area a;
                bool ok = style == ReferenceStyle.R1C1 ? Addr.TryParseAreaR1C1(rest, 0, 0, out a) : Addr.TryParseArea(rest, out a);
                if (!ok) return null;
                areas.Add(a);
            }
            return target == null || areas.Count == 0 ? null : new CellRange(target, areas);
        }

        public IEnumerator<IName> GetEnumerator() => Coll.Select(n => (IName)new Name(book, Coll, n)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class Name : IName
    {
        private readonly Workbook book;
        private readonly ExcelNamedRangeCollection coll;
        private readonly ExcelNamedRange n;

        public Name(Workbook book, ExcelNamedRangeCollection coll, ExcelNamedRange n)
        {
            this.book = book;
            this.coll = coll;
            this.n = n;
        }

        string IName.Name => n.Name;

        /// <summary>The range the name refers to; null for a name that holds a formula or a constant.</summary>
        public IRange RefersToRange
        {
            get
            {
                try
                {
                    var ws = n.Worksheet;
                    if (ws == null || string.IsNullOrEmpty(n.Address) || n.Address.StartsWith("#")) return null;
                    var wrapper = book.Wrap(ws) as Worksheet;
                    if (wrapper == null) return null;
                    var areas = new List<Area>();
                    foreach (string part in Addr.SplitList(n.Address))
                    {
                        Addr.SplitSheet(part, out _, out string rest);
                        if (!Addr.TryParseArea(rest, out Area a)) return null;
                        areas.Add(a);
                    }
                    return areas.Count == 0 ? null : new CellRange(wrapper, areas);
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }

        public string Comment
        {
            get => n.NameComment ?? "";
            set => n.NameComment = value;
        }

        public bool Visible
        {
            get => !n.IsNameHidden;
            set => n.IsNameHidden = !value;
        }

        public void Delete() => coll.Remove(n.Name);

        public override string ToString() => n.Name;
    }
}
