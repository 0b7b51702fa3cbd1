/*
 * Measures how far the Heikin-Ashi high reaches above four moving averages of the Heikin-Ashi body
 * midpoint and plots the sum of those percentage gaps as HighJump. Run builds the same four
 * averages as the plain moving-average formula and turns each into a percent distance from HH. It
 * adds the four gaps, shades the line against zero and tracks its highest value over N4 bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_HA_Dots_HighJump: FormulaBase
    {
        public double N1, N2, N3, N4;

        public HK_HA_Dots_HighJump()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.FpInt);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.FpInt);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.FpInt);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.FpInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData HA = STOCKHEIKINASHI;
            HA.Name = "HC";
            FormulaData HO = HA["O"];
            HO.Name = "HO";
            FormulaData HH = HA["H"];
            HH.Name = "HH";
            FormulaData HL = HA["L"];
            HL.Name = "HL";
            FormulaData Price = (HO + HA) / 2;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            SMA1.SetAttrs("Width2,ColorGreen");
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            SMA2.SetAttrs("Width2,ColorRed");
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            SMA3.SetAttrs("Width2,ColorBlue");
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            SMA4.SetAttrs("Width2,ColorBlack");
            // Each PCT is the percent distance of HH from one average. For example, an HH of 102
            // over an SMA1 of 100 gives 2, and an HH below the average gives a negative value.
            FormulaData PCT1 = 100 * (HH - SMA1) / SMA1;
            PCT1.Name = "PCT1";
            FormulaData PCT2 = 100 * (HH - SMA2) / SMA2;
            PCT2.Name = "PCT2";
            FormulaData PCT3 = 100 * (HH - SMA3) / SMA3;
            PCT3.Name = "PCT3";
            FormulaData PCT4 = 100 * (HH - SMA4) / SMA4;
            PCT4.Name = "PCT4";
            // The four gaps are added with equal weight, so PCTs of 2, 1, 0 and -1 give a HighJump
            // of 2.
            FormulaData HighJump = PCT1 + PCT2 + PCT3 + PCT4;
            HighJump.Name = "HighJump";
            HighJump.SetAttrs("Width2,ColorBlue");
            // UP shades between HighJump and zero on bars above zero, and DN does the same on bars
            // below zero; a bar exactly at zero gets neither.
            FormulaData UP = FILLRGN(HighJump > 0, HighJump, 0);
            UP.Name = "Up";
            UP.SetAttrs("ExtendLR,Brush#6087CEFA");
            FormulaData DN = FILLRGN(HighJump < 0, HighJump, 0);
            DN.Name = "DN";
            DN.SetAttrs("ExtendLR,Brush#3087CEFA");
            // HHVal takes the highest HighJump over N4 bars, the same period as the slowest
            // average.
            FormulaData HHVal = HHV(HighJump, N4);
            HHVal.Name = "HHVal";
            HHVal.SetAttrs("Width2,Black");
            // Only the oscillator, its two fills and HHVal are returned; the averages and
            // percentages stay inside Run.
            return new FormulaPackage(new FormulaData[] { HighJump, UP, DN, HHVal }, "");
        }

        public override string LongName => "MA's";

        public override string Description => "";
    }
}
