// Stand-in for SpreadsheetGear.IWorkbookSet / IWorkbooks: a group of workbooks sharing one lock and one set of custom functions.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal sealed class WorkbookSet : IWorkbookSet, IWorkbooks
    {
        private readonly object sync = new object();
        internal readonly List<Workbook> List = new List<Workbook>();
        internal readonly List<CustomFunctions.Function> Functions = new List<CustomFunctions.Function>();

        public IWorkbooks Workbooks => this;

        /// <summary>Registers a custom worksheet function with every workbook of the set, now and later.</summary>
        public void Add(CustomFunctions.Function function)
        {
            Functions.RemoveAll(f => string.Equals(f.Name, function.Name, System.StringComparison.OrdinalIgnoreCase));
            Functions.Add(function);
            foreach (var wb in List) wb.RegisterFunction(function);
        }

        public void Calculate()
        {
            foreach (var wb in List.ToArray()) wb.Calculate();
        }

        /// <summary>Takes the set's lock (re-entrant), as the views and the report tasks do around every change.</summary>
        public void GetLock() => Monitor.Enter(sync);

        public void ReleaseLock()
        {
            if (Monitor.IsEntered(sync)) Monitor.Exit(sync);
        }

        IWorkbook IWorkbooks.Add()
        {
            var pkg = new ExcelPackage();
            pkg.Workbook.Worksheets.Add("Sheet1");
            return Attach(pkg, null, true);
        }

        internal IWorkbook Open(string filename)
        {
            string full = Path.GetFullPath(filename);
            var pkg = new ExcelPackage();
            // A text file of comma separated values opens as one sheet named after the file.
            if (string.Equals(Path.GetExtension(full), ".csv", System.StringComparison.OrdinalIgnoreCase))
            {
                string text = File.ReadAllText(full).Replace("\r\n", "\n").TrimEnd('\n');
                if (text.Length > 0)
                    pkg.Workbook.Worksheets.Add(Path.GetFileNameWithoutExtension(full)).Cells["A1"].LoadFromText(text, new ExcelTextFormat { Culture = System.Globalization.CultureInfo.InvariantCulture, EOL = "\n" });
                return Attach(pkg, full, false);
            }
            using (var fs = new FileStream(full, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                pkg.Load(fs);
            return Attach(pkg, full, false);
        }

        public IWorkbook OpenFromStream(Stream stream)
        {
            var pkg = new ExcelPackage();
            if (stream.CanSeek) stream.Position = 0;
            pkg.Load(stream);
            return Attach(pkg, null, false);
        }

        private Workbook Attach(ExcelPackage pkg, string fullName, bool isNew)
        {
            if (pkg.Workbook.Worksheets.Count == 0) pkg.Workbook.Worksheets.Add("Sheet1");
            var wb = new Workbook(this, pkg, fullName ?? Path.Combine(Directory.GetCurrentDirectory(), "Book" + (++bookCount) + ".xlsx"));
            foreach (var f in Functions) wb.RegisterFunction(f);
            List.Add(wb);
            return wb;
        }

        private static int bookCount;

        /// <summary>Closes every workbook of the set.</summary>
        public void Close()
        {
            foreach (var wb in List.ToArray()) wb.Close();
        }

        public IEnumerator<IWorkbook> GetEnumerator() => List.Cast<IWorkbook>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
