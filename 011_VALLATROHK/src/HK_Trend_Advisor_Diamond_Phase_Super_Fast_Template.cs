/*
 * Classifies each bar by where the close sits relative to a 6-bar and an 18-bar EMA, producing six
 * phase series of which at most one is nonzero on any bar. Total carries that phase code, and the
 * R series give Total one to four bars back. Signal marks the first bar of each phase, and BorB
 * flags the phases with positive codes.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Super_Fast_Template : FormulaBase
    {

        public HK_Trend_Advisor_Diamond_Phase_Super_Fast_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 =  EMA(CLOSE,6);
            ML1.Name ="ML1" ;

            FormulaData ML2 =  EMA(CLOSE,18);
            ML2.Name ="ML2" ;

            // With ML1 below ML2, a close between them gives 1, above both gives AcumP 2 and below
            // both gives BearP -3; with ML1 above ML2 the same positions give -1, 3 and -2. All
            // comparisons are strict, so a bar where the EMAs are equal, or the close equals one
            // of them, is 0 in all six series.
            FormulaData RecP =  IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1 , 1 , 0);
            RecP.Name ="RecP" ;
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP =  IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1 , -1 , 0);
            WarnP.Name ="WarnP" ;
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP =  IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1 , 2 , 0);
            AcumP.Name ="AcumP" ;
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP =  IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1 , -2 , 0);
            DispP.Name ="DispP" ;
            DispP.SetAttrs("ColorRed");

            FormulaData BullP =  IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1 , 3 , 0);
            BullP.Name ="BullP" ;
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP =  IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1 , -3 , 0);
            BearP.Name ="BearP" ;
            BearP.SetAttrs("ColorDarkRed");

            // The phases exclude each other, so the sum equals the single active code, for example
            // 3 when ML1 is above ML2 and the close is above both.
            FormulaData Total =  RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name ="Total" ;
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData R4Total =  REF(Total, 4);
            R4Total.Name ="R4Total" ;

            FormulaData R3Total =  REF(Total, 3);
            R3Total.Name ="R3Total" ;

            FormulaData R2Total =  REF(Total, 2);
            R2Total.Name ="R2Total" ;

            FormulaData R1Total =  REF(Total, 1);
            R1Total.Name ="R1Total" ;

            // Each test fires only on the first bar of a phase. Only one phase can hold on a bar,
            // so the nesting order never has to choose between two. A Total sequence of 0, 3, 3
            // gives a Signal of 0, 3, 0.
            FormulaData Signal =  IF(RecP == 1 & REF(RecP,1)!= 1 , 1 , IF(WarnP == -1 & REF(WarnP,1)!= -1 , -1 , IF(AcumP == 2 & REF(AcumP,1)!= 2 , 2 , IF(DispP == -2 & REF(DispP,1)!= -2 , -2 , IF(BullP == 3 & REF(BullP,1)!= 3 , 3 , IF(BearP == -3 & REF(BearP,1)!= -3 , -3 , 0))))));
            Signal.Name ="Signal" ;

            // Is 1 for the three phases with positive codes (1, 2 and 3) and 0 otherwise,
            // including bars where no phase holds.
            FormulaData BorB =  IF(Total > 0 , 1 , 0);
            BorB.Name ="BorB" ;

            return new FormulaPackage(new FormulaData[]{RecP, WarnP, AcumP, DispP, BullP, BearP, Total, R4Total, R3Total, R2Total, R1Total, Signal, BorB}, "");
        }

        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
