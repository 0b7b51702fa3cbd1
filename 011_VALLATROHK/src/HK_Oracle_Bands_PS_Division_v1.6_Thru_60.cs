/*
 * Builds a chart indicator from the close series C. For each of ten look-back lengths from 6 to 60
 * bars, it takes a slope-to-close ratio, compares it with the ratio's own 5-bar MA, and keeps a
 * Long flag for that length. The ten flags are summed and scaled into Total, which runs from 0 to
 * 100, and TotalA smooths Total over 3 bars. Each flag also drives a filled strip between two
 * adjacent horizontal bands spaced 10 apart on that same scale. Run does all of this in one pass,
 * and the returned package lists Total, TotalA, then four series per length, shortest first.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using static System.Math;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class keeps no fields of its own, so each Run call rebuilds every series from the
	/// provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_6_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v1_6_Thru_60() : base()
        {
        }

		/// <summary>
		/// Run is the only place where series are built, and it recomputes all of them on every
		/// call.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned first, ahead of every use of C and of the series functions below.
			DataProvider = DP;

			// SLOPELR of C over 6 bars is divided by C, so the slope is measured relative to the
			// current close. Each later group repeats this block with a period of 1.2 times its
			// suffix, from 10→12 up to 50→60.
			var Var5 = SLOPELR(C, 6) / C;
			Var5.Name = "Var5";
			// A5 and B5 are strict comparisons against the 5-bar MA of the same ratio. They are
			// never both true on one bar, and on a bar where Var5 equals its MA both are false.
			var A5 = Var5 > MA(Var5, 5);
			A5.Name = "A5";
			var B5 = Var5 < MA(Var5, 5);
			B5.Name = "B5";
			// Long5 holds when A5's BARSSINCE count is smaller than B5's, and Short5 is the mirror
			// test. Both comparisons are strict, so equal counts leave Long5 and Short5 both
			// false.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			
			// This block matches the 5 group except that the SLOPELR period is 12. Only that
			// period changes between groups; the MA length stays 5 in all ten.
			var Var10 = SLOPELR(C, 12) / C;
			Var10.Name = "Var10";
			var A10 = Var10 > MA(Var10, 5);
			A10.Name = "A10";
			var B10 = Var10 < MA(Var10, 5);
			B10.Name = "B10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			
			var Var15 = SLOPELR(C, 18) / C;
			Var15.Name = "Var15";
			var A15 = Var15 > MA(Var15, 5);
			A15.Name = "A15";
			var B15 = Var15 < MA(Var15, 5);
			B15.Name = "B15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			var Var20 = SLOPELR(C, 24) / C;
			Var20.Name = "Var20";
			var A20 = Var20 > MA(Var20, 5);
			A20.Name = "A20";
			var B20 = Var20 < MA(Var20, 5);
			B20.Name = "B20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			var Var25 = SLOPELR(C, 30) / C;
			Var25.Name = "Var25";
			var A25 = Var25 > MA(Var25, 5);
			A25.Name = "A25";
			var B25 = Var25 < MA(Var25, 5);
			B25.Name = "B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			var Var30 = SLOPELR(C, 36) / C;
			Var30.Name = "Var30";
			var A30 = Var30 > MA(Var30, 5);
			A30.Name = "A30";
			var B30 = Var30 < MA(Var30, 5);
			B30.Name = "B30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			var Var35 = SLOPELR(C, 42) / C;
			Var35.Name = "Var35";
			var A35 = Var35 > MA(Var35, 5);
			A35.Name = "A35";
			var B35 = Var35 < MA(Var35, 5);
			B35.Name = "B35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			var Var40 = SLOPELR(C, 48) / C;
			Var40.Name = "Var40";
			var A40 = Var40 > MA(Var40, 5);
			A40.Name = "A40";
			var B40 = Var40 < MA(Var40, 5);
			B40.Name = "B40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			var Var45 = SLOPELR(C, 54) / C;
			Var45.Name = "Var45";
			var A45 = Var45 > MA(Var45, 5);
			A45.Name = "A45";
			var B45 = Var45 < MA(Var45, 5);
			B45.Name = "B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			
			var Var50 = SLOPELR(C, 60) / C;
			Var50.Name = "Var50";
			var A50 = Var50 > MA(Var50, 5);
			A50.Name = "A50";
			var B50 = Var50 < MA(Var50, 5);
			B50.Name = "B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each Long flag counts as 1 when true and 0 otherwise, which is what the == 1 and ==
			// 0 tests below rely on. Total therefore runs from 0 to 100 in steps of 10; for
			// example, seven lengths in Long state give 7 × 10 = 70. Short flags do not enter the
			// sum, so a tie bar adds the same 0 as a Short bar.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			// TotalA is a three-bar MA of Total; for example, Totals of 60, 70 and 80 give 70.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// width, lowest and highest are constants, so BandWidth = (110 − 0) / 11 = 10. That
			// puts band1 at 100 and each later band 10 lower, down to band11 at 0, which is the
			// same scale Total uses.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			

			// The Long5 strip lies between band1 (100) and band2 (90). The two IF calls swap the
			// same pair of values, so track1 is the upper line when Long5 is 1 and the lower line
			// when it is 0. The region between the two tracks stays 90 to 100 either way.
			var track1_Long5 = IF(Long5 == 1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			var track2_Long5 = IF(Long5 == 1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");
			// The two FILLRGN calls fill the same region between the tracks, split by Long5 == 1
			// and Long5 == 0. Bars where Long5 is not 1 get the second brush, and that includes
			// tie bars where Short5 is also false.
			var Long5bg1 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
			Long5bg1.SetAttrs("Brush#70008000");
			var Long5bg2 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
			Long5bg2.SetAttrs("Brush#70800000");

			// Each later group moves down one band: Long10 uses band2 and band3 (90 to 80), and so
			// on. The strips stack in order of look-back, with the shortest at the top.
			var track1_Long10 = IF(Long10 == 1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			var track2_Long10 = IF(Long10 == 1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");
			var Long10bg1 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
			Long10bg1.SetAttrs("Brush#70008000");
			var Long10bg2 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
			Long10bg2.SetAttrs("Brush#70800000");
			
			var track1_Long15 = IF(Long15 == 1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			var track2_Long15 = IF(Long15 == 1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");
			var Long15bg1 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
			Long15bg1.SetAttrs("Brush#70008000");
			var Long15bg2 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
			Long15bg2.SetAttrs("Brush#70800000");
			
			var track1_Long20 = IF(Long20 == 1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			var track2_Long20 = IF(Long20 == 1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");
			var Long20bg1 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
			Long20bg1.SetAttrs("Brush#70008000");
			var Long20bg2 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
			Long20bg2.SetAttrs("Brush#70800000");
			
			var track1_Long25 = IF(Long25 == 1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			var track2_Long25 = IF(Long25 == 1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");
			var Long25bg1 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
			Long25bg1.SetAttrs("Brush#70008000");
			var Long25bg2 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
			Long25bg2.SetAttrs("Brush#70800000");
			
			var track1_Long30 = IF(Long30 == 1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			var track2_Long30 = IF(Long30 == 1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");
			var Long30bg1 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
			Long30bg1.SetAttrs("Brush#70008000");
			var Long30bg2 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
			Long30bg2.SetAttrs("Brush#70800000");
			
			var track1_Long35 = IF(Long35 == 1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			var track2_Long35 = IF(Long35 == 1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");
			var Long35bg1 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
			Long35bg1.SetAttrs("Brush#70008000");
			var Long35bg2 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
			Long35bg2.SetAttrs("Brush#70800000");
			
			var track1_Long40 = IF(Long40 == 1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			var track2_Long40 = IF(Long40 == 1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");
			var Long40bg1 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
			Long40bg1.SetAttrs("Brush#70008000");
			var Long40bg2 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
			Long40bg2.SetAttrs("Brush#70800000");
			
			var track1_Long45 = IF(Long45 == 1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			var track2_Long45 = IF(Long45 == 1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");
			var Long45bg1 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
			Long45bg1.SetAttrs("Brush#70008000");
			var Long45bg2 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
			Long45bg2.SetAttrs("Brush#70800000");
			
			// This is the last strip, from 10 down to 0 at the bottom of the scale, and band11 is
			// used only here.
			var track1_Long50 = IF(Long50 == 1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			var track2_Long50 = IF(Long50 == 1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");
			var Long50bg1 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
			Long50bg1.SetAttrs("Brush#70008000");
			var Long50bg2 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
			Long50bg2.SetAttrs("Brush#70800000");
			

			// Only the twenty track series are passed here; Total, TotalA and the fill series keep
			// their default setting.
			SETTEXTVISIBLE (track1_Long5, false);
			SETTEXTVISIBLE (track2_Long5, false);
			SETTEXTVISIBLE (track1_Long10, false);
			SETTEXTVISIBLE (track2_Long10, false);
			SETTEXTVISIBLE (track1_Long15, false);
			SETTEXTVISIBLE (track2_Long15, false);
			SETTEXTVISIBLE (track1_Long20, false);
			SETTEXTVISIBLE (track2_Long20, false);
			SETTEXTVISIBLE (track1_Long25, false);
			SETTEXTVISIBLE (track2_Long25, false);
			SETTEXTVISIBLE (track1_Long30, false);
			SETTEXTVISIBLE (track2_Long30, false);
			SETTEXTVISIBLE (track1_Long35, false);
			SETTEXTVISIBLE (track2_Long35, false);
			SETTEXTVISIBLE (track1_Long40, false);
			SETTEXTVISIBLE (track2_Long40, false);
			SETTEXTVISIBLE (track1_Long45, false);
			SETTEXTVISIBLE (track2_Long45, false);
			SETTEXTVISIBLE (track1_Long50, false);
			SETTEXTVISIBLE (track2_Long50, false);

			// The output order is Total, TotalA, then for each length from 5 to 50 its two tracks
			// followed by its two fills. The band values reach the output only through the tracks
			// built from them.
			return new FormulaPackage(new FormulaData[] {Total, TotalA,
			track1_Long5, track2_Long5, Long5bg1, Long5bg2,
			track1_Long10, track2_Long10, Long10bg1, Long10bg2,
			track1_Long15, track2_Long15, Long15bg1, Long15bg2,
			track1_Long20, track2_Long20, Long20bg1, Long20bg2,
			track1_Long25, track2_Long25, Long25bg1, Long25bg2,
			track1_Long30, track2_Long30, Long30bg1, Long30bg2,
			track1_Long35, track2_Long35, Long35bg1, Long35bg2,
			track1_Long40, track2_Long40, Long40bg1, Long40bg2,
			track1_Long45, track2_Long45, Long45bg1, Long45bg2,
			track1_Long50, track2_Long50, Long50bg1, Long50bg2
		    }, "");
		}

        /// <summary>
        /// The display name is the fixed text Bands and does not depend on the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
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
