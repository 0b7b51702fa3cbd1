/*
 * Builds a bullish-turn oscillator from ten lookback windows following the 3-to-233 sequence. Each
 * window yields a smoothed close-in-range ratio, which is then rescaled within that same window.
 * The ten rescaled series are weighted 1 to 10 and averaged, and the result is double-smoothed
 * into OST, roughly on a 0–100 scale. Each bar is classified by OST's side of 50 and its direction
 * against the prior bar. The only series handed back is Event, which flags bars where the
 * at-or-above-50-and-rising state begins.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Cycles_3_5_8_13_21_34_55_89_144_233_BullRise
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_233_BullRise:FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_34_55_89_144_233_BullRise() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			// Each P is where the close sits within the high-low range of its lookback, so it runs
			// from 0 to 1 before smoothing; a flat range makes the divisor zero, so 1 is used instead.
			var P0 = EMA((C-LLV(L, 3))/IF(HHV(H, 3)>LLV(L,3),HHV(H, 3)-LLV(L,3),(FormulaData)1), 3); P0.Name = "P0";
			var P1 = EMA((C-LLV(L, 5))/IF(HHV(H, 5)>LLV(L,5),HHV(H, 5)-LLV(L,5),(FormulaData)1), 3); P1.Name = "P1";
			var P2 = EMA((C-LLV(L, 8))/IF(HHV(H, 8)>LLV(L,8),HHV(H, 8)-LLV(L,8),(FormulaData)1), 3); P2.Name = "P2";
			var P3 = EMA((C-LLV(L, 13))/IF(HHV(H, 13)>LLV(L,13),HHV(H, 13)-LLV(L,13),(FormulaData)1), 3); P3.Name = "P3";
			var P4 = EMA((C-LLV(L, 21))/IF(HHV(H, 21)>LLV(L,21),HHV(H, 21)-LLV(L,21),(FormulaData)1), 3); P4.Name = "P4";
			var P5 = EMA((C-LLV(L, 34))/IF(HHV(H, 34)>LLV(L,34),HHV(H, 34)-LLV(L,34),(FormulaData)1), 3); P5.Name = "P5";
			var P6 = EMA((C-LLV(L, 55))/IF(HHV(H, 55)>LLV(L,55),HHV(H, 55)-LLV(L,55),(FormulaData)1), 3); P6.Name = "P6";
			var P7 = EMA((C-LLV(L, 89))/IF(HHV(H, 89)>LLV(L,89),HHV(H, 89)-LLV(L,89),(FormulaData)1), 3); P7.Name = "P7";
			var P8 = EMA((C-LLV(L, 144))/IF(HHV(H, 144)>LLV(L,144),HHV(H, 144)-LLV(L,144),(FormulaData)1), 3); P8.Name = "P8";
			var P9 = EMA((C-LLV(L, 233))/IF(HHV(H, 233)>LLV(L,233),HHV(H, 233)-LLV(L,233),(FormulaData)1), 3); P9.Name = "P9";
			// Each A rescales its P against P's own min and max over the same window; for example,
			// if P0 over the last 3 bars is 0.2, 0.6, 0.4, then (0.4−0.2)/(0.6−0.2)=0.5 before the
			// EMA.
			var A0 = EMA((P0-LLV(P0, 3))/(HHV(P0, 3)-LLV(P0,3)), 3); A0.Name = "A0";
			var A1 = EMA((P1-LLV(P1, 5))/(HHV(P1, 5)-LLV(P1,5)), 3); A1.Name = "A1";
			var A2 = EMA((P2-LLV(P2, 8))/(HHV(P2, 8)-LLV(P2,8)), 3); A2.Name = "A2";
			var A3 = EMA((P3-LLV(P3, 13))/(HHV(P3, 13)-LLV(P3,13)), 3); A3.Name = "A3";
			var A4 = EMA((P4-LLV(P4, 21))/(HHV(P4, 21)-LLV(P4,21)), 3); A4.Name = "A4";
			var A5 = EMA((P5-LLV(P5, 34))/(HHV(P5, 34)-LLV(P5,34)), 3); A5.Name = "A5";
			var A6 = EMA((P6-LLV(P6, 55))/(HHV(P6, 55)-LLV(P6,55)), 3); A6.Name = "A6";
			var A7 = EMA((P7-LLV(P7, 89))/(HHV(P7, 89)-LLV(P7,89)), 3); A7.Name = "A7";
			var A8 = EMA((P8-LLV(P8, 144))/(HHV(P8, 144)-LLV(P8,144)), 3); A8.Name = "A8";
			var A9 = EMA((P9-LLV(P9, 233))/(HHV(P9, 233)-LLV(P9,233)), 3); A9.Name = "A9";
			// The weights 1 to 10 sum to 55, so with every A at 0.5 the weighted sum is 27.5, and
			// 27.5/55=0.5, which gives OST 50 after the ×100.
			var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100; OST.Name = "OST";
			var Con1 = OST >= 50; Con1.Name = "Con1";
			var Con2 = OST < 50; Con2.Name = "Con2";
			// Con3 and Con4 are both false when OST equals its previous value, so on such a bar
			// all four state flags below stay 0.
			var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
			// BullRise is 1 only when OST is at or above 50 and higher than on the prior bar.
			var BullRise = IF (Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			var BullFall = IF (Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			var BearFall = IF (Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			var BearRise = IF (Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
			// UZ and LZ form a band of 1.3185 standard deviations around OST's 34-bar mean.
			var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
			// BullRise only takes the values 0 and 1, so crossing 0.5 upward happens exactly on a
			// bar where it changes from 0 to 1.
			var Event = CROSS(BullRise, 0.5); Event.Name = "Event";
            // Event is the only series placed in the package; the other named series are computed
            // here but not returned.
            return new FormulaPackage (new FormulaData[] { Event }, "");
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
            get
            {
                return "";
            }
        }
    }
}
