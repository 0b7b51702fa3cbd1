/*
 * Computes, on every bar, whether a Chaikin-style money flow is non-negative over ten lookback
 * periods from 8 to 80 bars, and draws each result as a coloured strip on a fixed 0 to 110 scale.
 * Run first derives a per-bar accumulation value AD, then divides its moving average by the volume
 * average of the same length and reduces that ratio to a 1 or 0 flag. The flags feed two outputs:
 * Total, their scaled count, and ten pairs of track lines whose fills show each flag. The strip
 * levels are constants, so only the flags change what is drawn.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK

{
	/// <summary>
	/// The class keeps no fields; every series is rebuilt inside Run from the provider it receives.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80()
		{
		}

		/// <summary>
		/// Series are built in dependency order: AD, volume averages, flags, constant levels,
		/// tracks and fills. Only Total, TotalA and the track and fill series are returned; AD, the
		/// averages, the flags and the levels are intermediate.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any price or volume series is read below.
			DataProvider = DP;
//Indicator ORACLE BANDS - Chaikin Money Flow 8 thru 80

/**
	Chaikin Money Flow 8 thru 80, 10 tracks.  When bands are green, conditions are in favor to buy the lowest green bands.  Conversely, if bands are red, conditions are in favor to sell the highest red bands.  Empty space above and between indicates little conviction.  Bands will change direction quickly when money flow shifts, so move on them fast, or not at all.  MAs are 8, 16, 24, 32, 40, 48, 56, 64, 72, and 80 respectively.
*/
	FormulaData D = HIGH-LOW
	;D.Name = "D"
	;
	// Equals (2*CLOSE-HIGH-LOW)/(HIGH-LOW)*VOL, so it ranges from -VOL to +VOL. For example, HIGH
	// 10, LOW 8, CLOSE 9.5 and VOL 1000 give (1.5-0.5)/2*1000 = 500. A bar with no range yields 0
	// instead of dividing by zero.
	FormulaData AD = IF(D==0,0,(CLOSE-LOW-(HIGH-CLOSE))/D*VOL)
	;AD.Name = "AD"
	;
	// The number in each MV name is not its period: MV5 averages 8 bars, and each following one
	// adds 8, up to MV50 over 80.
	FormulaData MV5 = MA(VOL,8)
	;MV5.Name = "MV5"
	;
	FormulaData MV10 = MA(VOL,16)
	;MV10.Name = "MV10"
	;
	FormulaData MV15 = MA(VOL,24)
	;MV15.Name = "MV15"
	;
	FormulaData MV20 = MA(VOL,32)
	;MV20.Name = "MV20"
	;
	FormulaData MV25 = MA(VOL,40)
	;MV25.Name = "MV25"
	;
	FormulaData MV30 = MA(VOL,48)
	;MV30.Name = "MV30"
	;
	FormulaData MV35 = MA(VOL,56)
	;MV35.Name = "MV35"
	;
	FormulaData MV40 = MA(VOL,64)
	;MV40.Name = "MV40"
	;
	FormulaData MV45 = MA(VOL,72)
	;MV45.Name = "MV45"
	;
	FormulaData MV50 = MA(VOL,80)
	;MV50.Name = "MV50"
	;
	// The AD average must use the same period as the volume average beneath it. A zero volume
	// average gives a ratio of 0, which still passes >=0 and sets the flag to 1. For example,
	// MA(AD,8) = -200 over MV5 = 1000 gives -0.2 and a flag of 0.
	FormulaData A5 = IF(IF(MV5==0,0,MA(AD,8)/MV5)>=0,1,0)
	;A5.Name = "A5"
	;
	FormulaData A10 = IF(IF(MV10==0,0,MA(AD,16)/MV10)>=0,1,0)
	;A10.Name = "A10"
	;
	FormulaData A15 = IF(IF(MV15==0,0,MA(AD,24)/MV15)>=0,1,0)
	;A15.Name = "A15"
	;
	FormulaData A20 = IF(IF(MV20==0,0,MA(AD,32)/MV20)>=0,1,0)
	;A20.Name = "A20"
	;
	FormulaData A25 = IF(IF(MV25==0,0,MA(AD,40)/MV25)>=0,1,0)
	;A25.Name = "A25"
	;
	FormulaData A30 = IF(IF(MV30==0,0,MA(AD,48)/MV30)>=0,1,0)
	;A30.Name = "A30"
	;
	FormulaData A35 = IF(IF(MV35==0,0,MA(AD,56)/MV35)>=0,1,0)
	;A35.Name = "A35"
	;
	FormulaData A40 = IF(IF(MV40==0,0,MA(AD,64)/MV40)>=0,1,0)
	;A40.Name = "A40"
	;
	FormulaData A45 = IF(IF(MV45==0,0,MA(AD,72)/MV45)>=0,1,0)
	;A45.Name = "A45"
	;
	FormulaData A50 = IF(IF(MV50==0,0,MA(AD,80)/MV50)>=0,1,0)
	;A50.Name = "A50"
	;
	// With lowest 0 and highest 110, eleven slices divide the scale evenly.
	FormulaData width = 11
	;width.Name = "width"
	;
	FormulaData lowest = 0
	;lowest.Name = "lowest"
	;
	FormulaData highest = 110
	;highest.Name = "highest"
	;
	// 110/11 = 10 units per slice.
	FormulaData BandWidth = (highest-lowest)/width
	;BandWidth.Name = "BandWidth"
	;
	// Each level steps down by 10 from here: band1 is 100, band2 is 90, and so on to band11 at 0.
	// Eleven levels bound the ten strips.
	FormulaData band1 = highest-BandWidth
	;band1.Name = "band1"
	;band1.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band2 = band1-BandWidth
	;band2.Name = "band2"
	;band2.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band3 = band2-BandWidth
	;band3.Name = "band3"
	;band3.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band4 = band3-BandWidth
	;band4.Name = "band4"
	;band4.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band5 = band4-BandWidth
	;band5.Name = "band5"
	;band5.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band6 = band5-BandWidth
	;band6.Name = "band6"
	;band6.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band7 = band6-BandWidth
	;band7.Name = "band7"
	;band7.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band8 = band7-BandWidth
	;band8.Name = "band8"
	;band8.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band9 = band8-BandWidth
	;band9.Name = "band9"
	;band9.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band10 = band9-BandWidth
	;band10.Name = "band10"
	;band10.SetAttrs("Width2,ColorBlack")
	;
	FormulaData band11 = band10-BandWidth
	;band11.Name = "band11"
	;band11.SetAttrs("Width2,ColorBlack")
	;
	// Each flag adds 10, so Total runs from 0 to 100 on the same scale as the strips. Seven
	// non-negative periods give 70.
	FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10
	;Total.Name = "Total"
	;Total.SetAttrs("width3,ColorBlack")
	;
	// A 3-bar average of Total, which smooths single-bar flips in the count.
	FormulaData TotalA = MA(Total,3)
	;TotalA.Name = "TotalA"
	;TotalA.SetAttrs("Width3,ColorRed")
	;
	// The two tracks for a period always span the same strip, band1 to band2 (90 to 100), for the
	// 80-bar flag. Only which line sits on top changes: the pair swaps when the flag goes from 1
	// to 0.
	FormulaData track1_AR50 = IF(A50==1,band1,band2)
	;track1_AR50.Name = "track1_AR50"
	;track1_AR50.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR50 = IF(A50==1,band2,band1)
	;track2_AR50.Name = "track2_AR50"
	;track2_AR50.SetAttrs("width2,ColorBlack")
	;
	// The green and red fills use complementary conditions on the same flag, which is only ever 0
	// or 1. Exactly one of them fills the strip on each bar.
	FormulaData track1_AR_50_G = FILLRGN(A50==1,track1_AR50,track2_AR50)
	;track1_AR_50_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR_50_R = FILLRGN(A50==0,track1_AR50,track2_AR50)
	;track1_AR_50_R.SetAttrs("extendLR,Brush#70800000")
	;
	// The same pattern continues one strip lower (80 to 90) for the 72-bar flag. Each following
	// period moves down another 10 units.
	FormulaData track1_AR45 = IF(A45==1,band2,band3)
	;track1_AR45.Name = "track1_AR45"
	;track1_AR45.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR45 = IF(A45==1,band3,band2)
	;track2_AR45.Name = "track2_AR45"
	;track2_AR45.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR45_G = FILLRGN(A45==1,track1_AR45,track2_AR45)
	;track1_AR45_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR45_R = FILLRGN(A45==0,track1_AR45,track2_AR45)
	;track1_AR45_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR40 = IF(A40==1,band3,band4)
	;track1_AR40.Name = "track1_AR40"
	;track1_AR40.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR40 = IF(A40==1,band4,band3)
	;track2_AR40.Name = "track2_AR40"
	;track2_AR40.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR40_G = FILLRGN(A40==1,track1_AR40,track2_AR40)
	;track1_AR40_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR40_R = FILLRGN(A40==0,track1_AR40,track2_AR40)
	;track1_AR40_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR35 = IF(A35==1,band4,band5)
	;track1_AR35.Name = "track1_AR35"
	;track1_AR35.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR35 = IF(A35==1,band5,band4)
	;track2_AR35.Name = "track2_AR35"
	;track2_AR35.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR35_G = FILLRGN(A35==1,track1_AR35,track2_AR35)
	;track1_AR35_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR35_R = FILLRGN(A35==0,track1_AR35,track2_AR35)
	;track1_AR35_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR30 = IF(A30==1,band5,band6)
	;track1_AR30.Name = "track1_AR30"
	;track1_AR30.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR30 = IF(A30==1,band6,band5)
	;track2_AR30.Name = "track2_AR30"
	;track2_AR30.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR30_G = FILLRGN(A30==1,track1_AR30,track2_AR30)
	;track1_AR30_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR30_R = FILLRGN(A30==0,track1_AR30,track2_AR30)
	;track1_AR30_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR25 = IF(A25==1,band6,band7)
	;track1_AR25.Name = "track1_AR25"
	;track1_AR25.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR25 = IF(A25==1,band7,band6)
	;track2_AR25.Name = "track2_AR25"
	;track2_AR25.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR25_G = FILLRGN(A25==1,track1_AR25,track2_AR25)
	;track1_AR25_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR25_R = FILLRGN(A25==0,track1_AR25,track2_AR25)
	;track1_AR25_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR20 = IF(A20==1,band7,band8)
	;track1_AR20.Name = "track1_AR20"
	;track1_AR20.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR20 = IF(A20==1,band8,band7)
	;track2_AR20.Name = "track2_AR20"
	;track2_AR20.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR20_G = FILLRGN(A20==1,track1_AR20,track2_AR20)
	;track1_AR20_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR20_R = FILLRGN(A20==0,track1_AR20,track2_AR20)
	;track1_AR20_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR15 = IF(A15==1,band8,band9)
	;track1_AR15.Name = "track1_AR15"
	;track1_AR15.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR15 = IF(A15==1,band9,band8)
	;track2_AR15.Name = "track2_AR15"
	;track2_AR15.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR15_G = FILLRGN(A15==1,track1_AR15,track2_AR15)
	;track1_AR15_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR15_R = FILLRGN(A15==0,track1_AR15,track2_AR15)
	;track1_AR15_R.SetAttrs("extendLR,Brush#70800000")
	;
	FormulaData track1_AR10 = IF(A10==1,band9,band10)
	;track1_AR10.Name = "track1_AR10"
	;track1_AR10.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR10 = IF(A10==1,band10,band9)
	;track2_AR10.Name = "track2_AR10"
	;track2_AR10.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR10_G = FILLRGN(A10==1,track1_AR10,track2_AR10)
	;track1_AR10_G.SetAttrs("extendLR,Brush#70008000")
	;
	FormulaData track1_AR10_R = FILLRGN(A10==0,track1_AR10,track2_AR10)
	;track1_AR10_R.SetAttrs("extendLR,Brush#70800000")
	;
	// The shortest period, 8 bars, occupies the bottom strip from 0 to 10. Longer periods sit
	// higher, with 80 bars at the top.
	FormulaData track1_AR5 = IF(A5==1,band10,band11)
	;track1_AR5.Name = "track1_AR5"
	;track1_AR5.SetAttrs("width2,ColorBlack")
	;
	FormulaData track2_AR5 = IF(A5==1,band11,band10)
	;track2_AR5.Name = "track2_AR5"
	;track2_AR5.SetAttrs("width2,ColorBlack")
	;
	FormulaData track1_AR5_G = FILLRGN(A5==1,track1_AR5,track2_AR5)
	;track1_AR5_G.SetAttrs("extendLR,Brush#70008000")
	;
	// After the last fill, text display is switched off for all twenty track lines. Total and
	// TotalA are not included in these calls.
	FormulaData track1_AR5_R = FILLRGN(A5==0,track1_AR5,track2_AR5)
	;track1_AR5_R.SetAttrs("extendLR,Brush#70800000")
	;SETTEXTVISIBLE(track1_AR5,false)
	;SETTEXTVISIBLE(track2_AR5,false)
	;SETTEXTVISIBLE(track1_AR10,false)
	;SETTEXTVISIBLE(track2_AR10,false)
	;SETTEXTVISIBLE(track1_AR15,false)
	;SETTEXTVISIBLE(track2_AR15,false)
	;SETTEXTVISIBLE(track1_AR20,false)
	;SETTEXTVISIBLE(track2_AR20,false)
	;SETTEXTVISIBLE(track1_AR25,false)
	;SETTEXTVISIBLE(track2_AR25,false)
	;SETTEXTVISIBLE(track1_AR30,false)
	;SETTEXTVISIBLE(track2_AR30,false)
	;SETTEXTVISIBLE(track1_AR35,false)
	;SETTEXTVISIBLE(track2_AR35,false)
	;SETTEXTVISIBLE(track1_AR40,false)
	;SETTEXTVISIBLE(track2_AR40,false)
	;SETTEXTVISIBLE(track1_AR45,false)
	;SETTEXTVISIBLE(track2_AR45,false)
	;SETTEXTVISIBLE(track1_AR50,false)
	;SETTEXTVISIBLE(track2_AR50,false)
	;

	// Returns 42 series: Total and TotalA, then four per period from 80 down to 8, each pair of
	// tracks followed by its green and red fill.
	return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,track1_AR_50_G,track1_AR_50_R,track1_AR45,track2_AR45,track1_AR45_G,track1_AR45_R,track1_AR40,track2_AR40,track1_AR40_G,track1_AR40_R,track1_AR35,track2_AR35,track1_AR35_G,track1_AR35_R,track1_AR30,track2_AR30,track1_AR30_G,track1_AR30_R,track1_AR25,track2_AR25,track1_AR25_G,track1_AR25_R,track1_AR20,track2_AR20,track1_AR20_G,track1_AR20_R,track1_AR15,track2_AR15,track1_AR15_G,track1_AR15_R,track1_AR10,track2_AR10,track1_AR10_G,track1_AR10_R,track1_AR5,track2_AR5,track1_AR5_G,track1_AR5_R },"");
	}


		/// <summary>
		/// The display name does not state the periods or the indicator type.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			// No description text is supplied.
			get { return ""; }
		}
	}
}
