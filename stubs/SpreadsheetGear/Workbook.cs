// Stand-in for SpreadsheetGear.IWorkbook, IWorksheets, ISheets and IWorkbookWindowInfo, over an EPPlus ExcelPackage.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal sealed class Workbook : IWorkbook, IWorksheets, ISheets, IWorkbookWindowInfo
    {
        internal readonly WorkbookSet Set;
        internal ExcelPackage Package;
        private readonly Dictionary<ExcelWorksheet, ISheet> wrappers = new Dictionary<ExcelWorksheet, ISheet>(RefEq.Instance);
        private readonly Names names;
        private string fullName;

        /// <summary>True when cells changed since the last calculation; formula results are then recalculated on read.</summary>
        internal bool Dirty;

        /// <summary>How many times the workbook was changed, so a view can tell whether a lock saw a change.</summary>
        internal int Changes;

        internal Workbook(WorkbookSet set, ExcelPackage package, string fullName)
        {
            Set = set;
            Package = package;
            this.fullName = fullName;
            names = new Names(this, null);
            Xl.FormulaParserManager.AddOrReplaceFunction("percentrank", new PercentRankFunction());
            Dirty = false;
        }

        internal ExcelWorkbook Xl => Package.Workbook;

        internal ISheet Wrap(ExcelWorksheet ws)
        {
            if (ws == null) return null;
            if (!wrappers.TryGetValue(ws, out var s))
            {
                s = ws is ExcelChartsheet cs ? new ChartSheet(this, cs) : new Worksheet(this, ws);
                wrappers[ws] = s;
            }
            return s;
        }

        internal void Forget(ExcelWorksheet ws) => wrappers.Remove(ws);

        internal IEnumerable<Worksheet> AllWorksheets => Xl.Worksheets.Where(w => !(w is ExcelChartsheet)).Select(w => (Worksheet)Wrap(w));

        internal void RegisterFunction(CustomFunctions.Function f)
        {
            Xl.FormulaParserManager.AddOrReplaceFunction(f.Name.ToLowerInvariant(), new FunctionAdapter(f));
            Dirty = true;
        }

        /// <summary>Recalculates every formula of the workbook with the EPPlus engine; new results are a change.</summary>
        internal void Calculate()
        {
            var values = CellValues();
            try
            {
                Xl.Calculate(new OfficeOpenXml.FormulaParsing.ExcelCalculationOption { AllowCirculareReferences = true });
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SpreadsheetGear stand-in: calculation failed: " + ex.Message);
            }
            Dirty = false;
            if (!values.SequenceEqual(CellValues())) Changes++;
        }

        // The values of the workbook's cells, sheet by sheet: a calculation changes only its formulas' results.
        private List<object> CellValues() => AllWorksheets.Select(w => w.Ws.Dimension == null ? null : w.Ws.Cells[w.Ws.Dimension.Address].Value).SelectMany(v => (v as object[,] ?? new[,] { { v } }).Cast<object>()).ToList();

        internal void EnsureCalculated()
        {
            if (Dirty) Calculate();
        }

        internal void Touch()
        {
            Changes++;
            Dirty = true;
            IsModified = true;
        }

        // IWorkbook
        public IWorkbookSet WorkbookSet => Set;
        public IWorksheets Worksheets => this;
        public ISheets Sheets => this;
        public INames Names => names;
        public IWorkbookWindowInfo WindowInfo => this;

        public ISheet ActiveSheet
        {
            get
            {
                int i = Xl.View.ActiveTab;
                var list = Xl.Worksheets.ToList();
                return Wrap(i >= 0 && i < list.Count ? list[i] : list.FirstOrDefault());
            }
        }

        internal void Activate(ExcelWorksheet ws)
        {
            int i = Xl.Worksheets.ToList().IndexOf(ws);
            if (i < 0) return;
            Xl.View.ActiveTab = i;
            foreach (var w in Xl.Worksheets) w.View.TabSelected = w == ws;
            SheetActivated?.Invoke(Wrap(ws));
        }

        /// <summary>Raised when a sheet is selected, so a view showing the workbook follows it.</summary>
        internal event System.Action<ISheet> SheetActivated;

        public string FullName
        {
            get => fullName;
            set => fullName = value;
        }

        public string Name => Path.GetFileName(fullName);

        public FileFormat FileFormat
        {
            get
            {
                string ext = Path.GetExtension(fullName ?? "").ToLowerInvariant();
                return ext == ".xls" ? FileFormat.Excel8 : ext == ".xlsm" ? FileFormat.OpenXMLWorkbookMacroEnabled : FileFormat.OpenXMLWorkbook;
            }
        }

        public bool IsModified { get; set; }

        public void Close()
        {
            Set.List.Remove(this);
            wrappers.Clear();
            Package.Dispose();
        }

        public void Save() => SaveAs(fullName, FileFormat);

        /// <summary>
        /// Saves the workbook. EPPlus writes only the Open XML format, so an Excel8 (.xls) save writes
        /// xlsx content under the name asked for.
        /// </summary>
        public void SaveAs(string filename, FileFormat fileFormat)
        {
            string full = Path.GetFullPath(filename);
            Prepare();
            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                Package.SaveAs(ms);
                bytes = ms.ToArray();
            }
            File.WriteAllBytes(full, bytes);
            fullName = full;
            IsModified = false;
        }

        public Stream SaveToStream(FileFormat fileFormat)
        {
            var ms = new MemoryStream();
            SaveToStream(ms, fileFormat);
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// The format argument is ignored here: the stream always gets the Open XML (xlsx) package,
        /// unlike SpreadsheetGear, which writes the format asked for, such as Excel8.
        /// </summary>
        public void SaveToStream(Stream stream, FileFormat fileFormat)
        {
            Prepare();
            using (var ms = new MemoryStream())
            {
                Package.SaveAs(ms);
                ms.Position = 0;
                ms.CopyTo(stream);
            }
        }

        /// <summary>Brings formula results up to date and writes the form controls into the package before a save.</summary>
        private void Prepare()
        {
            EnsureCalculated();
            foreach (var ws in AllWorksheets) ws.BeforeSave();
        }

        public double DateTimeToNumber(System.DateTime dateTime) => dateTime.ToOADate();

        public System.DateTime NumberToDateTime(double serialDate) => System.DateTime.FromOADate(serialDate);

        // IWorkbookWindowInfo
        IWorksheet IWorkbookWindowInfo.ActiveWorksheet
        {
            get => ActiveSheet as IWorksheet;
            set { if (value is Worksheet w) Activate(w.Ws); }
        }

        public bool DisplayWorkbookTabs
        {
            get => Xl.View.ShowSheetTabs;
            set => Xl.View.ShowSheetTabs = value;
        }

        // IWorksheets
        int IWorksheets.Count => AllWorksheets.Count();

        IWorksheet IWorksheets.this[int index] => AllWorksheets.ElementAtOrDefault(index);

        IWorksheet IWorksheets.this[string name] => AllWorksheets.FirstOrDefault(w => string.Equals(w.Ws.Name, name, System.StringComparison.OrdinalIgnoreCase));

        IWorksheet IWorksheets.Add()
        {
            int n = Xl.Worksheets.Count + 1;
            while (Xl.Worksheets[("Sheet" + n)] != null) n++;
            var ws = Xl.Worksheets.Add("Sheet" + n);
            Touch();
            return (IWorksheet)Wrap(ws);
        }

        IEnumerator<IWorksheet> IEnumerable<IWorksheet>.GetEnumerator() => AllWorksheets.Cast<IWorksheet>().ToList().GetEnumerator();

        // ISheets
        int ISheets.Count => Xl.Worksheets.Count;

        ISheet ISheets.this[int index] => Wrap(Xl.Worksheets.ElementAtOrDefault(index));

        ISheet ISheets.this[string name] => Wrap(Xl.Worksheets.FirstOrDefault(w => string.Equals(w.Name, name, System.StringComparison.OrdinalIgnoreCase)));

        IEnumerator<ISheet> IEnumerable<ISheet>.GetEnumerator() => Xl.Worksheets.Select(Wrap).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<ISheet>)this).GetEnumerator();

        internal string UniqueSheetName(string baseName)
        {
            string name = baseName;
            for (int i = 2; Xl.Worksheets[name] != null; i++) name = baseName + " (" + i + ")";
            return name;
        }

        public override string ToString() => Name;
    }

    internal sealed class RefEq : IEqualityComparer<object>, IEqualityComparer<ExcelWorksheet>
    {
        public static readonly RefEq Instance = new RefEq();
        public new bool Equals(object x, object y) => ReferenceEquals(x, y);
        public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        public bool Equals(ExcelWorksheet x, ExcelWorksheet y) => ReferenceEquals(x, y);
        public int GetHashCode(ExcelWorksheet obj) => RuntimeHelpers.GetHashCode(obj);
    }
}
