/*
 * Builds a chart indicator from ten directional-movement oscillators, each the PDI minus MDI of
 * the high, low and close series at periods 11, 22 and so on up to 110. Each oscillator becomes a
 * 0/1 flag. The flags are summed into a 0–100 score with a three-bar average, and each flag also
 * colours its own horizontal strip on a fixed ladder of levels. Run is the only entry point: it
 * sets the data provider, derives every series in one pass, and returns the score lines followed
 * by the strip tracks and fills, top strip first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_DI_Osc_11_Thru_110 : FormulaBase { 

		/// <summary>
		/// Holds no state; all the work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_DI_Osc_11_Thru_110(){}

		/// <summary>
		/// Later series are built from earlier ones, so a statement can only be moved below the
		/// series it uses. The returned package holds 42 series: the two score lines plus four
		/// series for each of the ten strips.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any use of HIGH, LOW and CLOSE below.
			base.DataProvider = DP;
						// The suffixes do not match the periods: DIOsc5 uses period 11, DIOsc10
						// uses period 22, and each next one adds 11, ending with DIOsc50 at 110. A
						// positive value means PDI is above MDI for that period.
						FormulaData DIOsc5 = PDI(HIGH,LOW,CLOSE,11)-MDI(HIGH,LOW,CLOSE,11);
			DIOsc5.Name = "DIOsc5";
						FormulaData DIOsc10 = PDI(HIGH,LOW,CLOSE,22)-MDI(HIGH,LOW,CLOSE,22);
			DIOsc10.Name = "DIOsc10";
						FormulaData DIOsc15 = PDI(HIGH,LOW,CLOSE,33)-MDI(HIGH,LOW,CLOSE,33);
			DIOsc15.Name = "DIOsc15";
						FormulaData DIOsc20 = PDI(HIGH,LOW,CLOSE,44)-MDI(HIGH,LOW,CLOSE,44);
			DIOsc20.Name = "DIOsc20";
						FormulaData DIOsc25 = PDI(HIGH,LOW,CLOSE,55)-MDI(HIGH,LOW,CLOSE,55);
			DIOsc25.Name = "DIOsc25";
						FormulaData DIOsc30 = PDI(HIGH,LOW,CLOSE,66)-MDI(HIGH,LOW,CLOSE,66);
			DIOsc30.Name = "DIOsc30";
						FormulaData DIOsc35 = PDI(HIGH,LOW,CLOSE,77)-MDI(HIGH,LOW,CLOSE,77);
			DIOsc35.Name = "DIOsc35";
						FormulaData DIOsc40 = PDI(HIGH,LOW,CLOSE,88)-MDI(HIGH,LOW,CLOSE,88);
			DIOsc40.Name = "DIOsc40";
						FormulaData DIOsc45 = PDI(HIGH,LOW,CLOSE,99)-MDI(HIGH,LOW,CLOSE,99);
			DIOsc45.Name = "DIOsc45";
						FormulaData DIOsc50 = PDI(HIGH,LOW,CLOSE,110)-MDI(HIGH,LOW,CLOSE,110);
			DIOsc50.Name = "DIOsc50";
						// Each flag is 1 when its oscillator is zero or above and 0 when it is
						// below, so a bar where PDI equals MDI counts as 1.
						FormulaData A5 = IF(DIOsc5>=0,1,0);
			A5.Name = "A5";
						FormulaData A10 = IF(DIOsc10>=0,1,0);
			A10.Name = "A10";
						FormulaData A15 = IF(DIOsc15>=0,1,0);
			A15.Name = "A15";
						FormulaData A20 = IF(DIOsc20>=0,1,0);
			A20.Name = "A20";
						FormulaData A25 = IF(DIOsc25>=0,1,0);
			A25.Name = "A25";
						FormulaData A30 = IF(DIOsc30>=0,1,0);
			A30.Name = "A30";
						FormulaData A35 = IF(DIOsc35>=0,1,0);
			A35.Name = "A35";
						FormulaData A40 = IF(DIOsc40>=0,1,0);
			A40.Name = "A40";
						FormulaData A45 = IF(DIOsc45>=0,1,0);
			A45.Name = "A45";
						FormulaData A50 = IF(DIOsc50>=0,1,0);
			A50.Name = "A50";
						// Each flag adds 10 points, so Total runs from 0 to 100 in steps of 10.
						// For example, with seven of the ten oscillators at or above zero, Total
						// is 70.
						FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs(@"Width2,ColorBlack");
						// Averages the last three Total values, so it can fall between the steps
						// of 10. For Totals of 70, 80 and 90 it gives 80.
						FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs(@"Width2,ColorRed");
						// These three constants fix the ladder: (110 − 0) / 11 gives a BandWidth
						// of 10.
						FormulaData width = 11;
			width.Name = "width";
						FormulaData lowest = 0;
			lowest.Name = "lowest";
						FormulaData highest = 110;
			highest.Name = "highest";
						FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
						// Each band steps down 10 from the one above, so band1 to band11 are 100,
						// 90, … 10, 0. Changing highest, lowest or width moves every level at
						// once. The bands only feed the tracks and are not returned themselves.
						FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs(@"Width2,ColorBlack");
						FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs(@"Width2,ColorBlack");
						FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs(@"Width2,ColorBlack");
						FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs(@"Width2,ColorBlack");
						FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs(@"Width2,ColorBlack");
						FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs(@"Width2,ColorBlack");
						FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs(@"Width2,ColorBlack");
						FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs(@"Width2,ColorBlack");
						FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs(@"Width2,ColorBlack");
						FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs(@"Width2,ColorBlack");
						FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs(@"Width2,ColorBlack");
						// This is the top strip, between band1 (100) and band2 (90), driven by the
						// period-110 flag A50. Both tracks always cover the same two levels; the
						// flag only flips which level each one takes. When A50 is 1, track1 is 100
						// and track2 is 90; when it is 0, they swap.
						FormulaData track1_AR50 = IF(A50==1,band1,band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR50 = IF(A50==1,band2,band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs(@"width2,ColorBlack");
						// FILL1 uses the first brush on bars where the flag is 1, and FILL2 uses
						// the second brush where it is 0. A flag is only ever 0 or 1, so the two
						// conditions never hold together.
						FormulaData FILL1_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);
			FILL1_AR50.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);
			FILL2_AR50.SetAttrs(@"Brush#70800000");
						// Same pattern one strip lower, between band2 and band3 (90 to 80), driven
						// by the period-99 flag A45. Each following block moves down one band and
						// one period step.
						FormulaData track1_AR45 = IF(A45==1,band2,band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR45 = IF(A45==1,band3,band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);
			FILL1_AR45.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);
			FILL2_AR45.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR40 = IF(A40==1,band3,band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR40 = IF(A40==1,band4,band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);
			FILL1_AR40.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);
			FILL2_AR40.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR35 = IF(A35==1,band4,band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR35 = IF(A35==1,band5,band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);
			FILL1_AR35.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);
			FILL2_AR35.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR30 = IF(A30==1,band5,band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR30 = IF(A30==1,band6,band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);
			FILL1_AR30.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);
			FILL2_AR30.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR25 = IF(A25==1,band6,band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR25 = IF(A25==1,band7,band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);
			FILL1_AR25.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);
			FILL2_AR25.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR20 = IF(A20==1,band7,band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR20 = IF(A20==1,band8,band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
			FILL1_AR20.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
			FILL2_AR20.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR15 = IF(A15==1,band8,band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR15 = IF(A15==1,band9,band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
			FILL1_AR15.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
			FILL2_AR15.SetAttrs(@"Brush#70800000");
						FormulaData track1_AR10 = IF(A10==1,band9,band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR10 = IF(A10==1,band10,band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
			FILL1_AR10.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
			FILL2_AR10.SetAttrs(@"Brush#70800000");
						// Bottom strip, between band10 and band11 (10 to 0), driven by the
						// period-11 flag A5.
						FormulaData track1_AR5 = IF(A5==1,band10,band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs(@"width2,ColorBlack");
						FormulaData track2_AR5 = IF(A5==1,band11,band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs(@"width2,ColorBlack");
						FormulaData FILL1_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
			FILL1_AR5.SetAttrs(@"Brush#70008000");
						FormulaData FILL2_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
			FILL2_AR5.SetAttrs(@"Brush#70800000");
			// Applied to all twenty track series, and to none of the fills or score lines.
			SETTEXTVISIBLE(track1_AR5,false); SETTEXTVISIBLE(track2_AR5,false); SETTEXTVISIBLE(track1_AR10,false); SETTEXTVISIBLE(track2_AR10,false); SETTEXTVISIBLE(track1_AR15,false); SETTEXTVISIBLE(track2_AR15,false); SETTEXTVISIBLE(track1_AR20,false); SETTEXTVISIBLE(track2_AR20,false); SETTEXTVISIBLE(track1_AR25,false); SETTEXTVISIBLE(track2_AR25,false); SETTEXTVISIBLE(track1_AR30,false); SETTEXTVISIBLE(track2_AR30,false); SETTEXTVISIBLE(track1_AR35,false); SETTEXTVISIBLE(track2_AR35,false); SETTEXTVISIBLE(track1_AR40,false); SETTEXTVISIBLE(track2_AR40,false); SETTEXTVISIBLE(track1_AR45,false); SETTEXTVISIBLE(track2_AR45,false); SETTEXTVISIBLE(track1_AR50,false); SETTEXTVISIBLE(track2_AR50,false);
			// The order here sets the output: Total and TotalA first, then for each strip from A50
			// down to A5 its two tracks and two fills. The oscillators, flags and band levels are
			// left out, so they have no output series of their own.
			return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,FILL1_AR50,FILL2_AR50,track1_AR45,track2_AR45,FILL1_AR45,FILL2_AR45,track1_AR40,track2_AR40,FILL1_AR40,FILL2_AR40,track1_AR35,track2_AR35,FILL1_AR35,FILL2_AR35,track1_AR30,track2_AR30,FILL1_AR30,FILL2_AR30,track1_AR25,track2_AR25,FILL1_AR25,FILL2_AR25,track1_AR20,track2_AR20,FILL1_AR20,FILL2_AR20,track1_AR15,track2_AR15,FILL1_AR15,FILL2_AR15,track1_AR10,track2_AR10,FILL1_AR10,FILL2_AR10,track1_AR5,track2_AR5,FILL1_AR5,FILL2_AR5 }, "");
		}
			/// <summary>
			/// Display name returned for the formula; the description below is left empty.
			/// </summary>
			public override string LongName{ get{ return "Bands";}}
	    	public override string Description { get { return "";}}
	} 
}
