// Stand-in helper for SpreadsheetGear custom functions: runs a CustomFunctions.Function inside the EPPlus formula engine.
using System.Collections.Generic;
using System.Globalization;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.FormulaParsing.Excel.Functions;
using OfficeOpenXml.FormulaParsing.ExpressionGraph;

namespace SpreadsheetGear
{
    internal sealed class FunctionAdapter : ExcelFunction
    {
        private readonly CustomFunctions.Function function;

        public FunctionAdapter(CustomFunctions.Function function) { this.function = function; }

        public override CompileResult Execute(IEnumerable<FunctionArgument> arguments, ParsingContext context)
        {
            var args = new Arguments(arguments.Select(a => a.Value).ToList());
            var result = new Result();
            function.Evaluate(args, result);
            if (result.Error != ValueError.None) return CreateResult(CellData.MakeError(CellData.ToEpError(result.Error)), DataType.ExcelError);
            // Any result that is not an error goes back to the formula engine as the number in
            // Result.Number, so no text or logical result is returned; SpreadsheetGear's IValue
            // can also carry those.
            return CreateResult(result.Number, DataType.Decimal);
        }

        private sealed class Arguments : CustomFunctions.IArguments
        {
            private readonly List<object> values;

            public Arguments(List<object> values) { this.values = values; }

            public int Count => values.Count;

            /// <summary>The argument as text; a cell or range argument gives the text of its first cell.</summary>
            public string GetText(int argument)
            {
                object v = values[argument];
                if (v is ExcelDataProvider.IRangeInfo ri) v = ri.FirstOrDefault()?.Value;
                v = CellData.ToSg(v);
                switch (v)
                {
                    case null: return "";
                    case double d: return d.ToString(CultureInfo.InvariantCulture);
                    case bool b: return b ? "TRUE" : "FALSE";
                    case ValueError e: return CellData.ErrorText(e);
                    default: return v.ToString();
                }
            }
        }

        private sealed class Result : CustomFunctions.IValue
        {
            public double Number { get; set; }
            public ValueError Error { get; set; } = ValueError.None;
        }
    }
}
