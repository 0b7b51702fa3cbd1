/*
 * Scores trend agreement across ten percentage price oscillators and draws it as a stack of flag
 * stripes. Each oscillator compares two EMAs of the close (3/8, then 8/16, 16/24 and on up to
 * 72/80) and is smoothed by an EMA at its slower period. Each pair becomes a 0/1 flag, set when
 * the oscillator is at or above its smoothed line. The ten flags are summed into a score with a
 * short moving average, and each flag also picks the fill for one horizontal stripe.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PPO_v2_8_Thru_80 : FormulaBase
{
	public HK_Oracle_Bands_PPO_v2_8_Thru_80() : base()
	{
	}

	/// <summary>
	/// Builds every series in one pass from the provider's bars and returns only the score lines,
	/// the stripe tracks and the fills; the oscillators, flags and band levels are intermediates
	/// that stay in this method.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Set before any series is built, because CLOSE, EMA and the other inherited helpers come
		// after it.
		DataProvider = DP;
		// Percent gap of the fast EMA over the slow one, for example fast 102 and slow 100 give
		// (102 - 100) / 100 * 100 = 2; the value is negative while the fast EMA is below the slow
		// one.
		var PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100;
		PPO5.Name = "PPO5";
		// Smoothed line for the oscillator, using the slower period of its own pair (8 here).
		var M5 = EMA(PPO5, 8);
		M5.Name = "M5";
		// Each later pair reuses the previous slow period as its fast one, and the slow periods
		// step by 8 from 8 up to 80; the matching smoothed line always takes the pair's slow
		// period.
		var PPO10 = (EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100;
		PPO10.Name = "PPO10";
		var M10 = EMA(PPO10, 16);
		M10.Name = "M10";
		var PPO15 = (EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
		PPO15.Name = "PPO15";
		var M15 = EMA(PPO15, 24);
		M15.Name = "M15";
		var PPO20 = (EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100;
		PPO20.Name = "PPO20";
		var M20 = EMA(PPO20, 32);
		M20.Name = "M20";
		var PPO25 = (EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100;
		PPO25.Name = "PPO25";
		var M25 = EMA(PPO25, 40);
		M25.Name = "M25";
		var PPO30 = (EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100;
		PPO30.Name = "PPO30";
		var M30 = EMA(PPO30, 48);
		M30.Name = "M30";
		var PPO35 = (EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100;
		PPO35.Name = "PPO35";
		var M35 = EMA(PPO35, 56);
		M35.Name = "M35";
		var PPO40 = (EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64) * 100;
		PPO40.Name = "PPO40";
		var M40 = EMA(PPO40, 64);
		M40.Name = "M40";
		var PPO45 = (EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72) * 100;
		PPO45.Name = "PPO45";
		var M45 = EMA(PPO45, 72);
		M45.Name = "M45";
		var PPO50 = (EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80) * 100;
		PPO50.Name = "PPO50";
		var M50 = EMA(PPO50, 80);
		M50.Name = "M50";
		// Splitting the fixed 0 to 110 range into 11 steps gives BandWidth = 110 / 11 = 10, so the
		// levels below are fixed and don't depend on price.
		var width = (FormulaData)11d;
		width.Name = "width";
		var lowest = (FormulaData)0d;
		lowest.Name = "lowest";
		var highest = (FormulaData)110d;
		highest.Name = "highest";
		var BandWidth = (highest - lowest) / width;
		BandWidth.Name = "BandWidth";
		// Band k sits at 110 - 10k, so band1 is 100, band2 is 90 and band11 is 0; these eleven
		// levels bound ten stripes, one per oscillator pair.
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
		// A tie between oscillator and smoothed line counts as 1, so a flat pair reads as up.
		var A5 = IF(PPO5 >= M5, 1, 0);
		A5.Name = "A5";
		var A10 = IF(PPO10 >= M10, 1, 0);
		A10.Name = "A10";
		var A15 = IF(PPO15 >= M15, 1, 0);
		A15.Name = "A15";
		var A20 = IF(PPO20 >= M20, 1, 0);
		A20.Name = "A20";
		var A25 = IF(PPO25 >= M25, 1, 0);
		A25.Name = "A25";
		var A30 = IF(PPO30 >= M30, 1, 0);
		A30.Name = "A30";
		var A35 = IF(PPO35 >= M35, 1, 0);
		A35.Name = "A35";
		var A40 = IF(PPO40 >= M40, 1, 0);
		A40.Name = "A40";
		var A45 = IF(PPO45 >= M45, 1, 0);
		A45.Name = "A45";
		var A50 = IF(PPO50 >= M50, 1, 0);
		A50.Name = "A50";
		// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10, for example seven
		// pairs up gives 70.
		var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		// Three-bar average of the score, for example scores of 70, 80 and 90 give 80, so it moves
		// in steps finer than 10.
		var TotalA = MA(Total, 3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		// The slowest pair (72/80) gets the top stripe, 100 down to 90. The two tracks always span
		// the same two levels and only trade places with the flag: track1 is the upper level when
		// the flag is 1 and the lower one when it is 0.
		var track1_AR50 = IF(A50 == 1, band1, band2);
		track1_AR50.Name = "track1_AR50";
		track1_AR50.SetAttrs("width2,ColorBlack");
		var track2_AR50 = IF(A50 == 1, band2, band1);
		track2_AR50.Name = "track2_AR50";
		track2_AR50.SetAttrs("width2,ColorBlack");
		// The two fills share the same tracks but take opposite conditions, so on each bar exactly
		// one brush covers this stripe.
		var UP50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
		UP50.SetAttrs("Brush#70008000");
		var DN50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
		DN50.SetAttrs("Brush#70800000");
		// Each faster pair moves one stripe down, ending with the 3/8 pair between band10 and
		// band11, that is 10 down to 0.
		var track1_AR45 = IF(A45 == 1, band2, band3);
		track1_AR45.Name = "track1_AR45";
		track1_AR45.SetAttrs("width2,ColorBlack");
		var track2_AR45 = IF(A45 == 1, band3, band2);
		track2_AR45.Name = "track2_AR45";
		track2_AR45.SetAttrs("width2,ColorBlack");
		var UP45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
		UP45.SetAttrs("Brush#70008000");
		var DN45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
		DN45.SetAttrs("Brush#70800000");
		var track1_AR40 = IF(A40 == 1, band3, band4);
		track1_AR40.Name = "track1_AR40";
		track1_AR40.SetAttrs("width2,ColorBlack");
		var track2_AR40 = IF(A40 == 1, band4, band3);
		track2_AR40.Name = "track2_AR40";
		track2_AR40.SetAttrs("width2,ColorBlack");
		var UP40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
		UP40.SetAttrs("Brush#70008000");
		var DN40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
		DN40.SetAttrs("Brush#70800000");
		var track1_AR35 = IF(A35 == 1, band4, band5);
		track1_AR35.Name = "track1_AR35";
		track1_AR35.SetAttrs("width2,ColorBlack");
		var track2_AR35 = IF(A35 == 1, band5, band4);
		track2_AR35.Name = "track2_AR35";
		track2_AR35.SetAttrs("width2,ColorBlack");
		var UP35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
		UP35.SetAttrs("Brush#70008000");
		var DN35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
		DN35.SetAttrs("Brush#70800000");
		var track1_AR30 = IF(A30 == 1, band5, band6);
		track1_AR30.Name = "track1_AR30";
		track1_AR30.SetAttrs("width2,ColorBlack");
		var track2_AR30 = IF(A30 == 1, band6, band5);
		track2_AR30.Name = "track2_AR30";
		track2_AR30.SetAttrs("width2,ColorBlack");
		var UP30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
		UP30.SetAttrs("Brush#70008000");
		var DN30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
		DN30.SetAttrs("Brush#70800000");
		var track1_AR25 = IF(A25 == 1, band6, band7);
		track1_AR25.Name = "track1_AR25";
		track1_AR25.SetAttrs("width2,ColorBlack");
		var track2_AR25 = IF(A25 == 1, band7, band6);
		track2_AR25.Name = "track2_AR25";
		track2_AR25.SetAttrs("width2,ColorBlack");
		var UP25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
		UP25.SetAttrs("Brush#70008000");
		var DN25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
		DN25.SetAttrs("Brush#70800000");
		var track1_AR20 = IF(A20 == 1, band7, band8);
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		var track2_AR20 = IF(A20 == 1, band8, band7);
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		var UP20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
		UP20.SetAttrs("Brush#70008000");
		var DN20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
		DN20.SetAttrs("Brush#70800000");
		var track1_AR15 = IF(A15 == 1, band8, band9);
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		var track2_AR15 = IF(A15 == 1, band9, band8);
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		var UP15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
		UP15.SetAttrs("Brush#70008000");
		var DN15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
		DN15.SetAttrs("Brush#70800000");
		var track1_AR10 = IF(A10 == 1, band9, band10);
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		var track2_AR10 = IF(A10 == 1, band10, band9);
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		var UP10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
		UP10.SetAttrs("Brush#70008000");
		var DN10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
		DN10.SetAttrs("Brush#70800000");
		var track1_AR5 = IF(A5 == 1, band10, band11);
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		var track2_AR5 = IF(A5 == 1, band11, band10);
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		var UP5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
		UP5.SetAttrs("Brush#70008000");
		var DN5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
		DN5.SetAttrs("Brush#70800000");
		// The track series only carry fixed band levels, so their values are kept out of the text
		// display while their lines and fills still draw.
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

		// Output order is the score, its average, then for each pair from the 72/80 pair down to
		// the 3/8 pair its two tracks and its up and down fills; that order puts the slowest
		// pair's stripe at the top of the list.
		return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, UP50, DN50, track1_AR45, track2_AR45, UP45, DN45, track1_AR40, track2_AR40, UP40, DN40, track1_AR35, track2_AR35, UP35, DN35, track1_AR30, track2_AR30, UP30, DN30, track1_AR25, track2_AR25, UP25, DN25, track1_AR20, track2_AR20, UP20, DN20, track1_AR15, track2_AR15, UP15, DN15, track1_AR10, track2_AR10, UP10, DN10, track1_AR5, track2_AR5, UP5, DN5}, "");
	}

	public override string LongName
	{
		get {
			// Short name shown for the indicator; the class name and category attribute above are
			// separate from it.
			return "Bands";
		}
	}

	public override string Description
	{
		get {
			// Description is left as an empty verbatim string.
			return @"";
		}
	}
}
}
