/*
 * Builds a chart formula from closing prices: it subtracts REF(CLOSE, n) from CLOSE for ten values
 * of n, from 11 to 110 in steps of 11, and turns each difference into a series A5 through A50. Run
 * first stores the data provider, then derives the differences and A series and sums the A series
 * into Total. It also lays out eleven fixed band levels from 100 down to 0 and gives each A series
 * one row between two adjacent bands. Each row gets two track series and two fill series. All of
 * these series are returned in one FormulaPackage, top row first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
namespace LANDERA
{
	/// <summary>
	/// The UserCategory attribute files the formula under LANDERA, and the class supplies Run,
	/// LongName and Description over FormulaBase.
	/// </summary>
	[UserCategory("LANDERA")]
	public class HK_Oracle_Bands_Momentum_11_Thru_110	: FormulaBase
	{
		/// <summary>
		/// Holds no state and does no setup; every series is built inside Run.
		/// </summary>
		public HK_Oracle_Bands_Momentum_11_Thru_110()
		{
		}

		/// <summary>
		/// Builds a new set of series on each call from the provider passed in; apart from
		/// DataProvider, nothing is kept between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
            // Assigned ahead of the first use of CLOSE below, so every expression in this method
            // is built after the provider for this call is in place.
            DataProvider = DP;
        
                // The ten lookbacks are 11, 22, 33 and so on up to 110; only the numeric argument
                // differs between them. Changing one lookback affects only its own A series and
                // the single band row that series drives.
                FormulaData MTM5 = CLOSE - REF(CLOSE, 11);
                MTM5.Name = "MTM5"; 

                FormulaData MTM10 = CLOSE - REF(CLOSE, 22);
                MTM10.Name = "MTM10"; 

                FormulaData MTM15 = CLOSE - REF(CLOSE, 33);
                MTM15.Name = "MTM15"; 

                FormulaData MTM20 = CLOSE - REF(CLOSE, 44);
                MTM20.Name = "MTM20"; 

                FormulaData MTM25 = CLOSE - REF(CLOSE, 55);
                MTM25.Name = "MTM25"; 

                FormulaData MTM30 = CLOSE - REF(CLOSE, 66);
                MTM30.Name = "MTM30"; 

                FormulaData MTM35 = CLOSE - REF(CLOSE, 77);
                MTM35.Name = "MTM35";

                FormulaData MTM40 = CLOSE - REF(CLOSE, 88);
                MTM40.Name = "MTM40"; 

                FormulaData MTM45 = CLOSE - REF(CLOSE, 99);
                MTM45.Name = "MTM45";

                FormulaData MTM50 = CLOSE - REF(CLOSE, 110);
                MTM50.Name = "MTM50";

                // Uses a >= 0 test, so a difference of exactly zero is treated the same as a
                // positive one.
                FormulaData A5 = IF(MTM5 >= 0, 1, 0);
                A5.Name = "A5"; 

                FormulaData A10 = IF(MTM10 >= 0, 1, 0);
                A10.Name = "A10"; 

                FormulaData A15 = IF(MTM15 >= 0, 1, 0);
                A15.Name = "A15"; 

                FormulaData A20 = IF(MTM20 >= 0, 1, 0);
                A20.Name = "A20"; 

                FormulaData A25 = IF(MTM25 >= 0, 1, 0);
                A25.Name = "A25";

                FormulaData A30 = IF(MTM30 >= 0, 1, 0);
                A30.Name = "A30"; 

                FormulaData A35 = IF(MTM35 >= 0, 1, 0);
                A35.Name = "A35";

                FormulaData A40 = IF(MTM40 >= 0, 1, 0);
                A40.Name = "A40";

                FormulaData A45 = IF(MTM45 >= 0, 1, 0);
                A45.Name = "A45";

                FormulaData A50 = IF(MTM50>= 0, 1, 0);
                A50.Name = "A50";

                // Sums the ten A series and multiplies by 10. For example, if the A values on a
                // bar sum to 7, Total is 70, which is band4's level.
                FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");

                // TotalA is derived from Total with MA and a parameter of 3. It is drawn red,
                // while Total is drawn black, both at Width2.
                FormulaData TotalA = MA(Total, 3);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");

                // width, lowest and highest are constant series that only feed BandWidth; none of
                // them is returned.
                FormulaData width = 11;
                width.Name = "width";

                FormulaData lowest = 0;
                lowest.Name = "lowest";

                FormulaData highest = 110;
                highest.Name = "highest";

                // (110 - 0) / 11 gives 10, the spacing between neighbouring bands. The chain below
                // subtracts BandWidth eleven times, so band11 lands on lowest only while width
                // stays 11.
                FormulaData BandWidth = (highest-lowest) / width;
                BandWidth.Name = "BandWidth";
  
                // Each band is the previous one minus BandWidth, which gives 100, 90, 80 and so on
                // down to 0 for band11. Each band refers to the one before it, so the chain must
                // keep this order.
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

                // The top row, between band1 (100) and band2 (90), belongs to A50. track1 and
                // track2 take the same two bands in opposite order depending on A50 == 1. The pair
                // therefore always spans the same row, and only which track is the upper one
                // changes.
                FormulaData track1_AR50 = IF(A50==1, band1, band2);
                track1_AR50.Name = "track1_AR50";
                track1_AR50.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR50 = IF(A50==1, band2, band1);
                track2_AR50.Name = "track2_AR50";
                track2_AR50.SetAttrs("width2,ColorBlack");

                // The two fills for this row use the conditions A50 == 1 and A50 == 0, so on any
                // bar at most one of them applies, each with its own brush. Unlike the tracks, the
                // fill series are given no Name.
                FormulaData FillAboveAR50 = FILLRGN(A50==1, track1_AR50, track2_AR50);
                FillAboveAR50.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR50 = FILLRGN(A50==0, track1_AR50, track2_AR50);
                FillBelowAR50.SetAttrs("Brush#70800000");

                // Every later row repeats the same four-series pattern one band lower: A45 uses
                // band2 and band3, A40 uses band3 and band4, and so on. Longer lookbacks therefore
                // sit higher on the chart.
                FormulaData track1_AR45 = IF(A45==1, band2, band3);
                track1_AR45.Name = "track1_AR45";
                track1_AR45.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR45 = IF(A45==1, band3, band2);
                track2_AR45.Name = "track2_AR45";
                track2_AR45.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);
                FillAboveAR45.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);
                FillBelowAR45.SetAttrs("Brush#70800000");

                FormulaData track1_AR40 = IF(A40==1, band3, band4);
                track1_AR40.Name = "track1_AR40";
                track1_AR40.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR40 = IF(A40==1, band4, band3);
                track2_AR40.Name = "track2_AR40";
                track2_AR40.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR40 = FILLRGN(A40==1, track1_AR40, track2_AR40);
                FillAboveAR40.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR40 = FILLRGN(A40==0, track1_AR40, track2_AR40);
                FillBelowAR40.SetAttrs("Brush#70800000");

                FormulaData track1_AR35 = IF(A35==1, band4, band5);
                track1_AR35.Name = "track1_AR35";
                track1_AR35.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR35 = IF(A35==1, band5, band4);
                track2_AR35.Name = "track2_AR35";
                track2_AR35.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR35 = FILLRGN(A35==1,track1_AR35, track2_AR35);
                FillAboveAR35.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);
                FillBelowAR35.SetAttrs("Brush#70800000");

                // 01 is the integer literal 1, so this row tests the same condition as the other
                // rows.
                FormulaData track1_AR30 = IF(A30==01, band5, band6);
                track1_AR30.Name = "track1_AR30";
                track1_AR30.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR30 = IF(A30==1,band6, band5);
                track2_AR30.Name = "track2_AR30";
                track2_AR30.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR30 = FILLRGN(A30==1, track1_AR30, track2_AR30);
                FillAboveAR30.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);
                FillBelowAR30.SetAttrs("Brush#70800000");

                FormulaData track1_AR25 = IF(A25==1,band6, band7);
                track1_AR25.Name = "track1_AR25";
                track1_AR25.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR25 = IF(A25==1,band7, band6);
                track2_AR25.Name = "track2_AR25";
                track2_AR25.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR25 = FILLRGN(A25==1, track1_AR25, track2_AR25);
                FillAboveAR25.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR25 = FILLRGN(A25==0, track1_AR25, track2_AR25);
                FillBelowAR25.SetAttrs("Brush#70800000");

                FormulaData track1_AR20 = IF(A20==1, band7, band8);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR20 = IF(A20==1, band8, band7);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR20 = FILLRGN(A20==1, track1_AR20, track2_AR20);
                FillAboveAR20.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR20 = FILLRGN(A20==0, track1_AR20, track2_AR20);
                FillBelowAR20.SetAttrs("Brush#70800000");

                FormulaData track1_AR15 = IF(A15==1, band8, band9);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");
                
                FormulaData track2_AR15 = IF(A15==1, band9, band8);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR15 = FILLRGN(A15==1, track1_AR15, track2_AR15);
                FillAboveAR15.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR15 = FILLRGN(A15==0,track1_AR15, track2_AR15);
                FillBelowAR15.SetAttrs("Brush#70800000");

                FormulaData track1_AR10 = IF(A10==1,band9, band10);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR10 = IF(A10==1,band10, band9);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR10 = FILLRGN(A10==1, track1_AR10, track2_AR10);
                FillAboveAR10.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR10 = FILLRGN(A10==0,track1_AR10, track2_AR10);
                FillBelowAR10.SetAttrs("Brush#70800000");

                // The bottom row, for A5, lies between band10 (10) and band11 (0), the shortest
                // lookback of 11.
                FormulaData track1_AR5 = IF(A5==1, band10, band11);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR5 = IF(A5==1, band11, band10);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");

                FormulaData FillAboveAR2 = FILLRGN(A5==1,track1_AR5, track2_AR5);
                FillAboveAR2.SetAttrs("Brush#70008000");

                FormulaData FillBelowAR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
                FillBelowAR5.SetAttrs("Brush#70800000");

                // SETTEXTVISIBLE is called with false for all twenty track series. It is not
                // called for Total, TotalA or the fill series.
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

                // The package holds 42 series: Total, TotalA, then four per row (track1, track2,
                // the == 1 fill and the == 0 fill) from the A50 row down to the A5 row. The MTM, A
                // and band series and BandWidth are left out. Adding or removing a row means
                // changing both its four series above and its four entries here.
                return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50, FillAboveAR50,FillBelowAR50,
                                                             track1_AR45, track2_AR45, FillAboveAR45, FillBelowAR45,
                                                             track1_AR40, track2_AR40, FillAboveAR40, FillBelowAR40, 
                                                             track1_AR35, track2_AR35, FillAboveAR35, FillBelowAR35,
                                                             track1_AR30, track2_AR30, FillAboveAR30, FillBelowAR30,
                                                             track1_AR25, track2_AR25, FillAboveAR25, FillBelowAR25,
                                                             track1_AR20, track2_AR20, FillAboveAR20, FillBelowAR20,
                                                             track1_AR15, track2_AR15, FillAboveAR15, FillBelowAR15,
                                                             track1_AR10, track2_AR10, FillAboveAR10, FillBelowAR10,
                                                             track1_AR5,  track2_AR5,  FillAboveAR2, FillBelowAR5}, "");
		}

		/// <summary>
		/// LongName returns the fixed text "Bands", while Description returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }


	}
}
}
