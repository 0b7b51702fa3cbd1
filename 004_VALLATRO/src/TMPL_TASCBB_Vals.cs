/*
 * Finds turning points of ZIG of the close, with ZPCT as its threshold, and records the close, bar
 * distance and a band position for the last three peaks and the last three troughs. A turn is
 * where the middle of three consecutive ZZ values is above both neighbours (peak) or below both
 * (trough). The 20-bar band MID plus and minus 2 STDP gives PB. VALUEWHEN and BARSSINCEN, with
 * occurrence 1 to 3, then sample C, PB and the distance at each flag.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    // tasc bar behaviors
    [UserCategory("Template Vals")]
    public class TMPL_TASCBB_Vals : FormulaBase
    {
        public double ZPCT;

        /// <summary>
        /// ZPCT defaults to 10 and is bounded 0 to 1000.
        /// </summary>
        public TMPL_TASCBB_Vals()
        {
            AddParam("ZPCT", "10", "0", "1000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            /********* Formula Data Definitions *********/
            var ZZ = ZIG(C, ZPCT); ZZ.Name = "ZZ";
            var ZZ1 = REF(ZZ, 1); ZZ1.Name = "ZZ1";
            var ZZ2 = REF(ZZ, 2); ZZ2.Name = "ZZ2";
            // ZZ1 is the middle of ZZ2, ZZ1 and ZZ. For the values 12, 10 and 11, TROUGH1 holds
            // because 12 > 10 and 10 < 11.
            var TROUGH1 = (ZZ2 > ZZ1) & (ZZ1 < ZZ); TROUGH1.Name = "trough1";
            var PEAK1 = (ZZ2 < ZZ1) & (ZZ1 > ZZ); PEAK1.Name = "peak1";
            // Shifting by -1 moves each flag back onto the bar that ZZ1 described, so it marks the
            // turning bar itself.
            var PEAK = REF(PEAK1, -1); PEAK.Name = "PEAK";
            var TROUGH = REF(TROUGH1, -1); TROUGH.Name = "TROUGH";

            // No third argument picks the latest occurrence, and 2 and 3 pick the ones before it;
            // the BSP and BST counts use the same numbering.
            var CP1 = VALUEWHEN(C, PEAK); CP1.Name = "CP1";
            var CP2 = VALUEWHEN(C, PEAK, 2); CP2.Name = "CP2";
            var CP3 = VALUEWHEN(C, PEAK, 3); CP3.Name = "CP3";
            var BSP1 = BARSSINCEN(PEAK); BSP1.Name = "BSP1";
            var BSP2 = BARSSINCEN(PEAK, 2); BSP2.Name = "BSP2";
            var BSP3 = BARSSINCEN(PEAK, 3); BSP3.Name = "BSP3";

            var CT1 = VALUEWHEN(C, TROUGH); CT1.Name = "CT1";
            var CT2 = VALUEWHEN(C, TROUGH, 2); CT2.Name = "CT2";
            var CT3 = VALUEWHEN(C, TROUGH, 3); CT3.Name = "CT3";
            var BST1 = BARSSINCEN(TROUGH); BST1.Name = "BST1";
            var BST2 = BARSSINCEN(TROUGH, 2); BST2.Name = "BST2";
            var BST3 = BARSSINCEN(TROUGH, 3); BST3.Name = "BST3";

            var MID = MA(CLOSE, 20); MID.Name = "MID";
            var UPPER = MID + 2 * STDP(CLOSE, 20); UPPER.Name = "UPPER";
            var LOWER = MID - 2 * STDP(CLOSE, 20); LOWER.Name = "LOWER";
            // Places C within the band, with 0 at LOWER and 1 at UPPER: C 105 with LOWER 100 and
            // UPPER 110 gives 0.5.
            var PB = (C - LOWER) / (UPPER - LOWER); PB.Name = "PB";

            var PBP1 = VALUEWHEN(PB, PEAK); PBP1.Name = "PBP1";
            var PBP2 = VALUEWHEN(PB, PEAK, 2); PBP2.Name = "PBP2";
            var PBP3 = VALUEWHEN(PB, PEAK, 3); PBP3.Name = "PBP3";

            var PBT1 = VALUEWHEN(PB, TROUGH); PBT1.Name = "PBT1";
            var PBT2 = VALUEWHEN(PB, TROUGH, 2); PBT2.Name = "PBT2";
            var PBT3 = VALUEWHEN(PB, TROUGH, 3); PBT3.Name = "PBT3";

            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                PEAK, TROUGH,
                CP1, CP2, CP3,
                BSP1, BSP2, BSP3,
                CT1, CT2, CT3,
                BST1, BST2, BST3,
                PBP1, PBP2, PBP3,
                PBT1, PBT2, PBT3
            });
        }
        public override string LongName { get => "MACD Divergence Values"; }
        public override string Description { get => ""; }
    }


}
