using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Reports.Stop
{
    /// <summary>
    /// Runs the Stop Script and Target Script of a simulation. A stop script is any chart script
    /// with an output of one of the simulator's line names; the simulator finds the line by that
    /// name, whatever the script's side:
    /// SIM_STOPDISTANCE and SIM_TARGETDISTANCE are distances from the fill, taken from the last
    /// bar known when the order was placed and fixed for the trade; SIM_TRAILDISTANCE is a
    /// distance under the highest high since entry (above the lowest low for a short), from the
    /// previous bar, that only tightens; SIM_STOPLEVEL and SIM_TARGETLEVEL are price levels, the
    /// previous bar's value in force on each bar.
    /// </summary>
    public static class StopScriptRunner
    {
        public const string StopDistance = "SIM_STOPDISTANCE";
        public const string TargetDistance = "SIM_TARGETDISTANCE";
        public const string TrailDistance = "SIM_TRAILDISTANCE";
        public const string StopLevel = "SIM_STOPLEVEL";
        public const string TargetLevel = "SIM_TARGETLEVEL";

        private static readonly object sync = new object();
        // Script type -> the line names its code declares; filled as the library is scanned.
        private static readonly Dictionary<Type, HashSet<string>> declaredLines = new Dictionary<Type, HashSet<string>>();

        /// <summary>The line names a script can serve the side with.</summary>
        public static string[] LineNamesFor(StopSide side)
        {
            return side == StopSide.Stop
                ? new[] { StopDistance, TrailDistance, StopLevel }
                : new[] { TargetDistance, TargetLevel };
        }

        /// <summary>
        /// The scripts of the library that declare a line for the side, by group and name
        /// ("Stop.ATR"). The lines are read from the string constants of each script's code, once
        /// per script.
        /// </summary>
        public static List<string> ScriptsDeclaringLinesFor(StopSide side)
        {
            string[] names = LineNamesFor(side);
            var result = new List<string>();
            foreach (var item in ChartScriptLibrary.GetAllScripts(null))
            {
                Type type = item.CreateType;
                if (type == null)
                    continue;
                if (linesDeclaredBy(type).Overlaps(names))
                {
                    string group = type.Namespace == null ? null : type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1);
                    string name = string.IsNullOrEmpty(group) ? type.Name : group + "." + type.Name;
                    if (!result.Contains(name, StringComparer.OrdinalIgnoreCase))
                        result.Add(name);
                }
            }
            return result;
        }

        /// <summary>
        /// What stops the script from serving the side: no script named, no such script in the
        /// library, or no line of the side among its outputs. Empty when it can be used.
        /// </summary>
        public static List<string> ValidateScript(string script, StopSide side)
        {
            var errors = new List<string>();
            string sideName = side == StopSide.Stop ? "Stop" : "Target";
            if (string.IsNullOrWhiteSpace(script))
            {
                errors.Add($"No {sideName} Script is chosen.");
                return errors;
            }
            FormulaBase formula = ChartScriptLibrary.GetFormulaByName(script);
            if (formula == null)
            {
                errors.Add($"The {sideName} Script '{script}' could not be found in the chart script library.");
                return errors;
            }
            if (!linesDeclaredBy(formula.GetType()).Overlaps(LineNamesFor(side)))
            {
                errors.Add($"The {sideName} Script '{script}' has no output named " + string.Join(", ", LineNamesFor(side)) + ".");
            }
            return errors;
        }

        /// <summary>
        /// Runs the script on a symbol's data and returns its simulator lines by name (only the
        /// lines of the side), each a value a bar. Null when the script can't be found.
        /// </summary>
        public static Dictionary<string, double[]> Run(string script, IDataProvider data, StopSide side)
        {
            FormulaBase formula = ChartScriptLibrary.GetFormulaByName(script);
            if (formula == null)
                return null;
            var lines = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
            string[] names = LineNamesFor(side);
            FormulaPackage package = formula.Execute(data);
            foreach (FormulaData output in package.Outputs)
            {
                if (output is null || output.Name == null || lines.ContainsKey(output.Name))
                    continue;
                if (!names.Contains(output.Name, StringComparer.OrdinalIgnoreCase))
                    continue;
                double[] values = new double[data.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = output[i];
                lines[output.Name] = values;
            }
            return lines;
        }

        // The string constants of the script's code (its Run method and constructor) that are
        // simulator line names.
        private static HashSet<string> linesDeclaredBy(Type type)
        {
            lock (sync)
            {
                if (declaredLines.TryGetValue(type, out HashSet<string> known))
                    return known;
            }
            var found = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            string[] all = { StopDistance, TargetDistance, TrailDistance, StopLevel, TargetLevel };
            foreach (MethodBase method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Cast<MethodBase>()
                .Concat(type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                foreach (string s in stringConstants(method))
                {
                    if (all.Contains(s))
                        found.Add(s);
                }
            }
            lock (sync)
                declaredLines[type] = found;
            return found;
        }

        // The operands of the ldstr instructions of the method body.
        private static IEnumerable<string> stringConstants(MethodBase method)
        {
            byte[] il;
            try
            {
                il = method.GetMethodBody()?.GetILAsByteArray();
            }
            catch (Exception)
            {
                yield break;
            }
            if (il == null)
                yield break;
            // Walked an instruction at a time, so only real ldstr operands are read as tokens:
            // a byte pattern met inside another operand is no user string.
            for (int i = 0; i < il.Length;)
            {
                short code = il[i] == 0xFE && i + 1 < il.Length ? unchecked((short)(0xFE00 | il[i + 1])) : il[i];
                if (!opCodes.TryGetValue(code, out OpCode op))
                    yield break;
                i += op.Size;
                if (op.Value == OpCodes.Ldstr.Value && i + 4 <= il.Length)
                {
                    string value = null;
                    try
                    {
                        value = method.Module.ResolveString(BitConverter.ToInt32(il, i));
                    }
                    catch (Exception)
                    {
                    }
                    if (value != null)
                        yield return value;
                }
                i += operandSize(op.OperandType, il, i);
            }
        }

        private static readonly Dictionary<short, OpCode> opCodes = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null)).GroupBy(o => o.Value).ToDictionary(g => g.Key, g => g.First());

        private static int operandSize(OperandType type, byte[] il, int at)
        {
            switch (type)
            {
                case OperandType.InlineNone: return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar: return 1;
                case OperandType.InlineVar: return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR: return 8;
                case OperandType.InlineSwitch: return at + 4 <= il.Length ? 4 + 4 * BitConverter.ToInt32(il, at) : 4;
                default: return 4;
            }
        }
    }
}
