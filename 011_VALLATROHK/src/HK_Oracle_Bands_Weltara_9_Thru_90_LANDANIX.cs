/*
 * Turns price and volume into one signal series, built in order because each line reads earlier
 * ones. A per-bar volume-weighted close change is smoothed by ten EMAs with periods from 9 to 90.
 * The count of nonnegative EMAs becomes a 0–100 score, and only the bars where that score crosses
 * above its 3-bar average are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_Weltara_9_Thru_90_LANDANIX : FormulaBase
{
	public HK_Oracle_Bands_Weltara_9_Thru_90_LANDANIX() { }

	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set on the base class before any series is built, because H, L, C and V below are read
		// through it.
		DataProvider = DP;

		FormulaData width = 11;
        	width.Name = "width";
        	FormulaData lowest = 0;
        	lowest.Name = "lowest";
        	FormulaData highest = 110;
        	highest.Name = "highest";
        	// (110 - 0) / 11 gives a band width of 10.
        	FormulaData BandWidth = (highest - lowest) / width;
        	BandWidth.Name = "BandWidth";
        	// Each band is 10 below the one before it: band1 is 100, band2 is 90, and so on down
        	// to band11 at 0.
        	FormulaData band1 = highest - BandWidth;
        	band1.Name = "band1";
        	band1.SetAttrs("Width2,ColorBlack");
        	FormulaData band2 = band1 - BandWidth;
        	band2.Name = "band2";
        	band2.SetAttrs("Width2,ColorBlack");
        	FormulaData band3 = band2 - BandWidth;
        	band3.Name = "band3";
        	band3.SetAttrs("Width2,ColorBlack");
        	FormulaData band4 = band3 - BandWidth;
        	band4.Name = "band4";
        	band4.SetAttrs("Width2,ColorBlack");
        	FormulaData band5 = band4 - BandWidth;
        	band5.Name = "band5";
        	band5.SetAttrs("Width2,ColorBlack");
        	FormulaData band6 = band5 - BandWidth;
        	band6.Name = "band6";
        	band6.SetAttrs("Width2,ColorBlack");
        	FormulaData band7 = band6 - BandWidth;
        	band7.Name = "band7";
        	band7.SetAttrs("Width2,ColorBlack");
        	FormulaData band8 = band7 - BandWidth;
        	band8.Name = "band8";
        	band8.SetAttrs("Width2,ColorBlack");
        	FormulaData band9 = band8 - BandWidth;
        	band9.Name = "band9";
        	band9.SetAttrs("Width2,ColorBlack");
        	FormulaData band10 = band9 - BandWidth;
        	band10.Name = "band10";
        	band10.SetAttrs("Width2,ColorBlack");
        	FormulaData band11 = band10 - BandWidth;
        	band11.Name = "band11";
        	band11.SetAttrs("Width2,ColorBlack");
        	// The one-bar close change is divided by the high-low range of the last two bars and
        	// scaled by the average volume of those two bars. A zero range yields 0 rather than a
        	// division by it.
        	FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
        	A.Name = "A";
        	// Each flag is 1 when the EMA of A over its period is zero or more, else 0. The
        	// periods run in steps of 9 from 9 up to 90.
        	FormulaData A5 = IF((EMA(A, 9) >= 0), 1, 0);
        	A5.Name = "A5";
        	FormulaData A10 = IF((EMA(A, 18) >= 0), 1, 0);
        	A10.Name = "A10";
        	FormulaData A15 = IF((EMA(A, 27) >= 0), 1, 0);
        	A15.Name = "A15";
        	FormulaData A20 = IF((EMA(A, 36) >= 0), 1, 0);
        	A20.Name = "A20";
        	FormulaData A25 = IF((EMA(A, 45) >= 0), 1, 0);
        	A25.Name = "A25";
        	FormulaData A30 = IF((EMA(A, 54) >= 0), 1, 0);
        	A30.Name = "A30";
        	FormulaData A35 = IF((EMA(A, 63) >= 0), 1, 0);
        	A35.Name = "A35";
        	FormulaData A40 = IF((EMA(A, 72) >= 0), 1, 0);
        	A40.Name = "A40";
        	FormulaData A45 = IF((EMA(A, 81) >= 0), 1, 0);
        	A45.Name = "A45";
        	FormulaData A50 = IF((EMA(A, 90) >= 0), 1, 0);
        	A50.Name = "A50";
        	// Ten 0/1 flags times 10 give a score of 0 to 100 in steps of 10. For example, seven
        	// nonnegative EMAs give 70.
        	FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        	Total.Name = "Total";
        	Total.SetAttrs("Width2,ColorBlack");
        	FormulaData TotalA = MA(Total, 3);
        	TotalA.Name = "TotalA";
        	TotalA.SetAttrs("Width2,ColorRed");
        	// Marks the bars where Total rises through TotalA, its 3-bar moving average.
        	FormulaData Event = CROSSABOVE(Total, TotalA);
        	Event.Name = "Event";
        	Event.SetAttrs("width2,colorGreen");

		// Event is the only series placed in the package.
		return new FormulaPackage([Event], "");
	}

	public override string LongName =>
		"Event";

	public override string Description =>
		"";
}
