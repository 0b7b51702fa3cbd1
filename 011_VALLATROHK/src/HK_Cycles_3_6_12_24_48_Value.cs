/*
 * Returns the blended oscillator itself together with a smoothed copy, instead of a 0/1 event.
 * Stochastics of price over 3, 6, 12, 24 and 48 bars are smoothed and rescaled against their own
 * recent range. They are then weighted 1 to 5 into OST on a 0 to 100 scale. Run hands back OST
 * together with Signal, its 2-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")] //定義分類名稱，如果勿定義則會出現在[其他]分類中
    public class HK_Cycles_3_6_12_24_48_Value : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_3_6_12_24_48_Value()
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
            // Each P is a 3-bar EMA of the close's place within the window's high-low range. A
            // window with no range divides by 1 instead.
            FormulaData P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P4.Name = "P4";
            // A stochastic of P over the same window, in 0..1 again; a flat P across the window
            // gives a zero divisor, so 1 is used instead.
            FormulaData A0 = EMA((P0 - LLV(P0, 3))/(HHV(P0,3)-LLV(P0,3)), 3); A0.Name="A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 12)) / (HHV(P2, 12) - LLV(P2, 12)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 24)) / (HHV(P3, 24) - LLV(P3, 24)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 48)) / (HHV(P4, 48) - LLV(P4, 48)), 3); A4.Name = "A4";
            // This is a weighted mean with weights 1 to 5 over 15, smoothed twice by 2-bar
            // averages and scaled by 100. Example: A0 to A4 equal to 0.2, 0.4, 0.6, 0.8 and 1.0
            // give 11/15, so OST is about 73 before smoothing.
            FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100; OST.Name="OST";
            // OST receives display attributes because it is one of the two returned series.
            OST.SetAttrs("Width2,ColorGreen");
            // Signal averages each bar with the one before it, so OST 40 then 50 gives Signal 45.
            FormulaData Signal = MA(OST, 2);Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
            return new FormulaPackage(
                new FormulaData[]{
                    OST,Signal
                }
                , "");
        }

        //因為是擴充品項，所以建議撰寫說明及預設顯示名稱
        public override string LongName
        {
            get
            {
                // This is the display name for the pair of returned lines.
                return "Cycles";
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
