/*
 * Computes %B against a Butterworth-smoothed band instead of a simple moving average. The midline
 * is a 2-pole Butterworth filter of the open/close midpoint passed through REF with LB. The bands
 * lie P times STDP of CLOSE on either side, with both periods set to BL + 19 * INC bars. From B
 * onward, Run follows the same steps, thresholds and return order as the plain %B ribbon class.
 * Both therefore draw the same fills, five zones and guide lines at 1, 0.7, 0.5, 0.3 and 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Madrid_Moving_Avg_Buttered_BB_Pct_B : FormulaBase
    {
        /// <summary>
        /// Run reads BL and INC to build the period, LB as the REF offset, P as the band
        /// multiplier, and LN1 and LN2 as the lengths of the two averages of B.
        /// </summary>
        public double BL;
        public double INC;
        public double LB;
        public double P;
        public double LN1;
        public double LN2;

        public HK_Madrid_Moving_Avg_Buttered_BB_Pct_B()
        {
            this.AddParam("BL", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("Inc", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LB", "0", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("P", "2", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LN1", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LN2", "5", "3", "100", "", FormulaParamType.FPT_Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // The default BL and INC of 3 give a period of 3 + 19 * 3 = 60 bars, and LB defaults
            // to an offset of 0.
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 19.0 * INC), LB); B20.Name = "B20";
            FormulaData HH = B20 + P * STDP(CLOSE, BL + 19.0 * INC); HH.Name = "HH"; HH.SetAttrs("width2,colorBlack");
            FormulaData LL = B20 - P * STDP(CLOSE, BL + 19.0 * INC); LL.Name = "LL"; LL.SetAttrs("width2,colorBlack");
            // B takes CLOSE against LL and HH: CLOSE 104 with LL 96 and HH 112 gives 8 / 16 = 0.5.
            FormulaData B = (CLOSE - LL) / (HH - LL); B.Name = "B"; B.SetAttrs("Width3,ColorBlack");
            FormulaData M1 = MA(B, LN1); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(M1, false); SETTEXTVISIBLE(M2, false);
            // Clamping B to at most 100 and at least 0 keeps R2's fill from dipping under 0, the
            // area R4 shades instead.
            FormulaData MinB = MIN(new FormulaData[] {100.0, B}); MinB.Name = "MinB";
            FormulaData MaxB = MAX(new FormulaData[] {0.0, B}); MaxB.Name = "MaxB";

            FormulaData R1 = FILLRGN(B > 0.5, MinB, 0.5); R1.SetAttrs("Brush#300000FF");
            FormulaData R2 = FILLRGN(B <= 0.5, MaxB, 0.5); R2.SetAttrs("Brush#30FF7F50");

            // Only the overshoot above 1 or below 0 is shaded here, on top of the half-line fills.
            FormulaData R3 = FILLRGN(B > 1, B, 1); R3.SetAttrs("Brush#40008000");
            FormulaData R4 = FILLRGN(B < 0, B, 0); R4.SetAttrs("Brush#40800000");

            // Any real B meets exactly one of these five conditions. B = 0.2 selects Con4, so only
            // R8 paints the 0..1 strip.
            FormulaData Con1 = (B >= 0.9);Con1.Name="Con1";
            FormulaData R5 = FILLRGN(Con1 == 1, 0, 1); R5.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData Con2 = (B < 0.9) & (B >= 0.7);Con2.Name="Con2";
            FormulaData R6 = FILLRGN(Con2 == 1, 0, 1); R6.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData Con3 = (B < 0.7) & (B >= 0.3);Con3.Name="Con3";
            FormulaData R7 = FILLRGN(Con3 == 1, 0, 1); R7.SetAttrs("ExtendLR,Brush#60FFFF00");
            FormulaData Con4 = (B < 0.3) & (B >= 0.1);Con4.Name="Con4";
            FormulaData R8 = FILLRGN(Con4 == 1, 0, 1); R8.SetAttrs("ExtendLR,Brush#60E9967A");
            FormulaData Con5 = (B < 0.1);Con5.Name="Con5";
            FormulaData R9 = FILLRGN(Con5 == 1, 0, 1); R9.SetAttrs("ExtendLR,Brush#60FF0000");

            // Fixed reference lines at the zone edges, with their text hidden below.
            FormulaData One = 1;One.Name="One";One.SetAttrs("Width1,ColorBlack");
            FormulaData Seven = 0.7; Seven.Name = "Seven"; Seven.SetAttrs("Width1,ColorBlack"); 
            FormulaData Half = 0.5; Half.Name = "Half"; Half.SetAttrs("width1,ColorBlack"); 
            FormulaData Three = 0.3; Three.Name = "Three"; Three.SetAttrs("Width1,ColorBlack"); 
            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("Width1,ColorBlack"); 

            SETTEXTVISIBLE(One, false); SETTEXTVISIBLE(Seven, false); SETTEXTVISIBLE(Half, false); SETTEXTVISIBLE(Three, false); SETTEXTVISIBLE(Zero, false); 

            // HH, LL, MinB, MaxB and the Con series stay out of the package. M1 and M2 are
            // returned even though their text was hidden.
            return new FormulaPackage(new FormulaData[] { B, M1, M2, R1, R2, R3, R4, R5, R6, R7, R8, R9,One,Seven,Half,Three,Zero }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
