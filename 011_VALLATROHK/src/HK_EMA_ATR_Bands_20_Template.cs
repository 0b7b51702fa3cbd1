/*
 * Builds a 20-bar volatility channel around the 20-bar EMA of the close and splits it into
 * eighths. The channel runs from the EMA minus two 20-bar ATRs up to the EMA plus two ATRs. For
 * each of the nine levels Run produces three series: the level, the close divided by that level,
 * and a signal that is 1, -1 or 0 when that ratio crosses 1. Every inner level is derived from
 * ATRH and ATRL, so changing the EMA or ATR period moves all nine levels together.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_EMA_ATR_Bands_20_Template : FormulaBase
    {

        public HK_EMA_ATR_Bands_20_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ATRH =  EMA(C,20) + 2 * ATR(20);
            ATRH.Name ="ATRH" ;
            ATRH.SetAttrs("Width2,ColorBlue");

            // A ratio above 1 means the close is above the line, so the ratio crossing 1 is the
            // close crossing the level; a close of 111 over 110 gives about 1.009.
            FormulaData PATRH =  CLOSE / ATRH;
            PATRH.Name ="PATRH" ;

            // Gives 1 on the bar where the ratio crosses above 1 and -1 where it crosses below,
            // and 0 on every other bar, including bars that stay on one side; each level below
            // repeats this pattern.
            FormulaData PATRHS =  IF(CROSSABOVE(PATRH, 1) , 1 , IF(CROSSBELOW(PATRH, 1) , -1 , 0));
            PATRHS.Name ="PATRHS" ;

            FormulaData ATRL =  EMA(C,20) - 2 * ATR(20);
            ATRL.Name ="ATRL" ;
            ATRL.SetAttrs("Width2,ColorBlue");

            FormulaData PATRL =  CLOSE / ATRL;
            PATRL.Name ="PATRL" ;

            FormulaData PATRLS =  IF(CROSSABOVE(PATRL, 1) , 1 , IF(CROSSBELOW(PATRL, 1) , -1 , 0));
            PATRLS.Name ="PATRLS" ;

            // Interpolates between the edges: with edges of 90 and 110 this gives 20 * 0.875 + 90
            // = 107.5, and the later fractions give 105, 102.5, 100, 97.5, 95 and 92.5.
            FormulaData C87 =  (ATRH - ATRL) * 0.875 + ATRL;
            C87.Name ="C87" ;
            C87.SetAttrs("ColorYellow");

            FormulaData PC87 =  CLOSE / C87;
            PC87.Name ="PC87" ;

            FormulaData PC87S =  IF(CROSSABOVE(PC87, 1) , 1 , IF(CROSSBELOW(PC87, 1) , -1 , 0));
            PC87S.Name ="PC87S" ;

            FormulaData C75 =  (ATRH - ATRL) * 0.75 + ATRL;
            C75.Name ="C75" ;
            C75.SetAttrs("ColorRed");

            FormulaData PC75 =  CLOSE / C75;
            PC75.Name ="PC75" ;

            FormulaData PC75S =  IF(CROSSABOVE(PC75, 1) , 1 , IF(CROSSBELOW(PC75, 1) , -1 , 0));
            PC75S.Name ="PC75S" ;

            FormulaData C62 =  (ATRH - ATRL) * 0.625 + ATRL;
            C62.Name ="C62" ;
            C62.SetAttrs("ColorGreen");

            FormulaData PC62 =  CLOSE / C62;
            PC62.Name ="PC62" ;

            FormulaData PC62S =  IF(CROSSABOVE(PC62, 1) , 1 , IF(CROSSBELOW(PC62, 1) , -1 , 0));
            PC62S.Name ="PC62S" ;

            // The edges sit symmetrically around the EMA, so this halfway level equals EMA(C,20)
            // itself, 100 in the example.
            FormulaData C5 =  (ATRH - ATRL) * 0.5 + ATRL;
            C5.Name ="C5" ;
            C5.SetAttrs("Crossdot,ColorBlue");

            FormulaData PC5 =  CLOSE / C5;
            PC5.Name ="PC5" ;

            FormulaData PC5S =  IF(CROSSABOVE(PC5, 1) , 1 , IF(CROSSBELOW(PC5, 1) , -1 , 0));
            PC5S.Name ="PC5S" ;

            FormulaData C37 =  (ATRH - ATRL) * 0.375 + ATRL;
            C37.Name ="C37" ;
            C37.SetAttrs("ColorGreen");

            FormulaData PC37 =  CLOSE / C37;
            PC37.Name ="PC37" ;

            FormulaData PC37S =  IF(CROSSABOVE(PC37, 1) , 1 , IF(CROSSBELOW(PC37, 1) , -1 , 0));
            PC37S.Name ="PC37S" ;

            FormulaData C25 =  (ATRH - ATRL) * 0.25 + ATRL;
            C25.Name ="C25" ;
            C25.SetAttrs("ColorRed");

            FormulaData PC25 =  CLOSE / C25;
            PC25.Name ="PC25" ;

            FormulaData PC25S =  IF(CROSSABOVE(PC25, 1) , 1 , IF(CROSSBELOW(PC25, 1) , -1 , 0));
            PC25S.Name ="PC25S" ;

            FormulaData C12 =  (ATRH - ATRL) * 0.125 + ATRL;
            C12.Name ="C12" ;
            C12.SetAttrs("ColorYellow");

            FormulaData PC12 =  CLOSE / C12;
            PC12.Name ="PC12" ;

            FormulaData PC12S =  IF(CROSSABOVE(PC12, 1) , 1 , IF(CROSSBELOW(PC12, 1) , -1 , 0));
            PC12S.Name ="PC12S" ;

            // The array order is the output order: level, ratio and signal for each level, from
            // the upper edge down to the lower edge and then the inner levels from top to bottom,
            // so anything that reads the outputs by position depends on it.
            return new FormulaPackage(new FormulaData[]{ATRH, PATRH, PATRHS, ATRL, PATRL, PATRLS, C87, PC87, PC87S, C75, PC75, PC75S, C62, PC62, PC62S, C5, PC5, PC5S, C37, PC37, PC37S, C25, PC25, PC25S, C12, PC12, PC12S}, "");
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
