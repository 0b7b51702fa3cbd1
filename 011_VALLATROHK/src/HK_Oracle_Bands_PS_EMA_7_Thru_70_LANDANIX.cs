/*
 * Builds a score from ten EMAs of C, with periods stepping by 7 from 7 to 70. For each period, Run
 * checks whether the EMA rose or fell against its previous bar, and uses BARSSINCE to see which of
 * the two happened more recently. That gives a Long flag and a Short flag for the period. The ten
 * Long flags are summed and scaled into Total, which is smoothed over 3 bars into TotalA. The only
 * output is Event, which marks bars where Total crosses above TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge; 

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PS_EMA_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_7_Thru_70_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored before any series is computed, and each call below runs after this
            // assignment.
            DataProvider = DP;


            // On a bar where the EMA is unchanged, A5 and B5 are both false, so neither resets its
            // BARSSINCE count.
            var A5 = EMA(C, 7) > REF(EMA(C, 7), 1);
            A5.Name = "A5";
            var B5 = EMA(C, 7) < REF(EMA(C, 7), 1);
            B5.Name = "B5";
            // Long5 holds while A5 was true more recently than B5, so it stays set through flat
            // bars until a falling bar occurs; Short5 is the mirror case, and equal counts leave
            // both false.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same block repeats for periods 14 through 70, each independent of the others;
            // only the Long flags reach Total.
            var A10 = EMA(C, 14) > REF(EMA(C, 14), 1);
            A10.Name = "A10";
            var B10 = EMA(C, 14) < REF(EMA(C, 14), 1);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            var A15 = EMA(C, 21) > REF(EMA(C, 21), 1);
            A15.Name = "A15";
            var B15 = EMA(C, 21) < REF(EMA(C, 21), 1);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            var A20 = EMA(C, 28) > REF(EMA(C, 28), 1);
            A20.Name = "A20";
            var B20 = EMA(C, 28) < REF(EMA(C, 28), 1);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            var A25 = EMA(C, 35) > REF(EMA(C, 35), 1);
            A25.Name = "A25";
            var B25 = EMA(C, 35) < REF(EMA(C, 35), 1);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            var A30 = EMA(C, 42) > REF(EMA(C, 42), 1);
            A30.Name = "A30";
            var B30 = EMA(C, 42) < REF(EMA(C, 42), 1);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            var A35 = EMA(C, 49) > REF(EMA(C, 49), 1);
            A35.Name = "A35";
            var B35 = EMA(C, 49) < REF(EMA(C, 49), 1);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            var A40 = EMA(C, 56) > REF(EMA(C, 56), 1);
            A40.Name = "A40";
            var B40 = EMA(C, 56) < REF(EMA(C, 56), 1);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            var A45 = EMA(C, 63) > REF(EMA(C, 63), 1);
            A45.Name = "A45";
            var B45 = EMA(C, 63) < REF(EMA(C, 63), 1);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            var A50 = EMA(C, 70) > REF(EMA(C, 70), 1);
            A50.Name = "A50";
            var B50 = EMA(C, 70) < REF(EMA(C, 70), 1);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");


            // With each Long flag counting as 1 or 0, Total runs from 0 to 100 in steps of 10; for
            // example, 7 EMAs whose last move was up give 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Event fires when Total goes above TotalA after being at or below it on the bar
            // before; e.g. Total 40, 40, 40, 70 gives TotalA 40 then 50, so the fourth bar
            // triggers.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event goes into the package; the intermediate series are computed for it but
            // not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
