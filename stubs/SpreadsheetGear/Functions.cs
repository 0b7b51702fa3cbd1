// Stand-in for worksheet functions SpreadsheetGear computes and the EPPlus formula engine lacks (PERCENTRANK).
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.FormulaParsing.Excel.Functions;
using OfficeOpenXml.FormulaParsing.ExpressionGraph;

namespace SpreadsheetGear
{
    /// <summary>
    /// PERCENTRANK(array, x, [significance]): the share of the array's numbers below x, over the
    /// count less one, interpolated between neighbours when x is not in the array, cut (not
    /// rounded) to the significant digits (3 unless given); #N/A when x lies outside the numbers.
    /// </summary>
    internal sealed class PercentRankFunction : ExcelFunction
    {
        public override CompileResult Execute(IEnumerable<FunctionArgument> arguments, ParsingContext context)
        {
            var args = arguments.ToList();
            var numbers = new List<double>();
            object first = args[0].Value;
            IEnumerable<object> items = first is ExcelDataProvider.IRangeInfo range ? range.Select(c => c.Value)
                : first is IEnumerable<FunctionArgument> list ? list.Select(a => a.Value) : new[] { first };
            foreach (object v in items)
                if (v is double || v is int || v is decimal || v is long) numbers.Add(Convert.ToDouble(v));
            double x = ArgToDecimal(args, 1);
            int significance = args.Count > 2 ? (int)ArgToDecimal(args, 2) : 3;
            numbers.Sort();
            if (numbers.Count == 0 || x < numbers[0] || x > numbers[numbers.Count - 1])
                return CreateResult(CellData.MakeError(eErrorType.NA), DataType.ExcelError);
            Func<double, double> rankOf = v => numbers.Count == 1 ? 1 : numbers.Count(n => n < v) / (double)(numbers.Count - 1);
            double result;
            if (numbers.Contains(x))
                result = rankOf(x);
            else
            {
                double below = numbers.Last(n => n < x), above = numbers.First(n => n > x);
                result = rankOf(below) + (x - below) / (above - below) * (rankOf(above) - rankOf(below));
            }
            double scale = Math.Pow(10, significance);
            return CreateResult(Math.Floor(result * scale + 1e-9) / scale, DataType.Decimal);
        }
    }
}
