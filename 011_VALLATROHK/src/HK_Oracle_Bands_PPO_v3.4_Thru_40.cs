/*
 * Draws a ten-row strip with a count line. For each of ten percentage price oscillators built from
 * pairs of closing-price EMAs, a row shows whether the oscillator is at or above its own EMA
 * signal line. Run computes each oscillator and its signal and turns each comparison into a 0/1
 * flag. It sums the flags into Total and maps each flag onto a fixed row 10 units tall between 0
 * and 100. Each row is a pair of track lines that swap levels with the flag, plus two fills with
 * opposite conditions. Run stores the provider before building any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PPO_v3_4_Thru_40 : FormulaBase
{
	public HK_Oracle_Bands_PPO_v3_4_Thru_40() : base() {}

	/// <summary>
	/// Every series is rebuilt from the given provider on each call. The only thing assigned
	/// outside local variables is the DataProvider property on the next line.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		// Percentage gap between a 4-bar and an 8-bar EMA of the close, relative to the slower
		// one. For EMA4 = 101 and EMA8 = 100 it gives (101 − 100) / 100 × 100 = 1. The nine that
		// follow step both periods up by 4, so the slow period of one pair is the fast period of
		// the next.
		FormulaData PPO5 = (EMA(CLOSE,4d)-EMA(CLOSE,8d))/EMA(CLOSE,8d)*100d; PPO5.Name = "PPO5";
		// Signal line for PPO5. Signal periods run 2, 4, 8, 12 and so on up to 36, growing by 4
		// from the second on, so longer oscillators are also smoothed more.
		FormulaData M5 = EMA(PPO5,2d); M5.Name = "M5";
		FormulaData PPO10 = (EMA(CLOSE,8d)-EMA(CLOSE,12d))/EMA(CLOSE,12d)*100d; PPO10.Name = "PPO10";
		FormulaData M10 = EMA(PPO10,4d); M10.Name = "M10";
		FormulaData PPO15 = (EMA(CLOSE,12d)-EMA(CLOSE,16d))/EMA(CLOSE,16d)*100d; PPO15.Name = "PPO15";
		FormulaData M15 = EMA(PPO15,8d); M15.Name = "M15";
		FormulaData PPO20 = (EMA(CLOSE,16d)-EMA(CLOSE,20d))/EMA(CLOSE,20d)*100d; PPO20.Name = "PPO20";
		FormulaData M20 = EMA(PPO20,12d); M20.Name = "M20";
		FormulaData PPO25 = (EMA(CLOSE,20d)-EMA(CLOSE,24d))/EMA(CLOSE,24d)*100d; PPO25.Name = "PPO25";
		FormulaData M25 = EMA(PPO25,16d); M25.Name = "M25";
		FormulaData PPO30 = (EMA(CLOSE,24d)-EMA(CLOSE,28d))/EMA(CLOSE,28d)*100d; PPO30.Name = "PPO30";
		FormulaData M30 = EMA(PPO30,20d); M30.Name = "M30";
		FormulaData PPO35 = (EMA(CLOSE,28d)-EMA(CLOSE,32d))/EMA(CLOSE,32d)*100d; PPO35.Name = "PPO35";
		FormulaData M35 = EMA(PPO35,24d); M35.Name = "M35";
		FormulaData PPO40 = (EMA(CLOSE,32d)-EMA(CLOSE,36d))/EMA(CLOSE,36d)*100d; PPO40.Name = "PPO40";
		FormulaData M40 = EMA(PPO40,28d); M40.Name = "M40";
		FormulaData PPO45 = (EMA(CLOSE,36d)-EMA(CLOSE,40d))/EMA(CLOSE,40d)*100d; PPO45.Name = "PPO45";
		FormulaData M45 = EMA(PPO45,32d); M45.Name = "M45";
		FormulaData PPO50 = (EMA(CLOSE,40d)-EMA(CLOSE,44d))/EMA(CLOSE,44d)*100d; PPO50.Name = "PPO50";
		FormulaData M50 = EMA(PPO50,36d); M50.Name = "M50";
		// These three constants fix the row grid only. Changing them moves every band, track and
		// fill, while Total and TotalA keep their 0 to 100 range.
		FormulaData width = 11d; width.Name = "width";
		FormulaData lowest = 0d; lowest.Name = "lowest";
		FormulaData highest = 110d; highest.Name = "highest";
		// (110 − 0) / 11 = 10 units between neighbouring bands.
		FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
		// The eleven bands step down by BandWidth from 100 (band1) to 0 (band11), so the ten
		// adjacent pairs give the ten rows.
		FormulaData band1 = highest-BandWidth; band1.Name = "band1";
		band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2 = band1-BandWidth; band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3 = band2-BandWidth; band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4 = band3-BandWidth; band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5 = band4-BandWidth; band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6 = band5-BandWidth; band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7 = band6-BandWidth; band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8 = band7-BandWidth; band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9 = band8-BandWidth; band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10 = band9-BandWidth; band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11 = band10-BandWidth; band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");
		// A flag is 1 when the oscillator is at or above its signal, so an exact tie counts as up.
		// The later IF and FILLRGN tests compare these flags against exactly 1 and 0.
		FormulaData A5 = IF((PPO5>=M5),1d,0d); A5.Name = "A5";
		FormulaData A10 = IF((PPO10>=M10),1d,0d); A10.Name = "A10";
		FormulaData A15 = IF((PPO15>=M15),1d,0d); A15.Name = "A15";
		FormulaData A20 = IF((PPO20>=M20),1d,0d); A20.Name = "A20";
		FormulaData A25 = IF((PPO25>=M25),1d,0d); A25.Name = "A25";
		FormulaData A30 = IF((PPO30>=M30),1d,0d); A30.Name = "A30";
		FormulaData A35 = IF((PPO35>=M35),1d,0d); A35.Name = "A35";
		FormulaData A40 = IF((PPO40>=M40),1d,0d); A40.Name = "A40";
		FormulaData A45 = IF((PPO45>=M45),1d,0d); A45.Name = "A45";
		FormulaData A50 = IF((PPO50>=M50),1d,0d); A50.Name = "A50";
		// Counts the up flags and scales by 10, so Total runs from 0 (no oscillator above its
		// signal) to 100 (all ten). Seven up flags give 70.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10d; Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		// Three-bar moving average of Total, returned alongside it with a different colour
		// attribute.
		FormulaData TotalA = MA(Total,3d); TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		// Top row: A50 maps to the space between band1 (100) and band2 (90). When A50 is 1, track1
		// sits at 100 and track2 at 90; when it is 0 they swap. The pair always spans the same
		// row, and only which series holds the upper level changes.
		FormulaData track1_AR50 = IF((A50==1d),band1,band2); track1_AR50.Name = "track1_AR50";
		track1_AR50.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR50 = IF((A50==1d),band2,band1); track2_AR50.Name = "track2_AR50";
		track2_AR50.SetAttrs("width2,ColorBlack");
		// Both fills use the same two tracks but opposite conditions. On a bar where A50 is 0 or
		// 1, exactly one of them is active, and its brush marks the row as up or down.
		FormulaData rgnup_AR50 = FILLRGN((A50==1d),track1_AR50,track2_AR50); rgnup_AR50.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR50 = FILLRGN((A50==0d),track1_AR50,track2_AR50); rgndn_AR50.SetAttrs("Brush#70800000");
		// Each following block repeats the same pattern one row lower. The last block puts A5 in
		// the bottom row between band10 (10) and band11 (0), so shorter oscillators sit lower in
		// the strip.
		FormulaData track1_AR45 = IF((A45==1d),band2,band3); track1_AR45.Name = "track1_AR45";
		track1_AR45.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR45 = IF((A45==1d),band3,band2); track2_AR45.Name = "track2_AR45";
		track2_AR45.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR45 = FILLRGN((A45==1d),track1_AR45,track2_AR45); rgnup_AR45.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR45 = FILLRGN((A45==0d),track1_AR45,track2_AR45); rgndn_AR45.SetAttrs("Brush#70800000");
		FormulaData track1_AR40 = IF((A40==1d),band3,band4); track1_AR40.Name = "track1_AR40";
		track1_AR40.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR40 = IF((A40==1d),band4,band3); track2_AR40.Name = "track2_AR40";
		track2_AR40.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR40 = FILLRGN((A40==1d),track1_AR40,track2_AR40); rgnup_AR40.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR40 = FILLRGN((A40==0d),track1_AR40,track2_AR40); rgndn_AR40.SetAttrs("Brush#70800000");
		FormulaData track1_AR35 = IF((A35==1d),band4,band5); track1_AR35.Name = "track1_AR35";
		track1_AR35.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR35 = IF((A35==1d),band5,band4); track2_AR35.Name = "track2_AR35";
		track2_AR35.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR35 = FILLRGN((A35==1d),track1_AR35,track2_AR35); rgnup_AR35.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR35 = FILLRGN((A35==0d),track1_AR35,track2_AR35); rgndn_AR35.SetAttrs("Brush#70800000");
		FormulaData track1_AR30 = IF((A30==1d),band5,band6); track1_AR30.Name = "track1_AR30";
		track1_AR30.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR30 = IF((A30==1d),band6,band5); track2_AR30.Name = "track2_AR30";
		track2_AR30.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR30 = FILLRGN((A30==1d),track1_AR30,track2_AR30); rgnup_AR30.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR30 = FILLRGN((A30==0d),track1_AR30,track2_AR30); rgndn_AR30.SetAttrs("Brush#70800000");
		FormulaData track1_AR25 = IF((A25==1d),band6,band7); track1_AR25.Name = "track1_AR25";
		track1_AR25.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR25 = IF((A25==1d),band7,band6); track2_AR25.Name = "track2_AR25";
		track2_AR25.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR25 = FILLRGN((A25==1d),track1_AR25,track2_AR25); rgnup_AR25.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR25 = FILLRGN((A25==0d),track1_AR25,track2_AR25); rgndn_AR25.SetAttrs("Brush#70800000");
		FormulaData track1_AR20 = IF((A20==1d),band7,band8); track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF((A20==1d),band8,band7); track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR20 = FILLRGN((A20==1d),track1_AR20,track2_AR20); rgnup_AR20.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR20 = FILLRGN((A20==0d),track1_AR20,track2_AR20); rgndn_AR20.SetAttrs("Brush#70800000");
		FormulaData track1_AR15 = IF((A15==1d),band8,band9); track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF((A15==1d),band9,band8); track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR15 = FILLRGN((A15==1d),track1_AR15,track2_AR15); rgnup_AR15.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR15 = FILLRGN((A15==0d),track1_AR15,track2_AR15); rgndn_AR15.SetAttrs("Brush#70800000");
		FormulaData track1_AR10 = IF((A10==1d),band9,band10); track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF((A10==1d),band10,band9); track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR10 = FILLRGN((A10==1d),track1_AR10,track2_AR10); rgnup_AR10.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR10 = FILLRGN((A10==0d),track1_AR10,track2_AR10); rgndn_AR10.SetAttrs("Brush#70800000");
		// Bottom row: band10 is 10 and band11 is 0, so A5 fills the strip's lowest 10 units.
		FormulaData track1_AR5 = IF((A5==1d),band10,band11); track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF((A5==1d),band11,band10); track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData rgnup_AR5 = FILLRGN((A5==1d),track1_AR5,track2_AR5); rgnup_AR5.SetAttrs("Brush#70008000");
		FormulaData rgndn_AR5 = FILLRGN((A5==0d),track1_AR5,track2_AR5); rgndn_AR5.SetAttrs("Brush#70800000");
		// Text display is turned off for all twenty track series. Total and TotalA are not passed
		// here.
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
		
		// The returned order is Total and TotalA, then track1, track2, up fill and down fill for
		// each row from A50 down to A5. The PPO, signal, flag and band series are only inputs and
		// are not in the package.
		return new FormulaPackage(
			new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,rgnup_AR50,rgndn_AR50,track1_AR45,track2_AR45,rgnup_AR45,rgndn_AR45,track1_AR40,track2_AR40,rgnup_AR40,rgndn_AR40,track1_AR35,track2_AR35,rgnup_AR35,rgndn_AR35,track1_AR30,track2_AR30,rgnup_AR30,rgndn_AR30,track1_AR25,track2_AR25,rgnup_AR25,rgndn_AR25,track1_AR20,track2_AR20,rgnup_AR20,rgndn_AR20,track1_AR15,track2_AR15,rgnup_AR15,rgndn_AR15,track1_AR10,track2_AR10,rgnup_AR10,rgndn_AR10,track1_AR5,track2_AR5,rgnup_AR5,rgndn_AR5 },
			"");
	}

	/// <summary>
	/// Name reported for the formula, distinct from the class name.
	/// </summary>
	public override string LongName
	{
		get { return "Bands"; }
	}

	/// <summary>
	/// The description is an empty string.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}
}
}
