/*
 * Computes a volume oscillator at ten smoothing periods and draws a chart of horizontal strips
 * with it. Each bar's volume is signed by the close's direction. The signed volume is smoothed
 * with EMAs of periods 10 through 100, and each result is reduced to a flag for whether it is at
 * or above zero. The flags are summed into a 0–100 score and its 3-bar average. Each flag also
 * fills one 10-unit strip with one of two brushes, with the longest period at the top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using static JalveVel.Edge.Scripting.FormulaBase;


namespace VALLATRO.HK
{
	/// <summary>
	/// Apart from the DataProvider assigned at the start of Run, this class keeps no state. Every
	/// output series is rebuilt on each call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_10_Thru_100 : FormulaBase
    {
		
        
        
		public HK_Oracle_bands_VZO_10_Thru_100() : base()
		{
		}
		
		

#pragma warning disable 1591

		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned before any series is built, so the price and volume series below
			// come from the provider passed in.
			DataProvider = DP;


// Signed volume keeps the bar's volume when the close beats the previous close and negates it
// otherwise. An unchanged close counts as negative: close 50 after 50 gives -V.
FormulaData R = IF(C > REF(C,1),V,-V); R.Name = "R";
// Both EMAs use the same period, and each bar's |R| equals V, so the ratio stays between -100 and
// 100. When every bar closes up, R equals V and the result is 100. The following lines repeat this
// with periods 20 through 100 in steps of 10.
FormulaData VZO5 = 100 * (EMA(R,10) / EMA(V,10)); VZO5.Name = "VZO5";
FormulaData VZO10  = 100 * (EMA(R,20) / EMA(V,20)); VZO10.Name = "VZO10";
FormulaData VZO15  = 100 * (EMA(R,30) / EMA(V,30)); VZO15.Name = "VZO15";
FormulaData VZO20 = 100 * (EMA(R,40) / EMA(V,40)); VZO20.Name = "VZO20";
FormulaData VZO25  = 100 * (EMA(R,50) / EMA(V,50)); VZO25.Name = "VZO25";
FormulaData VZO30 = 100 * (EMA(R,60) / EMA(V,60)); VZO30.Name = "VZO30";
FormulaData VZO35 = 100 * (EMA(R,70) / EMA(V,70)); VZO35.Name = "VZO35";
FormulaData VZO40 = 100  * (EMA(R,80) / EMA(V,80));  VZO40.Name = "VZO40";
FormulaData VZO45 = 100 * (EMA(R,90) / EMA(V,90));  VZO45.Name = "VZO45";
FormulaData VZO50 = 100 * (EMA(R,100) / EMA(V,100));  VZO50.Name = "VZO50";

// These constants set the strip grid: (110 - 0) / 11 gives a BandWidth of 10.
FormulaData width = 11; width.Name = "width";
FormulaData lowest = 0; lowest.Name = "lowest";
FormulaData highest = 110; highest.Name = "highest";
FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

// Each band is one BandWidth below the previous one, so band1..band11 are 100, 90, …, 0. Changing
// highest, lowest or width moves every band together.
FormulaData band1 = highest - (BandWidth); band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - (BandWidth); band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - (BandWidth); band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - (BandWidth); band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - (BandWidth); band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - (BandWidth); band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - (BandWidth); band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - (BandWidth); band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - (BandWidth); band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - (BandWidth); band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - (BandWidth); band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");

	FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";


// A flag is 1 when its oscillator is at or above zero, so an exact zero counts as positive. Each
// flag only ever takes the values 0 and 1.
FormulaData A5 = IF(VZO5 >= 0, 1,0); A5.Name = "A5";
FormulaData A10 = IF(VZO10 >= 0, 1,0); A10.Name = "A10";
FormulaData A15 = IF(VZO15 >= 0, 1,0);  A15.Name = "A15";
FormulaData A20 = IF(VZO20 >= 0, 1,0); A20.Name = "A20";
FormulaData A25 = IF(VZO25 >= 0, 1,0);  A25.Name = "A25";
FormulaData A30 = IF(VZO30 >= 0, 1,0); A30.Name = "A30";
FormulaData A35 = IF(VZO35 >= 0, 1,0); A35.Name = "A35";
FormulaData A40 = IF(VZO40 >= 0, 1,0); A40.Name = "A40";
FormulaData A45 = IF(VZO45 >= 0, 1,0); A45.Name = "A45";
FormulaData A50 = IF(VZO50 >= 0, 1,0); A50.Name = "A50";
// This counts the non-negative oscillators and scales the count by 10. For example, 7 of 10 at or
// above zero gives 70.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// This smooths the score with a 3-bar moving average.
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");

// The period-100 strip lies between band1 (100) and band2 (90). The two tracks swap bands
// depending on A50, so which track is on top differs between the two states.
FormulaData track1_AR50 = IF(A50 == 1, band2, band1); track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF(A50 == 1, band1, band2); track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// Both fills use the same two tracks with complementary conditions. Because A50 is only ever 0 or
// 1, exactly one brush fills the strip on each bar.
FormulaData AR50 = FILLRGN((A50 == 1), track1_AR50,track2_AR50); AR50.SetAttrs("Brush#70008000");
FormulaData RR50 = FILLRGN((A50 == 0),track1_AR50,track2_AR50); RR50.SetAttrs("Brush#70800000");

// Each block below repeats the pattern one strip lower. Here period 90 uses 90–80.
FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45  == 1, band3, band2); track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData AR45 = FILLRGN((A45 == 1), track1_AR45,track2_AR45); AR45.SetAttrs("Brush#70008000");
FormulaData RR45 = FILLRGN((A45 == 0),track1_AR45,track2_AR45); RR45.SetAttrs("Brush#70800000");

// Period 80 uses the 80–70 strip.
FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData AR40 = FILLRGN((A40 == 1), track1_AR40,track2_AR40); AR40.SetAttrs("Brush#70008000");
FormulaData RR40 = FILLRGN((A40 == 0),track1_AR40,track2_AR40); RR40.SetAttrs("Brush#70800000");

// Period 70 uses the 70–60 strip.
FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData AR35 = FILLRGN((A35 == 1), track1_AR35,track2_AR35); AR35.SetAttrs("Brush#70008000");
FormulaData RR35 = FILLRGN((A35 == 0),track1_AR35,track2_AR35); RR35.SetAttrs("Brush#70800000");

// Period 60 uses the 60–50 strip.
FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData AR30 = FILLRGN((A30 == 1), track1_AR30,track2_AR30); AR30.SetAttrs("Brush#70008000");
FormulaData RR30 = FILLRGN((A30 == 0),track1_AR30,track2_AR30); RR30.SetAttrs("Brush#70800000");

// Period 50 uses the 50–40 strip.
FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25  == 1, band7, band6); track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData AR25 = FILLRGN((A25 == 1), track1_AR25,track2_AR25); AR25.SetAttrs("Brush#70008000");
FormulaData RR25 = FILLRGN((A25 == 0),track1_AR25,track2_AR25); RR25.SetAttrs("Brush#70800000");

// Period 40 uses the 40–30 strip.
FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData AR20 = FILLRGN((A20 == 1), track1_AR20,track2_AR20); AR20.SetAttrs("Brush#70008000");
FormulaData RR20 = FILLRGN((A20 == 0),track1_AR20,track2_AR20); RR20.SetAttrs("Brush#70800000");

// Period 30 uses the 30–20 strip.
FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData AR15 = FILLRGN((A15 == 1), track1_AR15,track2_AR15); AR15.SetAttrs("Brush#70008000");
FormulaData RR15 = FILLRGN((A15 == 0),track1_AR15,track2_AR15); RR15.SetAttrs("Brush#70800000");

// Period 20 uses the 20–10 strip.
FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData AR10 = FILLRGN((A10 == 1), track1_AR10,track2_AR10); AR10.SetAttrs("Brush#70008000");
FormulaData RR10 = FILLRGN((A10 == 0),track1_AR10,track2_AR10); RR10.SetAttrs("Brush#70800000");

// The shortest period, 10, takes the bottom strip, between band10 (10) and band11 (0).
FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData AR5 = FILLRGN((A5 == 1), track1_AR5,track2_AR5); AR5.SetAttrs("Brush#70008000");
FormulaData RR5 = FILLRGN((A5 == 0),track1_AR5,track2_AR5); RR5.SetAttrs("Brush#70800000");


	// SETTEXTVISIBLE is called with false for all twenty track lines. The score lines and the
	// fills are left unchanged.
	SETTEXTVISIBLE(track1_AR5, false);
	SETTEXTVISIBLE(track2_AR5, false);
	SETTEXTVISIBLE(track1_AR10, false);
	SETTEXTVISIBLE(track2_AR10, false);
	SETTEXTVISIBLE(track1_AR15, false);
	SETTEXTVISIBLE(track2_AR15, false);
	SETTEXTVISIBLE(track1_AR20, false);
	SETTEXTVISIBLE(track2_AR20, false);
	SETTEXTVISIBLE(track1_AR25, false);
	SETTEXTVISIBLE(track2_AR25, false);
	SETTEXTVISIBLE(track1_AR30, false);
	SETTEXTVISIBLE(track2_AR30, false);
	SETTEXTVISIBLE(track1_AR35, false);
	SETTEXTVISIBLE(track2_AR35, false);
	SETTEXTVISIBLE(track1_AR40, false);
	SETTEXTVISIBLE(track2_AR40, false);
	SETTEXTVISIBLE(track1_AR45, false);
	SETTEXTVISIBLE(track2_AR45, false);
	SETTEXTVISIBLE(track1_AR50, false);
	SETTEXTVISIBLE(track2_AR50, false);   

			// Output order is the score, its average, and then each strip's two tracks and two
			// fills, from the top strip to the bottom. The oscillators, flags and bands are used
			// in the calculation but are not part of the package.
			return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, AR50,RR50,
			track1_AR45, track2_AR45, AR45,RR45,
			track1_AR40, track2_AR40, AR40,RR40,
			track1_AR35, track2_AR35, AR35,RR35,
			track1_AR30, track2_AR30, AR30,RR30,
			track1_AR25, track2_AR25, AR25,RR25,
			track1_AR20, track2_AR20, AR20,RR20,
			track1_AR15, track2_AR15, AR15,RR15,
			track1_AR10, track2_AR10, AR10,RR10,
			track1_AR5, track2_AR5, AR5, RR5
			}, "");
		}

		#pragma warning restore 1591

		/// <summary>
		/// This display name is fixed and does not depend on any computed data.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// The description is always the empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		//------- Formula definition ends here -------......
	}

}	
