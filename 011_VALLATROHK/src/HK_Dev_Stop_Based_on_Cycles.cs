/*
 * Draws stepped bands on the price chart that sit below price while a cycle score is above 50 and
 * above price while it is below 50. Ten stochastic-style oscillators over Fibonacci lookbacks (3
 * to 233 bars) are each rescaled within their own range. They are then blended with weights 1 to
 * 10 into the score `total`. Six lines, set off from price by the 20-bar average two-bar range
 * plus or minus multiples of its deviation, mark the stops. Fills between neighbouring lines use
 * one colour set for the upper state and another for the lower.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_Based_on_Cycles : FormulaBase
    {
        public HK_Dev_Stop_Based_on_Cycles() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each P is where the close sits in its N-bar high-low range, 0 at the low and 1 at
            // the high, smoothed by a 3-bar EMA. A flat range makes the divisor zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P4.Name = "P4";
            FormulaData P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P5.Name = "P5";
            FormulaData P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P6.Name = "P6";
            FormulaData P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); P7.Name = "P7";
            FormulaData P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3); P8.Name = "P8";
            FormulaData P9 = EMA((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1), 3); P9.Name = "P9";
            // Each A rescales its P against P's own high and low over the same lookback, then
            // smooths it with a 3-bar EMA. The result is a second stochastic pass, sitting near 0
            // when P is at its recent low and near 1 at its recent high.
            FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3); A4.Name = "A4";
            FormulaData A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3); A5.Name = "A5";
            FormulaData A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3); A6.Name = "A6";
            FormulaData A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3); A7.Name = "A7";
            FormulaData A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3); A8.Name = "A8";
            FormulaData A9 = EMA((P9 - LLV(P9, 233)) / (HHV(P9, 233) - LLV(P9, 233)), 3); A9.Name = "A9";
            // The weights 1 to 10 add up to 55, so dividing by 55 gives a weighted mean that
            // favours the longer cycles. For example, if every A is 0.6, the sum is 33, 33 / 55 =
            // 0.6, and after the two 2-bar averages and ×100 the score is about 60. The 50 level
            // then splits the upper state from the lower.
            FormulaData total = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100; total.Name = "Total"; total.SetAttrs("ColorBlue");
            // AVTR is the 20-bar mean of the range across the current and previous bar, and SD is
            // the standard deviation of that same range, so both stops and bands scale with recent
            // volatility.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // Above 50, each line is the highest value over 20 bars of the high minus an offset,
            // so it trails under price and does not drop while that high is still in the window.
            // Otherwise it is the lowest value of the low plus the offset, trailing above price.
            // The offsets grow from AVTR−SD (Val1) to AVTR+4·SD (Val6). With H=100, AVTR=2 and
            // SD=0.5, the raw upper-state values run 98.5, 98, 97.5, 97, 96.5, 96.
            FormulaData val6 = IF(total > 50, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); val6.Name = "Val6";
            val6.SetAttrs("width3");
            FormulaData val5 = IF(total > 50, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); val5.Name = "Val5";
            FormulaData val4 = IF(total > 50, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); val4.Name = "Val4";
            val4.SetAttrs("width2");
            FormulaData val3 = IF(total > 50, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); val3.Name = "Val3";
            val3.SetAttrs("width2");
            FormulaData val2 = IF(total > 50, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); val2.Name = "Val2";
            FormulaData val1 = IF(total > 50, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); val1.Name = "Val1";
            val1.SetAttrs("width2");
            // Each fill shades between two neighbouring stop lines, but only on bars where the
            // score is above 50, so the five Up fills stack from the nearest band to the farthest.
            FormulaData sub1Up = this.FILLRGN(total > 50, val1, val2);
            sub1Up.SetAttrs("ExtendLR,Brush#1500FFFF");
            FormulaData sub2Up = this.FILLRGN(total > 50, val2, val3);
            sub2Up.SetAttrs("ExtendLR,Brush#30C0C0C0");
            FormulaData sub3Up = this.FILLRGN(total > 50, val3, val4);
            sub3Up.SetAttrs("ExtendLR,Brush#20FFFF00");
            FormulaData sub4Up = this.FILLRGN(total > 50, val4, val5);
            sub4Up.SetAttrs("ExtendLR,Brush#30ADFF2F");
            FormulaData sub5Up = this.FILLRGN(total > 50, val5, val6);
            sub5Up.SetAttrs("ExtendLR,Brush#15FF0000");
            // The Dn fills use `total < 50`, so a score of exactly 50 gets no fill, although the
            // lines themselves take the lower-state branch there.
            FormulaData sub1Dn = this.FILLRGN(total < 50, val1, val2);
            sub1Dn.SetAttrs("ExtendLR,Brush#5000FFFF");
            FormulaData sub2Dn = this.FILLRGN(total < 50, val2, val3);
            sub2Dn.SetAttrs("ExtendLR,Brush#65C0C0C0");
            FormulaData sub3Dn = this.FILLRGN(total < 50, val3, val4);
            sub3Dn.SetAttrs("ExtendLR,Brush#55FFFF00");
            FormulaData sub4Dn = this.FILLRGN(total < 50, val4, val5);
            sub4Dn.SetAttrs("ExtendLR,Brush#65ADFF2F");
            FormulaData sub5Dn = this.FILLRGN(total < 50, val5, val6);
            sub5Dn.SetAttrs("ExtendLR,Brush#50FF0000");
            // Lines are listed before fills, and the score itself is not in the package, so only
            // the stops and their shading are plotted.
            return new FormulaPackage(new FormulaData[] { val6, val5, val4, val3, val2, val1, sub1Up, sub2Up, sub3Up, sub4Up, sub5Up, sub1Dn, sub2Dn, sub3Dn, sub4Dn, sub5Dn }, "");
        }
        
        public override string LongName
        {
            get { return "Plot on Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
