using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Picks the bars where a chart script gives an event. The script is named by its formula
    /// string ("BMR.BMR_ENTRY_OFFSET(1, 9)"). Its event is the output named "Event" (any case),
    /// on the bars where it is above zero; a script whose outputs are named or tagged
    /// LongEntryEvent and LongExitEvent gives its own entry and exit events (the rule the paste
    /// dialogs detect them by, ScriptTextParser.DetectEventTypes); a script with neither takes every bar
    /// where its first output has a value. The script's other named outputs are recorded with
    /// each event.
    /// </summary>
    [DisplayName("Chart Script Selector")]
    public class ChartScriptSelector : SeriesSelector
    {
        public const string EventOutputName = "Event";
        public const string LongEntryEventAttr = "LongEntryEvent";
        public const string LongExitEventAttr = "LongExitEvent";

        /// <summary>
        /// The formula string of the script, with its parameter values.
        /// </summary>
        [Category("Script")]
        [Description("The chart script that gives the events, with its parameter values.")]
        public string ScanFormulaString { get; set; }

        public override SeriesSelection Select(IDataProvider data)
        {
            FormulaBase formula = FormulaBase.CreateFormula(ScanFormulaString);
            if (formula == null)
                throw new InvalidOperationException($"The chart script '{ScanFormulaString}' could not be found in the script library.");

            int count = data.Count;
            SeriesSelection selection = new SeriesSelection(count);
            List<FormulaData> outputs = formula.Execute(data).Outputs.Where(o => !(o is null)).ToList();

            FormulaData entry = outputs.FirstOrDefault(o => hasAttr(o, LongEntryEventAttr));
            FormulaData exit = outputs.FirstOrDefault(o => hasAttr(o, LongExitEventAttr));
            FormulaData ev = EventOutput(outputs);

            if (!(ev is null))
            {
                for (int i = 0; i < count; i++)
                    selection.Events[i] = isTrue(ev, i);
            }
            else if (outputs.Count > 0)
            {
                for (int i = 0; i < count; i++)
                    selection.Events[i] = !double.IsNaN(valueAt(outputs[0], i));
            }

            if (!(entry is null))
            {
                selection.IsScripted = true;
                if (!(exit is null))
                {
                    selection.ExitEvents = new bool[count];
                    for (int i = 0; i < count; i++)
                        selection.ExitEvents[i] = isTrue(exit, i);
                }
            }

            foreach (FormulaData output in outputs)
            {
                if (ReferenceEquals(output, ev) || ReferenceEquals(output, exit) || string.IsNullOrEmpty(output.Name))
                    continue;
                string name = output.Name;
                foreach (string attr in new[] { "LongEntryPrice", "LongExitPrice", "RankValue" })
                {
                    if (hasAttr(output, attr))
                        name = attr;
                }
                if (selection.Values.ContainsKey(name))
                    continue;
                double[] values = new double[count];
                for (int i = 0; i < count; i++)
                    values[i] = valueAt(output, i);
                selection.Values[name] = values;
            }
            return selection;
        }

        /// <summary>
        /// The output that gives a script's events: its entry events, else its Event output; null
        /// when it has neither.
        /// </summary>
        internal static FormulaData EventOutput(List<FormulaData> outputs)
        {
            return outputs.FirstOrDefault(o => hasAttr(o, LongEntryEventAttr)) ?? outputs.FirstOrDefault(o => string.Equals(o.Name, EventOutputName, StringComparison.OrdinalIgnoreCase));
        }

        private static bool hasAttr(FormulaData data, string attr)
        {
            return string.Equals(data.Name, attr, StringComparison.OrdinalIgnoreCase) || data.HasStyle(attr) || data.Attrs.Any(a => string.Equals(a.Trim(), attr, StringComparison.OrdinalIgnoreCase));
        }

        private static double valueAt(FormulaData data, int index)
        {
            return data[index];
        }

        private static bool isTrue(FormulaData data, int index)
        {
            double v = valueAt(data, index);
            return !double.IsNaN(v) && v > 0;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(ScanFormulaString) ? DisplayName : ScanFormulaString;
        }
    }
}
