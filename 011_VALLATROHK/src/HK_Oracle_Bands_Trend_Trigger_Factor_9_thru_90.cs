/*
 * Computes a trend reading for ten lookback lengths, 9 through 90 in steps of 9, from the high and
 * low series, and reduces each reading to a 0/1 flag. Each flag is drawn as a filled strip in a
 * ladder of eleven horizontal levels from 100 down to 0. The flags are also summed into a 0–100
 * total, which is plotted with its 3-bar moving average. Run stores the data provider on the base
 * class before anything else, and every later series is built from the inherited H, L and helper
 * functions. Only the series listed in Outputs are returned; the other named intermediates are
 * used only inside the calculation.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	/// <summary>
	/// The attribute files the formula under the HK category; the class overrides Run, LongName and
	/// Description from FormulaBase.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90 : FormulaBase {

		#region Formula

		#region C# Constructor

		/// <summary>
		/// The constructor is empty; every series is built inside Run.
		/// </summary>
		public HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90() {}

		#endregion

		/// <summary>
		/// Each call rebuilds every series from DP and keeps no state on the instance, so calls do
		/// not affect one another.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP) {

// This assignment has to come before the first use of H, L, HHV or LLV below, since those
// inherited members are used only after the provider is set.
base.DataProvider = DP;
// bp takes the highest high of the last N bars minus the lowest low of the N-bar window that ended
// N bars ago, so one value spans 2N bars of history. For N = 9: if the current HHV is 110 and the
// earlier LLV is 90, then bp = 20.
FormulaData bp5 = ( HHV(H, 9) - REF( LLV(L, 9), 9));
bp5.Name = "bp5";
// sp mirrors bp: the earlier window's highest high minus the current window's lowest low. If the
// earlier HHV is 105 and the current LLV is 95, then sp = 10.
FormulaData sp5 = ( REF(HHV(H, 9), 9)- LLV(L, 9));
sp5.Name = "sp5";
// The factor is the difference of bp and sp over their mean, times 100. With bp = 20 and sp = 10
// this gives 10 / 15 * 100 ≈ 66.7. The sign is positive exactly when bp is greater than sp.
FormulaData ttf5 = ((bp5-sp5)/ (0.5 * (bp5+sp5) )*100);
ttf5.Name = "ttf5";
// The same three steps repeat below. The numeric suffix maps to a length of suffix × 9 / 5, so 10
// → 18, 15 → 27, and so on up to 50 → 90.
FormulaData bp10 = ( HHV(H, 18) - REF( LLV(L, 18), 18));
bp10.Name = "bp10";
FormulaData sp10 = ( REF(HHV(H, 18), 18)- LLV(L, 18));
sp10.Name = "sp10";
FormulaData ttf10 = ((bp10-sp10)/ (0.5 * (bp10+sp10) )*100);
ttf10.Name = "ttf10";
FormulaData bp15 = ( HHV(H, 27) - REF( LLV(L, 27), 27));
bp15.Name = "bp15";
FormulaData sp15 = ( REF(HHV(H, 27), 27)- LLV(L, 27));
sp15.Name = "sp15";
FormulaData ttf15 = ((bp15-sp15)/ (0.5 * (bp15+sp15) )*100);
ttf15.Name = "ttf15";
FormulaData bp20 = ( HHV(H, 36) - REF( LLV(L, 36), 36));
bp20.Name = "bp20";
FormulaData sp20 = ( REF(HHV(H, 36), 36)- LLV(L, 36));
sp20.Name = "sp20";
FormulaData ttf20 = ((bp20-sp20)/ (0.5 * (bp20+sp20) )*100);
ttf20.Name = "ttf20";
FormulaData bp25 = ( HHV(H, 45) - REF( LLV(L, 45), 45));
bp25.Name = "bp25";
FormulaData sp25 = ( REF(HHV(H, 45), 45)- LLV(L, 45));
sp25.Name = "sp25";
FormulaData ttf25 = ((bp25-sp25)/ (0.5 * (bp25+sp25) )*100);
ttf25.Name = "ttf25";
FormulaData bp30 = ( HHV(H, 54) - REF( LLV(L, 54), 54));
bp30.Name = "bp30";
FormulaData sp30 = ( REF(HHV(H, 54), 54)- LLV(L, 54));
sp30.Name = "sp30";
FormulaData ttf30 = ((bp30-sp30)/ (0.5 * (bp30+sp30) )*100);
ttf30.Name = "ttf30";
FormulaData bp35 = ( HHV(H, 63) - REF( LLV(L, 63), 63));
bp35.Name = "bp35";
FormulaData sp35 = ( REF(HHV(H, 63), 63)- LLV(L, 63));
sp35.Name = "sp35";
FormulaData ttf35 = ((bp35-sp35)/ (0.5 * (bp35+sp35) )*100);
ttf35.Name = "ttf35";
FormulaData bp40 = ( HHV(H, 72) - REF( LLV(L, 72), 72));
bp40.Name = "bp40";
FormulaData sp40 = ( REF(HHV(H, 72), 72)- LLV(L, 72));
sp40.Name = "sp40";
FormulaData ttf40 = ((bp40-sp40)/ (0.5 * (bp40+sp40) )*100);
ttf40.Name = "ttf40";
FormulaData bp45 = ( HHV(H, 81) - REF( LLV(L, 81), 81));
bp45.Name = "bp45";
FormulaData sp45 = ( REF(HHV(H, 81), 81)- LLV(L, 81));
sp45.Name = "sp45";
FormulaData ttf45 = ((bp45-sp45)/ (0.5 * (bp45+sp45) )*100);
ttf45.Name = "ttf45";
FormulaData bp50 = ( HHV(H, 90) - REF( LLV(L, 90), 90));
bp50.Name = "bp50";
FormulaData sp50 = ( REF(HHV(H, 90), 90)- LLV(L, 90));
sp50.Name = "sp50";
FormulaData ttf50 = ((bp50-sp50)/ (0.5 * (bp50+sp50) )*100);
ttf50.Name = "ttf50";
// These three constants set the ladder's scale: 11 steps across the range 0 to 110.
FormulaData width = (11);
width.Name = "width";
FormulaData lowest = (0);
lowest.Name = "lowest";
FormulaData highest = (110);
highest.Name = "highest";
// BandWidth = (110 − 0) / 11 = 10.
FormulaData BandWidth = ((highest-lowest)/width);
BandWidth.Name = "BandWidth";
// Each band sits one BandWidth below the one before it: band1 = 100, band2 = 90, and so on down to
// band11 = 0. The level 110 is never used as a band itself.
FormulaData band1 = (highest - (BandWidth));
band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = (band1 - (BandWidth));
band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = (band2 - (BandWidth));
band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = (band3 - (BandWidth));
band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = (band4 - (BandWidth));
band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = (band5 - (BandWidth));
band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = (band6 - (BandWidth));
band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = (band7 - (BandWidth));
band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = (band8 - (BandWidth));
band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = (band9 - (BandWidth));
band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = (band10 - (BandWidth));
band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");
// A flag is 1 when its factor is at or above zero, with exactly 0 counting as 1, and 0 otherwise.
// A5 corresponds to length 9 and A50 to length 90.
FormulaData A5 = (IF((ttf5 >= (0)),((1)),((0))));
A5.Name = "A5";
FormulaData A10 = (IF((ttf10 >= (0)),((1)),((0))));
A10.Name = "A10";
FormulaData A15 = (IF((ttf15 >= (0)),((1)),((0))));
A15.Name = "A15";
FormulaData A20 = (IF((ttf20 >= (0)),((1)),((0))));
A20.Name = "A20";
FormulaData A25 = (IF((ttf25 >= (0)),((1)),((0))));
A25.Name = "A25";
FormulaData A30 = (IF((ttf30 >= (0)),((1)),((0))));
A30.Name = "A30";
FormulaData A35 = (IF((ttf35 >= (0)),((1)),((0))));
A35.Name = "A35";
FormulaData A40 = (IF((ttf40 >= (0)),((1)),((0))));
A40.Name = "A40";
FormulaData A45 = (IF((ttf45 >= (0)),((1)),((0))));
A45.Name = "A45";
FormulaData A50 = (IF((ttf50 >= (0)),((1)),((0))));
A50.Name = "A50";
// Total counts the flags that are 1 and multiplies by 10, so it moves in steps of 10 from 0 to 100
// on the same scale as the bands. For example, seven flags at 1 give 70.
FormulaData Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(10));
Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// TotalA smooths Total over 3 bars; for Totals of 60, 70 and 80 it gives 70.
FormulaData TotalA = (MA(Total, 3));
TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// The length-90 flag takes the top strip, between band1 (100) and band2 (90). The two tracks trade
// places with the flag, but together they always bound that same strip.
FormulaData track1_AR50 = (IF(A50 == 1, band1,band2));
track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = (IF(A50 == 1, band2,band1));
track2_AR50.Name = "track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
// The two fill conditions are complements, so on each bar exactly one of the two brushes colours
// the strip. The first brush is used when the flag is 1, the second when it is 0.
FormulaData g_AR50 = FILLRGN(A50  == 1, track1_AR50, track2_AR50);
g_AR50.SetAttrs("Brush#70008000");
FormulaData r_AR50 = FILLRGN(A50  == 0, track1_AR50, track2_AR50);
r_AR50.SetAttrs("Brush#70800000");
// Each shorter length takes the next strip down. Length 81 uses band2 and band3, and the pattern
// continues to length 9 in the bottom strip.
FormulaData track1_AR45 = (IF(A45 == 1, band2,band3));
track1_AR45.Name = "track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = (IF(A45 == 1, band3,band2));
track2_AR45.Name = "track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData g_AR45 = FILLRGN(A45  == 1, track1_AR45, track2_AR45);
g_AR45.SetAttrs("Brush#70008000");
FormulaData r_AR45 = FILLRGN(A45  == 0, track1_AR45, track2_AR45);
r_AR45.SetAttrs("Brush#70800000");
FormulaData track1_AR40 = (IF(A40 == 1, band3,band4));
track1_AR40.Name = "track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = (IF(A40 == 1, band4,band3));
track2_AR40.Name = "track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData g_AR40 = FILLRGN(A40  == 1, track1_AR40, track2_AR40);
g_AR40.SetAttrs("Brush#70008000");
FormulaData r_AR40 = FILLRGN(A40  == 0, track1_AR40, track2_AR40);
r_AR40.SetAttrs("Brush#70800000");
FormulaData track1_AR35 = (IF(A35 == 1, band4,band5));
track1_AR35.Name = "track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = (IF(A35 == 1, band5,band4));
track2_AR35.Name = "track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData g_AR35 = FILLRGN(A35  == 1, track1_AR35, track2_AR35);
g_AR35.SetAttrs("Brush#70008000");
FormulaData r_AR35 = FILLRGN(A35  == 0, track1_AR35, track2_AR35);
r_AR35.SetAttrs("Brush#70800000");
FormulaData track1_AR30 = (IF(A30 == 1, band5,band6));
track1_AR30.Name = "track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = (IF(A30 == 1, band6,band5));
track2_AR30.Name = "track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData g_AR30 = FILLRGN(A30  == 1, track1_AR30, track2_AR30);
g_AR30.SetAttrs("Brush#70008000");
FormulaData r_AR30 = FILLRGN(A30  == 0, track1_AR30, track2_AR30);
r_AR30.SetAttrs("Brush#70800000");
// Length 45 uses the strip between band6 (50) and band7 (40), following the same swap and fill
// pattern.
FormulaData track1_AR25 = (IF(A25 == 1, band6,band7));
track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = (IF(A25 == 1, band7,band6));
track2_AR25.Name = "track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData g_AR25 = FILLRGN(A25  == 1, track1_AR25, track2_AR25);
g_AR25.SetAttrs("Brush#70008000");
FormulaData r_AR25 = FILLRGN(A25  == 0, track1_AR25, track2_AR25);
r_AR25.SetAttrs("Brush#70800000");
FormulaData track1_AR20 = (IF(A20 == 1, band7,band8));
track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = (IF(A20 == 1, band8,band7));
track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData g_AR20 = FILLRGN(A20  == 1, track1_AR20, track2_AR20);
g_AR20.SetAttrs("Brush#70008000");
FormulaData r_AR20 = FILLRGN(A20  == 0, track1_AR20, track2_AR20);
r_AR20.SetAttrs("Brush#70800000");
FormulaData track1_AR15 = (IF(A15 == 1, band8,band9));
track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = (IF(A15 == 1, band9,band8));
track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData g_AR15 = FILLRGN(A15  == 1, track1_AR15, track2_AR15);
g_AR15.SetAttrs("Brush#70008000");
FormulaData r_AR15 = FILLRGN(A15  == 0, track1_AR15, track2_AR15);
r_AR15.SetAttrs("Brush#70800000");
FormulaData track1_AR10 = (IF(A10 == 1, band9,band10));
track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = (IF(A10 == 1, band10,band9));
track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData g_AR10 = FILLRGN(A10  == 1, track1_AR10, track2_AR10);
g_AR10.SetAttrs("Brush#70008000");
FormulaData r_AR10 = FILLRGN(A10  == 0, track1_AR10, track2_AR10);
r_AR10.SetAttrs("Brush#70800000");
// The length-9 flag sits in the bottom strip, between band10 (10) and band11 (0), directly above
// the 0 level.
FormulaData track1_AR5 = (IF(A5 == 1, band10,band11));
track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = (IF(A5 == 1, band11,band10));
track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData g_AR5 = FILLRGN(A5  == 1, track1_AR5, track2_AR5);
g_AR5.SetAttrs("Brush#70008000");
FormulaData r_AR5 = FILLRGN(A5  == 0, track1_AR5, track2_AR5);
r_AR5.SetAttrs("Brush#70800000");
// Text display is switched off for all twenty track series, while the fills and both totals keep
// their default text setting.
SETTEXTVISIBLE( track1_AR5, false);
SETTEXTVISIBLE( track2_AR5, false);
SETTEXTVISIBLE( track1_AR10, false);
SETTEXTVISIBLE( track2_AR10, false);
SETTEXTVISIBLE( track1_AR15, false);
SETTEXTVISIBLE( track2_AR15, false);
SETTEXTVISIBLE( track1_AR20, false);
SETTEXTVISIBLE( track2_AR20, false);
SETTEXTVISIBLE( track1_AR25, false);
SETTEXTVISIBLE( track2_AR25, false);
SETTEXTVISIBLE( track1_AR30, false);
SETTEXTVISIBLE( track2_AR30, false);
SETTEXTVISIBLE( track1_AR35, false);
SETTEXTVISIBLE( track2_AR35, false);
SETTEXTVISIBLE( track1_AR40, false);
SETTEXTVISIBLE( track2_AR40, false);
SETTEXTVISIBLE( track1_AR45, false);
SETTEXTVISIBLE( track2_AR45, false);
SETTEXTVISIBLE( track1_AR50, false);
SETTEXTVISIBLE( track2_AR50, false);


			// Return Data
			FormulaData[] Outputs = new FormulaData[] {
				Total , TotalA , track1_AR50 , track2_AR50 , g_AR50 , 
				r_AR50 , track1_AR45 , track2_AR45 , g_AR45 , r_AR45 , 
				track1_AR40 , track2_AR40 , g_AR40 , r_AR40 , track1_AR35 , 
				track2_AR35 , g_AR35 , r_AR35 , track1_AR30 , track2_AR30 , 
				g_AR30 , r_AR30 , track1_AR25 , track2_AR25 , g_AR25 , 
				r_AR25 , track1_AR20 , track2_AR20 , g_AR20 , r_AR20 , 
				track1_AR15 , track2_AR15 , g_AR15 , r_AR15 , track1_AR10 , 
				track2_AR10 , g_AR10 , r_AR10 , track1_AR5 , track2_AR5 , g_AR5 , 
				r_AR5  };
			// The returned order puts Total and TotalA first. Then, for each length from 90 down
			// to 9, it lists the two tracks followed by the two fills. Reordering this array
			// changes what the package hands back. The second argument is passed as an empty
			// string.
			return new FormulaPackage( Outputs, "");

		}

		/// <summary>
		/// LongName is the display name of the formula and is fixed as "Bands".
		/// </summary>
		public override string LongName {
			get {
				return "Bands";
			}
		}

		/// <summary>
		/// Description always returns an empty string.
		/// </summary>
		public override string Description {
			get {
				return "";
			}
		}


		#endregion

	}

}
