/*
 * Scores each bar 1 for a range-expansion breakout, -1 for a breakdown, or 0 for neither, and
 * plots the score with shaded bands. A bar scores 1 when its high tops the highest high of the 40
 * bars before it and its range is wider than any of the prior 9 bars. It scores -1 under the same
 * range test when its low undercuts the prior 40-bar lowest low.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns : FormulaBase
    {
        public HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(...,1) shifts the 40-bar window back one bar, so the current high is compared
            // only with earlier bars and not with itself.
            FormulaData Con1H = H > REF(HHV(H, 40), 1);
            Con1H.Name = "Con1H";
            FormulaData Con1L = L < REF(LLV(L, 40), 1);
            Con1L.Name = "Con1L";
            // The bar's range must exceed the widest range of the 9 previous bars.
            FormulaData Con1RE = H - L > REF(HHV(H - L, 9), 1);
            Con1RE.Name = "Con1RE";
            // The breakout test comes first, so a bar that sets both a new high and a new low on
            // an expanded range scores 1.
            FormulaData sys = IF(Con1H & Con1RE, 1,
                 IF(Con1L & Con1RE, -1,
                 0));
            sys.Name = "Sys";
            sys.SetAttrs("Width2,ColorBlack");
            // Shades the band from 0 to 1 on bars with a positive score.
            FormulaData PlotUp2 = FILLRGN((sys > 0), 0, 1);
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#40006400");
            // Shades the band from -1 to 0 on bars with a negative score.
            FormulaData PlotDn2 = FILLRGN((sys < 0), -1, 0);
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#408B008B");
            return new FormulaPackage(new[] { sys, PlotUp2, PlotDn2 }, "");
        }

        public override string LongName => "Binary";

        public override string Description => "";
    }
}
