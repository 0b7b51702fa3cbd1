/*
 * Plots the six-phase classification using MA lengths 10 and 40 over CLOSE. It returns the Total
 * line plus six FILLRGN series, one per phase, each built from one flag together with the pair 0
 * and that phase's value.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Weekly_Chart : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_Weekly_Chart()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // These lengths differ from the 50 and 200 used by the other phase formulas, and every
            // flag below depends on ML1 and ML2, so changing them moves all phase boundaries.
            FormulaData ML1 = MA(CLOSE, 10); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 40); ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0 ); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0 ); WarnP.Name= "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1<ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0) ; AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 &CLOSE<ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF( ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF( ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // Only one flag is nonzero per bar, so Total is that phase value in -3..3, or 0 on a
            // tie among CLOSE, ML1 and ML2.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Positive phases pass 0 and then the phase value, and negative ones pass the phase
            // value and then 0. The pair is therefore always ordered lower then higher, e.g. -3
            // then 0 for BearP.
            FormulaData PlotUp1 = FILLRGN(RecP, 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F" );
            FormulaData PlotUp2 = FILLRGN(AcumP, 0, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp3 = FILLRGN(BullP, 0, 3); PlotUp3.Name = "PlotUp3"; PlotUp3.SetAttrs("ExtendLR,Brush#80008000");
            FormulaData PlotDn1 = FILLRGN(WarnP, -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500"); // FFA500
            FormulaData PlotDn2 = FILLRGN(DispP, -2, 0); PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn3 = FILLRGN(BearP, -3, 0); PlotDn3.Name = "PlotDn3"; PlotDn3.SetAttrs("ExtendLR,Brush#808B008B");
            


            return new FormulaPackage( new FormulaData[] { Total, PlotUp1, PlotUp2, PlotUp3, PlotDn1, PlotDn2, PlotDn3 }, "");

        }


        public override string LongName
        {
            get { return "Phase"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
