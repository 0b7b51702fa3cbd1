/*
 * Builds a chart indicator from ten weighted moving averages of the close, with periods 7 through
 * 70 in steps of 7. For each period it flags a bar long when the average's latest rise is newer
 * than its latest fall. It sums the ten flags into a 0–100 score with a 3-bar smoothed copy, and
 * draws each flag as its own horizontal strip, filled with one brush when long and another when
 * not. Run does everything in one pass: direction flags, then the score, then the fixed band
 * levels, then the strips, and finally the package of series handed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the HK category; it keeps no fields of its own, so each Run call
	/// builds every series from the provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70()
		{

		}

		/// <summary>
		/// The provider is stored before the first WEIGHTEDMA call, and every series below derives
		/// from its close series C. The returned package holds the two score lines followed by four
		/// series per period.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// A5 is true where the 7-period weighted average is above its own value one bar
			// earlier, B5 where it is below. An unchanged average sets neither, so neither flag
			// alone says which way the average is heading.
			FormulaData A5 = WEIGHTEDMA(C ,7) > REF(WEIGHTEDMA(C,7),1);
			A5.Name = "A5";
			FormulaData B5 = WEIGHTEDMA(C ,7) < REF(WEIGHTEDMA(C,7),1);
			B5.Name = "B5";
			// Long5 compares how many bars ago each flag last fired. Example: if the average rose
			// 2 bars ago and fell 5 bars ago, 2 < 5 gives Long5 = 1, and it keeps that value
			// through flat bars until a newer fall appears.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen"); 
			// Short5 is the reverse comparison, so Long5 and Short5 cannot both be true on one
			// bar.
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed"); 

			// The same rise, fall, long and short block repeats for periods 14, 21, and so on up
			// to 70. The suffixes step by 5 (10 to 50) while the period steps by 7, so a suffix is
			// not the period it uses.
			FormulaData A10 = WEIGHTEDMA(C ,14) > REF(WEIGHTEDMA(C,14),1);
			A10.Name = "A10";
			FormulaData B10 = WEIGHTEDMA(C ,14) < REF(WEIGHTEDMA(C,14),1);
			B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen"); 
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed"); 

			FormulaData A15 = WEIGHTEDMA(C ,21) > REF(WEIGHTEDMA(C,21),1);
			A15.Name = "A15";
			FormulaData B15 = WEIGHTEDMA(C ,21) < REF(WEIGHTEDMA(C,21),1);
			B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen"); 
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed"); 

			FormulaData A20 = WEIGHTEDMA(C ,28) > REF(WEIGHTEDMA(C,28),1);
			A20.Name = "A20";
			FormulaData B20 = WEIGHTEDMA(C ,28) < REF(WEIGHTEDMA(C,28),1);
			B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen"); 
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed"); 

			FormulaData A25 = WEIGHTEDMA(C ,35) > REF(WEIGHTEDMA(C,35),1);
			A25.Name = "A25";
			FormulaData B25 = WEIGHTEDMA(C ,35) < REF(WEIGHTEDMA(C,35),1);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen"); 
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed"); 

			FormulaData A30 = WEIGHTEDMA(C ,42) > REF(WEIGHTEDMA(C,42),1);
			A30.Name = "A30";
			FormulaData B30 = WEIGHTEDMA(C ,42) < REF(WEIGHTEDMA(C,42),1);
			B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen"); 
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed"); 

			FormulaData A35 = WEIGHTEDMA(C ,49) > REF(WEIGHTEDMA(C,49),1);
			A35.Name = "A35";
			FormulaData B35 = WEIGHTEDMA(C ,49) < REF(WEIGHTEDMA(C,49),1);
			B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen"); 
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed"); 

			FormulaData A40 = WEIGHTEDMA(C ,56) > REF(WEIGHTEDMA(C,56),1);
			A40.Name = "A40";
			FormulaData B40 = WEIGHTEDMA(C ,56) < REF(WEIGHTEDMA(C,56),1);
			B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen"); 
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed"); 

			FormulaData A45 = WEIGHTEDMA(C ,63) > REF(WEIGHTEDMA(C,63),1);
			A45.Name = "A45";
			FormulaData B45 = WEIGHTEDMA(C ,63) < REF(WEIGHTEDMA(C,63),1);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen"); 
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed"); 

			// The 70-period block reacts slowest, so Long50 changes least often of the ten flags.
			FormulaData A50 = WEIGHTEDMA(C ,70) > REF(WEIGHTEDMA(C,70),1);
			A50.Name = "A50";
			FormulaData B50 = WEIGHTEDMA(C ,70) < REF(WEIGHTEDMA(C,70),1);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen"); 
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed"); 

			// Each Long flag counts as 1 or 0 in the sum, the same values the IF and FILLRGN tests
			// below check for. Ten flags times 10 give a score from 0 to 100 in steps of 10; for
			// example, seven rising averages give 70.
			FormulaData Total= (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar simple average of the score; scores of 60, 70 and 80 on three bars
			// give 70.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			
			// The band grid is the same on every bar: (110 - 0) / 11 gives a BandWidth of 10.
			FormulaData width = 11; 
			width.Name = "width"; 
			FormulaData lowest = 0;
			lowest.Name = "lowest"; 
			FormulaData highest= 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth"; 

			// Each band steps down by BandWidth from the one above, so band1 through band11 sit at
			// 100, 90, and so on down to 0. The grid therefore spans the same 0 to 100 range as
			// Total, and 110 itself is never one of the levels.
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
			FormulaData band10= band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11= band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The 7-period strip lies between band1 (100) and band2 (90). When Long5 is 1, track1
			// takes the upper edge and track2 the lower; otherwise the two swap. The pair always
			// covers the same strip, and only their order changes with the flag.
			FormulaData track1_Long5 = IF(Long5 == (FormulaData) 1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long5 = IF(Long5 == (FormulaData) 1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");

			// Only one of the two fills matches on a bar, because Long5 is either 1 or 0. The
			// first brush paints the strip while the flag is long, the second while it is not,
			// both between the same pair of tracks.
			FormulaData FILL_GLong5 = FILLRGN(Long5==(FormulaData)1, track1_Long5, track2_Long5 );
			FILL_GLong5.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong5 = FILLRGN(Long5==(FormulaData)0, track1_Long5, track2_Long5 );
			FILL_RLong5.SetAttrs("Brush#70800000");

			// Each longer period moves one band lower. The 14-period strip uses band2 to band3 (90
			// to 80), so the strips stack from the fastest average at the top to the slowest at
			// the bottom.
			FormulaData track1_Long10 = IF(Long10 == (FormulaData) 1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long10 = IF(Long10 == (FormulaData) 1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong10 = FILLRGN(Long10==(FormulaData)1, track1_Long10, track2_Long10 );
			FILL_GLong10.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong10 = FILLRGN(Long10==(FormulaData)0, track1_Long10, track2_Long10 );
			FILL_RLong10.SetAttrs("Brush#70800000");

			FormulaData track1_Long15 = IF(Long15 == (FormulaData) 1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long15 = IF(Long15 == (FormulaData) 1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong15 = FILLRGN(Long15==(FormulaData)1, track1_Long15, track2_Long15 );
			FILL_GLong15.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong15 = FILLRGN(Long15==(FormulaData)0, track1_Long15, track2_Long15 );
			FILL_RLong15.SetAttrs("Brush#70800000");

			FormulaData track1_Long20 = IF(Long20 == (FormulaData) 1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long20 = IF(Long20 == (FormulaData) 1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong20 = FILLRGN(Long20==(FormulaData)1, track1_Long20, track2_Long20 );
			FILL_GLong20.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong20 = FILLRGN(Long20==(FormulaData)0, track1_Long20, track2_Long20 );
			FILL_RLong20.SetAttrs("Brush#70800000");

			FormulaData track1_Long25 = IF(Long25 == (FormulaData) 1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long25 = IF(Long25 == (FormulaData) 1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong25 = FILLRGN(Long25==(FormulaData)1, track1_Long25, track2_Long25 );
			FILL_GLong25.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong25 = FILLRGN(Long25==(FormulaData)0, track1_Long25, track2_Long25 );
			FILL_RLong25.SetAttrs("Brush#70800000");

			FormulaData track1_Long30 = IF(Long30 == (FormulaData) 1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long30 = IF(Long30 == (FormulaData) 1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong30 = FILLRGN(Long30==(FormulaData)1, track1_Long30, track2_Long30 );
			FILL_GLong30.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong30 = FILLRGN(Long30==(FormulaData)0, track1_Long30, track2_Long30 );
			FILL_RLong30.SetAttrs("Brush#70800000");

			FormulaData track1_Long35 = IF(Long35 == (FormulaData) 1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long35 = IF(Long35 == (FormulaData) 1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong35 = FILLRGN(Long35==(FormulaData)1, track1_Long35, track2_Long35 );
			FILL_GLong35.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong35 = FILLRGN(Long35==(FormulaData)0, track1_Long35, track2_Long35 );
			FILL_RLong35.SetAttrs("Brush#70800000");

			FormulaData track1_Long40 = IF(Long40 == (FormulaData) 1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long40 = IF(Long40 == (FormulaData) 1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong40 = FILLRGN(Long40==(FormulaData)1, track1_Long40, track2_Long40 );
			FILL_GLong40.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong40 = FILLRGN(Long40==(FormulaData)0, track1_Long40, track2_Long40 );
			FILL_RLong40.SetAttrs("Brush#70800000");

			FormulaData track1_Long45 = IF(Long45 == (FormulaData) 1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long45 = IF(Long45 == (FormulaData) 1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong45 = FILLRGN(Long45==(FormulaData)1, track1_Long45, track2_Long45 );
			FILL_GLong45.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong45 = FILLRGN(Long45==(FormulaData)0, track1_Long45, track2_Long45 );
			FILL_RLong45.SetAttrs("Brush#70800000");

			// The 70-period strip runs from band10 (10) to band11 (0), so its lower edge sits at
			// the score's zero.
			FormulaData track1_Long50 = IF(Long50 == (FormulaData) 1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");

			FormulaData track2_Long50 = IF(Long50 == (FormulaData) 1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");

			FormulaData FILL_GLong50 = FILLRGN(Long50==(FormulaData)1, track1_Long50, track2_Long50 );
			FILL_GLong50.SetAttrs("Brush#70008000");
			FormulaData FILL_RLong50 = FILLRGN(Long50==(FormulaData)0, track1_Long50, track2_Long50 );
			FILL_RLong50.SetAttrs("Brush#70800000");

			// Text is switched off only for the track lines; Total and TotalA keep their default
			// value labels.
			SETTEXTVISIBLE(track1_Long5,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long5,false); 
			SETTEXTVISIBLE(track1_Long10,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long10,false); 
			SETTEXTVISIBLE(track1_Long15,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long15,false); 
			SETTEXTVISIBLE(track1_Long20,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long20,false); 
			SETTEXTVISIBLE(track1_Long25,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long25,false); 
			SETTEXTVISIBLE(track1_Long30,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long30,false); 
			SETTEXTVISIBLE(track1_Long35,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long35,false); 
			SETTEXTVISIBLE(track1_Long40,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long40,false); 
			SETTEXTVISIBLE(track1_Long45,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long45,false); 
			SETTEXTVISIBLE(track1_Long50,false); // else it gets cluttered with numbers
			SETTEXTVISIBLE(track2_Long50,false); 

			// Only the series listed here are handed to the chart. The A, B, Long and Short flags
			// and the band levels feed them but are not drawn themselves. The order is the two
			// score lines first, then four entries per period from the shortest average to the
			// longest.
			return new FormulaPackage(new FormulaData[] { // 42 indicators
				Total,TotalA,
				track1_Long5,track2_Long5,FILL_GLong5,FILL_RLong5,
				track1_Long10,track2_Long10,FILL_GLong10,FILL_RLong10,
				track1_Long15,track2_Long15,FILL_GLong15,FILL_RLong15,
				track1_Long20,track2_Long20,FILL_GLong20,FILL_RLong20,
				track1_Long25,track2_Long25,FILL_GLong25,FILL_RLong25,
				track1_Long30,track2_Long30,FILL_GLong30,FILL_RLong30,
				track1_Long35,track2_Long35,FILL_GLong35,FILL_RLong35,
				track1_Long40,track2_Long40,FILL_GLong40,FILL_RLong40,
				track1_Long45,track2_Long45,FILL_GLong45,FILL_RLong45,
				track1_Long50,track2_Long50,FILL_GLong50,FILL_RLong50
				
			}, "");
		}

		/// <summary>
		/// LongName supplies the display name "Bands", and Description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
	}
}
