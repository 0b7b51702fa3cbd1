using System;
using JalveVel.Core;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// A report task of the Excel Templates page: it fills a copy of a template workbook from the
    /// symbol list and the report date, and saves it as a report whose file name it leaves in
    /// ReportFilename.
    /// </summary>
    public abstract class ExcelTask : TaskBase
    {
        /// <summary>
        /// The task's own copy of the template; the task writes the report into it.
        /// </summary>
        protected IWorkbook templateWorkbook;

        protected ExcelTask(IWorkbook templateWorkbook)
        {
            this.templateWorkbook = templateWorkbook;
        }

        /// <summary>
        /// The symbols the report runs on.
        /// </summary>
        public SymbolList SymbolList { get; set; }

        /// <summary>
        /// The last date the report takes into account.
        /// </summary>
        public DateTime InputReportDate { get; set; }

        /// <summary>
        /// Whether scripts may look at bars after the report date.
        /// </summary>
        public bool InputIncludeLookaheadBars { get; set; }

        /// <summary>
        /// The saved report, set by DoExcelTask.
        /// </summary>
        public string ReportFilename { get; protected set; }

        /// <summary>
        /// The oldest licence version that may run this template; null for any licence.
        /// </summary>
        public virtual Version MinRequiredTemplateLicense => null;

        protected abstract bool DoExcelTask();

        protected sealed override bool DoTask()
        {
            NameSymbolList(templateWorkbook, SymbolList);
            return DoExcelTask();
        }

        /// <summary>
        /// The report names its list (its key in the comment of ER_SYMBOLLIST), so that the
        /// symbols clicked in it chart the list's bars (WorkbookBehavior).
        /// </summary>
        internal static void NameSymbolList(IWorkbook report, SymbolList symbolList) => NameSymbolList(report, symbolList?.CompositeKey);

        /// <summary>The report names the list of this key (another workbook's ER_SYMBOLLIST comment); no key, no name.</summary>
        internal static void NameSymbolList(IWorkbook report, string symbolListKey)
        {
            if (symbolListKey != null)
                report.Names.Add("ER_SYMBOLLIST", "").Comment = symbolListKey;
        }
    }
}
