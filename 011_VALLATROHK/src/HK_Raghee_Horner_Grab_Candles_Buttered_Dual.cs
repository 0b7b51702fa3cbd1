/*
 * Draws two sets of two-pole Butterworth lines over H, CLOSE and LOW, and shades the space between
 * each set's high and low line. The first set uses period L1 and the second, drawn thicker, uses
 * period L2. Here L1 and L2 are filter periods registered with 8 and 34, not price series. All six
 * lines and both fills are returned together.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Raghee_Horner_Grab_Candles_Buttered_Dual : FormulaBase
    {
        public double L1;
        public double L2;
        public HK_Raghee_Horner_Grab_Candles_Buttered_Dual()
        {
            this.AddParam("L1", "8", "0", "100", "", FormulaParamType.Double);
            this.AddParam("L2", "34", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //(1) set DataProsivder
            this.DataProvider = DP;
            //(2) compute
            FormulaData HB1 = this.BUTTERWORTHFILTER_2POLE(this.H, this.L1); HB1.Name = "HB"; HB1.SetAttrs("width2,ColorGreen");
            FormulaData CB1 = this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.L1); CB1.Name = "CB"; CB1.SetAttrs("width2,ColorBlue");
            FormulaData LB1 = this.BUTTERWORTHFILTER_2POLE(this.LOW, this.L1); LB1.Name = "LB"; LB1.SetAttrs("width2,ColorRed");
            // Same three inputs as above with period L2 and width 3, so the slower set stands out
            // from the faster one.
            FormulaData HB2 = this.BUTTERWORTHFILTER_2POLE(this.H, this.L2); HB2.Name = "HBb"; HB2.SetAttrs("width3,ColorGreen");
            FormulaData CB2 = this.BUTTERWORTHFILTER_2POLE(this.CLOSE, this.L2); CB2.Name = "CBb"; CB2.SetAttrs("width3,ColorBlue");
            FormulaData LB2 = this.BUTTERWORTHFILTER_2POLE(this.LOW, this.L2); LB2.Name = "LBb"; LB2.SetAttrs("width3,ColorRed");

            // The condition is the constant 1, which holds on every bar, so each band is shaded
            // across the whole chart whatever price does. BULLISH1 shades the L1 pair and BEARISH1
            // the L2 pair.
            FormulaData BULLISH1 = this.FILLRGN(1, HB1, LB1);BULLISH1.SetAttrs("Brush#20008000");
            FormulaData BEARISH1 = this.FILLRGN(1, HB2, LB2);BEARISH1.SetAttrs("Brush#20800000");
            base.SETTEXTVISIBLE(HB1, false);
            base.SETTEXTVISIBLE(HB2, false);
            base.SETTEXTVISIBLE(CB1, false);
            base.SETTEXTVISIBLE(CB2, false);
            base.SETTEXTVISIBLE(LB1, false);
            base.SETTEXTVISIBLE(LB2, false);



            //(3) return
            return new FormulaPackage(new FormulaData[]{
                HB1, CB1, LB1, HB2, CB2, LB2, BULLISH1, BEARISH1
            }, "");
        }

        public override string LongName
        {
            get
            {
                return "Price";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
