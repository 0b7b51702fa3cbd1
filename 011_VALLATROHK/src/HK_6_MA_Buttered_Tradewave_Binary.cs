/*
 * Turns the average of each bar's open and close into six smoothed series with
 * BUTTERWORTHFILTER_2POLE, pairs them by length (5 with 12, 8 with 9, 34 with 50) and places the
 * close against each pair's upper and lower line. Each pair yields a three-state series scaled by
 * its pair number. Only those three series are returned, with their value text hidden.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_MA_Buttered_Tradewave_Binary : FormulaBase
    {
        public HK_6_MA_Buttered_Tradewave_Binary()
        {
        }

    
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // (OPEN + CLOSE) / 2 is recomputed for every filter call; all six EM series share this
            // input and differ only in length.
            FormulaData EM1 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 5);
            EM1.Name = ("EM1");
            EM1.SetAttrs("width2,ColorGreen");
            FormulaData EM2 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
            EM2.Name = ("EM2");
            EM2.SetAttrs("Width2,ColorRed");
            FormulaData EM3 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
            EM3.Name = ("EM3");
            EM3.SetAttrs("Width2,ColorDarkGreen");
            FormulaData EM4 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 9);
            EM4.Name = ("EM4");
            EM4.SetAttrs("Width2,ColorDarkRed");
            FormulaData EM5 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 34);
            EM5.Name = ("EM5");
            EM5.SetAttrs("Width2,ColorBlue");
            FormulaData EM6 =  BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 50);
            EM6.Name = ("EM6");
            EM6.SetAttrs("Width3,ColorBlack");
            // MAX and MIN take the per-bar upper and lower line of each pair, so the order of the
            // two arguments does not matter.
            FormulaData Mx1 = FormulaBase.MAX(EM1, EM2);
            Mx1.Name = ("Mx1");
            FormulaData Mn1 = FormulaBase.MIN(EM1, EM2);
            Mn1.Name = ("Mn1");
            FormulaData Mx2 = FormulaBase.MAX(EM3, EM4);
            Mx2.Name = ("Mx2");
            FormulaData Mn2 = FormulaBase.MIN(EM3, EM4);
            Mn2.Name = ("Mn2");
            FormulaData Mx3 = FormulaBase.MAX(EM5, EM6);
            Mx3.Name = ("Mx3");
            FormulaData Mn3 = FormulaBase.MIN(EM5, EM6);
            Mn3.Name = ("Mn3");
            // A close at or above the pair's upper line gives 1, strictly below the lower line
            // gives -1, and anything in between gives 0. Example: EM1 101 and EM2 99 give Mx1 101
            // and Mn1 99; a close of 102 or 101 yields 1, 98 yields -1, and 100 or 99 yields 0.
            FormulaData Bin1 = FormulaBase.IF(this.CLOSE >= Mx1, 1, FormulaBase.IF(this.CLOSE < Mn1, -1, 0));
            Bin1.Name = ("Bin1");
            Bin1.SetAttrs("Width2,ColorGreen");
            // Same test scaled by 2 here and by 3 for Bin3, so Bin2 only takes -2, 0 or 2 and Bin3
            // only -3, 0 or 3.
            FormulaData Bin2 = FormulaBase.IF(this.CLOSE >= Mx2, 2, FormulaBase.IF(this.CLOSE < Mn2, -2, 0));
            Bin2.Name = ("Bin2");
            Bin2.SetAttrs("Width2,ColorRed");
            FormulaData Bin3 = FormulaBase.IF(this.CLOSE >= Mx3, 3, FormulaBase.IF(this.CLOSE < Mn3, -3, 0));
            Bin3.Name = ("Bin3");
            Bin3.SetAttrs("Width2,ColorBlue");
            // Text is hidden for each returned series; the EM, Mx and Mn series serve only as
            // inputs and are not in the package.
            this.SETTEXTVISIBLE(Bin1, false);
            this.SETTEXTVISIBLE(Bin2, false);
            this.SETTEXTVISIBLE(Bin3, false);
            return new FormulaPackage(new FormulaData[]
          {
            Bin1,
            Bin2,
            Bin3
          }, "");
        }
        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }
    }
}
