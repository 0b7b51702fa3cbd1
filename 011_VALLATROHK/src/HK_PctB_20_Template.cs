/*
 * Builds a %B study on the close: a moving-average middle line with bands a multiple of STDP above
 * and below it, and %B as the close's position inside those bands. From %B it derives lagged
 * copies, its product with an external bandwidth formula, two moving averages, and tinted regions
 * around the 0, 0.5 and 1 levels. Crossings of fixed levels and of the averages are encoded as
 * +1/-1/0 series. Everything is computed in one pass in Run, and only the series listed in the
 * returned package are handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PctB_20_Template:FormulaBase
    {
        public override string LongName { get { return "%B 20"; } }
        public override string Description { get { return ""; } }

        /// <summary>
        /// These fields have the same names as the parameters registered in the constructor; Run
        /// reads N as the band period, P as the band multiplier, and LN1 and LN2 as the two %B
        /// averaging lengths.
        /// </summary>
        public double N;
        public double P;
        public double LN1;
        public double LN2;
        
        public HK_PctB_20_Template()
        {
            AddParam("N","20", "0", "100", "");
            AddParam("P","2", "1", "100", "");
            AddParam("LN1","3", "2", "100", "");
            AddParam("LN2", "5", "4", "100", "");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Example: with a middle of 100, STDP of 2.5 and P = 2, the bands are 105 and 95, so a
            // close of 105 gives B2 = 10/10 = 1.0 and a close of 100 gives 0.5.
            FormulaData B = MA(CLOSE, N); B.Name = "MID";
            FormulaData UPPER = B + P * STDP(CLOSE, N); UPPER.Name = "UPPER";
            FormulaData LOWER = B - P * STDP(CLOSE, N); LOWER.Name = "LOWER";
            // The numerator uses C while the bands use CLOSE, and the denominator is the band
            // width, so B2 is 0 at the lower band and 1 at the upper.
            FormulaData B2 = (C - LOWER) / (UPPER - LOWER); B2.Name = "B"; B2.SetAttrs("width2,ColorBlue");
            FormulaData B1DC = FML(DP, "PercentBChg(60,2)[Chg]"); B1DC.Name = "B1DC";


            FormulaData CP = CLOSE; CP.Name = "CP";
            // RB through RB5 are %B from 1 to 5 bars back, letting each bar's output carry its
            // recent history.
            FormulaData RB = REF(B2, 1); RB.Name = "RB";
            FormulaData RB2 = REF(B2, 2); RB2.Name = "RB2";
            FormulaData RB3 = REF(B2, 3); RB3.Name = "RB3";
            FormulaData RB4 = REF(B2, 4); RB4.Name = "RB4";
            FormulaData RB5 = REF(B2, 5); RB5.Name = "RB5";


            FormulaData MinB = MIN(100, B2); MinB.Name = "MinB";
            FormulaData MaxB = MAX(0, B2); MaxB.Name = "MaxB";
            FormulaData BW = FML(DP, "BandWidth(60,2)[BandWidth]"); BW.Name = "BW";

            // Example: a %B of 0.5 times a bandwidth of 0.05 gives 0.025, which lies between the
            // 0.01 and 0.035 levels crossed below.
            FormulaData Woodie = B2 * BW; Woodie.Name = "Woodie";
            FormulaData R1W = REF(Woodie, 1); R1W.Name = "R1W";
            FormulaData R2W = REF(Woodie, 2); R2W.Name = "R2W";
            FormulaData R3W = REF(Woodie, 3); R3W.Name = "R3W";
            FormulaData R4W = REF(Woodie, 4); R4W.Name = "R4W";
            FormulaData R5W = REF(Woodie, 5); R5W.Name = "R5W";




            SETHLINE(1, 0);

            // Green fills %B above 1 down to the 1 line and red fills %B below 0 up to 0; the two
            // fainter fills shade above and below 0.5 against the 0.5 line.
            FormulaData TopArea = FILLRGN(B2 > 1.0, B2, 1); TopArea.SetAttrs("Brush#80008000");
            FormulaData LowArea = FILLRGN(B2 < 0, B2, 0); LowArea.SetAttrs("Brush#80800000");
            FormulaData B3UArea = FILLRGN(B2 > 0.5, MinB, 0.5); B3UArea.SetAttrs("Brush#300000FF");
            FormulaData B4DArea = FILLRGN(B2 <= 0.5, MaxB, 0.5); B4DArea.SetAttrs("Brush#30FF7F50");

            // M1 and M2 are averages of %B itself over LN1 and LN2 bars (3 and 5 by default).
            FormulaData M1 = MA(B2, LN1); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B2, LN2); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");




            // Each crossing series tests %B against one level from 0 to 1 in steps of 0.1.
            FormulaData Ca0 = CROSSABOVE(B2, 0); Ca0.Name = "Ca0";
            FormulaData Ca1 = CROSSABOVE(B2, 0.1); Ca1.Name = "Ca1";
            FormulaData Ca2 = CROSSABOVE(B2, 0.2); Ca2.Name = "Ca2";
            FormulaData Ca3 = CROSSABOVE(B2, 0.3); Ca3.Name = "Ca3";
            FormulaData Ca4 = CROSSABOVE(B2, 0.4); Ca4.Name = "Ca4";
            FormulaData Ca5 = CROSSABOVE(B2, 0.5); Ca5.Name = "Ca5";
            FormulaData Ca6 = CROSSABOVE(B2, 0.6); Ca6.Name = "Ca6";
            FormulaData Ca7 = CROSSABOVE(B2, 0.7); Ca7.Name = "Ca7";
            FormulaData Ca8 = CROSSABOVE(B2, 0.8); Ca8.Name = "Ca8";
            FormulaData Ca9 = CROSSABOVE(B2, 0.9); Ca9.Name = "Ca9";
            FormulaData Ca10 = CROSSABOVE(B2, 1); Ca10.Name = "Ca10";

            FormulaData Cb10 = CROSSBELOW(B2, 1); Cb10.Name = "Cb10";
            FormulaData Cb9 = CROSSBELOW(B2, 0.9); Cb9.Name = "Cb9";
            FormulaData Cb8 = CROSSBELOW(B2, 0.8); Cb8.Name = "Cb8";
            FormulaData Cb7 = CROSSBELOW(B2, 0.7); Cb7.Name = "Cb7";
            FormulaData Cb6 = CROSSBELOW(B2, 0.6); Cb6.Name = "Cb6";
            FormulaData Cb5 = CROSSBELOW(B2, 0.5); Cb5.Name = "Cb5";
            FormulaData Cb4 = CROSSBELOW(B2, 0.4); Cb4.Name = "Cb4";
            FormulaData Cb3 = CROSSBELOW(B2, 0.3); Cb3.Name = "Cb3";
            FormulaData Cb2 = CROSSBELOW(B2, 0.2); Cb2.Name = "Cb2";
            FormulaData Cb1 = CROSSBELOW(B2, 0.1); Cb1.Name = "Cb1";
            FormulaData Cb0 = CROSSBELOW(B2, 0); Cb0.Name = "Cb0";



            FormulaData CaM1 = CROSSABOVE(B2, M1); CaM1.Name = "CaM1";
            FormulaData CbM1 = CROSSBELOW(B2, M1); CbM1.Name = "CbM1";
            FormulaData CaM2 = CROSSABOVE(B2, M2); CaM2.Name = "CaM2";
            FormulaData CbM2 = CROSSBELOW(B2, M2); CbM2.Name = "CbM2";
            FormulaData M1aM2 = CROSSABOVE(M1, M2); M1aM2.Name = "M1aM2";
            FormulaData M1bM2 = CROSSBELOW(M1, M2); M1bM2.Name = "M1bM2";

            FormulaData WXa1 = CROSSABOVE(Woodie, 0.01); WXa1.Name = "WXa1";
            FormulaData WXa3 = CROSSABOVE(Woodie, 0.035); WXa3.Name = "WXa3";


            FormulaData WXb3 = CROSSBELOW(Woodie, 0.035); WXb3.Name = "WXb3";
            FormulaData WXb1 = CROSSBELOW(Woodie, 0.01); WXb1.Name = "WXb1";


            // Each CX series is 1 on a bar where %B crosses above the level, -1 where it crosses
            // below, and 0 otherwise; the above test runs first, so it wins if both are true on
            // one bar.
            FormulaData CX0 = IF(Ca0, 1, IF(Cb0, -1, 0)); CX0.Name = "CX0";
            FormulaData CX1 = IF(Ca1, 1, IF(Cb1, -1, 0)); CX1.Name = "CX1";
            FormulaData CX2 = IF(Ca2, 1, IF(Cb2, -1, 0)); CX2.Name = "CX2";
            FormulaData CX3 = IF(Ca3, 1, IF(Cb3, -1, 0)); CX3.Name = "CX3";
            FormulaData CX4 = IF(Ca4, 1, IF(Cb4, -1, 0)); CX4.Name = "CX4";
            FormulaData CX5 = IF(Ca5, 1, IF(Cb5, -1, 0)); CX5.Name = "CX5";
            FormulaData CX6 = IF(Ca6, 1, IF(Cb6, -1, 0)); CX6.Name = "CX6";
            FormulaData CX7 = IF(Ca7, 1, IF(Cb7, -1, 0)); CX7.Name = "CX7";
            FormulaData CX8 = IF(Ca8, 1, IF(Cb8, -1, 0)); CX8.Name = "CX8";
            FormulaData CX9 = IF(Ca9, 1, IF(Cb9, -1, 0)); CX9.Name = "CX9";
            FormulaData CX10 = IF(Ca10, 1, IF(Cb10, -1, 0)); CX10.Name = "CX10";



            FormulaData CXM1 = IF(CaM1, 1, IF(CbM1, -1, 0)); CXM1.Name = "CXM1";
            FormulaData CXM2 = IF(CaM2, 1, IF(CbM2, -1, 0)); CXM2.Name = "CXM2";
            FormulaData M1XM2 = IF(M1aM2, 1, IF(M1bM2, -1, 0)); M1XM2.Name = "M1XM2";
            FormulaData WX1 = IF(WXa1, 1, IF(WXb1, -1, 0)); WX1.Name = "WX1";
            FormulaData WX3 = IF(WXa3, 1, IF(WXb3, -1, 0)); WX3.Name = "WX3";

            // Only these series are returned, in this order; the crossing flags and the MID, UPPER
            // and LOWER lines are not included themselves.
            return new FormulaPackage(new FormulaData[] { B2, B1DC, CP, RB, RB2, RB3, RB4, RB5, Woodie, R1W, R2W, R3W, R4W, R5W
                , TopArea, LowArea, B3UArea, B4DArea, M1, M2
                , CX0, CX1, CX2, CX3, CX4, CX5, CX6, CX7, CX8, CX9, CX10, CXM1, CXM2, M1XM2, WX1, WX3 }, "");

        }
    }
    
}
