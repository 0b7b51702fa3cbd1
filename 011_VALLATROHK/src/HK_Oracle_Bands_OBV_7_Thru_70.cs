/*
 * Computes on-balance volume (OBV), compares it with ten moving averages of OBV whose lengths run
 * from 7 to 70 bars, and turns the number of averages it sits at or above into a 0–100 score with
 * a 3-bar smoothed copy. It also builds ten stacked 10-unit stripes on a 0–110 scale, one per
 * average, filled with the green brush where OBV is at or above that average and the red brush
 * where it is below. Run must set the data provider before any series is built, and it returns the
 * score lines and every stripe's tracks and fills in one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_OBV_7_Thru_70 : FormulaBase
	{
        /// <summary>
        /// Holds no state; all the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_OBV_7_Thru_70()
        {
            
        }       
		
		/// <summary>
		/// Builds every series from the provider's prices and volume in one pass; the order matters
		/// only because each series uses ones defined above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, because CLOSE, VOL and the other series functions below read from this
			// provider.
			DataProvider = DP;
			
		    // Storing Data Array
			FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL,0)), 0);OBV.Name="OBV";OBV.SetAttrs("Width2");
			// The suffix in each name is five times the average's position in the list, but the
			// period is seven times it, so M25 averages 35 bars and M50 averages 70.
			FormulaData M5 = MA(OBV, 7);M5.Name="M5";
			FormulaData M10 = MA(OBV, 14);M10.Name="M10";
			FormulaData M15 = MA(OBV, 21);M15.Name="M15";
			FormulaData M20 = MA(OBV, 28);M20.Name="M20";
			FormulaData M25 = MA(OBV, 35);M25.Name="M25";
			FormulaData M30 = MA(OBV, 42);M30.Name="M30";
			FormulaData M35 = MA(OBV, 49);M35.Name="M35";
			FormulaData M40 = MA(OBV, 56);M40.Name="M40";
			FormulaData M45 = MA(OBV, 63);M45.Name="M45";
			FormulaData M50 = MA(OBV, 70);M50.Name="M50";
			
			// Each flag is 1 when OBV is at or above its average, equality included, and 0
			// otherwise, so every flag is always either 0 or 1.
			FormulaData A5 = IF(OBV >= M5, 1, 0);A5.Name="A5";
			FormulaData A10 = IF(OBV >= M10, 1, 0);A10.Name="A10";
			FormulaData A15 = IF(OBV >= M15, 1, 0);A15.Name="A15";
			FormulaData A20 = IF(OBV >= M20, 1, 0);A20.Name="A20";
            FormulaData A25 = IF(OBV >= M25, 1, 0);A25.Name="A25";
            FormulaData A30 = IF(OBV >= M30, 1, 0);A30.Name="A30";
            FormulaData A35 = IF(OBV >= M35, 1, 0);A35.Name="A35";
            FormulaData A40 = IF(OBV >= M40, 1, 0);A40.Name="A40";
            FormulaData A45 = IF(OBV >= M45, 1, 0);A45.Name="A45";
            FormulaData A50 = IF(OBV >= M50, 1, 0);A50.Name="A50";
			
			// Data Array Total
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; with seven flags
            // set the score is 70.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
			
			// 3 Day SMA of Data Array Total
			FormulaData TotalA = MA(Total, 3);
			// With Total values 60, 70 and 80 on three bars, TotalA on the third bar is 70.
			TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

			// Vertical Scale
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// (110 - 0) / 11 gives a band spacing of 10.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// Bands
			FormulaData band1 = highest - BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");

			// AR50
			FormulaData track1_AR50= IF(A50 == 1, band1, band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50= IF(A50 == 1, band2, band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			// Both fills cover the same stripe, but their conditions are opposite and A50 is only
			// ever 0 or 1, so each bar gets exactly one of the two.
			FormulaData Up50 = FILLRGN(A50 == 1, track1_AR50,track2_AR50);Up50.SetAttrs("Brush#70008000");//green
			FormulaData Dn50 = FILLRGN(A50 == 0, track1_AR50,track2_AR50);Dn50.SetAttrs("Brush#70800000");//red

			// AR45
			FormulaData track1_AR45= IF(A45 == 1, band2, band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45= IF(A45 == 1, band3, band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData Up45 = FILLRGN(A45 == 1, track1_AR45,track2_AR45);Up45.SetAttrs("Brush#70008000");//green
			FormulaData Dn45 = FILLRGN(A45 == 0, track1_AR45,track2_AR45);Dn45.SetAttrs("Brush#70800000");//red

			// AR40
			FormulaData track1_AR40= IF(A40 == 1, band3, band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40= IF(A40 == 1, band4, band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData Up40 = FILLRGN(A40 == 1, track1_AR40,track2_AR40);Up40.SetAttrs("Brush#70008000");//green
			FormulaData Dn40 = FILLRGN(A40 == 0, track1_AR40,track2_AR40);Dn40.SetAttrs("Brush#70800000");//red

			// AR35
			FormulaData track1_AR35= IF(A35 == 1, band4, band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35= IF(A35 == 1, band5, band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData Up35 = FILLRGN(A35 == 1, track1_AR35,track2_AR35);Up35.SetAttrs("Brush#70008000");//green
			FormulaData Dn35 = FILLRGN(A35 == 0, track1_AR35,track2_AR35);Dn35.SetAttrs("Brush#70800000");//red

			// AR30
			FormulaData track1_AR30= IF(A30 == 1, band5, band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30= IF(A30 == 1, band6, band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData Up30 = FILLRGN(A30 == 1, track1_AR30,track2_AR30);Up30.SetAttrs("Brush#70008000");//green
			FormulaData Dn30 = FILLRGN(A30 == 0, track1_AR30,track2_AR30);Dn30.SetAttrs("Brush#70800000");//red

			// AR25
			FormulaData track1_AR25= IF(A25 == 1, band6, band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25= IF(A25 == 1, band7, band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData Up25 = FILLRGN(A25 == 1, track1_AR25,track2_AR25);Up25.SetAttrs("Brush#70008000");//green
			FormulaData Dn25 = FILLRGN(A25 == 0, track1_AR25,track2_AR25);Dn25.SetAttrs("Brush#70800000");//red
			
			// AR20
			FormulaData track1_AR20= IF(A20 == 1, band7, band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20= IF(A20 == 1, band8, band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData Up20 = FILLRGN(A20 == 1, track1_AR20,track2_AR20);Up20.SetAttrs("Brush#70008000");//green
			FormulaData Dn20 = FILLRGN(A20 == 0, track1_AR20,track2_AR20);Dn20.SetAttrs("Brush#70800000");//red
			
			// AR15
			FormulaData track1_AR15= IF(A15 == 1, band8, band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15= IF(A15 == 1, band9, band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Up15 = FILLRGN(A15 == 1, track1_AR15,track2_AR15);Up15.SetAttrs("Brush#70008000");//green
			FormulaData Dn15 = FILLRGN(A15 == 0, track1_AR15,track2_AR15);Dn15.SetAttrs("Brush#70800000");//red
			
			// AR10
			FormulaData track1_AR10= IF(A10 == 1, band9, band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10= IF(A10 == 1, band10, band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData Up10 = FILLRGN(A10 == 1, track1_AR10,track2_AR10);Up10.SetAttrs("Brush#70008000");//green
			FormulaData Dn10 = FILLRGN(A10 == 0, track1_AR10,track2_AR10);Dn10.SetAttrs("Brush#70800000");//red
			
			// AR5
			FormulaData track1_AR5= IF(A5 == 1, band10, band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5= IF(A5 == 1, band11, band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Up5 = FILLRGN(A5 == 1, track1_AR5,track2_AR5);Up5.SetAttrs("Brush#70008000");//green
			FormulaData Dn5 = FILLRGN(A5 == 0, track1_AR5,track2_AR5);Dn5.SetAttrs("Brush#70800000");//red
			
			// hide track lines
			SETTEXTVISIBLE(track1_AR5,false);SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false);SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false);SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false);SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false);SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false);SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false);SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false);SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false);SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false);SETTEXTVISIBLE(track2_AR50,false);
			
			// OBV, the averages, the flags and the band levels are intermediate and are not
			// returned; the package lists the two score lines first, then each stripe's two tracks
			// and two fills from the top stripe down to the bottom one.
			return new FormulaPackage(new FormulaData[]{
				Total,
				TotalA,
				
                track1_AR50,track2_AR50,Up50,Dn50,
                track1_AR45,track2_AR45,Up45,Dn45,
                track1_AR40,track2_AR40,Up40,Dn40,
                track1_AR35,track2_AR35,Up35,Dn35,
                track1_AR30,track2_AR30,Up30,Dn30,
                track1_AR25,track2_AR25,Up25,Dn25,
                track1_AR20,track2_AR20,Up20,Dn20,
                track1_AR15,track2_AR15,Up15,Dn15,
                track1_AR10,track2_AR10,Up10,Dn10,
                track1_AR5,track2_AR5,Up5,Dn5
            }, "");
			
		}
		
		public override string LongName
		{
			// Name reported for this formula.
			get { return "Bands"; }
		}
		
		public override string Description
		{
			// No description text is given.
			get { return ""; }
		}
	}
}
