/*
 * Passes the workbook file and sheet parameters to WB_SYMBOLLOOKUP and returns its result as the
 * only event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Workbook data symbol events
/// </summary>
[UserCategory("Workbook Data")]
    public class WD_SYMBOL_EVENTS : FormulaBase
    {

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The lookup is the whole event. No price condition is combined with it, so every bar
            // the lookup marks becomes a hit.
            var Event = WB_SYMBOLLOOKUP(FILENAME, SHEETNAME);
            Event.Name = "event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Symbol events from a workbook";

        public override string Description => "";

        public string FILENAME;
        public string SHEETNAME;

        public WD_SYMBOL_EVENTS()
        {
            FILENAME = "";
            SHEETNAME = "";
            // Both parameters use the spreadsheet parameter type. The sheet defaults to Values,
            // and the file defaults to an empty string.
            AddParam("FileName", "", "", "", "", FormulaParamType.SpreadSheet);
            AddParam("SheetName", "Values", "", "", "", FormulaParamType.SpreadSheet);
        }
    }
}
