/*
 * Builds a chart formula that scores trend direction over ten look-back lengths, from 5 to 50 in
 * steps of 5, and emits one signal series. For each length it scales the SLOPELR of C by C and
 * compares the result with its own 3-bar MA. It then uses BARSSINCE on the two comparisons to set
 * a Long flag. The ten flags are summed and scaled into Total, and Run returns only Event, where
 * Total crosses below the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	[UserCategory ("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_5_Thru_50_XB50 : FormulaBase {
        public HK_Oracle_Bands_PS_Division_v4_5_Thru_50_XB50 () {
		}
		/// <summary>
		/// Run builds every series in one pass from top to bottom. Each period block depends only
		/// on C, so the blocks are independent of each other, but Total must come after all ten
		/// Long flags.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP) {
			// Assigned before any series such as C is read in the lines below.
			DataProvider = DP;

// SLOPELR over 5 bars of C is divided by C, so the slope is relative to price and blocks give
// comparable values across differently priced data.
FormulaData Var5 = SLOPELR (C, 5) / C;
Var5.Name="Var5";
// A5 and B5 use strict comparisons, so on a bar where Var5 equals its 3-bar MA both are false.
FormulaData A5 = Var5>MA (Var5, 3);
A5.Name="A5";
FormulaData B5 = Var5<MA (Var5, 3);
B5.Name="B5";
// Long5 holds where A5 was true more recently than B5, that is, where BARSSINCE(A5) is the smaller
// count.
FormulaData Long5 = BARSSINCE (A5)<BARSSINCE (B5);
Long5.Name="Long5";
Long5.SetAttrs ("ColorGreen");
// Short5 uses the opposite comparison, so it can never hold together with Long5; when the two
// BARSSINCE counts are equal, both are false.
FormulaData Short5 = BARSSINCE (A5)>BARSSINCE (B5);
Short5.Name="Short5";
Short5.SetAttrs ("ColorRed");
// The same block repeats for look-back 10. Each later block changes only the SLOPELR length, while
// the MA length stays 3.
FormulaData Var10 = SLOPELR (C, 10) / C;
Var10.Name="Var10";
FormulaData A10 = Var10>MA (Var10, 3);
A10.Name="A10";
FormulaData B10 = Var10<MA (Var10, 3);
B10.Name="B10";
FormulaData Long10 = BARSSINCE (A10)<BARSSINCE (B10);
Long10.Name="Long10";
Long10.SetAttrs ("ColorGreen");
FormulaData Short10 = BARSSINCE (A10)>BARSSINCE (B10);
Short10.Name="Short10";
Short10.SetAttrs ("ColorRed");
FormulaData Var15 = SLOPELR (C, 15) / C;
Var15.Name="Var15";
FormulaData A15 = Var15>MA (Var15, 3);
A15.Name="A15";
FormulaData B15 = Var15<MA (Var15, 3);
B15.Name="B15";
FormulaData Long15 = BARSSINCE (A15)<BARSSINCE (B15);
Long15.Name="Long15";
Long15.SetAttrs ("ColorGreen");
FormulaData Short15 = BARSSINCE (A15)>BARSSINCE (B15);
Short15.Name="Short15";
Short15.SetAttrs ("ColorRed");
FormulaData Var20 = SLOPELR (C, 20) / C;
Var20.Name="Var20";
FormulaData A20 = Var20>MA (Var20, 3);
A20.Name="A20";
FormulaData B20 = Var20<MA (Var20, 3);
B20.Name="B20";
FormulaData Long20 = BARSSINCE (A20)<BARSSINCE (B20);
Long20.Name="Long20";
Long20.SetAttrs ("ColorGreen");
FormulaData Short20 = BARSSINCE (A20)>BARSSINCE (B20);
Short20.Name="Short20";
Short20.SetAttrs ("ColorRed");
FormulaData Var25 = SLOPELR (C, 25) / C;
Var25.Name="Var25";
FormulaData A25 = Var25>MA (Var25, 3);
A25.Name="A25";
FormulaData B25 = Var25<MA (Var25, 3);
B25.Name="B25";
FormulaData Long25 = BARSSINCE (A25)<BARSSINCE (B25);
Long25.Name="Long25";
Long25.SetAttrs ("ColorGreen");
FormulaData Short25 = BARSSINCE (A25)>BARSSINCE (B25);
Short25.Name="Short25";
Short25.SetAttrs ("ColorRed");
FormulaData Var30 = SLOPELR (C, 30) / C;
Var30.Name="Var30";
FormulaData A30 = Var30>MA (Var30, 3);
A30.Name="A30";
FormulaData B30 = Var30<MA (Var30, 3);
B30.Name="B30";
FormulaData Long30 = BARSSINCE (A30)<BARSSINCE (B30);
Long30.Name="Long30";
Long30.SetAttrs ("ColorGreen");
FormulaData Short30 = BARSSINCE (A30)>BARSSINCE (B30);
Short30.Name="Short30";
Short30.SetAttrs ("ColorRed");
FormulaData Var35 = SLOPELR (C, 35) / C;
Var35.Name="Var35";
FormulaData A35 = Var35>MA (Var35, 3);
A35.Name="A35";
FormulaData B35 = Var35<MA (Var35, 3);
B35.Name="B35";
FormulaData Long35 = BARSSINCE (A35)<BARSSINCE (B35);
Long35.Name="Long35";
Long35.SetAttrs ("ColorGreen");
FormulaData Short35 = BARSSINCE (A35)>BARSSINCE (B35);
Short35.Name="Short35";
Short35.SetAttrs ("ColorRed");
FormulaData Var40 = SLOPELR (C, 40) / C;
Var40.Name="Var40";
FormulaData A40 = Var40>MA (Var40, 3);
A40.Name="A40";
FormulaData B40 = Var40<MA (Var40, 3);
B40.Name="B40";
FormulaData Long40 = BARSSINCE (A40)<BARSSINCE (B40);
Long40.Name="Long40";
Long40.SetAttrs ("ColorGreen");
FormulaData Short40 = BARSSINCE (A40)>BARSSINCE (B40);
Short40.Name="Short40";
Short40.SetAttrs ("ColorRed");
FormulaData Var45 = SLOPELR (C, 45) / C;
Var45.Name="Var45";
FormulaData A45 = Var45>MA (Var45, 3);
A45.Name="A45";
FormulaData B45 = Var45<MA (Var45, 3);
B45.Name="B45";
FormulaData Long45 = BARSSINCE (A45)<BARSSINCE (B45);
Long45.Name="Long45";
Long45.SetAttrs ("ColorGreen");
FormulaData Short45 = BARSSINCE (A45)>BARSSINCE (B45);
Short45.Name="Short45";
Short45.SetAttrs ("ColorRed");
FormulaData Var50 = SLOPELR (C, 50) / C;
Var50.Name="Var50";
FormulaData A50 = Var50>MA (Var50, 3);
A50.Name="A50";
FormulaData B50 = Var50<MA (Var50, 3);
B50.Name="B50";
FormulaData Long50 = BARSSINCE (A50)<BARSSINCE (B50);
Long50.Name="Long50";
Long50.SetAttrs ("ColorGreen");
FormulaData Short50 = BARSSINCE (A50)>BARSSINCE (B50);
Short50.Name="Short50";
Short50.SetAttrs ("ColorRed");
// If each Long flag counts as 1 or 0, the sum times 10 runs from 0 to 100 in steps of 10. For
// example, six true flags give a Total of 60.
FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
Total.Name="Total";
Total.SetAttrs ("Width2,ColorBlack");
// TotalA, like the Short flags, gets a name and colors but is not placed in the returned package.
FormulaData TotalA = MA (Total, 3);
TotalA.Name="TotalA";
TotalA.SetAttrs ("Width2,ColorRed");
// On the 0 to 100 scale, values below 50 are 40 or less, which means at most four of the ten Long
// flags are set.
FormulaData Event = CROSSBELOW (Total, 50);
Event.Name="Event";
// Only Event goes into the package, with an empty second argument. Any other series to be shown
// must be added to this array.
Event.SetAttrs ("ColorRed");			return new FormulaPackage (new FormulaData [] {Event} , "");
		}

		public override string LongName { get { return "Event"; } }
				public override string Description { get { return ""; } }

	}
}
