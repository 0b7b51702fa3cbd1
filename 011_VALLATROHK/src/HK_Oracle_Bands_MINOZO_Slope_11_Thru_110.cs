/*
 * Computes ten exponential moving averages of the close, with periods 11, 22, … 110. Each one's
 * ROR(…,2) value becomes an up flag: 1 when it is zero or above, otherwise 0. The flags are then
 * drawn two ways. Total adds them and scales the sum to 0–100, and TotalA is its three-bar
 * average. The same flags also colour ten stacked horizontal stripes on that 0–100 scale, with the
 * longest average at the top and the shortest at the bottom, each filled green or red by its flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	#region Decision
	// Which number of EMA to use. This only control slope - if you want angle, just use asin(slope).
	[UserCategory("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_11_Thru_110 : FormulaBase
	{
		/// <summary>
		/// Empty constructor; every series is built in Run instead.
		/// </summary>
		public HK_Oracle_Bands_MINOZO_Slope_11_Thru_110()
		{

		}

		/// <summary>
		/// Run builds every series from the data provider in one pass, each one feeding the next.
		/// It returns only the totals, tracks and fills; the averages, slopes, flags and the band
		/// lines themselves stay internal.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, because the C series and every EMA, ROR, MA, IF and FILLRGN call below
			// is made after it on this provider.
			DataProvider = DP;
			// EMA(11)
			FormulaData EMA5=EMA(C,11);
			// Suffixes count in fives while periods count in elevens: EMA5 is period 11, EMA10 is
			// period 22, up to EMA50 at period 110. The same suffix ties each EMA to its SLOPE,
			// its A flag and its AR stripe.
			EMA5.Name="EMA5";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE5=ROR(EMA5,2);
			// Every slope uses the same argument 2, whatever the average's period.
			SLOPE5.Name="SLOPE5";

			// EMA(22)
			FormulaData EMA10=EMA(C,22);
			EMA10.Name="EMA10";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE10=ROR(EMA10,2);
			SLOPE10.Name="SLOPE10";

			// EMA(33)
			FormulaData EMA15=EMA(C,33);
			EMA15.Name="EMA15";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE15=ROR(EMA15,2);
			SLOPE15.Name="SLOPE15";

			// EMA(44)
			FormulaData EMA20=EMA(C,44);
			EMA20.Name="EMA20";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE20=ROR(EMA20,2);
			SLOPE20.Name="SLOPE20";

			// EMA(55)
			FormulaData EMA25=EMA(C,55);
			EMA25.Name="EMA25";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE25=ROR(EMA25,2);
			SLOPE25.Name="SLOPE25";

			// EMA(66)
			FormulaData EMA30=EMA(C,66);
			EMA30.Name="EMA30";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE30=ROR(EMA30,2);
			SLOPE30.Name="SLOPE30";

			// EMA(77)
			FormulaData EMA35=EMA(C,77);
			EMA35.Name="EMA35";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE35=ROR(EMA35,2);
			SLOPE35.Name="SLOPE35";

			// EMA(88)
			FormulaData EMA40=EMA(C,88);
			EMA40.Name="EMA40";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE40=ROR(EMA40,2);
			SLOPE40.Name="SLOPE40";

			// EMA(99)
			FormulaData EMA45=EMA(C,99);
			EMA45.Name="EMA45";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE45=ROR(EMA45,2);
			SLOPE45.Name="SLOPE45";

			// EMA(110)
			FormulaData EMA50=EMA(C,110);
			EMA50.Name="EMA50";

			// ROR(EMA,2) = SLOPE
			FormulaData SLOPE50=ROR(EMA50,2);
			SLOPE50.Name="SLOPE50";


			// 11 steps are band width.Each steps are 11.
			FormulaData width = 11;
			width.Name="width";
			FormulaData lowest = 0;
			lowest.Name="lowest";
			FormulaData highest = 110;
			highest.Name="highest";
			// With highest 110, lowest 0 and width 11 this gives (110-0)/11 = 10, so each stripe
			// is 10 units tall.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name="BandWidth";
			// Starting one BandWidth below highest puts band1 at 100, so 110 itself is never a
			// line. Each next band is 10 lower, giving 100, 90, … down to band11 at 0.
			FormulaData band1 = (highest-BandWidth);
			band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1-BandWidth);
			band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2-BandWidth);
			band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3-BandWidth);
			band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4-BandWidth);
			band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5-BandWidth);
			band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6-BandWidth);
			band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7-BandWidth);
			band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8-BandWidth);
			band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9-BandWidth);
			band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
			// band11 lands on 0, so the eleven lines bound exactly ten stripes, one per average,
			// matching the 0–100 range of Total.
			FormulaData band11 = (band10-BandWidth);
			band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");



			// Zero counts as up because of >=, so a flat slope gives the same flag as a rising
			// one.
			FormulaData A5 = IF((SLOPE5>=0),1,0);
			A5.Name="A5";

			FormulaData A10 = IF((SLOPE10>=0),1,0);
			A10.Name="A10";

			FormulaData A15 = IF((SLOPE15>=0),1,0);
			A15.Name="A15";

			FormulaData A20 = IF((SLOPE20>=0),1,0);
			A20.Name="A20";

			FormulaData A25 = IF((SLOPE25>=0),1,0);
			A25.Name="A25";

			FormulaData A30 = IF((SLOPE30>=0),1,0);
			A30.Name="A30";

			FormulaData A35 = IF((SLOPE35>=0),1,0);
			A35.Name="A35";

			FormulaData A40 = IF((SLOPE40>=0),1,0);
			A40.Name="A40";

			FormulaData A45 = IF((SLOPE45>=0),1,0);
			A45.Name="A45";

			FormulaData A50 = IF((SLOPE50>=0),1,0);
			A50.Name="A50";

			// Each flag is worth 10, so the sum lies on 0, 10, … 100. With seven of the ten slopes
			// at zero or above, Total is 7 × 10 = 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			// Three-bar average of Total that smooths its 10-point jumps; for Total values 60, 70
			// and 80 it reads 70.
			FormulaData TotalA=MA(Total,3);
			TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");


			// The longest average, period 110, gets the top stripe between band1 (100) and band2
			// (90). When its flag is 1, track1 is the upper line and track2 the lower; when it is
			// 0 they swap. The pair always spans the same stripe, but their order follows the
			// flag.
			FormulaData track1_AR50 = IF(A50==1,band1,band2);
			track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50==1,band2,band1);
			track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills share the same tracks and have opposite conditions, so on any bar
			// exactly one of them applies: AR50_Green when A50 is 1, AR50_Red when it is 0.
			FormulaData AR50_Green = FILLRGN(A50==1,track1_AR50,track2_AR50);AR50_Green.SetAttrs("Brush#70008000");
			FormulaData AR50_Red = FILLRGN(A50==0,track1_AR50,track2_AR50);AR50_Red.SetAttrs("Brush#70800000");

			// Each following block moves one stripe down and one average shorter, keeping the same
			// swap and fill pattern: A45 spans band2 to band3 (90 to 80).
			FormulaData track1_AR45 = IF(A45==1,band2,band3);
			track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45==1,band3,band2);
			track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_Green = FILLRGN(A45==1,track1_AR45,track2_AR45);AR45_Green.SetAttrs("Brush#70008000");
			FormulaData AR45_Red = FILLRGN(A45==0,track1_AR45,track2_AR45);AR45_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40==1,band3,band4);
			track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40==1,band4,band3);
			track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_Green = FILLRGN(A40==1,track1_AR40,track2_AR40);AR40_Green.SetAttrs("Brush#70008000");
			FormulaData AR40_Red = FILLRGN(A40==0,track1_AR40,track2_AR40);AR40_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35==1,band4,band5);
			track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35==1,band5,band4);
			track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_Green = FILLRGN(A35==1,track1_AR35,track2_AR35);AR35_Green.SetAttrs("Brush#70008000");
			FormulaData AR35_Red = FILLRGN(A35==0,track1_AR35,track2_AR35);AR35_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30==1,band5,band6);
			track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30==1,band6,band5);
			track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_Green = FILLRGN(A30==1,track1_AR30,track2_AR30);AR30_Green.SetAttrs("Brush#70008000");
			FormulaData AR30_Red = FILLRGN(A30==0,track1_AR30,track2_AR30);AR30_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25==1,band6,band7);
			track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25==1,band7,band6);
			track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_Green = FILLRGN(A25==1,track1_AR25,track2_AR25);AR25_Green.SetAttrs("Brush#70008000");
			FormulaData AR25_Red = FILLRGN(A25==0,track1_AR25,track2_AR25);AR25_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20==1,band7,band8);
			track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band8,band7);
			track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_Green = FILLRGN(A20==1,track1_AR20,track2_AR20);AR20_Green.SetAttrs("Brush#70008000");
			FormulaData AR20_Red = FILLRGN(A20==0,track1_AR20,track2_AR20);AR20_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15==1,band8,band9);
			track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band9,band8);
			track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_Green = FILLRGN(A15==1,track1_AR15,track2_AR15);AR15_Green.SetAttrs("Brush#70008000");
			FormulaData AR15_Red = FILLRGN(A15==0,track1_AR15,track2_AR15);AR15_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10==1,band9,band10);
			track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band10,band9);
			track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_Green = FILLRGN(A10==1,track1_AR10,track2_AR10);AR10_Green.SetAttrs("Brush#70008000");
			FormulaData AR10_Red = FILLRGN(A10==0,track1_AR10,track2_AR10);AR10_Red.SetAttrs("Brush#70800000");


			// The shortest average, period 11, takes the bottom stripe between band10 (10) and
			// band11 (0).
			FormulaData track1_AR5 = IF(A5==1,band10,band11);
			track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band11,band10);
			track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_Green = FILLRGN(A5==1,track1_AR5,track2_AR5);AR5_Green.SetAttrs("Brush#70008000");
			FormulaData AR5_Red = FILLRGN(A5==0,track1_AR5,track2_AR5);AR5_Red.SetAttrs("Brush#70800000");


			// Invisible name of timeframe EMA
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);

			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);

			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);

			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);

			SETTEXTVISIBLE(track1_AR25,false);
			SETTEXTVISIBLE(track2_AR25,false);

			SETTEXTVISIBLE(track1_AR30,false);
			SETTEXTVISIBLE(track2_AR30,false);

			SETTEXTVISIBLE(track1_AR35,false);
			SETTEXTVISIBLE(track2_AR35,false);

			SETTEXTVISIBLE(track1_AR40,false);
			SETTEXTVISIBLE(track2_AR40,false);

			SETTEXTVISIBLE(track1_AR45,false);
			SETTEXTVISIBLE(track2_AR45,false);

			SETTEXTVISIBLE(track1_AR50,false);
			SETTEXTVISIBLE(track2_AR50,false);




			// Package order: Total and TotalA first, then for each stripe from top (period 110) to
			// bottom (period 11) its two tracks followed by its green and red fills.
			return new FormulaPackage(new FormulaData[]{

Total,
TotalA,
track1_AR50,track2_AR50,AR50_Green,AR50_Red,
track1_AR45,track2_AR45,AR45_Green,AR45_Red,
track1_AR40,track2_AR40,AR40_Green,AR40_Red,
track1_AR35,track2_AR35,AR35_Green,AR35_Red,
track1_AR30,track2_AR30,AR30_Green,AR30_Red,
track1_AR25,track2_AR25,AR25_Green,AR25_Red,
track1_AR20,track2_AR20,AR20_Green,AR20_Red,
track1_AR15,track2_AR15,AR15_Green,AR15_Red,
track1_AR10,track2_AR10,AR10_Green,AR10_Red,
track1_AR5,track2_AR5,AR5_Green,AR5_Red
			},"");
		}

		/// <summary>
		/// The formula is listed as "Bands", and Description returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
	#endregion Decision
}
