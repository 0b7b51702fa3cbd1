/*
 * Builds a volume-based chart indicator inside Run. Ten percentage oscillators, each the gap
 * between two exponential averages of V whose periods are six bars apart, are reduced to a flag
 * that is 1 when the oscillator is negative. The flags are counted into Total, scaled to 0–100,
 * and smoothed over 3 bars. Each flag also drives one 10-unit-high strip; the strips are stacked
 * from 0 to 100, and each strip's fill brush shows that flag's state. Run stores the data provider
 * first and returns Total, TotalA and all strip lines and fills in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	// Usercategory is optional

	[UserCategory("HK")]
	public class HK_Oracle_Bands_PVO_v1_6_Thru_60 : FormulaBase
	{
		// Constructor for Parent Formula
		public HK_Oracle_Bands_PVO_v1_6_Thru_60()
		{
		}

		// Method that contains the algorithm for calculating FormulaDatas.
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any series is built, because every calculation below works on the data
			// this provider supplies.
			this.DataProvider = DP;

			// Percentage gap of the faster volume average over the slower, relative to the faster
			// one: positive when the 6-bar average is above the 12-bar one. The nine lines that
			// follow repeat this with both periods raised by 6 each time, up to 60 against 66.
			FormulaData PVO5 = (EMA(V,6) - EMA(V,12))/EMA(V,6)*100 ;
			PVO5.Name = "PVO5";
			
			FormulaData PVO10 = (EMA(V,12) - EMA(V,18))/EMA(V,12)*100 ;
			PVO10.Name = "PVO10";

			FormulaData PVO15 = (EMA(V,18) - EMA(V,24))/EMA(V,18)*100 ;
			PVO15.Name = "PVO15";
			
			FormulaData PVO20 = (EMA(V,24) - EMA(V,30))/EMA(V,24)*100 ;
			PVO20.Name = "PVO20";
			
			FormulaData PVO25 = (EMA(V,30) - EMA(V,36))/EMA(V,30)*100 ;
			PVO25.Name = "PVO25";
			
			FormulaData PVO30 = (EMA(V,36) - EMA(V,42))/EMA(V,36)*100 ;
			PVO30.Name = "PVO30";

			FormulaData PVO35 = (EMA(V,42) - EMA(V,48))/EMA(V,42)*100 ;
			PVO35.Name = "PVO35";
			
			FormulaData PVO40 = (EMA(V,48) - EMA(V,54))/EMA(V,48)*100 ;
			PVO40.Name = "PVO40";
			
			FormulaData PVO45 = (EMA(V,54) - EMA(V,60))/EMA(V,54)*100 ;
			PVO45.Name = "PVO45";

			FormulaData PVO50 = (EMA(V,60) - EMA(V,66))/EMA(V,60)*100 ;
			PVO50.Name = "PVO50";			

			// location of all out bands
			// width = 11 call it 11 bands
			// lowest = 0
			// highest = 110 

			FormulaData      width = 11;
			// These three constants fix the strip layout: 11 levels spread over the range 0 to
			// 110.
			width.Name        = "width";
			FormulaData     lowest = 0;
			lowest.Name       = "lowest";
			FormulaData    highest =110;
			highest.Name      = "highest";
			// (110 - 0) / 11 = 10, so each strip is 10 units high.
			FormulaData  BandWidth =  (highest - lowest) / width;
			BandWidth.Name    = "BandWidth";
			// Each band is 10 below the previous one: band1 = 100, band2 = 90, and so on down to
			// band10 = 10 and band11 = 0. Changing width, lowest or highest moves every strip.
			FormulaData      band1 =   highest - BandWidth;
			band1.Name        = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData      band2 =   band1   - BandWidth;
			band2.Name        = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData      band3 =   band2   - BandWidth;
			band3.Name        = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData      band4 =   band3   - BandWidth;
			band4.Name        = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData      band5 =   band4   - BandWidth;
			band5.Name        = "band5";
			band5.SetAttrs("Width2,ColorBlack");			
			FormulaData      band6 =   band5   - BandWidth;
			band6.Name        = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData      band7 =   band6   - BandWidth;
			band7.Name        = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData      band8 =   band7   - BandWidth;
			band8.Name        = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData      band9 =   band8   - BandWidth;
			band9.Name        = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData     band10 =   band9   - BandWidth;
			band10.Name       = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData     band11 =   band10  - BandWidth;
			band11.Name       = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			//Each setup below is a condition check for a PVO being negative.
			FormulaData A5   = IF(PVO5  >=0,0,1);
			// A value of exactly 0 counts as non-negative and gives 0, so only a strictly negative
			// oscillator sets the flag to 1.
			A5.Name = "A5";
			FormulaData A10  = IF(PVO10 >=0,0,1);
			A10.Name = "A10";
			FormulaData A15  = IF(PVO15 >=0,0,1);
			A15.Name = "A15";
			FormulaData A20  = IF(PVO20 >=0,0,1);
			A20.Name = "A20";
			FormulaData A25  = IF(PVO25 >=0,0,1);
			A25.Name = "A25";
			FormulaData A30  = IF(PVO30 >=0,0,1);
			A30.Name = "A30";
			FormulaData A35  = IF(PVO35 >=0,0,1);
			A35.Name = "A35";
			FormulaData A40  = IF(PVO40 >=0,0,1);
			A40.Name = "A40";
			FormulaData A45  = IF(PVO45 >=0,0,1);
			A45.Name = "A45";
			FormulaData A50  = IF(PVO50 >=0,0,1);
			A50.Name = "A50";

			/* PVO XTOTAL - How many PVOs are negative at the same time: */
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)	*10 ;
			// Ten flags times 10 keeps Total in steps of 10 from 0 to 100, the same scale the
			// strips occupy. For example, three negative oscillators give 30.
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Simple 3-bar moving average of Total, drawn as a second line.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			//	A50 changed here to a clean first set of bands.
			FormulaData track1_AR50 =  IF(A50 == 1,band1,band2);
			// Gives the top strip, between 90 and 100, to the flag of the 60/66 oscillator. The
			// line sits on band1 when the flag is 1 and on band2 otherwise.
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			// Mirror of track1_AR50. The two lines always cover 90 and 100 between them and only
			// swap places, so the region between them stays the same strip.
			FormulaData track2_AR50 =  IF(A50 == 1,band2,band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Filled with this brush only on bars where the flag is 1.
			FormulaData fillM50 = FILLRGN(A50 == 1,track1_AR50,track2_AR50);
			fillM50.SetAttrs("Brush#70008000");
			// The complementary condition uses a different brush. On any bar exactly one of the
			// two fills applies, so the strip always carries one of two colours.
			FormulaData fill50  = FILLRGN(A50 == 0,track1_AR50,track2_AR50);
			fill50.SetAttrs("Brush#70800000");

			// The same pattern, one strip lower (80–90), for the 54/60 oscillator. Each following
			// block moves down a further 10 units.
			FormulaData track1_AR45 =  IF(A45 == 1,band2,band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 =  IF(A45 == 1,band3,band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData fillM45 = FILLRGN(A45 == 1,track1_AR45,track2_AR45);
			fillM45.SetAttrs("Brush#70008000");
			FormulaData fill45  = FILLRGN(A45 == 0,track1_AR45,track2_AR45);
			fill45.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 =  IF(A40 == 1,band3,band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 =  IF(A40 == 1,band4,band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData fillM40 = FILLRGN(A40 == 1,track1_AR40,track2_AR40);
			fillM40.SetAttrs("Brush#70008000");
			FormulaData fill40  = FILLRGN(A40 == 0,track1_AR40,track2_AR40);
			fill40.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 =  IF(A35 == 1,band4,band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 =  IF(A35 == 1,band5,band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData fillM35 = FILLRGN(A35 == 1,track1_AR35,track2_AR35);
			fillM35.SetAttrs("Brush#70008000");
			FormulaData fill35  = FILLRGN(A35 == 0,track1_AR35,track2_AR35);
			fill35.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 =  IF(A30 == 1,band5,band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 =  IF(A30 == 1,band6,band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData fillM30 = FILLRGN(A30 == 1,track1_AR30,track2_AR30);
			fillM30.SetAttrs("Brush#70008000");
			FormulaData fill30  = FILLRGN(A30 == 0,track1_AR30,track2_AR30);
			fill30.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 =  IF(A25 == 1,band6,band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 =  IF(A25 == 1,band7,band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData fillM25 = FILLRGN(A25 == 1,track1_AR25,track2_AR25);
			fillM25.SetAttrs("Brush#70008000");
			FormulaData fill25  = FILLRGN(A25 == 0,track1_AR25,track2_AR25);
			fill25.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 =  IF(A20 == 1,band7,band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 =  IF(A20 == 1,band8,band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData fillM20 = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
			fillM20.SetAttrs("Brush#70008000");
			FormulaData fill20  = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
			fill20.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 =  IF(A15 == 1,band8,band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 =  IF(A15 == 1,band9,band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData fillM15 = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
			fillM15.SetAttrs("Brush#70008000");
			FormulaData fill15  = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
			fill15.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 =  IF(A10 == 1,band9,band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 =  IF(A10 == 1,band10,band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData fillM10 = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
			fillM10.SetAttrs("Brush#70008000");
			FormulaData fill10  = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
			fill10.SetAttrs("Brush#70800000");

			// The bottom strip (0–10) belongs to the 6/12 oscillator, so faster pairs sit lower on
			// the chart.
			FormulaData track1_AR5 =  IF(A5 == 1,band10,band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 =  IF(A5 == 1,band11,band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData fillM5 = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
			fillM5.SetAttrs("Brush#70008000");
			FormulaData fill5  = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
			fill5.SetAttrs("Brush#70800000");


			// SETTEXTVISIBLE is set to false for all twenty track series. Total, TotalA and the
			// fills are not passed to it.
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


			// The package holds 42 series: Total and TotalA, then four per strip (two tracks and
			// two fills) from the top strip down. The oscillators, flags and band levels are only
			// intermediate values and are not returned.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,fillM50,fill50,
															track1_AR45,track2_AR45,fillM45,fill45,
															track1_AR40,track2_AR40,fillM40,fill40,
															track1_AR35,track2_AR35,fillM35,fill35,
															track1_AR30,track2_AR30,fillM30,fill30,
															track1_AR25,track2_AR25,fillM25,fill25,
															track1_AR20,track2_AR20,fillM20,fill20,
															track1_AR15,track2_AR15,fillM15,fill15,
															track1_AR10,track2_AR10,fillM10,fill10,
															track1_AR5,track2_AR5,fillM5,fill5}, "");
		}

		/// <summary>
		/// Display name of the formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// The description is empty.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
