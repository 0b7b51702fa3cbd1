/*
 * Sorts each bar of one symbol's closes into one of six phases by where the close sits against two
 * MA series of those closes, built with 50 and 200. Run reads the closes and builds ML1 and ML2.
 * It then tests six strict orderings of SC, ML1 and ML2, gives each ordering a level from -3 to 3,
 * and sums them into Total. Six filled bands reuse the per-phase series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_SPX_Trend_Advisor_Diamond_Phase : FormulaBase
    {
        /// <summary>
        /// Symbol that Run reads closes for; the constructor registers it as parameter SYM with
        /// default $SPX.
        /// </summary>
        public string SYM = "";

        public HK_SPX_Trend_Advisor_Diamond_Phase()
        {
            AddParam("SYM", "$SPX", "", "", "", FormulaParamType.SecurityType);
        }

        public override string LongName
        {
            get { return "Phase"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData SC = FML(SYM, "C");
            SC.Name = "SC";
            // ML1 and ML2 are both built from SC with different second arguments, 50 and 200. Each
            // phase test below compares SC to both of them.
            FormulaData ML1 = MA(SC, 50.0);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(SC, 200.0);
            ML2.Name = "ML2";
            // The six conditions cover the six strict orderings of ML1, ML2 and SC, so at most one
            // holds on a bar, and none holds if any two of the three are equal. The level is 1 for
            // ML1 < SC < ML2 and -1 for ML2 < SC < ML1. It is ±2 when SC is above or below both
            // while ML1 lies on the other side of ML2, and ±3 when SC and ML1 are on the same
            // side.
            FormulaData RecP = IF((ML1 < ML2) & (SC < ML2) & (SC > ML1), 1.0, 0.0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2) & (SC > ML2) & (SC < ML1), -1.0, 0.0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF((ML1 < ML2) & (SC > ML2) & (SC > ML1), 2.0, 0.0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF((ML1 > ML2) & (SC < ML2) & (SC < ML1), -2.0, 0.0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF((ML1 > ML2) & (SC > ML2) & (SC > ML1), 3.0, 0.0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF((ML1 < ML2) & (SC < ML2) & (SC < ML1), -3.0, 0.0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Because the conditions exclude one another, Total is the level of the one matching
            // phase, or 0. For example, SC 110, ML1 100 and ML2 105 meet only AcumP's condition,
            // so Total is 2.
            FormulaData Total = (((((RecP + WarnP) + AcumP) + DispP) + BullP) + BearP);
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Each FILLRGN call pairs a phase series with the span from 0 to that phase's level:
            // above zero for positive levels, below zero for negative ones.
            FormulaData PlotUp1 = FILLRGN(RecP, 0.0, 1.0);
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData PlotUp2 = FILLRGN(AcumP, 0.0, 2.0);
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp3 = FILLRGN(BullP, 0.0, 3.0);
            PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#80008000");
            FormulaData PlotDn1 = FILLRGN(WarnP, -1.0, 0.0);
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData PlotDn2 = FILLRGN(DispP, -2.0, 0.0);
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn3 = FILLRGN(BearP, -3.0, 0.0);
            PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#808B008B");
            // Only Total and the six bands are returned; the per-phase series appear in the output
            // only as inputs to the bands.
            return new FormulaPackage(new FormulaData[] {
                Total,
                PlotUp1,
                PlotUp2,
                PlotUp3,
                PlotDn1,
                PlotDn2,
                PlotDn3}, "");
        }
    }
}
