/*
 * Finds the bar where a Long state begins, using a 65-bar trend filter on closes and a channel
 * test on L and H measured against a 13-bar EMA of C. TD is 1 only when all five latest closes sit
 * above their 65-bar average. Long also needs the latest rising-trough pattern A to be newer than
 * the falling-peak pattern B. Run returns the Long and Short shading plus Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_65CC_Long : FormulaBase
    {
        // === PARAMETER & PLOT AREA ===
        public double N;
        public HK_PS_Bull_Power_Bear_Power_4_w_65CC_Long() : base()
        {
            this.AddParam("N", "5", "2", "100", "");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // === FORMULA & OUTPUT AREA ===

            var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1,
                     IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            // TD becomes 1 or −1 only when five of the five latest closes are on one side of MA(C,
            // 65); any mixed window gives 0.
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // Channel logic
            var bear1 = L - EMA(C, 13) > REF(L - EMA(C, 13),1) & REF(L - EMA(C, 13),1) < REF(L - EMA(C, 13),2);
            bear1.Name = "bear1";

            var bull1 = H - EMA(C, 13) < REF(H - EMA(C, 13),1) & REF(H - EMA(C, 13),1) > REF(H - EMA(C, 13),2);
            bull1.Name = "bull1";

            var val1 = REF(L - EMA(C, 13),1);
            val1.Name = "Val1";
            var val2 = REF(H - EMA(C, 13),1);
            val2.Name = "Val2";
            // A holds when the newest trough of L minus the EMA is above the previous trough and
            // comes after the last peak of H minus the EMA.
            var A = VALUEWHEN(val1, bear1,1) > VALUEWHEN(val1, bear1,2) & BARSSINCE(bear1) < BARSSINCE(bull1);
            A.Name = "A";
            var B = VALUEWHEN(val2, bull1,1) < VALUEWHEN(val2, bull1,2) & BARSSINCE(bear1) > BARSSINCE(bull1);
            B.Name = "B";

            // Long requires A to be more recent than B and TD at 1, so a mixed close window blocks
            // it even after a rising trough.
            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var FillLong = FILLRGN(Long>0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");
            var FillShort = FILLRGN(Short>0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            // Event = CROSS(Long, 0.5)
            var Event = CROSS(Long,0.5);
            // Long is 0 or 1, so crossing 0.5 fires once when Long turns on; later bars with Long
            // still 1 give no event.
            Event.Name = "Event";

            // Long and Short are left out of the package; only their fills and Event are returned.
            return new FormulaPackage(
                new FormulaData[]
                {
                FillLong, FillShort, Event
                },
                ""
            );
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
