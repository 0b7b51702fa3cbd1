/*
 * Rebuilds the three banded states of the Binary indicator from six BUTTERWORTHFILTER_2POLE series
 * of the open-close midpoint, then derives switch events from them. Each Bin series is also
 * shifted back one and two bars with REF. Each Signal series marks only the bar where its Bin
 * newly reaches its top or bottom state, and Total adds the three Signals before MA smooths it
 * over three bars. The fourteen series from Bin1 onward are returned, with none of the EM, Mx or
 * Mn inputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_MA_Buttered_Tradewave_Binary_Template : FormulaBase
    {
        public HK_6_MA_Buttered_Tradewave_Binary_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData EM1 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 5);
            EM1.Name = ("EM1");
            EM1.SetAttrs("width2,ColorGreen");
            FormulaData EM2 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
            EM2.Name = ("EM2");
            EM2.SetAttrs("Width2,ColorRed");
            FormulaData EM3 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
            EM3.Name = ("EM3");
            EM3.SetAttrs("Width2,ColorDarkGreen");
            FormulaData EM4 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 9);
            EM4.Name = ("EM4");
            EM4.SetAttrs("Width2,ColorDarkRed");
            FormulaData EM5 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 34);
            EM5.Name = ("EM5");
            EM5.SetAttrs("Width2,ColorBlue");
            FormulaData EM6 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 50);
            EM6.Name = ("EM6");
            EM6.SetAttrs("Width3,ColorBlack");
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
            // A close at or above the pair maximum gives 1, strictly below the minimum gives -1,
            // else 0; Bin2 and Bin3 use the same test scaled to ±2 and ±3.
            FormulaData Bin1 = FormulaBase.IF(this.CLOSE >= Mx1, 1, FormulaBase.IF(this.CLOSE < Mn1, -1, 0));
            Bin1.Name = ("Bin1");
            Bin1.SetAttrs("Width2,ColorGreen");
            FormulaData Bin2 = FormulaBase.IF(this.CLOSE >= Mx2, 2, FormulaBase.IF(this.CLOSE < Mn2, -2, 0));
            Bin2.Name = ("Bin2");
            Bin2.SetAttrs("Width2,ColorRed");
            FormulaData Bin3 = FormulaBase.IF(this.CLOSE >= Mx3, 3, FormulaBase.IF(this.CLOSE < Mn3, -3, 0));
            Bin3.Name = ("Bin3");
            Bin3.SetAttrs("Width2,ColorBlue");
            // REF with 1 and 2 gives each Bin as it stood one and two bars earlier; these six
            // shifted series are returned, while the Signal lines call REF again themselves.
            FormulaData R1Bin1 = FormulaBase.REF(Bin1, 1);
            R1Bin1.Name = ("R1Bin1");
            FormulaData R1Bin2 = FormulaBase.REF(Bin2, 1);
            R1Bin2.Name = ("R1Bin2");
            FormulaData R1Bin3 = FormulaBase.REF(Bin3, 1);
            R1Bin3.Name = ("R1Bin3");
            FormulaData R2Bin1 = FormulaBase.REF(Bin1, 2);
            R2Bin1.Name = ("R2Bin1");
            FormulaData R2Bin2 = FormulaBase.REF(Bin2, 2);
            R2Bin2.Name = ("R2Bin2");
            FormulaData R2Bin3 = FormulaBase.REF(Bin3, 2);
            R2Bin3.Name = ("R2Bin3");
            // Gives 1 only on a bar where Bin1 is 1 and was below 1 one bar earlier, and -1 where
            // it turns -1 from above; a state held on later bars gives 0. Example: Bin1 of 0, 1,
            // 1, -1, -1 gives Signal1 of 0, 1, 0, -1, 0. A jump straight from -1 to 1 also gives
            // 1.
            FormulaData Signal1 = FormulaBase.IF((Bin1 == 1) & (FormulaBase.REF(Bin1, 1) < 1), 1, FormulaBase.IF((Bin1 == -1) & (FormulaBase.REF(Bin1, 1) > -1), -1, 0));
            Signal1.Name = ("Signal1");
            FormulaData Signal2 = FormulaBase.IF((Bin2 == 2) & (FormulaBase.REF(Bin2, 1) < 2), 2, FormulaBase.IF((Bin2 == -2) & (FormulaBase.REF(Bin2, 1) > -2), -2, 0));
            Signal2.Name = ("Signal2");
            FormulaData Signal3 = FormulaBase.IF((Bin3 == 3) & (FormulaBase.REF(Bin3, 1) < 3), 3, FormulaBase.IF((Bin3 == -3) & (FormulaBase.REF(Bin3, 1) > -3), -3, 0));
            Signal3.Name = ("Signal3");
            // Total ranges from -6 to 6; 6 needs all three pairs to switch up on the same bar,
            // while Signal1 of 1 with Signal3 of -3 gives -2.
            FormulaData Total = Signal1 + Signal2 + Signal3;
            Total.Name = ("Total");
            // With a window of 3 bars, a single nonzero Total still affects TotalA on the next two
            // bars.
            FormulaData TotalA =FormulaBase.MA(Total, 3);
            TotalA.Name = ("TotalA");
            return new FormulaPackage(new FormulaData[]
          {
            Bin1,
            Bin2,
            Bin3,
            R1Bin1,
            R1Bin2,
            R1Bin3,
            R2Bin1,
            R2Bin2,
            R2Bin3,
            Signal1,
            Signal2,
            Signal3,
            Total,
            TotalA
          }, "");
        }

        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
