/*
 * Computes a blended oscillator from the high, low and close series and returns one 0/1 series
 * that marks the bars where it enters the rising-above-50 state. Five windows (3, 6, 12, 24 and 48
 * bars) each give a smoothed stochastic of price. Each of those is rescaled against its own range
 * over the same window. The five results are blended with weights 1 to 5 into OST on a 0 to 100
 * scale. OST is then classified against 50 and against the previous bar, and Run returns only the
 * Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")] //定義分類名稱，如果勿定義則會出現在[其他]分類中
    public class HK_Cycles_3_6_12_24_48_BullRise : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_3_6_12_24_48_BullRise()
            : base()
        {

        }

        //此函式專作為撰寫公式之用，在此函式內只會傳入必要的參數，主要的目的為了將公式無依存性
        //此函式必須傳回公式演算結果(FormulaPackage)
        public override FormulaPackage Run(IDataProvider DP)
        {
            //將外部傳入的TA-Lib指標傳入內部的DataProvider內，此項為必要語法
            DataProvider = DP;

            //以下為演算法則，如要了解演算法則語法，請自行參閱線上教學或說明
            FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
            // Each P line is a 3-bar EMA of where the close sits between the window's lowest low
            // and highest high. When the highest high does not exceed the lowest low, the divisor
            // becomes 1 to avoid a zero range, so that bar contributes close minus lowest low
            // instead.
            FormulaData P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P4.Name = "P4";
            // Each A maps its P onto 0 to 1 using the lowest and highest P over the same window
            // length, then smooths the result with a 3-bar EMA.
            FormulaData A0 = EMA((P0 - LLV(P0, 3))/(HHV(P0,3)-LLV(P0,3)), 3); A0.Name="A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 12)) / (HHV(P2, 12) - LLV(P2, 12)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 24)) / (HHV(P3, 24) - LLV(P3, 24)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 48)) / (HHV(P4, 48) - LLV(P4, 48)), 3); A4.Name = "A4";
            // The weights 1 to 5 sum to 15, so the quotient is a weighted mean that leans on the
            // longer windows. Two 2-bar averages then smooth it, and multiplying by 100 gives 0 to
            // 100. Example: if all five A values are 0.6, the mean is 9/15 = 0.6 and OST is 60. If
            // A0 is 1 and the rest are 0, the mean is only 1/15, so OST is about 6.7.
            FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100; OST.Name="OST";
            // Con1 and Con2 are complementary, and 50 itself counts as bullish.
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // If a bar equals the one before it, neither Con3 nor Con4 holds, so all four state
            // flags are 0 on that bar.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // BullRise is 1 only when OST is at least 50 and higher than the previous bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2);Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);UZ.Name = "UZ";UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
            // This fires only on the bar where BullRise changes from 0 to 1, not on every bar
            // where it stays 1. Example: OST 48, 52, 55 fires at 52 only.
            FormulaData Event = CROSS(BullRise,0.5);
            Event.Name = "Event";
            // Only Event reaches the caller.
            return new FormulaPackage(
                new FormulaData[]{
                    Event
                }
                , "");
        }

        //因為是擴充品項，所以建議撰寫說明及預設顯示名稱
        public override string LongName
        {
            get
            {
                // This matches the name carried by the returned series.
                return "Event";
            }
        }

        // 此項為選擇性項目，如有撰寫請保持16pt的長度，以確保顯示時不會互相覆蓋
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
