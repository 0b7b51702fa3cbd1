/*
 * Builds one signal series by running the same rule on C over ten window lengths and combining the
 * results. Each block divides a SLOPELR value by C, compares it with its own 3-bar MA, and uses
 * BARSSINCE to turn the two comparisons into a Long and a Short series. The ten Long series are
 * summed into Total, and Event marks CROSSABOVE of Total over the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_4_Thru_40_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v4_4_Thru_40_XA50()
        {
        }

        /// <summary>
        /// Builds the series top to bottom, each step reading only earlier ones, and returns Event
        /// alone in the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since none of the calls below is passed the
            // provider.
            DataProvider = DP;

            // The suffix is not the window: each block uses a SLOPELR window of four fifths of its
            // suffix, so Var5 uses 4 and Var50 uses 40. Dividing by C makes the value relative to
            // the current C.
            var Var5 = (SLOPELR(C, 4d)/C); Var5.Name = "Var5";
			var A5 = (Var5 > MA(Var5, 3d)); A5.Name = "A5";
			var B5 = (Var5 < MA(Var5, 3d)); B5.Name = "B5";
			
			// Long holds where A5 held more recently than B5, and Short the reverse. When both
			// BARSSINCE values are equal, neither holds.
			var Long5 = (BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			var Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			
			// This block repeats the one above with window 8, and each later block adds 4 to the
			// window.
			var Var10 = (SLOPELR(C, 8d)/C); Var10.Name = "Var10";
			var A10 = (Var10 > MA(Var10, 3d)); A10.Name = "A10";
			var B10 = (Var10 < MA(Var10, 3d)); B10.Name = "B10";
			
			var Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			var Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			
			var Var15 = (SLOPELR(C, 12d)/C); Var15.Name = "Var15";
			var A15 = (Var15 > MA(Var15, 3d)); A15.Name = "A15";
			var B15 = (Var15 < MA(Var15, 3d)); B15.Name = "B15";
			
			var Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			var Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			
			var Var20 = (SLOPELR(C, 16d)/C); Var20.Name = "Var20";
			var A20 = (Var20 > MA(Var20, 3d)); A20.Name = "A20";
			var B20 = (Var20 < MA(Var20, 3d)); B20.Name = "B20";
			
			var Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			var Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			
			var Var25 = (SLOPELR(C, 20d)/C); Var25.Name = "Var25";
			var A25 = (Var25 > MA(Var25, 3d)); A25.Name = "A25";
			var B25 = (Var25 < MA(Var25, 3d)); B25.Name = "B25";
			
			var Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			var Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			
			var Var30 = (SLOPELR(C, 24d)/C); Var30.Name = "Var30";
			var A30 = (Var30 > MA(Var30, 3d)); A30.Name = "A30";
			var B30 = (Var30 < MA(Var30, 3d)); B30.Name = "B30";
			
			var Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			var Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			
			var Var35 = (SLOPELR(C, 28d)/C); Var35.Name = "Var35";
			var A35 = (Var35 > MA(Var35, 3d)); A35.Name = "A35";
			var B35 = (Var35 < MA(Var35, 3d)); B35.Name = "B35";
			
			var Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			var Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			
			var Var40 = (SLOPELR(C, 32d)/C); Var40.Name = "Var40";
			var A40 = (Var40 > MA(Var40, 3d)); A40.Name = "A40";
			var B40 = (Var40 < MA(Var40, 3d)); B40.Name = "B40";
			
			var Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			var Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			
			var Var45 = (SLOPELR(C, 36d)/C); Var45.Name = "Var45";
			var A45 = (Var45 > MA(Var45, 3d)); A45.Name = "A45";
			var B45 = (Var45 < MA(Var45, 3d)); B45.Name = "B45";
			
			var Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			var Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			
			var Var50 = (SLOPELR(C, 40d)/C); Var50.Name = "Var50";
			var A50 = (Var50 > MA(Var50, 3d)); A50.Name = "A50";
			var B50 = (Var50 < MA(Var50, 3d)); B50.Name = "B50";
			
			var Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			var Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			
			// Sums the ten Long series and scales by 10. If each comparison counts as 0 or 1,
			// Total runs from 0 to 100 in steps of 10; for example, seven true Long series give
			// 70.
			var Total = ((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10d); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			
			// Smoothed copy of Total over 3 bars, drawn in red at width 2.
			var TotalA = MA(Total, 3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// Event compares Total with the constant 50. Under the 0-or-1 reading above, this is
			// five of the ten Long series, so Total moving from 50 to 60 means a sixth Long series
			// has turned true.
			var Event = (CROSSABOVE(Total, 50d)); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Matches the name given to the returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
