/*
 * Computes a multi-length stochastic oscillator from price bars and shades a band between two
 * volatility-offset stop lines. Run turns the close's position inside nine high-low ranges, 3 to
 * 144 bars long, into smoothed 0–1 values. It rescales each one and blends them into a weighted
 * score, OST, of roughly 0 to 100. A 20-bar mean and standard deviation of the two-bar range then
 * offset price into stepped stop lines. These trail below highs when OST is at least 50 and above
 * lows otherwise. Only the two fills between Val4 and Val5 are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_DevStop_w_Fib_Cycles_4_5 : FormulaBase
    {

        public HK_DevStop_w_Fib_Cycles_4_5()
        {

        }
        public override string LongName
        {
            get
            {
                return "DevStop";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, so the price series below read
            // this call's bars.
            this.DataProvider = DP;


            // Each P is the close's place in its n-bar range, smoothed by a 3-bar EMA. For
            // example, C=12, LLV=10 and HHV=14 give (12-10)/4=0.5. When the range is flat, the
            // divisor falls back to 1 instead of zero.
            FormulaData P0 = EMA((C - LLV(L, 3.0)) / IF(HHV(H, 3.0) > LLV(L, 3.0), HHV(H, 3.0) - LLV(L, 3.0), (FormulaData)1), 3);
            P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 5.0)) / IF(HHV(H, 5.0) > LLV(L, 5.0), HHV(H, 5.0) - LLV(L, 5.0), (FormulaData)1), 3);
            P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 8.0)) / IF(HHV(H, 8.0) > LLV(L, 8.0), HHV(H, 8.0) - LLV(L, 8.0), (FormulaData)1), 3);
            P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 13.0)) / IF(HHV(H, 13.0) > LLV(L, 13.0), HHV(H, 13.0) - LLV(L, 13.0), (FormulaData)1), 3);
            P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 21.0)) / IF(HHV(H, 21.0) > LLV(L, 21.0), HHV(H, 21.0) - LLV(L, 21.0), (FormulaData)1), 3);
            P4.Name = "P4";
            FormulaData P5 = EMA((C - LLV(L, 34.0)) / IF(HHV(H, 34.0) > LLV(L, 34.0), HHV(H, 34.0) - LLV(L, 34.0), (FormulaData)1), 3);
            P5.Name = "P5";
            FormulaData P6 = EMA((C - LLV(L, 55.0)) / IF(HHV(H, 55.0) > LLV(L, 55.0), HHV(H, 55.0) - LLV(L, 55.0), (FormulaData)1), 3);
            P6.Name = "P6";
            FormulaData P7 = EMA((C - LLV(L, 89.0)) / IF(HHV(H, 89.0) > LLV(L, 89.0), HHV(H, 89.0) - LLV(L, 89.0), (FormulaData)1), 3);
            P7.Name = "P7";
            FormulaData P8 = EMA((C - LLV(L, 144.0)) / IF(HHV(H, 144.0) > LLV(L, 144.0), HHV(H, 144.0) - LLV(L, 144.0), (FormulaData)1), 3);
            P8.Name = "P8";

            // Each A rescales its P to P's own range over the same length. For example, P0 values
            // of 0.2, 0.6 and 0.4 give (0.4-0.2)/(0.6-0.2)=0.5.
            FormulaData A0 = EMA((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)), 3);
            A4.Name = "A4";
            FormulaData A5 = EMA((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)), 3);
            A5.Name = "A5";
            FormulaData A6 = EMA((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)), 3);
            A6.Name = "A6";
            FormulaData A7 = EMA((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)), 3);
            A7.Name = "A7";
            FormulaData A8 = EMA((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)), 3);
            A8.Name = "A8";

            // The weights 1 to 9 sum to 45, so longer lengths count more, and the result stays a
            // weighted mean. If every A is 0.5, two 2-bar MAs and the factor of 100 give 50, the
            // threshold used below.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100;
            OST.Name = "OST";

            // The mean two-bar range over 20 bars is the base offset for every stop line. SD adds
            // steps of one standard deviation on top of it.
            FormulaData AVTR = MA(HHV(H, 2.0) - LLV(L, 2.0), 20);
            AVTR.Name = "AVTR";

            FormulaData SD = STD(HHV(H, 2.0) - LLV(L, 2.0), 20);
            SD.Name = "SD";

            // Val1 to Val6 differ only in the SD multiple. In the up case, with H=100, AVTR=2 and
            // SD=0.5, Val6 is the 20-bar highest of 100-2-2=96. In the down case, the line is the
            // lowest of L+AVTR+4·SD.
            FormulaData Val6 = IF(OST >= 50, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            
            FormulaData Val5 = IF(OST >= 50, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            
            FormulaData Val4 = IF(OST >= 50, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");

            FormulaData Val3 = IF(OST >= 50, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            
            FormulaData Val2 = IF(OST >= 50, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");

            FormulaData Val1 = IF(OST >= 50, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");

            // Fills between Val4 and Val5 on bars where OST is at least 50.
            FormulaData FILLGreen = this.FILLRGN(OST >= (FormulaData)50, Val4, Val5);
            FILLGreen.SetAttrs("ExtendLR,Brush#40ADFF2F");

            // Covers the remaining bars, where OST is below 50, with the same pair of lines. Only
            // the brush string differs from the fill above.
            FormulaData FILLPink = this.FILLRGN(OST < (FormulaData)50, Val4, Val5);
            FILLPink.SetAttrs("ExtendLR,Brush#60ADFF2F");

            // The package holds just the two fills, so the Val lines themselves are not part of
            // the output.
            return new FormulaPackage(new FormulaData[] { FILLGreen, FILLPink }, "");
        }
    }
}
