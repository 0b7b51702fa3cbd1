/*
 * Builds a chart study that turns each bar's open, high, low and close into a 0–100 balance score.
 * It smooths that score with twenty moving averages of 4 to 80 bars and flags each average as at
 * or above 50, or below it. The twenty flags are summed into Total. Each flag, plus one row for
 * whether Total rose or held against the previous bar, drives one horizontal strip on a fixed
 * scale. Each strip has two track lines on the same pair of levels and two fills with opposite
 * conditions, so on every bar a strip shows one of its two brushes. Run does all the work in one
 * pass and returns only the track and fill series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PctB_Barics_4_Thru_80_Bands : FormulaBase
	{
        
		/// <summary>
		/// Nothing to set up here: all state is created inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_PctB_Barics_4_Thru_80_Bands ()
        {
            
		}
        
		/// <summary>
		/// PB is the per-bar balance score; PB1 to PB20 are its moving averages, where PBn spans 4n
		/// bars (PB5 covers 20 bars, PB20 covers 80).
		/// </summary>
		FormulaData PB;
		FormulaData PB1;
		FormulaData PB2;
		FormulaData PB3;
		FormulaData PB4;
		FormulaData PB5;
		FormulaData PB6;
		FormulaData PB7;
		FormulaData PB8;
		FormulaData PB9;
		FormulaData PB10;
		FormulaData PB11;
		FormulaData PB12;
		FormulaData PB13;
		FormulaData PB14;
		FormulaData PB15;
		FormulaData PB16;
		FormulaData PB17;
		FormulaData PB18;
		FormulaData PB19;
		FormulaData PB20;
		/// <summary>
		/// One 0/1 flag per average: An is 1 when PBn is at least 50, so over that window the up
		/// legs outweigh or equal the down legs.
		/// </summary>
		FormulaData A1;
		FormulaData A2;
		FormulaData A3;
		FormulaData A4;
		FormulaData A5;
		FormulaData A6;
		FormulaData A7;
		FormulaData A8;
		FormulaData A9;
		FormulaData A10;
		FormulaData A11;
		FormulaData A12;
		FormulaData A13;
		FormulaData A14;
		FormulaData A15;
		FormulaData A16;
		FormulaData A17;
		FormulaData A18;
		FormulaData A19;
		FormulaData A20;
		/// <summary>
		/// Total counts how many of the twenty flags are set, so it always lies between 0 and 20.
		/// </summary>
		FormulaData Total;
		FormulaData TotalA;
		/// <summary>
		/// Fixed vertical layout: a span of 42 units split into steps of 2, with no price value
		/// involved.
		/// </summary>
		FormulaData width;
		FormulaData lowest;
		FormulaData highest;
		FormulaData BandWidth;
		/// <summary>
		/// Level k sits at 42 − 2k, from band1 = 40 down to band22 = −2; each pair of neighbouring
		/// levels bounds one strip.
		/// </summary>
		FormulaData band1;
		FormulaData band2;
		FormulaData band3;
		FormulaData band4;
		FormulaData band5;
		FormulaData band6;
		FormulaData band7;
		FormulaData band8;
		FormulaData band9;
		FormulaData band10;
		FormulaData band11;
		FormulaData band12;
		FormulaData band13;
		FormulaData band14;
		FormulaData band15;
		FormulaData band16;
		FormulaData band17;
		FormulaData band18;
		FormulaData band19;
		FormulaData band20;
		FormulaData band21;
		FormulaData band22;
		/// <summary>
		/// Four series per strip, two tracks and two fills; AR20 to AR1 follow flags A20 to A1, and
		/// AR0 follows the direction of Total, with fillup_AR0 in the slot the other strips call
		/// fill.
		/// </summary>
		FormulaData track1_AR20;
		FormulaData track2_AR20;
		FormulaData fill_AR20;
		FormulaData filldown_AR20;
		FormulaData track1_AR19;
		FormulaData track2_AR19;
		FormulaData fill_AR19;
		FormulaData filldown_AR19;
		FormulaData track1_AR18;
		FormulaData track2_AR18;
		FormulaData fill_AR18;
		FormulaData filldown_AR18;
		FormulaData track1_AR17;
		FormulaData track2_AR17;
		FormulaData fill_AR17;
		FormulaData filldown_AR17;
		FormulaData track1_AR16;
		FormulaData track2_AR16;
		FormulaData fill_AR16;
		FormulaData filldown_AR16;
		FormulaData track1_AR15;
		FormulaData track2_AR15;
		FormulaData fill_AR15;
		FormulaData filldown_AR15;
		FormulaData track1_AR14;
		FormulaData track2_AR14;
		FormulaData fill_AR14;
		FormulaData filldown_AR14;
		FormulaData track1_AR13;
		FormulaData track2_AR13;
		FormulaData fill_AR13;
		FormulaData filldown_AR13;
		FormulaData track1_AR12;
		FormulaData track2_AR12;
		FormulaData fill_AR12;
		FormulaData filldown_AR12;
		FormulaData track1_AR11;
		FormulaData track2_AR11;
		FormulaData fill_AR11;
		FormulaData filldown_AR11;
		FormulaData track1_AR10;
		FormulaData track2_AR10;
		FormulaData fill_AR10;
		FormulaData filldown_AR10;
		FormulaData track1_AR9;
		FormulaData track2_AR9;
		FormulaData fill_AR9;
		FormulaData filldown_AR9;
		FormulaData track1_AR8;
		FormulaData track2_AR8;
		FormulaData fill_AR8;
		FormulaData filldown_AR8;
		FormulaData track1_AR7;
		FormulaData track2_AR7;
		FormulaData fill_AR7;
		FormulaData filldown_AR7;
		FormulaData track1_AR6;
		FormulaData track2_AR6;
		FormulaData fill_AR6;
		FormulaData filldown_AR6;
		FormulaData track1_AR5;
		FormulaData track2_AR5;
		FormulaData fill_AR5;
		FormulaData filldown_AR5;
		FormulaData track1_AR4;
		FormulaData track2_AR4;
		FormulaData fill_AR4;
		FormulaData filldown_AR4;
		FormulaData track1_AR3;
		FormulaData track2_AR3;
		FormulaData fill_AR3;
		FormulaData filldown_AR3;
		FormulaData track1_AR2;
		FormulaData track2_AR2;
		FormulaData fill_AR2;
		FormulaData filldown_AR2;
		FormulaData track1_AR1;
		FormulaData track2_AR1;
		FormulaData fill_AR1;
		FormulaData filldown_AR1;
		FormulaData track1_AR0;
		FormulaData track2_AR0;
		FormulaData fillup_AR0;
		FormulaData filldown_AR0;
		#region [ Formula Information ]
		/// <summary>
		/// Name reported to the host for this study; Description is left empty.
		/// </summary>
		public override string LongName{get{return "Bands";}}
		public override string Description{get{return "";}}
		#endregion
        

		#region [ Formula Body ]
		/// <summary>
		/// The steps must stay in this order, because each group reads the fields set by the one
		/// before: score, averages, flags, Total, levels, then strips.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP)
		{
			// Assigned before anything else, because every expression below works on the price
			// series of the bars being charted.
			DataProvider = DP;
			// The score is 100 × up / (up + down), so it is always 0–100. The up leg counts
			// H−O+C−L when the bar opened below its high, else C−L; the down leg counts O−L+H−C
			// when it opened above its low, else H−C. Example: O=10, H=12, L=9, C=11 gives up =
			// 2+2 = 4 and down = 1+1 = 2, so the score is 100×4/6 ≈ 66.7. When H equals L, both
			// legs are zero and the division would be 0/0, so a flat bar scores the even split, 50.
			PB = IF(H > L, 100 * IF((H>O), H-O+C-L, C-L) / (IF((H>O), H-O+C-L, C-L)+IF((O>L), O-L+H-C, H-C)), 50);
			PB.Name = "PB";
			// Window lengths step by 4 from 4 to 80. Every average reads PB directly rather than
			// another average, so changing one window leaves the others alone. Example: scores 60,
			// 40, 70 and 50 on the last four bars give PB1 = 55.
			PB1 = MA(PB, 4);
			PB1.Name = "PB1";
			PB2 = MA(PB, 8);
			PB2.Name = "PB2";
			PB3 = MA(PB, 12);
			PB3.Name = "PB3";
			PB4 = MA(PB, 16);
			PB4.Name = "PB4";
			PB5 = MA(PB, 20);
			PB5.Name = "PB5";
			PB6 = MA(PB, 24);
			PB6.Name = "PB6";
			PB7 = MA(PB, 28);
			PB7.Name = "PB7";
			PB8 = MA(PB, 32);
			PB8.Name = "PB8";
			PB9 = MA(PB, 36);
			PB9.Name = "PB9";
			PB10 = MA(PB, 40);
			PB10.Name = "PB10";
			PB11 = MA(PB, 44);
			PB11.Name = "PB11";
			PB12 = MA(PB, 48);
			PB12.Name = "PB12";
			PB13 = MA(PB, 52);
			PB13.Name = "PB13";
			PB14 = MA(PB, 56);
			PB14.Name = "PB14";
			PB15 = MA(PB, 60);
			PB15.Name = "PB15";
			PB16 = MA(PB, 64);
			PB16.Name = "PB16";
			PB17 = MA(PB, 68);
			PB17.Name = "PB17";
			PB18 = MA(PB, 72);
			PB18.Name = "PB18";
			PB19 = MA(PB, 76);
			PB19.Name = "PB19";
			// PB20, the 80-bar average, is the longest window and ends up driving the top strip.
			PB20 = MA(PB, 80);
			PB20.Name = "PB20";
			// A score of exactly 50 counts as set, so a run of flat bars, each scored 50, holds
			// every flag at 1. Example: PB1 = 55 gives A1 = 1, while PB2 = 49.9 gives A2 = 0.
			A1 = IF((PB1>=50), 1, 0);
			A1.Name = "A1";
			A2 = IF((PB2>=50), 1, 0);
			A2.Name = "A2";
			A3 = IF((PB3>=50), 1, 0);
			A3.Name = "A3";
			A4 = IF((PB4>=50), 1, 0);
			A4.Name = "A4";
			A5 = IF((PB5>=50), 1, 0);
			A5.Name = "A5";
			A6 = IF((PB6>=50), 1, 0);
			A6.Name = "A6";
			A7 = IF((PB7>=50), 1, 0);
			A7.Name = "A7";
			A8 = IF((PB8>=50), 1, 0);
			A8.Name = "A8";
			A9 = IF((PB9>=50), 1, 0);
			A9.Name = "A9";
			A10 = IF((PB10>=50), 1, 0);
			A10.Name = "A10";
			A11 = IF((PB11>=50), 1, 0);
			A11.Name = "A11";
			A12 = IF((PB12>=50), 1, 0);
			A12.Name = "A12";
			A13 = IF((PB13>=50), 1, 0);
			A13.Name = "A13";
			A14 = IF((PB14>=50), 1, 0);
			A14.Name = "A14";
			A15 = IF((PB15>=50), 1, 0);
			A15.Name = "A15";
			A16 = IF((PB16>=50), 1, 0);
			A16.Name = "A16";
			A17 = IF((PB17>=50), 1, 0);
			A17.Name = "A17";
			A18 = IF((PB18>=50), 1, 0);
			A18.Name = "A18";
			A19 = IF((PB19>=50), 1, 0);
			A19.Name = "A19";
			A20 = IF((PB20>=50), 1, 0);
			A20.Name = "A20";
			// Example: if the averages over 4 to 40 bars are at or above 50 and the ten longer
			// ones are below, then A1–A10 are 1 and Total = 10. Total is not in the returned
			// package; below, it serves only as the bottom strip's condition.
			Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// These three constants fix where the strips sit on the chart, so the strips stay at
			// the same heights whatever the price range.
			width = 21;
			width.Name = "width";
			lowest = 0;
			lowest.Name = "lowest";
			highest = 42;
			highest.Name = "highest";
			// BandWidth = (42 − 0) / 21 = 2. Changing highest, lowest or width moves every level
			// below, and width must stay non-zero for this division.
			BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			// Each level is one BandWidth below the last, so bandk = highest − k × BandWidth:
			// band1 = 40, band10 = 22, band21 = 0 and band22 = −2. The strips therefore cover −2
			// to 40: nothing is drawn between highest and band1, and the Total row sits below
			// lowest.
			band1 = highest-BandWidth;
			band1.Name = "band1";
			band2 = band1-BandWidth;
			band2.Name = "band2";
			band3 = band2-BandWidth;
			band3.Name = "band3";
			band4 = band3-BandWidth;
			band4.Name = "band4";
			band5 = band4-BandWidth;
			band5.Name = "band5";
			band6 = band5-BandWidth;
			band6.Name = "band6";
			band7 = band6-BandWidth;
			band7.Name = "band7";
			band8 = band7-BandWidth;
			band8.Name = "band8";
			band9 = band8-BandWidth;
			band9.Name = "band9";
			band10 = band9-BandWidth;
			band10.Name = "band10";
			band11 = band10-BandWidth;
			band11.Name = "band11";
			band12 = band11-BandWidth;
			band12.Name = "band12";
			band13 = band12-BandWidth;
			band13.Name = "band13";
			band14 = band13-BandWidth;
			band14.Name = "band14";
			band15 = band14-BandWidth;
			band15.Name = "band15";
			band16 = band15-BandWidth;
			band16.Name = "band16";
			band17 = band16-BandWidth;
			band17.Name = "band17";
			band18 = band17-BandWidth;
			band18.Name = "band18";
			band19 = band18-BandWidth;
			band19.Name = "band19";
			band20 = band19-BandWidth;
			band20.Name = "band20";
			band21 = band20-BandWidth;
			band21.Name = "band21";
			band22 = band21-BandWidth;
			band22.Name = "band22";
			// The 80-bar flag's strip sits at the top, between band1 (40) and band2 (38). Both
			// tracks always take those two levels, and the flag only swaps which track holds
			// which: with A20 = 1, track1 is 40 and track2 is 38; with A20 = 0 it is the reverse.
			track1_AR20 = IF(A20==1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			track2_AR20 = IF(A20==1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills share the same tracks with complementary conditions. Because A20 is
			// only ever 0 or 1, each bar of the strip is covered by exactly one of them.
			fill_AR20 = FILLRGN(A20==1, track1_AR20, track2_AR20);
			fill_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR20 = FILLRGN(A20==0, track1_AR20, track2_AR20);
			filldown_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each lower strip repeats the same pattern one BandWidth down. The strip for An lies
			// between band(21 − n) and band(22 − n), so A19 uses 38 and 36, and A1 uses 2 and 0.
			track1_AR19 = IF(A19==1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			track2_AR19 = IF(A19==1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			fill_AR19 = FILLRGN(A19==1, track1_AR19, track2_AR19);
			fill_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR19 = FILLRGN(A19==0, track1_AR19, track2_AR19);
			filldown_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR18 = IF(A18==1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			track2_AR18 = IF(A18==1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			fill_AR18 = FILLRGN(A18==1, track1_AR18, track2_AR18);
			fill_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR18 = FILLRGN(A18==0, track1_AR18, track2_AR18);
			filldown_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR17 = IF(A17==1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			track2_AR17 = IF(A17==1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			fill_AR17 = FILLRGN(A17==1, track1_AR17, track2_AR17);
			fill_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR17 = FILLRGN(A17==0, track1_AR17, track2_AR17);
			filldown_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR16 = IF(A16==1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			track2_AR16 = IF(A16==1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			fill_AR16 = FILLRGN(A16==1, track1_AR16, track2_AR16);
			fill_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR16 = FILLRGN(A16==0, track1_AR16, track2_AR16);
			filldown_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR15 = IF(A15==1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			track2_AR15 = IF(A15==1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			fill_AR15 = FILLRGN(A15==1, track1_AR15, track2_AR15);
			fill_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR15 = FILLRGN(A15==0, track1_AR15, track2_AR15);
			filldown_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR14 = IF(A14==1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			track2_AR14 = IF(A14==1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			fill_AR14 = FILLRGN(A14==1, track1_AR14, track2_AR14);
			fill_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR14 = FILLRGN(A14==0, track1_AR14, track2_AR14);
			filldown_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR13 = IF(A13==1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			track2_AR13 = IF(A13==1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			fill_AR13 = FILLRGN(A13==1, track1_AR13, track2_AR13);
			fill_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR13 = FILLRGN(A13==0, track1_AR13, track2_AR13);
			filldown_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR12 = IF(A12==1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			track2_AR12 = IF(A12==1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			fill_AR12 = FILLRGN(A12==1, track1_AR12, track2_AR12);
			fill_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR12 = FILLRGN(A12==0, track1_AR12, track2_AR12);
			filldown_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR11 = IF(A11==1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			track2_AR11 = IF(A11==1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			fill_AR11 = FILLRGN(A11==1, track1_AR11, track2_AR11);
			fill_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			filldown_AR11 = FILLRGN(A11==0, track1_AR11, track2_AR11);
			filldown_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			track1_AR10 = IF(A10==1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			track2_AR10 = IF(A10==1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			fill_AR10 = FILLRGN(A10==1, track1_AR10, track2_AR10);
			// From A10 down, the fills switch to a second pair of brushes, which sets the strips
			// for the 4- to 40-bar averages apart from those for 44 to 80 bars.
			fill_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR10 = FILLRGN(A10==0, track1_AR10, track2_AR10);
			filldown_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR9 = IF(A9==1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			track2_AR9 = IF(A9==1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			fill_AR9 = FILLRGN(A9==1, track1_AR9, track2_AR9);
			fill_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR9 = FILLRGN(A9==0, track1_AR9, track2_AR9);
			filldown_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR8 = IF(A8==1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			track2_AR8 = IF(A8==1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			fill_AR8 = FILLRGN(A8==1, track1_AR8, track2_AR8);
			fill_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR8 = FILLRGN(A8==0, track1_AR8, track2_AR8);
			filldown_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR7 = IF(A7==1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			track2_AR7 = IF(A7==1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			fill_AR7 = FILLRGN(A7==1, track1_AR7, track2_AR7);
			fill_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR7 = FILLRGN(A7==0, track1_AR7, track2_AR7);
			filldown_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR6 = IF(A6==1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			track2_AR6 = IF(A6==1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			fill_AR6 = FILLRGN(A6==1, track1_AR6, track2_AR6);
			fill_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR6 = FILLRGN(A6==0, track1_AR6, track2_AR6);
			filldown_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR5 = IF(A5==1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			track2_AR5 = IF(A5==1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			fill_AR5 = FILLRGN(A5==1, track1_AR5, track2_AR5);
			fill_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR5 = FILLRGN(A5==0, track1_AR5, track2_AR5);
			filldown_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR4 = IF(A4==1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			track2_AR4 = IF(A4==1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			fill_AR4 = FILLRGN(A4==1, track1_AR4, track2_AR4);
			fill_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR4 = FILLRGN(A4==0, track1_AR4, track2_AR4);
			filldown_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR3 = IF(A3==1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			track2_AR3 = IF(A3==1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			fill_AR3 = FILLRGN(A3==1, track1_AR3, track2_AR3);
			fill_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR3 = FILLRGN(A3==0, track1_AR3, track2_AR3);
			filldown_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			track1_AR2 = IF(A2==1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			track2_AR2 = IF(A2==1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			fill_AR2 = FILLRGN(A2==1, track1_AR2, track2_AR2);
			fill_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR2 = FILLRGN(A2==0, track1_AR2, track2_AR2);
			filldown_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The 4-bar average's strip is the lowest flag strip, running from band20 (2) to
			// band21 (0).
			track1_AR1 = IF(A1==1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			track2_AR1 = IF(A1==1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			fill_AR1 = FILLRGN(A1==1, track1_AR1, track2_AR1);
			fill_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			filldown_AR1 = FILLRGN(A1==0, track1_AR1, track2_AR1);
			filldown_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip, from band21 (0) to band22 (−2), follows Total instead of a flag. A
			// count equal to the previous bar's counts as up: Total going from 9 to 9 takes the
			// first branch, and 9 to 8 the second.
			track1_AR0 = IF(Total>=REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			track2_AR0 = IF(Total>=REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The up and down conditions negate each other, so on any bar where the previous Total
			// exists exactly one fill applies; this row uses its own pair of brushes.
			fillup_AR0 = FILLRGN(Total>=REF(Total, 1), track1_AR0, track2_AR0);
			fillup_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			filldown_AR0 = FILLRGN(Total<REF(Total, 1), track1_AR0, track2_AR0);
			filldown_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Text is turned off for all 42 track series, that is, both tracks of each of the 21
			// strips, including the Total row.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			// The package holds 84 series, four per strip in the order track1, track2, up fill,
			// down fill, listed from the 80-bar strip down to the Total row. PB, the averages, the
			// flags, Total and the levels are intermediates and are left out.
			return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, fill_AR20, filldown_AR20, track1_AR19, track2_AR19, fill_AR19, filldown_AR19, track1_AR18, track2_AR18, fill_AR18, filldown_AR18, track1_AR17, track2_AR17, fill_AR17, filldown_AR17, track1_AR16, track2_AR16, fill_AR16, filldown_AR16, track1_AR15, track2_AR15, fill_AR15, filldown_AR15, track1_AR14, track2_AR14, fill_AR14, filldown_AR14, track1_AR13, track2_AR13, fill_AR13, filldown_AR13, track1_AR12, track2_AR12, fill_AR12, filldown_AR12, track1_AR11, track2_AR11, fill_AR11, filldown_AR11, track1_AR10, track2_AR10, fill_AR10, filldown_AR10, track1_AR9, track2_AR9, fill_AR9, filldown_AR9, track1_AR8, track2_AR8, fill_AR8, filldown_AR8, track1_AR7, track2_AR7, fill_AR7, filldown_AR7, track1_AR6, track2_AR6, fill_AR6, filldown_AR6, track1_AR5, track2_AR5, fill_AR5, filldown_AR5, track1_AR4, track2_AR4, fill_AR4, filldown_AR4, track1_AR3, track2_AR3, fill_AR3, filldown_AR3, track1_AR2, track2_AR2, fill_AR2, filldown_AR2, track1_AR1, track2_AR1, fill_AR1, filldown_AR1, track1_AR0, track2_AR0, fillup_AR0, filldown_AR0}, "");
		}
		#endregion
	}
}
