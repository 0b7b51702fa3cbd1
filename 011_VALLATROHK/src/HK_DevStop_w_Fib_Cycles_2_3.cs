/*
 * Builds a deviation-stop band for a price chart. Nine stochastic oscillators over Fibonacci
 * windows from 3 to 144 bars are each re-normalized and blended into one 0..100 gauge, OST. The
 * gauge decides which side of price six stop levels sit on. Each level is offset from a 20-bar
 * extreme by the average two-bar range plus a multiple of its standard deviation. Only the band
 * between the second and third levels is returned, as two shaded fills, one per gauge state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_DevStop_w_Fib_Cycles_2_3 : FormulaBase
    {
        /// <summary>
        /// Every series below is derived from the bars on DataProvider, so that assignment has to
        /// come first; after it the method runs straight through using only local series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each P is a stochastic %K over a Fibonacci window, smoothed by a 3-bar EMA, so it
            // lies in 0..1; a flat window (HHV equals LLV) divides by zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P4.Name = "P4";
            FormulaData P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P5.Name = "P5";
            FormulaData P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P6.Name = "P6";
            FormulaData P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); P7.Name = "P7";
            FormulaData P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3); P8.Name = "P8";

            // Each A is a stochastic of its own P over the same window length, so it measures
            // where the oscillator sits within its recent range; a 3-bar EMA then smooths it.
            FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3); A4.Name = "A4";
            FormulaData A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3); A5.Name = "A5";
            FormulaData A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3); A6.Name = "A6";
            FormulaData A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3); A7.Name = "A7";
            FormulaData A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3); A8.Name = "A8";

            // Weights 1 through 9 sum to 45, so dividing by 45 keeps the weighted mean in the
            // range of the A values, with longer windows counting more; for example, all A at 0.6
            // gives 27/45 = 0.6, which the two 2-bar MAs and the ×100 turn into 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100; OST.Name = "OST";

            // The two-bar range is the highest high minus the lowest low of the current and
            // previous bar; AVTR averages it over 20 bars.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // With OST at 50 or more, every level trails below price as the 20-bar highest of H
            // minus the offset; otherwise it sits above price as the 20-bar lowest of L plus the
            // offset; e.g. H = 110, AVTR = 4, SD = 1 gives 110 − 4 − 4 = 102 for this line before
            // the HHV.
            var val6 = IF(OST >= 50, HHV(H - AVTR - (4 * SD), 20), LLV(L + AVTR + (4 * SD), 20)); val6.Name = "Val6"; val6.SetAttrs("crossdot");
            var val5 = IF(OST >= 50, HHV(H - AVTR - (3 * SD), 20), LLV(L + AVTR + (3 * SD), 20)); val5.Name = "Val5"; val5.SetAttrs("crossdot");
            var val4 = IF(OST >= 50, HHV(H - AVTR - (2 * SD), 20), LLV(L + AVTR + (2 * SD), 20)); val4.Name = "Val4"; val4.SetAttrs("crossdot");
            var val3 = IF(OST >= 50, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); val3.Name = "Val3"; val3.SetAttrs("crossdot");
            var val2 = IF(OST >= 50, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); val2.Name = "Val2"; val2.SetAttrs("crossdot");
            // Here SD is added back rather than subtracted, so this level lies nearer to price
            // than Val2 on the same side.
            var val1 = IF(OST >= 50, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); val1.Name = "Val1"; val1.SetAttrs("crossdot");

            // The two fills cover the same Val2–Val3 band on complementary OST states and differ
            // only in the alpha byte of the brush, so the gauge state shows as a change in
            // opacity.
            var opt1 = FILLRGN(OST >= 50, val2, val3); opt1.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var opt2 = FILLRGN(OST < 50, val2, val3); opt2.SetAttrs("ExtendLR,Brush#60C0C0C0");

            // Only the two fills are handed to the chart.
            return new FormulaPackage(new FormulaData[] { opt1, opt2 }, "");
        }

        public override string LongName => "DevStop";
        public override string Description => "";
    }
} // end of namespace
