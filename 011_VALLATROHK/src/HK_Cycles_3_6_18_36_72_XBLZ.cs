/*
 * Turns each bar's high, low and close into a smoothed oscillator on a 0-to-100 scale and marks
 * the bars where its lower band crosses it. Position-in-range ratios over 3, 6, 18, 36 and 72 bars
 * are each rescaled within their own window, blended with weights 1 to 5 and smoothed twice into
 * OST. Bands sit 1.3185 standard deviations either side of OST's 34-bar mean, and only the
 * crossing series leaves Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// 复合波动曲线v2.0_挖掘机XB
    /// </summary>  
    [UserCategory("HK")] 
    public class HK_Cycles_3_6_18_36_72_XBLZ : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72_XBLZ()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            // Assigned first so the C, H and L series read below have a source.
            DataProvider = DP;

            // A close of 12 in a 3-bar range of 10 to 15 gives 0.4 before the 3-bar EMA; a flat
            // range divides by 1 instead of by zero.
            FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3); P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 18)) / (HHV(P2, 18) - LLV(P2, 18)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 36)) / (HHV(P3, 36) - LLV(P3, 36)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 72)) / (HHV(P4, 72) - LLV(P4, 72)), 3); A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so this is a weighted mean that leans on the longer
            // windows; if every A is 0.5, OST is 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, OST, 50);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 50);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 50);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 50);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // The result depends on LZ and OST alone.
            FormulaData RES = CROSS(LZ, OST);RES.Name="Event";

            return new FormulaPackage(new FormulaData[] { RES }, ""); 
        }

        public override string LongName
        {
            get
            {
                // Same text as the Name given to the returned series.
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
