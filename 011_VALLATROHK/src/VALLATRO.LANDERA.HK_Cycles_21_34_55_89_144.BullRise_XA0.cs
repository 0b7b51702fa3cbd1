/*
 * Computes the same five-cycle oscillator OST and its four state flags as the BullRise screen, but
 * narrows its Event to a rising-above-50 start whose previous bar was in a bear state. OST blends
 * range scores over 21, 34, 55, 89 and 144 bars, and only Event is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is filed under the "LANDERA" category, which groups it with the other cycle
    /// screens.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Cycles_21_34_55_89_144_BullRise_XA0 : FormulaBase
    {
        #region Overrides Members

        /// <summary>
        /// Formula Body Script. 
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData P0 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3.0); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3.0); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3.0); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3.0); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3.0); P4.Name = "P4";

            // Rescales each P within its own range over the same lookback, so A is P's place
            // between its recent lowest and highest values.
            FormulaData A0 = EMA((P0 - LLV(P0, 21)) / (HHV(P0, 21) - LLV(P0, 21)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 34)) / (HHV(P1, 34) - LLV(P1, 34)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 55)) / (HHV(P2, 55) - LLV(P2, 55)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 89)) / (HHV(P3, 89) - LLV(P3, 89)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 144)) / (HHV(P4, 144) - LLV(P4, 144)), 3); A4.Name = "A4";

            // Takes the mean of A0 to A4 weighted 1 to 5 out of 15, smooths it twice by MA over 2
            // and scales it by 100 onto the 50 line the flags test.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";

            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // A bar equal to the one before sets neither Con3 nor Con4, so it carries none of the
            // four state flags.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // Requires the pulse into BullRise plus a bear flag on the prior bar, so OST must have
            // crossed 50 upward. At 48 then 52 the event fires, while a pulse after a flat or bull
            // bar does not.
            FormulaData Event = CROSS(BullRise, 0.5) & (REF(BearFall,1)>0 | REF(BearRise,1)>0); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Name of the script
        /// </summary>
        public override string LongName { get { return "Event"; } }

        /// <summary>
        /// Comments for description of script
        /// </summary>
        public override string Description { get { return ""; } }
        #endregion
    }
}
