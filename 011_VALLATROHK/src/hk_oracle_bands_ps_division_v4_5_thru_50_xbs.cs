/*
 * Computes the same ten-length trend score as the XB50 formula, with one difference in the final
 * signal. Each length scales a SLOPELR of C by C, compares it with its 3-bar MA, and turns the
 * BARSSINCE counts of the two comparisons into a Long flag. The flags are summed into Total, and
 * Total is smoothed into TotalA. Event is taken where Total crosses below TotalA rather than below
 * a constant, so it can fire at any score level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	[UserCategory ("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_5_Thru_50_XBS : FormulaBase {
        public HK_Oracle_Bands_PS_Division_v4_5_Thru_50_XBS () {
		}
		/// <summary>
		/// All series are built in order in one call. TotalA has to exist before Event, because
		/// Event is derived from it.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP) {
			DataProvider = DP;

// Dividing by C turns the 5-bar SLOPELR into a rate relative to price.
FormulaData Var5 = SLOPELR (C, 5) / C;
Var5.Name="Var5";
FormulaData A5 = Var5>MA (Var5, 3);
A5.Name="A5";
FormulaData B5 = Var5<MA (Var5, 3);
B5.Name="B5";
// Long5 compares the two BARSSINCE counts. A smaller count for A5 means the latest rise of Var5
// above its MA is more recent than the latest drop below it.
FormulaData Long5 = BARSSINCE (A5)<BARSSINCE (B5);
Long5.Name="Long5";
Long5.SetAttrs ("ColorGreen");
// Short5 and Long5 are never both true, and both are false when the counts tie.
FormulaData Short5 = BARSSINCE (A5)>BARSSINCE (B5);
Short5.Name="Short5";
Short5.SetAttrs ("ColorRed");
// From here the block repeats with SLOPELR lengths 10 through 50. Only that length changes.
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
// With 1 or 0 per flag, Total takes values 0, 10, … 100. For example, three true flags give 30.
FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
Total.Name="Total";
Total.SetAttrs ("Width2,ColorBlack");
// TotalA is the 3-bar MA of Total, and Event below uses it as its moving reference line.
FormulaData TotalA = MA (Total, 3);
TotalA.Name="TotalA";
TotalA.SetAttrs ("Width2,ColorRed");
// Event is tied to TotalA, so a falling score can trigger it at any level. For example, a drop
// from 80 to 60 after a short run near 80 leaves Total below its average.
FormulaData Event = CROSSBELOW (Total, TotalA);
Event.Name="Event";
// Event is the single returned series. The Short flags and TotalA are not in this array, so they
// are not emitted.
Event.SetAttrs ("ColorRed");			return new FormulaPackage (new FormulaData [] {Event} , "");
		}

		/// <summary>
		/// LongName names the formula after its one output series.
		/// </summary>
		public override string LongName { get { return "Event"; } }
				public override string Description { get { return ""; } }

	}
}
