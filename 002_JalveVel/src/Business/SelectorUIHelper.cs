/*
 * Fills an event designer's series and event selector panes from a chart script and a serialized
 * rank selector. SetupEntryExitFromScript reads the script text to decide whether the entry or the
 * exit designer receives the selectors. SetupSelectorUI first resets both panes to empty
 * placeholders, then replaces each pane whose source resolves.
 */
using JalveVel.Controls;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Reports;
using JalveVel.UI;
using System.Linq;

namespace JalveVel.Business
{
    internal static class SelectorUIHelper
    {
        public static void SetupEntryExitFromScript(EntriesAndExitsUserControl entriesAndExits, string scriptSource, string scriptFullName, string rankSelectorString)
        {
            (bool entryFound, bool exitFound) = ScriptTextParser.DetectEventTypes(scriptSource);

            if (entryFound)
            {
                // The script's full name is passed as the scan formula name that SetupSelectorUI
                // looks up in the chart script library.
                SetupSelectorUI(entriesAndExits.EventDesignerEntry, scriptFullName, rankSelectorString);

                // When the script has both entry and exit events, the entry designer keeps its
                // selectors but has its signals cleared, and the exit designer's series selector
                // is removed.
                if (exitFound)
                {
                    //Clear the signals because we do not know where to connect the selector
                    entriesAndExits.EventDesignerEntry.ClearSignals();

                    entriesAndExits.EventDesignerExit.SeriesSelectorDesigner.RemoveSelector();
                }
            }
            else if (exitFound)
            {
                SetupSelectorUI(entriesAndExits.EventDesignerExit, scriptFullName, rankSelectorString);
            }
        }

        /// <summary>
        /// An empty or whitespace string, a formula name that is not found, or a rank string that
        /// fails to deserialize or match a known selector type each leave the matching pane as the
        /// empty placeholder set here.
        /// </summary>
        public static void SetupSelectorUI(EventDesigner eventDesigner, string scanFormulaString, string rankSelectorString)
        {
            //Reset the screens
            EmptySelectorControl designer = new EmptySelectorControl
            {
                Purpose = DesignerPurpose.SeriesSelectorDesigner,
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            eventDesigner.SeriesSelectorDesigner.PrototypeDesigner = designer;

            EmptySelectorControl designer2 = new EmptySelectorControl
            {
                Purpose = DesignerPurpose.EventSelectorDesigner,
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            eventDesigner.EventSelectorDesigner.PrototypeDesigner = designer2;

            if (!string.IsNullOrWhiteSpace(scanFormulaString))
            {
                FormulaBase formula = ChartScriptLibrary.GetFormulaByName(scanFormulaString);
                if (formula != null)
                {
                    ChartScriptSelectorDesigner designer1 = new ChartScriptSelectorDesigner();
                    designer1.Dock = System.Windows.Forms.DockStyle.Fill;
                    designer1.SetChartScript(formula);

                    ((Edge.Selectors.ChartScriptSelector)designer1.SelectedObject).ScanFormulaString = scanFormulaString;

                    // The chart script designer replaces the placeholder only after its script and
                    // scan formula name are set.
                    eventDesigner.SeriesSelectorDesigner.PrototypeDesigner = designer1;
                }
            }

            if (!string.IsNullOrWhiteSpace(rankSelectorString))
            {
                Edge.EventSelector rankSelector = RankSelectorSerializer.Deserialize(rankSelectorString);
                if (rankSelector != null)
                {
                    // The library entry is matched by the full type name of the deserialized
                    // selector, and the built designer is then bound to that same instance.
                    DesignerCodeLibraryItem item = DesignerCodeLibrary.GetExecutingAssemblySelectors().FirstOrDefault(item => item.CreateType.FullName == rankSelector.GetType().FullName);
                    if (item != null)
                    {
                        PrototypeDesigner prototypeDesigner = PrototypeDesignerBuilder.BuildPrototypeDesigner(item);
                        if (prototypeDesigner != null)
                        {
                            prototypeDesigner.SelectedObject = rankSelector;
                            eventDesigner.EventSelectorDesigner.PrototypeDesigner = prototypeDesigner;
                        }
                    }
                }

            }
        }
    }
}
