/*
 * Adds RORPCT of the close over N1 and N2 bars, smooths that sum with WEIGHTEDMA over N3 bars into
 * SD, and derives Signal as an SIG-bar MA of SD. A zero line and violet zones at the 34-bar mean
 * of SD plus and minus 1.3185 standard deviations frame the plot. The four fills use the same
 * logic as the pressure oscillator, but they are centred on 0 instead of 50.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Morris_Double_Momentum_Osc : FormulaBase
    {
        public HK_Morris_Double_Momentum_Osc()
        {
            AddParam("N1", "12", "0", "100");
            AddParam("N2", "19", "0", "100");
            AddParam("N3", "10", "0", "100");
            AddParam("Sig", "2", "0", "100");
        }

        public double N1;
        public double N2;
        public double N3;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A is an unscaled sum of two RORPCT series with no fixed 0-100 range, so the guide
            // here is a single line at 0.
            FormulaData A = RORPCT(C , N1) + RORPCT(C , N2);
            A.Name = "A";

            FormulaData SD = WEIGHTEDMA(A , N3);
            SD.Name = "SD";
            SD.SetAttrs("Width2,ColorBlack");

            FormulaData Signal = MA(SD , SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData ZLine = 0;
            ZLine.Name = "ZLine";
            ZLine.SetAttrs("ColorBlack");

            // Both zone lines are built from the same 34-bar mean and deviation of SD, so they
            // always sit symmetrically about that mean.
            FormulaData UpperZone = MA(SD , 34) + 1.3185 * STD(SD , 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");

            FormulaData LowerZone = MA(SD , 34) - 1.3185 * STD(SD , 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // On bars with SD at or above 0, region fills between 0 and the lower of SD and
            // Signal. region0 fills between 0 and the higher of the two when SD is below 0, so a
            // bar with SD exactly 0 takes the first fill.
            FormulaData region = FILLRGN(SD >= 0 , MIN(new FormulaData[2] { SD , Signal }) , 0);
            region.SetAttrs("ExtendLR,Brush#33008000");

            FormulaData region0 = FILLRGN(SD < 0 , MAX(new FormulaData[2] { SD , Signal }) , 0);
            region0.SetAttrs("ExtendLR,Brush#33800000");

            FormulaData region1 = FILLRGN(SD > Signal , SD , Signal);
            region1.SetAttrs("Brush#66008000");

            FormulaData region2 = FILLRGN(SD < Signal , SD , Signal);
            region2.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] { SD, Signal, ZLine, UpperZone, LowerZone, region, region0, region1, region2 }, "");
        }

        public override String LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
