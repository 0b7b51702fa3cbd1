/*
 * Builds a chart indicator that scores bar pressure over ten EMA periods, 13 to 130 in steps of
 * 13, and draws one shaded strip per period. Run first lays out eleven fixed levels from 100 down
 * to 0, 10 apart, then turns each period's smoothed ratio into a 0/1 flag. The flags are summed
 * into Total, which runs 0 to 100 in tens, and into a 3-bar average of it. Each flag also picks
 * which of two brushes fills its own strip between two adjacent levels. All of this is computed
 * inside a single Run call, and the returned package lists Total and TotalA first, then each
 * strip's lines and fills.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	/// <summary>
	///  ------------------------------
	///  HK Oracle Bands Morris
	///  Daily Pressure 13:130 
	///  ------------------------------
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_13_Thru_130 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_13_Thru_130()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, ahead of every expression below that uses the price series H, L, O and
			// C.
			DataProvider = DP;

			// Width, Lowest and Highest are constant series, so the level layout is fixed and not
			// read from price data.
			FormulaData Width = 11;     Width.Name = "width";
			FormulaData Lowest = 0;     Lowest.Name = "lowest";
			FormulaData Highest = 110;  Highest.Name = "highest";
			
			// BandWidth = (110 - 0) / 11 = 10, so band1 sits at 100 and each later band is 10
			// lower, ending with band11 at 0. The bands are never returned; they only position the
			// track pairs below.
			FormulaData BandWidth = (Highest - Lowest) / Width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = Highest - BandWidth;
			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// The ratio averages (H - O) and (C - L) over twice the bar range. It runs 0..1 when O
			// and C lie within [L, H], so times 100 it is compared with the 50% midpoint. A bar
			// with H equal to L counts as 0.5.
			FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 13) * 100 >= 50, 1, 0);
			A5.Name = "A5";
			// The ten flags differ only in EMA period, 13 times 1 through 10, so A5 is the fastest
			// and A50 (130 bars) the slowest. Example bar: H 12, L 10, O 11, C 11.5 gives (1 +
			// 1.5) / 4 = 0.625. If the EMA stays near that, 62.5 >= 50 and the flag is 1; exactly
			// 50 also counts as 1.
			FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 26) * 100 >= 50, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 39) * 100 >= 50, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 52) * 100 >= 50, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 65) * 100 >= 50, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 78) * 100 >= 50, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 91) * 100 >= 50, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 104) * 100 >= 50, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 117) * 100 >= 50, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2*H - 2*L)), 130) * 100 >= 50, 1, 0);
			A50.Name = "A50";

			// Each flag adds 10, so Total runs 0 to 100 in steps of 10 and lands on the same scale
			// as the bands. With 7 flags set, Total is 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;

			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of Total. Totals of 70, 80 and 90 give 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Each period owns one 10-wide strip, from A50 at the top between band1 (100) and
			// band2 (90) down to A5 between band10 (10) and band11 (0). The two tracks swap bands
			// with the flag, so the pair always spans the same strip. The flag only decides which
			// fill is drawn.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// F_Down50 fills the strip on bars where A50 is 1 and F_Up50 fills it where A50 is 0.
			// The two conditions exclude each other, so on each bar exactly one of the two brushes
			// shades the strip.
			FormulaData F_Down50 = FILLRGN((A50==1), track1_AR50, track2_AR50);
			F_Down50.SetAttrs("Brush#70008000");
			FormulaData F_Up50 = FILLRGN((A50==0), track1_AR50, track2_AR50);
			F_Up50.SetAttrs("Brush#70800000");
			
			// Same pattern, one strip lower for each shorter period. Changing the band pair here
			// moves that period's strip and can make it overlap a neighbour.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData F_Down45 = FILLRGN((A45==1),track1_AR45, track2_AR45);
			F_Down45.SetAttrs("Brush#70008000");
			FormulaData F_Up45 = FILLRGN((A45==0), track1_AR45, track2_AR45);
			F_Up45.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData F_Down40 = FILLRGN((A40==1), track1_AR40, track2_AR40);
			F_Down40.SetAttrs("Brush#70008000");
			FormulaData F_Up40 = FILLRGN((A40==0), track1_AR40, track2_AR40);
			F_Up40.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData F_Down35 = FILLRGN((A35==1), track1_AR35, track2_AR35);
			F_Down35.SetAttrs("Brush#70008000");
			FormulaData F_Up35 = FILLRGN((A35==0), track1_AR35, track2_AR35);
			F_Up35.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData F_Down30 = FILLRGN((A30==1), track1_AR30, track2_AR30);
			F_Down30.SetAttrs("Brush#70008000");
			FormulaData F_Up30 = FILLRGN((A30==0), track1_AR30, track2_AR30);
			F_Up30.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData F_Down25 = FILLRGN((A25==1), track1_AR25, track2_AR25);
			F_Down25.SetAttrs("Brush#70008000");
			FormulaData F_Up25 = FILLRGN((A25==0), track1_AR25, track2_AR25);
			F_Up25.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData F_Down20 = FILLRGN((A20==1), track1_AR20, track2_AR20);
			F_Down20.SetAttrs("Brush#70008000");
			FormulaData F_Up20 = FILLRGN((A20==0), track1_AR20, track2_AR20);
			F_Up20.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData F_Down15 = FILLRGN((A15==1), track1_AR15, track2_AR15);
			F_Down15.SetAttrs("Brush#70008000");
			FormulaData F_Up15 = FILLRGN((A15==0), track1_AR15, track2_AR15);
			F_Up15.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData F_Down10 = FILLRGN((A10==1), track1_AR10, track2_AR10);
			F_Down10.SetAttrs("Brush#70008000");
			FormulaData F_Up10 = FILLRGN((A10==0), track1_AR10, track2_AR10);
			F_Up10.SetAttrs("Brush#70800000");
			
			// A5, the 13-bar flag, takes the bottom strip, 0 to 10.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData F_Down5 = FILLRGN((A5==1), track1_AR5, track2_AR5);
			F_Down5.SetAttrs("Brush#70008000");
			FormulaData F_Up5 = FILLRGN((A5==0), track1_AR5, track2_AR5);
			F_Up5.SetAttrs("Brush#70800000");
			
			// Text display is switched off for all twenty track series. Total and TotalA are not
			// in this list and keep theirs.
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

			// The output order is Total and TotalA, then each period from A50 down to A5, giving
			// its two tracks followed by its two fills. The flags, BandWidth and the bands
			// themselves are not part of the package.
			return new FormulaPackage(
				new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, F_Down50, F_Up50, track1_AR45, track2_AR45, F_Down45, F_Up45, track1_AR40, track2_AR40, F_Down40, F_Up40, track1_AR35, track2_AR35, F_Down35, F_Up35, track1_AR30, track2_AR30, F_Down30, F_Up30, track1_AR25, track2_AR25, F_Down25, F_Up25, track1_AR20, track2_AR20, F_Down20, F_Up20, track1_AR15, track2_AR15, F_Down15, F_Up15, track1_AR10, track2_AR10, F_Down10, F_Up10, track1_AR5, track2_AR5, F_Down5, F_Up5}, "");
		}

		public override string LongName => "Bands";
		public override string Description => "";
	}
}
