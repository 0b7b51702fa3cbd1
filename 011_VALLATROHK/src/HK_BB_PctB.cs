/*
 * Computes a %B oscillator and draws it as a shaded ribbon. MID is a moving average of CLOSE over
 * N bars, and UPPER and LOWER sit P times STDP of CLOSE above and below it. B then places C
 * between those bands, so 0 means LOWER and 1 means UPPER. Run adds two moving averages of B,
 * fills for values above or below 0.5 and outside 0..1, five colour zones and constant guide
 * lines. It returns only the drawn series in one package. The constructor registers the parameters
 * that Run reads through the same-named fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_BB_PctB : FormulaBase
    {
        /// <summary>
        /// Run uses N as the period for MA and STDP, P as the band multiplier, and LN1 and LN2 as
        /// the lengths of the two averages of B.
        /// </summary>
        public double N, P, LN1, LN2;

        public HK_BB_PctB()
        {
            this.AddParam("N", "20", "5", "300", "", FormulaParamType.FPT_Int);
            this.AddParam("P", "2", ".1", "10", "", FormulaParamType.FPT_Int);
            this.AddParam("LN1", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LN2", "5", "3", "100", "", FormulaParamType.FPT_Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData MID = MA(CLOSE, N); MID.Name = "MID";
            FormulaData UPPER = MID + P * STDP(CLOSE, N); UPPER.Name = "UPPER";
            FormulaData LOWER = MID - P * STDP(CLOSE, N); LOWER.Name = "LOWER";
            // With LOWER 100, UPPER 110 and C at 105, B = 5 / 10 = 0.5. C above UPPER gives B
            // above 1, and C below LOWER gives B below 0.
            FormulaData B = (C - LOWER) / (UPPER - LOWER); B.Name = "B"; B.SetAttrs("Width3,ColorBlack");

            FormulaData M1 = MA(B, LN1); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(M1, false); SETTEXTVISIBLE(M2, false);
            // MinB caps B at 100 and MaxB floors it at 0. R1 and R2 therefore shade from B toward
            // 0.5, and R2 never reaches under 0, where R4 does the shading.
            FormulaData MinB = MIN(new FormulaData[] {100.0, B}); MinB.Name = "MinB";
            FormulaData MaxB = MAX(new FormulaData[] {0.0, B}); MaxB.Name = "MaxB";

            FormulaData R1 = FILLRGN(B > 0.5, MinB, 0.5); R1.SetAttrs("Brush#300000FF");
            FormulaData R2 = FILLRGN(B <= 0.5, MaxB, 0.5); R2.SetAttrs("Brush#30FF7F50");

            // R3 and R4 shade only the part of B that overshoots the 0..1 band.
            FormulaData R3 = FILLRGN(B > 1, B, 1); R3.SetAttrs("Brush#40008000");
            FormulaData R4 = FILLRGN(B < 0, B, 0); R4.SetAttrs("Brush#40800000");

            // The edges 0.9, 0.7, 0.3 and 0.1 split B so that any real value meets exactly one
            // condition. Each matching fill paints the 0..1 strip in its own brush; B = 0.75
            // selects Con2 and R6 only.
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

            // Guide lines sit at the zone edges 1, 0.7, 0.5, 0.3 and 0; their text is hidden a few
            // lines below.
            FormulaData One = 1;One.Name="One";One.SetAttrs("Width1,ColorBlack");
            FormulaData Seven = 0.7; Seven.Name = "Seven"; Seven.SetAttrs("Width1,ColorBlack"); 
            FormulaData Half = 0.5; Half.Name = "Half"; Half.SetAttrs("width1,ColorBlack"); 
            FormulaData Three = 0.3; Three.Name = "Three"; Three.SetAttrs("Width1,ColorBlack"); 
            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("Width1,ColorBlack"); 

            SETTEXTVISIBLE(One, false); SETTEXTVISIBLE(Seven, false); SETTEXTVISIBLE(Half, false); SETTEXTVISIBLE(Three, false); SETTEXTVISIBLE(Zero, false); 

            // MID, UPPER, LOWER, MinB, MaxB and the Con series are left out of the package and
            // serve only as inputs to the returned plots.
            return new FormulaPackage(new FormulaData[] { B, M1, M2, R1, R2, R3, R4, R5, R6, R7, R8, R9,One,Seven,Half,Three,Zero }, "");

            
        }

        public override string LongName
        {
            get { return "%B Ribbon"; }
        }

        public override string Description
        {
            get { return "%B indicates where price lies between the Bollinger Bands"; }
        }
    }
}
