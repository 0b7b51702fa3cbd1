using Xunit;

// The program keeps its folders (PathResolver) and licence in static state, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalveVel.Tests
{
    static class SymbolListPanel
    {
        // The Excel Templates page is one for the run: a key another test selected last would be no change there, and
        // its panel would keep that test's list (of that test's folder). The selection is cleared first.
        internal static void Select(JalveVel.Controls.ActiveSymbols panel, string compositeKey)
        {
            ((JalveVel.Controls.SymbolListTreeLookupEditor)panel.Controls.Find("symbolListTreeLookupEditor1", true)[0]).EditValue = null;
            panel.SetSymbolListByCompositeKey(compositeKey);
        }
    }
}
