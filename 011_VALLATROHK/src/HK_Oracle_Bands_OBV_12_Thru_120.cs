/*
 * Builds a chart indicator that compares a volume-based running series against ten moving averages
 * of itself and draws the outcome as a score line plus a stack of coloured strips. Run first turns
 * each bar's volume into a signed amount by the close's direction and sums it; then it takes
 * moving averages of that sum over 12 to 120 bars in steps of 12. Each average gives a 0/1 flag,
 * and the flags are both added into a 0–100 score and mapped one-to-one onto fixed horizontal
 * strips between 0 and 100. Only the score, its smoothing and the strip series are returned for
 * drawing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
[UserCategory("HK")]
public class HK_Oracle_Bands_OBV_12_Thru_120 : FormulaBase {
	public HK_Oracle_Bands_OBV_12_Thru_120() {
	}

	/// <summary>
	/// Every series here is derived from the bars of the supplied provider; nothing is kept between
	/// calls beyond the DataProvider assignment.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP) {
		// Stores the provider before any series such as CLOSE or VOL is read below.
		DataProvider = DP;
		// Signed volume per bar: +VOL when the close is above the previous close, -VOL when below,
		// 0 when unchanged; these amounts are then passed to SUM with a period of 0.
		FormulaData OBV_12_120 = SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0);
		OBV_12_120.Name = "OBV";
		OBV_12_120.SetAttrs("Width2");
		// The ten averages use periods 12, 24, … 120, so M5 is the 12-bar average and M50 the
		// 120-bar one; the names do not match the periods.
		FormulaData M5 = MA(OBV_12_120,12);
		M5.Name = "M5";
		FormulaData M10 = MA(OBV_12_120,24);
		M10.Name = "M10";
		FormulaData M15 = MA(OBV_12_120,36);
		M15.Name = "M15";
		FormulaData M20 = MA(OBV_12_120,48);
		M20.Name = "M20";
		FormulaData M25 = MA(OBV_12_120,60);
		M25.Name = "M25";
		FormulaData M30 = MA(OBV_12_120,72);
		M30.Name = "M30";
		FormulaData M35 = MA(OBV_12_120,84);
		M35.Name = "M35";
		FormulaData M40 = MA(OBV_12_120,96);
		M40.Name = "M40";
		FormulaData M45 = MA(OBV_12_120,108);
		M45.Name = "M45";
		FormulaData M50 = MA(OBV_12_120,120);
		M50.Name = "M50";
		// Each flag is 1 when the summed series is at or above its average (a tie counts as 1) and
		// 0 otherwise.
		FormulaData A5 = IF(OBV_12_120>=M5,1,0);
		A5.Name = "A5";
		FormulaData A10 = IF(OBV_12_120>=M10,1,0);
		A10.Name = "A10";
		FormulaData A15 = IF(OBV_12_120>=M15,1,0);
		A15.Name = "A15";
		FormulaData A20 = IF(OBV_12_120>=M20,1,0);
		A20.Name = "A20";
		FormulaData A25 = IF(OBV_12_120>=M25,1,0);
		A25.Name = "A25";
		FormulaData A30 = IF(OBV_12_120>=M30,1,0);
		A30.Name = "A30";
		FormulaData A35 = IF(OBV_12_120>=M35,1,0);
		A35.Name = "A35";
		FormulaData A40 = IF(OBV_12_120>=M40,1,0);
		A40.Name = "A40";
		FormulaData A45 = IF(OBV_12_120>=M45,1,0);
		A45.Name = "A45";
		FormulaData A50 = IF(OBV_12_120>=M50,1,0);
		A50.Name = "A50";
		// Ten flags times 10 keeps Total between 0 and 100, the same range the bands cover; for
		// example seven flags set gives 70.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		// Three-bar moving average of the score, drawn as a second line over Total.
		FormulaData TotalA = MA(Total,3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		FormulaData width = 11;
		width.Name = "width";
		FormulaData lowest = 0;
		lowest.Name = "lowest";
		FormulaData highest = 110;
		highest.Name = "highest";
		// With highest 110, lowest 0 and width 11 this is 10, so band1 is 100, band2 90, down to
		// band11 at 0.
		FormulaData BandWidth = (highest-lowest)/width;
		BandWidth.Name = "BandWidth";
		// Each band is one BandWidth below the previous, giving eleven levels and ten strips
		// between neighbours.
		FormulaData band1 = highest-BandWidth;
		band1.Name = "band1";
		band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2 = band1-BandWidth;
		band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3 = band2-BandWidth;
		band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4 = band3-BandWidth;
		band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5 = band4-BandWidth;
		band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6 = band5-BandWidth;
		band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7 = band6-BandWidth;
		band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8 = band7-BandWidth;
		band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9 = band8-BandWidth;
		band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10 = band9-BandWidth;
		band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11 = band10-BandWidth;
		band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");
		// The strip for the 120-bar flag sits between band1 and band2 (100 to 90); each shorter
		// period uses the next strip down, ending with the 12-bar flag between band10 and band11
		// (10 to 0).
		FormulaData track1_AR50 = IF(A50==1,band1,band2);
		track1_AR50.Name = "track1_AR50";
		track1_AR50.SetAttrs("width2,ColorBlack");
		// The two tracks always hold the same pair of band values; the flag only decides which of
		// the two tracks holds the upper one.
		FormulaData track2_AR50 = IF(A50==1,band2,band1);
		track2_AR50.Name = "track2_AR50";
		track2_AR50.SetAttrs("width2,ColorBlack");
		// Only one of the two fills has a true condition on any bar, so the strip gets the brush
		// of HAR50 when the flag is 1 and that of LAR50 when it is 0.
		FormulaData HAR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);
		HAR50.SetAttrs("Brush#70008000");
		FormulaData LAR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);
		LAR50.SetAttrs("Brush#70800000");
		FormulaData track1_AR45 = IF(A45==1,band2,band3);
		track1_AR45.Name = "track1_AR45";
		track1_AR45.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR45 = IF(A45==1,band3,band2);
		track2_AR45.Name = "track2_AR45";
		track2_AR45.SetAttrs("width2,ColorBlack");
		FormulaData HAR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);
		HAR45.SetAttrs("Brush#70008000");
		FormulaData LAR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);
		LAR45.SetAttrs("Brush#70800000");
		FormulaData track1_AR40 = IF(A40==1,band3,band4);
		track1_AR40.Name = "track1_AR40";
		track1_AR40.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR40 = IF(A40==1,band4,band3);
		track2_AR40.Name = "track2_AR40";
		track2_AR40.SetAttrs("width2,ColorBlack");
		FormulaData HAR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);
		HAR40.SetAttrs("Brush#70008000");
		FormulaData LAR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);
		LAR40.SetAttrs("Brush#70800000");
		FormulaData track1_AR35 = IF(A35==1,band4,band5);
		track1_AR35.Name = "track1_AR35";
		track1_AR35.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR35 = IF(A35==1,band5,band4);
		track2_AR35.Name = "track2_AR35";
		track2_AR35.SetAttrs("width2,ColorBlack");
		FormulaData HAR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);
		HAR35.SetAttrs("Brush#70008000");
		FormulaData LAR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);
		LAR35.SetAttrs("Brush#70800000");
		FormulaData track1_AR30 = IF(A30==1,band5,band6);
		track1_AR30.Name = "track1_AR30";
		track1_AR30.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR30 = IF(A30==1,band6,band5);
		track2_AR30.Name = "track2_AR30";
		track2_AR30.SetAttrs("width2,ColorBlack");
		FormulaData HAR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);
		HAR30.SetAttrs("Brush#70008000");
		FormulaData LAR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);
		LAR30.SetAttrs("Brush#70800000");
		FormulaData track1_AR25 = IF(A25==1,band6,band7);
		track1_AR25.Name = "track1_AR25";
		track1_AR25.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR25 = IF(A25==1,band7,band6);
		track2_AR25.Name = "track2_AR25";
		track2_AR25.SetAttrs("width2,ColorBlack");
		FormulaData HAR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);
		HAR25.SetAttrs("Brush#70008000");
		FormulaData LAR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);
		LAR25.SetAttrs("Brush#70800000");
		FormulaData track1_AR20 = IF(A20==1,band7,band8);
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20==1,band8,band7);
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		FormulaData HAR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
		HAR20.SetAttrs("Brush#70008000");
		FormulaData LAR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
		LAR20.SetAttrs("Brush#70800000");
		FormulaData track1_AR15 = IF(A15==1,band8,band9);
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15==1,band9,band8);
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData HAR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
		HAR15.SetAttrs("Brush#70008000");
		FormulaData LAR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
		LAR15.SetAttrs("Brush#70800000");
		FormulaData track1_AR10 = IF(A10==1,band9,band10);
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10==1,band10,band9);
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData HAR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
		HAR10.SetAttrs("Brush#70008000");
		FormulaData LAR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
		LAR10.SetAttrs("Brush#70800000");
		// Lowest strip, driven by the 12-bar flag; same pattern as the strips above.
		FormulaData track1_AR5 = IF(A5==1,band10,band11);
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5==1,band11,band10);
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData HAR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
		HAR5.SetAttrs("Brush#70008000");
		FormulaData LAR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
		LAR5.SetAttrs("Brush#70800000");
		// Each of the twenty track series is passed to SETTEXTVISIBLE with false.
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
		// Output order is Total, TotalA, then for each period from 120 bars down to 12 its two
		// tracks followed by its two fills; the averages, flags and band levels are used only to
		// build these series and are not returned.
		return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, HAR50, LAR50, track1_AR45, track2_AR45, HAR45, LAR45, track1_AR40, track2_AR40, HAR40, LAR40, track1_AR35, track2_AR35, HAR35, LAR35, track1_AR30, track2_AR30, HAR30, LAR30, track1_AR25, track2_AR25, HAR25, LAR25, track1_AR20, track2_AR20, HAR20, LAR20, track1_AR15, track2_AR15, HAR15, LAR15, track1_AR10, track2_AR10, HAR10, LAR10, track1_AR5, track2_AR5, HAR5, LAR5 }, "");
	}

	/// <summary>
	/// Display name reported for this indicator.
	/// </summary>
	public override string LongName {
		get {
			return "Bands";
		}
	}

	public override string Description {
		get {
			return "";
		}
	}
}
}
