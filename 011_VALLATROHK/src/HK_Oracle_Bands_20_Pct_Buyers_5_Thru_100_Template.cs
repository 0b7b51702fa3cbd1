/*
 * Scores each price bar by where its open and close sit in its high-low range, smooths that score
 * over twenty lookbacks from 5 to 100 bars, and turns each result into a 0 or 1 flag. Run then
 * builds from those flags a scaled count, a 3-bar average of the count, a crossing signal per
 * flag, and one- and two-bar lagged copies of each flag. All series are built in one pass inside
 * Run from the provider it is given, named, and returned together in a single package. The order
 * of that package fixes how the outputs are listed.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula whose work happens entirely in Run; the constructor sets nothing, and the two
	/// properties return fixed text.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Pct_Buyers_5_Thru_100_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_Pct_Buyers_5_Thru_100_Template ()
		{
		}

		/// <summary>
		/// Each series below is built from earlier ones, so the order of the statements matters:
		/// the flags come first, then the count, the signals and the lagged copies that read them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP )
		{
			// Set before any series is built, so that HIGH, LOW, OPEN and CLOSE below are taken
			// from the provider passed to this call.
			DataProvider = DP;


// Each bar scores (HIGH-OPEN + CLOSE-LOW)/(HIGH-LOW)/2*100, which is 0 to 100 when OPEN and CLOSE
// lie within the bar's range. For example, H=10, L=0, O=4, C=8 gives (6+8)/10/2*100 = 70. The
// score is averaged over N bars, then twice more over 2 bars. The flag is 1 only when the result
// is strictly above 50, so exactly 50 gives 0. A bar with HIGH equal to LOW counts as 50. A1 through A20 repeat this with N stepping by 5, from 5 to 100.
var A1 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 5), 2), 2) > 50, 1, 0);
A1.Name = "A1";
// Only the first averaging length differs from A1. It goes up by 5 on each following line, so A10
// uses 50 and A20 uses 100.
var A2 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 10), 2), 2) > 50, 1, 0);
A2.Name = "A2";
var A3 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 15), 2), 2) > 50, 1, 0);
A3.Name = "A3";
var A4 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 20), 2), 2) > 50, 1, 0);
A4.Name = "A4";
var A5 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 25), 2), 2) > 50, 1, 0);
A5.Name = "A5";
var A6 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 30), 2), 2) > 50, 1, 0);
A6.Name = "A6";
var A7 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 35), 2), 2) > 50, 1, 0);
A7.Name = "A7";
var A8 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 40), 2), 2) > 50, 1, 0);
A8.Name = "A8";
var A9 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 45), 2), 2) > 50, 1, 0);
A9.Name = "A9";
var A10 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 50), 2), 2) > 50, 1, 0);
A10.Name = "A10";
var A11 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 55), 2), 2) > 50, 1, 0);
A11.Name = "A11";
var A12 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 60), 2), 2) > 50, 1, 0);
A12.Name = "A12";
var A13 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 65), 2), 2) > 50, 1, 0);
A13.Name = "A13";
var A14 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 70), 2), 2) > 50, 1, 0);
A14.Name = "A14";
var A15 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 75), 2), 2) > 50, 1, 0);
A15.Name = "A15";
var A16 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 80), 2), 2) > 50, 1, 0);
A16.Name = "A16";
var A17 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 85), 2), 2) > 50, 1, 0);
A17.Name = "A17";
var A18 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 90), 2), 2) > 50, 1, 0);
A18.Name = "A18";
var A19 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 95), 2), 2) > 50, 1, 0);
A19.Name = "A19";
var A20 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100), 100), 2), 2) > 50, 1, 0);
A20.Name = "A20";
// Counts how many of the twenty flags are 1 on this bar and scales the count by 2.5, so Total runs
// from 0 to 50. For example, 12 flags at 1 give 12*2.5 = 30, and all twenty give 50.
var Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*2.5;
Total.Name = "Total";
// Display settings are passed as one comma-separated string. TotalA below uses the same width but
// a different colour, so the two lines can be told apart.
Total.SetAttrs("Width2,ColorBlack");
// Three-bar average of Total. Totals of 30, 35 and 40 on the last three bars give 35.
var TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Gives +1 on the bar where A1 goes from 0 to 1, -1 where it goes from 1 to 0, and 0 while it
// stays the same. For example, A1 running 0,1,1,0 gives 1, 0 and -1 on the last three of those
// bars. The & joins two per-bar comparisons, and both must hold.
var A1Sig = IF( A1 == 1 & REF(A1,1) == 0, 1, IF( A1 == 0 & REF(A1,1) == 1, -1, 0));
A1Sig.Name = "A1Sig";
// A2Sig through A20Sig follow the same rule for their own flags, each comparing the flag with its
// own value one bar earlier.
var A2Sig = IF( A2 == 1 & REF(A2,1) == 0, 1, IF( A2 == 0 & REF(A2,1) == 1, -1, 0));
A2Sig.Name = "A2Sig";
var A3Sig = IF( A3 == 1 & REF(A3,1) == 0, 1, IF( A3 == 0 & REF(A3,1) == 1, -1, 0));
A3Sig.Name = "A3Sig";
var A4Sig = IF( A4 == 1 & REF(A4,1) == 0, 1, IF( A4 == 0 & REF(A4,1) == 1, -1, 0));
A4Sig.Name = "A4Sig";
var A5Sig = IF( A5 == 1 & REF(A5,1) == 0, 1, IF( A5 == 0 & REF(A5,1) == 1, -1, 0));
A5Sig.Name = "A5Sig";
var A6Sig = IF( A6 == 1 & REF(A6,1) == 0, 1, IF( A6 == 0 & REF(A6,1) == 1, -1, 0));
A6Sig.Name = "A6Sig";
var A7Sig = IF( A7 == 1 & REF(A7,1) == 0, 1, IF( A7 == 0 & REF(A7,1) == 1, -1, 0));
A7Sig.Name = "A7Sig";
var A8Sig = IF( A8 == 1 & REF(A8,1) == 0, 1, IF( A8 == 0 & REF(A8,1) == 1, -1, 0));
A8Sig.Name = "A8Sig";
var A9Sig = IF( A9 == 1 & REF(A9,1) == 0, 1, IF( A9 == 0 & REF(A9,1) == 1, -1, 0));
A9Sig.Name = "A9Sig";
var A10Sig = IF( A10 == 1 & REF(A10,1) == 0, 1, IF( A10 == 0 & REF(A10,1) == 1, -1, 0));
A10Sig.Name = "A10Sig";
var A11Sig = IF( A11 == 1 & REF(A11,1) == 0, 1, IF( A11 == 0 & REF(A11,1) == 1, -1, 0));
A11Sig.Name = "A11Sig";
var A12Sig = IF( A12 == 1 & REF(A12,1) == 0, 1, IF( A12 == 0 & REF(A12,1) == 1, -1, 0));
A12Sig.Name = "A12Sig";
var A13Sig = IF( A13 == 1 & REF(A13,1) == 0, 1, IF( A13 == 0 & REF(A13,1) == 1, -1, 0));
A13Sig.Name = "A13Sig";
var A14Sig = IF( A14 == 1 & REF(A14,1) == 0, 1, IF( A14 == 0 & REF(A14,1) == 1, -1, 0));
A14Sig.Name = "A14Sig";
var A15Sig = IF( A15 == 1 & REF(A15,1) == 0, 1, IF( A15 == 0 & REF(A15,1) == 1, -1, 0));
A15Sig.Name = "A15Sig";
var A16Sig = IF( A16 == 1 & REF(A16,1) == 0, 1, IF( A16 == 0 & REF(A16,1) == 1, -1, 0));
A16Sig.Name = "A16Sig";
var A17Sig = IF( A17 == 1 & REF(A17,1) == 0, 1, IF( A17 == 0 & REF(A17,1) == 1, -1, 0));
A17Sig.Name = "A17Sig";
var A18Sig = IF( A18 == 1 & REF(A18,1) == 0, 1, IF( A18 == 0 & REF(A18,1) == 1, -1, 0));
A18Sig.Name = "A18Sig";
var A19Sig = IF( A19 == 1 & REF(A19,1) == 0, 1, IF( A19 == 0 & REF(A19,1) == 1, -1, 0));
A19Sig.Name = "A19Sig";
var A20Sig = IF( A20 == 1 & REF(A20,1) == 0, 1, IF( A20 == 0 & REF(A20,1) == 1, -1, 0));
A20Sig.Name = "A20Sig";
// R1A1 is A1 one bar back and R2A1 is A1 two bars back. Read with A1, they give the flag's last
// three values; for example, R2A1=1, R1A1=1 and A1=0 means the flag just dropped after two bars at
// 1.
var R1A1 = REF(A1,1);
R1A1.Name = "R1A1";
var R2A1 = REF(A1,2);
R2A1.Name = "R2A1";
var R1A2 = REF(A2,1);
R1A2.Name = "R1A2";
var R2A2 = REF(A2,2);
R2A2.Name = "R2A2";
var R1A3 = REF(A3,1);
R1A3.Name = "R1A3";
var R2A3 = REF(A3,2);
R2A3.Name = "R2A3";
var R1A4 = REF(A4,1);
R1A4.Name = "R1A4";
var R2A4 = REF(A4,2);
R2A4.Name = "R2A4";
var R1A5 = REF(A5,1);
R1A5.Name = "R1A5";
var R2A5 = REF(A5,2);
R2A5.Name = "R2A5";
var R1A6 = REF(A6,1);
R1A6.Name = "R1A6";
var R2A6 = REF(A6,2);
R2A6.Name = "R2A6";
var R1A7 = REF(A7,1);
R1A7.Name = "R1A7";
var R2A7 = REF(A7,2);
R2A7.Name = "R2A7";
var R1A8 = REF(A8,1);
R1A8.Name = "R1A8";
var R2A8 = REF(A8,2);
R2A8.Name = "R2A8";
var R1A9 = REF(A9,1);
R1A9.Name = "R1A9";
var R2A9 = REF(A9,2);
R2A9.Name = "R2A9";
var R1A10 = REF(A10,1);
R1A10.Name = "R1A10";
var R2A10 = REF(A10,2);
R2A10.Name = "R2A10";
var R1A11 = REF(A11,1);
R1A11.Name = "R1A11";
var R2A11 = REF(A11,2);
R2A11.Name = "R2A11";
var R1A12 = REF(A12,1);
R1A12.Name = "R1A12";
var R2A12 = REF(A12,2);
R2A12.Name = "R2A12";
var R1A13 = REF(A13,1);
R1A13.Name = "R1A13";
var R2A13 = REF(A13,2);
R2A13.Name = "R2A13";
var R1A14 = REF(A14,1);
R1A14.Name = "R1A14";
var R2A14 = REF(A14,2);
R2A14.Name = "R2A14";
var R1A15 = REF(A15,1);
R1A15.Name = "R1A15";
var R2A15 = REF(A15,2);
R2A15.Name = "R2A15";
var R1A16 = REF(A16,1);
R1A16.Name = "R1A16";
var R2A16 = REF(A16,2);
R2A16.Name = "R2A16";
var R1A17 = REF(A17,1);
R1A17.Name = "R1A17";
var R2A17 = REF(A17,2);
R2A17.Name = "R2A17";
var R1A18 = REF(A18,1);
R1A18.Name = "R1A18";
var R2A18 = REF(A18,2);
R2A18.Name = "R2A18";
var R1A19 = REF(A19,1);
R1A19.Name = "R1A19";
var R2A19 = REF(A19,2);
R2A19.Name = "R2A19";
var R1A20 = REF(A20,1);
R1A20.Name = "R1A20";
var R2A20 = REF(A20,2);
R2A20.Name = "R2A20";

			// Returns 82 series in this order: the twenty flags, Total, TotalA, the twenty
			// signals, then the forty lagged copies in R1/R2 pairs for each flag. A series built
			// above but left out of this list is not returned.
			return new FormulaPackage( new FormulaData[] {
A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20}, "" );

		}

		/// <summary>
		/// Fixed display name, the same for every call.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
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
