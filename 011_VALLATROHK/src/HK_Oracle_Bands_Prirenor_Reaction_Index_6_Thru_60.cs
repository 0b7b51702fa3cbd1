/*
 * Builds a chart indicator that tests, for ten lookback lengths from 6 to 60 bars in steps of 6,
 * whether a scaled close change over that length is non-negative. It adds the ten 0/1 results into
 * a 0–100 score with a 3-bar average, and draws one 10-unit horizontal strip per lookback between
 * the fixed levels 100 and 0. Run works in one pass: fixed levels first, then the flags, then the
 * score, then a track pair and two fill regions per flag that colour each strip by that flag's
 * value.
 */
#nullable enable
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula in the HK category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60() { }
		/// <summary>
		/// Assigns the data provider first, then derives every output within this single call;
		/// apart from DataProvider, nothing is stored on the instance between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// With the constants 110, 0 and 11 the spacing is 10, so band1 through band11 step
			// down 100, 90, …, 10, 0. Changing any of these three constants moves every band and
			// strip at once.
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			// band1 is the top edge of the topmost strip, and each later band is one spacing
			// lower.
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
			// Each flag is 1 when range relative to its EMA, divided by volume relative to its
			// EMA, times the close change over the same length is at least zero, and 0 otherwise.
			// When range and volume are positive, both ratios are positive, so the sign follows C
			// minus REF(C,n), and a zero change counts as 1. Here n is 6.
			FormulaData a5 = IF((H-L)/EMA(H-L,6.0)/(V/EMA(V,(6.0)))*(C-REF(C,6.0))>=0,1,0);
			a5.Name = "A5";
			// Same test with length 12. The lengths below continue in steps of 6 up to 60, while
			// the A-suffix names count in steps of 5.
			FormulaData a10 = IF((H-L)/EMA(H-L,12.0)/(V/EMA(V,(12.0)))*(C-REF(C,12.0))>=0,1,0);
			a10.Name = "A10";
			FormulaData a15 = IF((H-L)/EMA(H-L,18.0)/(V/EMA(V,(18.0)))*(C-REF(C,18.0))>=0,1,0);
			a15.Name = "A15";
			FormulaData a20 = IF((H-L)/EMA(H-L,24.0)/(V/EMA(V,(24.0)))*(C-REF(C,24.0))>=0,1,0);
			a20.Name = "A20";
			FormulaData a25 = IF((H-L)/EMA(H-L,30.0)/(V/EMA(V,(30.0)))*(C-REF(C,30.0))>=0,1,0);
			a25.Name = "A25";
			FormulaData a30 = IF((H-L)/EMA(H-L,36.0)/(V/EMA(V,(36.0)))*(C-REF(C,36.0))>=0,1,0);
			a30.Name = "A30";
			FormulaData a35 = IF((H-L)/EMA(H-L,42.0)/(V/EMA(V,(42.0)))*(C-REF(C,42.0))>=0,1,0);
			a35.Name = "A35";
			FormulaData a40 = IF((H-L)/EMA(H-L,48.0)/(V/EMA(V,(48.0)))*(C-REF(C,48.0))>=0,1,0);
			a40.Name = "A40";
			FormulaData a45 = IF((H-L)/EMA(H-L,54.0)/(V/EMA(V,(54.0)))*(C-REF(C,54.0))>=0,1,0);
			a45.Name = "A45";
			FormulaData a50 = IF((H-L)/EMA(H-L,60.0)/(V/EMA(V,(60.0)))*(C-REF(C,60.0))>=0,1,0);
			a50.Name = "A50";
			// Ten flags times 10 gives a score from 0 to 100 in steps of 10, on the same scale as
			// the bands; for example, seven non-negative lookbacks give 70.
			FormulaData Total = (a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of the score; for scores of 70, 80 and 90 it reads 80.
			FormulaData TotalA = MA(Total,3.0);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The 60-bar flag owns the top strip, between band1 (100) and band2 (90). The two
			// tracks swap values when the flag changes, so together they always span the same
			// strip: track1 is on the upper edge when the flag is 1 and on the lower edge when it
			// is 0.
			FormulaData track1_AR50 = IF(a50==1,band1,band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(a50==1,band2,band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks with the first brush on bars where the flag is 1. The
			// next fill uses the second brush where it is 0, so each bar with a 0 or 1 flag gets
			// exactly one of the two fills.
			FormulaData AR_50_1 = FILLRGN(a50==1,track1_AR50,track2_AR50);
			AR_50_1.SetAttrs("Brush#70008000");
			FormulaData AR_50_2 = FILLRGN(a50==0,track1_AR50,track2_AR50);
			AR_50_2.SetAttrs("Brush#70800000");
			// Next strip down, 90 to 80, for the 54-bar flag. The following strips repeat this
			// pattern one band lower each time.
			FormulaData track1_AR45 = IF(a45==1,band2,band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(a45==1,band3,band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR_45_1 = FILLRGN(a45==1,track1_AR45,track2_AR45);
			AR_45_1.SetAttrs("Brush#70008000");
			FormulaData AR_45_2 = FILLRGN(a45==0,track1_AR45,track2_AR45);
			AR_45_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(a40==1,band3,band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(a40==1,band4,band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR_40_1 = FILLRGN(a40==1,track1_AR40,track2_AR40);
			AR_40_1.SetAttrs("Brush#70008000");
			FormulaData AR_40_2 = FILLRGN(a40==0,track1_AR40,track2_AR40);
			AR_40_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(a35==1,band4,band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(a35==1,band5,band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR_35_1 = FILLRGN(a35==1,track1_AR35,track2_AR35);
			AR_35_1.SetAttrs("Brush#70008000");
			FormulaData AR_35_2 = FILLRGN(a35==0,track1_AR35,track2_AR35);
			AR_35_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(a30==1,band5,band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(a30==1,band6,band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR_30_1 = FILLRGN(a30==1,track1_AR30,track2_AR30);
			AR_30_1.SetAttrs("Brush#70008000");
			FormulaData AR_30_2 = FILLRGN(a30==0,track1_AR30,track2_AR30);
			AR_30_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(a25==1,band6,band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(a25==1,band7,band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR_25_1 = FILLRGN(a25==1,track1_AR25,track2_AR25);
			AR_25_1.SetAttrs("Brush#70008000");
			FormulaData AR_25_2 = FILLRGN(a25==0,track1_AR25,track2_AR25);
			AR_25_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(a20==1,band7,band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(a20==1,band8,band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR_20_1 = FILLRGN(a20==1,track1_AR20,track2_AR20);
			AR_20_1.SetAttrs("Brush#70008000");
			FormulaData AR_20_2 = FILLRGN(a20==0,track1_AR20,track2_AR20);
			AR_20_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(a15==1,band8,band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(a15==1,band9,band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR_15_1 = FILLRGN(a15==1,track1_AR15,track2_AR15);
			AR_15_1.SetAttrs("Brush#70008000");
			FormulaData AR_15_2 = FILLRGN(a15==0,track1_AR15,track2_AR15);
			AR_15_2.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(a10==1,band9,band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(a10==1,band10,band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR_10_1 = FILLRGN(a10==1,track1_AR10,track2_AR10);
			AR_10_1.SetAttrs("Brush#70008000");
			FormulaData AR_10_2 = FILLRGN(a10==0,track1_AR10,track2_AR10);
			AR_10_2.SetAttrs("Brush#70800000");
			// Bottom strip, between band10 (10) and band11 (0), for the 6-bar flag.
			FormulaData track1_AR5 = IF(a5==1,band10,band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(a5==1,band11,band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR_5_1 = FILLRGN(a5==1,track1_AR5,track2_AR5);
			AR_5_1.SetAttrs("Brush#70008000");
			FormulaData AR_5_2 = FILLRGN(a5==0,track1_AR5,track2_AR5);
			AR_5_2.SetAttrs("Brush#70800000");
			// Called with false on each of the twenty track series; Total and TotalA are left as
			// they are.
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
			// The array order sets the output order: the score and its average first, then each
			// strip's two tracks and two fills, from the 60-bar strip down to the 6-bar one. The
			// bands, BandWidth and the flags are intermediate values that feed these outputs and
			// are not in the array themselves.
			return new FormulaPackage(new FormulaData[] {
				Total,
				TotalA,
				track1_AR50,
				track2_AR50,
				AR_50_1,
				AR_50_2,
				track1_AR45,
				track2_AR45,
				AR_45_1,
				AR_45_2,
				track1_AR40,
				track2_AR40,
				AR_40_1,
				AR_40_2,
				track1_AR35,
				track2_AR35,
				AR_35_1,
				AR_35_2,
				track1_AR30,
				track2_AR30,
				AR_30_1,
				AR_30_2,
				track1_AR25,
				track2_AR25,
				AR_25_1,
				AR_25_2,
				track1_AR20,
				track2_AR20,
				AR_20_1,
				AR_20_2,
				track1_AR15,
				track2_AR15,
				AR_15_1,
				AR_15_2,
				track1_AR10,
				track2_AR10,
				AR_10_1,
				AR_10_2,
				track1_AR5,
				track2_AR5,
				AR_5_1,
				AR_5_2}, "");
		}
		/// <summary>
		/// Short display label; Description below returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
