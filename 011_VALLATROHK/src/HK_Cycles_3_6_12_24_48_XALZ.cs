using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Weighted cycle oscillator whose only output is the bar where OST crosses the lower band LZ.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_6_12_24_48_XALZ : FormulaBase
    {
        public HK_Cycles_3_6_12_24_48_XALZ()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set the provider first, because C, H and L read price series from it.
            this.DataProvider = DP;
            //P0 := EMA((C - LLV(L, 3)) / (HHV(H, 3) - LLV(L, 3)), 3);
            var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
            //P1 := EMA((C - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)), 3);
            var P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
            //P2 := EMA((C - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)), 3);
            var P2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P2.Name = "P2";
            //P3 := EMA((C - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)), 3);
            var P3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P3.Name = "P3";
            //P4 := EMA((C - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)), 3);
            var P4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P4.Name = "P4";
            //A0 := EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
            var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
            //A1 := EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3);
            var A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
            //A2 := EMA((P2 - LLV(P2, 12)) / (HHV(P2, 12) - LLV(P2, 12)), 3);
            var A2 = EMA((P2 - LLV(P2, 12)) / (HHV(P2, 12) - LLV(P2, 12)), 3); A2.Name = "A2";
            //A3 := EMA((P3 - LLV(P3, 24)) / (HHV(P3, 24) - LLV(P3, 24)), 3);
            var A3 = EMA((P3 - LLV(P3, 24)) / (HHV(P3, 24) - LLV(P3, 24)), 3); A3.Name = "A3";
            //A4 := EMA((P4 - LLV(P4, 48)) / (HHV(P4, 48) - LLV(P4, 48)), 3);
            var A4 = EMA((P4 - LLV(P4, 48)) / (HHV(P4, 48) - LLV(P4, 48)), 3); A4.Name = "A4";
            //OST := MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100;
            var OST = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100; OST.Name = "OST";
            //Con1 := OST >= 50;
            var Con1 = OST >= 50.0; Con1.Name = "Con1";
            //Con2 := OST < 50;
            var Con2 = OST < 50.0; Con2.Name = "Con2";
            //Con3 := OST > REF(OST, 1);
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            //Con4 := OST < REF(OST, 1);
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            //STICKLINE(Con1 AND Con3, OST, 50, 3, 1) COLORLIME;
            var BullRise = IF(Con1 & Con3, OST, 50.0); BullRise.Name = "BullRise";
            // Stick series hold OST only when both conditions hold and sit at the 50 midline
            // otherwise. On a flat bar, where OST equals its previous value, Con3 and Con4 are
            // both false, so all four stay at 50.
            BullRise.SetAttrs("ColorLime");
            //STICKLINE(Con1 AND Con4, OST, 50, 3, 1) COLORGREEN;
            var BullFall = IF(Con1 & Con4, OST, 50.0); BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            //STICKLINE(Con2 AND Con4, OST, 50, 3, 1) COLORRED;
            var BearFall = IF(Con2 & Con4, OST, 50.0); BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            //STICKLINE(Con2 AND Con3, OST, 50, 3, 1) COLORDARKRED;
            var BearRise = IF(Con2 & Con3, OST, 50.0); BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            //Signal := MA(OST, 2) COLORBLUE;
            var Signal = MA(OST, 2.0); Signal.Name = "Signal";
            // Signal is a two-bar average of OST, so it trails OST by about one bar.
            Signal.SetAttrs("width2,ColorBlue");
            //UZ := MA(OST, 34) + 1.3185 * STD(OST, 34) COLORVIOLET;
            var UZ = MA(OST, 34.0) + 1.3185 * STD(OST, 34.0); UZ.Name = "UZ";
            // The bands are a 34-bar mean plus or minus 1.3185 standard deviations. For a mean of
            // 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            UZ.SetAttrs("width2,ColorViolet");
            //LZ := MA(OST, 34) - 1.3185 * STD(OST, 34) COLORVIOLET;
            var LZ = MA(OST, 34.0) - 1.3185 * STD(OST, 34.0); LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            //Event : CROSS(OST,LZ);
            var Event = CROSS(OST, LZ);
            // The host identifies the output by this name, which matches LongName.
            Event.Name = "Event";

            // Only Event goes into the package. The other series are computed but are not
            // returned.
            return new FormulaPackage(
                new FormulaData[] {
                    Event }
                , "");
        }
        #region IFormula 成员

        /// <summary>
        /// LongName must stay "Event" to match the series name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
