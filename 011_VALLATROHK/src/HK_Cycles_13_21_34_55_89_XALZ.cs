/*
 * Runs the same oscillator chain and returns one Event series flagging bars where OST crosses
 * above its lower band, the 34-bar mean minus 1.3185 standard deviations. The bull/bear split
 * series, Signal and the upper band are also computed, but the package carries only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89_XALZ : FormulaBase
    {

        public HK_Cycles_13_21_34_55_89_XALZ()
        {

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData P0 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 13)) / (HHV(P0, 13) - LLV(P0, 13)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 21)) / (HHV(P1, 21) - LLV(P1, 21)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 34)) / (HHV(P2, 34) - LLV(P2, 34)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 55)) / (HHV(P3, 55) - LLV(P3, 55)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 89)) / (HHV(P4, 89) - LLV(P4, 89)), 3); A4.Name = "A4";

            FormulaData OST = MA(MA(((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15), 2), 2) * 100; OST.Name = "OST";


            // 50 splits OST into bull and bear halves. Con3 and Con4 compare with the previous
            // bar, and both are false when OST is unchanged.
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST,1)); Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";

            // Each R shows OST only while both its half and its direction match, and the 50
            // midline otherwise, so on an unchanged bar all four read 50.
            FormulaData R1 = IF(Con1 & Con3,OST,50); R1.Name = "BullRise"; R1.SetAttrs("ColorLime");
            FormulaData R2 = IF(Con1 & Con4, OST, 50); R2.Name = "BullFall"; R2.SetAttrs("ColorGreen");
            FormulaData R3 = IF(Con2 & Con4, OST, 50); R3.Name = "BearFall"; R3.SetAttrs("ColorRed");
            FormulaData R4 = IF(Con2 & Con3, OST, 50); R4.Name = "BearRise"; R4.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            // With a 34-bar mean of 50 and a deviation of 10, LZ is 50 − 13.185 = 36.815, and the
            // band widens as OST swings more.
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // Event fires on the bar where OST moves from at or below LZ to above it, that is,
            // when it leaves the low zone upward.
            FormulaData Event = CROSS(OST, LZ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] {  Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
