/*
 * Builds a single Event series from the close series C by repeating one test at SLOPELR lengths 5
 * through 50 in steps of 5. At each length, SLOPELR of C divided by C is compared with its own
 * 5-bar MA, and the two BARSSINCE results of those comparisons decide a Long flag. The ten Long
 * flags are summed and multiplied by 10 into Total, and Event is CROSSABOVE of Total against the
 * fixed level 50. DataProvider is set at the start of Run, and Event alone goes into the returned
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_5_Thru_50_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before C is read so that every derived series uses the provider passed to this
            // call.
            DataProvider = DP;
            // Var5 is the SLOPELR result scaled by the same bar's close.
            var Var5 = SLOPELR(C, 5) / C;
            Var5.Name = "Var5";
            // The strict > here and < on the next test mean a bar where Var5 equals MA(Var5, 5)
            // sets neither A5 nor B5.
            var A5 = Var5 > MA(Var5, 5);
            A5.Name = "A5";
            var B5 = Var5 < MA(Var5, 5);
            B5.Name = "B5";
            // Long5 is true where BARSSINCE(A5) is less than BARSSINCE(B5); equal values make both
            // Long5 and Short5 false.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // From here on, each block differs only in the SLOPELR length, and every block keeps
            // the 5-bar MA.
            var Var10 = SLOPELR(C, 10) / C;
            Var10.Name = "Var10";
            var A10 = Var10 > MA(Var10, 5);
            A10.Name = "A10";
            var B10 = Var10 < MA(Var10, 5);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var Var15 = SLOPELR(C, 15) / C;
            Var15.Name = "Var15";
            var A15 = Var15 > MA(Var15, 5);
            A15.Name = "A15";
            var B15 = Var15 < MA(Var15, 5);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var Var20 = SLOPELR(C, 20) / C;
            Var20.Name = "Var20";
            var A20 = Var20 > MA(Var20, 5);
            A20.Name = "A20";
            var B20 = Var20 < MA(Var20, 5);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var Var25 = SLOPELR(C, 25) / C;
            Var25.Name = "Var25";
            var A25 = Var25 > MA(Var25, 5);
            A25.Name = "A25";
            var B25 = Var25 < MA(Var25, 5);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            // At length 30, as at every length, only the Long result reaches Total.
            var Var30 = SLOPELR(C, 30) / C;
            Var30.Name = "Var30";
            var A30 = Var30 > MA(Var30, 5);
            A30.Name = "A30";
            var B30 = Var30 < MA(Var30, 5);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var Var35 = SLOPELR(C, 35) / C;
            Var35.Name = "Var35";
            var A35 = Var35 > MA(Var35, 5);
            A35.Name = "A35";
            var B35 = Var35 < MA(Var35, 5);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var Var40 = SLOPELR(C, 40) / C;
            Var40.Name = "Var40";
            var A40 = Var40 > MA(Var40, 5);
            A40.Name = "A40";
            var B40 = Var40 < MA(Var40, 5);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var Var45 = SLOPELR(C, 45) / C;
            Var45.Name = "Var45";
            var A45 = Var45 > MA(Var45, 5);
            A45.Name = "A45";
            var B45 = Var45 < MA(Var45, 5);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // Length 50 is the tenth and longest block.
            var Var50 = SLOPELR(C, 50) / C;
            Var50.Name = "Var50";
            var A50 = Var50 > MA(Var50, 5);
            A50.Name = "A50";
            var B50 = Var50 < MA(Var50, 5);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // With each Long flag counted as 0 or 1, Total can only take the values 0, 10, …, 100;
            // for example, four set flags give 40.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)(10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, rising above the constant 50 means at least six
            // of the ten Long flags are set; e.g., going from 50 to 60.
            var Event = CROSSABOVE(Total, (FormulaData)(50));
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // The package holds Event only, with an empty string as its second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// LongName matches the Name given to Event.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
