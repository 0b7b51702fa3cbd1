/*
 * Builds a chart indicator from price and volume bars. Each bar gets a money-flow value from where
 * its close sits in its high–low range, times its volume. For ten look-back lengths from 5 to 50
 * in steps of 5, the sign of the averaged flow over the averaged volume becomes a 0/1 flag. The
 * flags are summed and scaled into a 0–100 score with a 3-bar average, and each flag also colours
 * one horizontal strip of a fixed ten-strip grid. All work happens in Run, which must set the data
 * provider before any series is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the indicator under the "HK" category; the class declares no fields, so everything it
	/// outputs comes from a single Run call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50()
		{

		}

		/// <summary>
		/// Run builds every series from the provider passed in and returns them in one package; no
		/// result is stored on the instance between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider has to be assigned first because HIGH, LOW, CLOSE and VOL in the
			// following lines are read through it.
			DataProvider = DP;
			FormulaData m_D = HIGH-LOW;
			m_D.Name = "D";
			// (CLOSE-LOW)-(HIGH-CLOSE) runs from -D to +D, so the ratio lies in -1..1 and scales
			// the bar's volume. Example: high 12, low 10, close 11.5 gives (1.5-0.5)/2 = 0.5, so
			// half the volume counts as positive flow. A bar whose high equals its low would
			// divide by zero, so it contributes 0 instead.
			FormulaData m_AD = IF(m_D==0,0,(CLOSE-LOW-(HIGH-CLOSE))/m_D*VOL);
			m_AD.Name = "AD";
			
			// Volume averages for each look-back length; each serves as the denominator of the
			// matching flag below.
			FormulaData m_MV5 = MA(VOL,5);
			m_MV5.Name = "MV5";
			FormulaData m_MV10 = MA(VOL,10);
			m_MV10.Name = "MV10";
			FormulaData m_MV15 = MA(VOL,15);
			m_MV15.Name = "MV15";
			FormulaData m_MV20 = MA(VOL,20);
			m_MV20.Name = "MV20";
			FormulaData m_MV25 = MA(VOL,25);
			m_MV25.Name = "MV25";
			FormulaData m_MV30 = MA(VOL,30);
			m_MV30.Name = "MV30";
			FormulaData m_MV35 = MA(VOL,35);
			m_MV35.Name = "MV35";
			FormulaData m_MV40 = MA(VOL,40);
			m_MV40.Name = "MV40";
			FormulaData m_MV45 = MA(VOL,45);
			m_MV45.Name = "MV45";
			FormulaData m_MV50 = MA(VOL,50);
			m_MV50.Name = "MV50";
			
			// MA(AD,n) and MA(VOL,n) average over the same n bars, so their ratio equals the
			// window's summed flow over its summed volume. Only the sign is kept: a ratio of 0 or
			// more gives 1 and a negative one gives 0. Zero average volume yields a ratio of 0 and
			// therefore a flag of 1, not 0.
			FormulaData m_A5 = IF(IF(m_MV5==0,0,MA(m_AD,5) / m_MV5) >=0,1,0);
			m_A5.Name = "A5";
			FormulaData m_A10 = IF(IF(m_MV10==0,0,MA(m_AD,10) / m_MV10) >=0,1,0);
			m_A10.Name = "A10";
			FormulaData m_A15 = IF(IF(m_MV15==0,0,MA(m_AD,15) / m_MV15) >=0,1,0);
			m_A15.Name = "A15";
			FormulaData m_A20 = IF(IF(m_MV20==0,0,MA(m_AD,20) / m_MV20) >=0,1,0);
			m_A20.Name = "A20";
			FormulaData m_A25 = IF(IF(m_MV25==0,0,MA(m_AD,25) / m_MV25) >=0,1,0);
			m_A25.Name = "A25";
			FormulaData m_A30 = IF(IF(m_MV30==0,0,MA(m_AD,30) / m_MV30) >=0,1,0);
			m_A30.Name = "A30";
			FormulaData m_A35 = IF(IF(m_MV35==0,0,MA(m_AD,35) / m_MV35) >=0,1,0);
			m_A35.Name = "A35";
			FormulaData m_A40 = IF(IF(m_MV40==0,0,MA(m_AD,40) / m_MV40) >=0,1,0);
			m_A40.Name = "A40";
			FormulaData m_A45 = IF(IF(m_MV45==0,0,MA(m_AD,45) / m_MV45) >=0,1,0);
			m_A45.Name = "A45";
			FormulaData m_A50 = IF(IF(m_MV50==0,0,MA(m_AD,50) / m_MV50) >=0,1,0);
			m_A50.Name = "A50";
			
			
			// Grid constants: the range 0 to 110 divided into 11 gives a step of 10, so band1
			// through band11 come out as 100, 90 and so on down to 0.
			FormulaData m_width = 11;
			m_width.Name = "width";
			FormulaData m_lowest = 0;
			m_lowest.Name = "lowest";
			FormulaData m_highest = 110;
			m_highest.Name = "highest";
			FormulaData m_BandWidth = (m_highest - m_lowest) / m_width;
			m_BandWidth.Name = "BandWidth";
			
			// Each band sits one step below the previous one. The ten strips between neighbouring
			// bands each hold one flag: band1–band2 for length 50 at the top, down to
			// band10–band11 for length 5.
			FormulaData m_band1 = m_highest - m_BandWidth;
			m_band1.Name = "band1";
			m_band1.SetAttrs("Width2,ColorBlack");
			FormulaData m_band2 = m_band1 - m_BandWidth;
			m_band2.Name = "band2";
			m_band2.SetAttrs("Width2,ColorBlack");
			FormulaData m_band3 = m_band2 - m_BandWidth;
			m_band3.Name = "band3";
			m_band3.SetAttrs("Width2,ColorBlack");
			FormulaData m_band4 = m_band3 - m_BandWidth;
			m_band4.Name = "band4";
			m_band4.SetAttrs("Width2,ColorBlack");
			FormulaData m_band5 = m_band4 - m_BandWidth;
			m_band5.Name = "band5";
			m_band5.SetAttrs("Width2,ColorBlack");
			FormulaData m_band6 = m_band5 - m_BandWidth;
			m_band6.Name = "band6";
			m_band6.SetAttrs("Width2,ColorBlack");
			FormulaData m_band7 = m_band6 - m_BandWidth;
			m_band7.Name = "band7";
			m_band7.SetAttrs("Width2,ColorBlack");
			FormulaData m_band8 = m_band7 - m_BandWidth;
			m_band8.Name = "band8";
			m_band8.SetAttrs("Width2,ColorBlack");
			FormulaData m_band9 = m_band8 - m_BandWidth;
			m_band9.Name = "band9";
			m_band9.SetAttrs("Width2,ColorBlack");
			FormulaData m_band10 = m_band9 - m_BandWidth;
			m_band10.Name = "band10";
			m_band10.SetAttrs("Width2,ColorBlack");
			FormulaData m_band11 = m_band10 - m_BandWidth;
			m_band11.Name = "band11";
			m_band11.SetAttrs("Width2,ColorBlack");
			
			
			// Ten flags of 0 or 1 times 10 give a score from 0 to 100 in steps of 10, matching the
			// band levels. For example, seven positive lengths give 70.
			FormulaData m_Total = (m_A5+m_A10+m_A15+m_A20+m_A25+m_A30+m_A35+m_A40+m_A45+m_A50) * 10;
			m_Total.Name = "Total";
			m_Total.SetAttrs("width3,ColorBlack");
			
			// A three-bar simple average of the score, returned as its own line next to the raw
			// score.
			FormulaData m_TotalA = MA(m_Total, 3);
			m_TotalA.Name="TotalA";
			m_TotalA.SetAttrs("Width3,ColorRed");
			
			// Both tracks always span band1 and band2. The flag only decides which band each one
			// takes, so track1 is the upper edge when A50 is 1 and the lower edge when it is 0.
			FormulaData m_track1_AR50 = IF(m_A50 == 1 ,m_band1,m_band2);
			m_track1_AR50.Name = "track1_AR50";
			m_track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR50 = IF(m_A50 == 1 ,m_band2,m_band1);
			m_track2_AR50.Name = "track2_AR50";
			m_track2_AR50.SetAttrs("width2,ColorBlack");
			// Two fills cover the same strip with opposite conditions, each with its own brush.
			// Because flags are built only as 0 or 1, the two conditions cannot both hold on a
			// bar, and the strip shows the brush of the flag's current value.
			FormulaData m_A50_1 = FILLRGN(m_A50 == 1 ,m_track1_AR50, m_track2_AR50);
			m_A50_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A50_0 = FILLRGN(m_A50 == 0 ,m_track1_AR50,m_track2_AR50);
			m_A50_0.SetAttrs("extendLR,Brush#70800000");
			
			// The same pattern one strip lower, band2 to band3, for the 45-bar flag. Each later
			// block moves down one band and five bars shorter in length.
			FormulaData m_track1_AR45 = IF(m_A45 == 1 ,m_band2,m_band3);
			m_track1_AR45.Name = "track1_AR45";
			m_track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR45 = IF(m_A45 == 1 ,m_band3,m_band2);
			m_track2_AR45.Name = "track2_AR45";
			m_track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData m_A45_1 = FILLRGN(m_A45 == 1 ,m_track1_AR45, m_track2_AR45);
			m_A45_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A45_0 = FILLRGN(m_A45 == 0 ,m_track1_AR45,m_track2_AR45);
			m_A45_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR40 = IF(m_A40 == 1 ,m_band3,m_band4);
			m_track1_AR40.Name = "track1_AR40";
			m_track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR40 = IF(m_A40 == 1 ,m_band4,m_band3);
			m_track2_AR40.Name = "track2_AR40";
			m_track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData m_A40_1 = FILLRGN(m_A40 == 1 ,m_track1_AR40, m_track2_AR40);
			m_A40_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A40_0 = FILLRGN(m_A40 == 0 ,m_track1_AR40,m_track2_AR40);
			m_A40_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR35 = IF(m_A35 == 1 ,m_band4,m_band5);
			m_track1_AR35.Name = "track1_AR35";
			m_track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR35 = IF(m_A35 == 1 ,m_band5,m_band4);
			m_track2_AR35.Name = "track2_AR35";
			m_track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData m_A35_1 = FILLRGN(m_A35 == 1 ,m_track1_AR35, m_track2_AR35);
			m_A35_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A35_0 = FILLRGN(m_A35 == 0 ,m_track1_AR35,m_track2_AR35);
			m_A35_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR30 = IF(m_A30 == 1 ,m_band5,m_band6);
			m_track1_AR30.Name = "track1_AR30";
			m_track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR30 = IF(m_A30 == 1 ,m_band6,m_band5);
			m_track2_AR30.Name = "track2_AR30";
			m_track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData m_A30_1 = FILLRGN(m_A30 == 1 ,m_track1_AR30, m_track2_AR30);
			m_A30_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A30_0 = FILLRGN(m_A30 == 0 ,m_track1_AR30,m_track2_AR30);
			m_A30_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR25 = IF(m_A25 == 1 ,m_band6,m_band7);
			m_track1_AR25.Name = "track1_AR25";
			m_track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR25 = IF(m_A25 == 1 ,m_band7,m_band6);
			m_track2_AR25.Name = "track2_AR25";
			m_track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData m_A25_1 = FILLRGN(m_A25 == 1 ,m_track1_AR25, m_track2_AR25);
			m_A25_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A25_0 = FILLRGN(m_A25 == 0 ,m_track1_AR25,m_track2_AR25);
			m_A25_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR20 = IF(m_A20 == 1 ,m_band7,m_band8);
			m_track1_AR20.Name = "track1_AR20";
			m_track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR20 = IF(m_A20 == 1 ,m_band8,m_band7);
			m_track2_AR20.Name = "track2_AR20";
			m_track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData m_A20_1 = FILLRGN(m_A20 == 1 ,m_track1_AR20, m_track2_AR20);
			m_A20_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A20_0 = FILLRGN(m_A20 == 0 ,m_track1_AR20,m_track2_AR20);
			m_A20_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR15 = IF(m_A15 == 1 ,m_band8,m_band9);
			m_track1_AR15.Name = "track1_AR15";
			m_track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR15 = IF(m_A15 == 1 ,m_band9,m_band8);
			m_track2_AR15.Name = "track2_AR15";
			m_track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData m_A15_1 = FILLRGN(m_A15 == 1 ,m_track1_AR15, m_track2_AR15);
			m_A15_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A15_0 = FILLRGN(m_A15 == 0 ,m_track1_AR15,m_track2_AR15);
			m_A15_0.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData m_track1_AR10 = IF(m_A10 == 1 ,m_band9,m_band10);
			m_track1_AR10.Name = "track1_AR10";
			m_track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR10 = IF(m_A10 == 1 ,m_band10,m_band9);
			m_track2_AR10.Name = "track2_AR10";
			m_track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData m_A10_1 = FILLRGN(m_A10 == 1 ,m_track1_AR10, m_track2_AR10);
			m_A10_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A10_0 = FILLRGN(m_A10 == 0 ,m_track1_AR10,m_track2_AR10);
			m_A10_0.SetAttrs("extendLR,Brush#70800000");
			
			// The 5-bar flag takes the bottom strip, band10 to band11, which is 10 down to 0.
			FormulaData m_track1_AR5 = IF(m_A5 == 1 ,m_band10,m_band11);
			m_track1_AR5.Name = "track1_AR5";
			m_track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData m_track2_AR5 = IF(m_A5 == 1 ,m_band11,m_band10);
			m_track2_AR5.Name = "track2_AR5";
			m_track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData m_A5_1 = FILLRGN(m_A5 == 1 ,m_track1_AR5, m_track2_AR5);
			m_A5_1.SetAttrs("extendLR,Brush#70008000");
			FormulaData m_A5_0 = FILLRGN(m_A5 == 0 ,m_track1_AR5,m_track2_AR5);
			m_A5_0.SetAttrs("extendLR,Brush#70800000");
			
			// Text is switched off for all twenty track series. The fill series and the two score
			// lines are not passed to this call.
			base.SETTEXTVISIBLE(m_track1_AR5, false);
			base.SETTEXTVISIBLE(m_track2_AR5, false);
			base.SETTEXTVISIBLE(m_track1_AR10, false);
			base.SETTEXTVISIBLE(m_track2_AR10, false);
			base.SETTEXTVISIBLE(m_track1_AR15, false);
			base.SETTEXTVISIBLE(m_track2_AR15, false);
			base.SETTEXTVISIBLE(m_track1_AR20, false);
			base.SETTEXTVISIBLE(m_track2_AR20, false);
			base.SETTEXTVISIBLE(m_track1_AR25, false);
			base.SETTEXTVISIBLE(m_track2_AR25, false);
			base.SETTEXTVISIBLE(m_track1_AR30, false);
			base.SETTEXTVISIBLE(m_track2_AR30, false);
			base.SETTEXTVISIBLE(m_track1_AR35, false);
			base.SETTEXTVISIBLE(m_track2_AR35, false);
			base.SETTEXTVISIBLE(m_track1_AR40, false);
			base.SETTEXTVISIBLE(m_track2_AR40, false);
			base.SETTEXTVISIBLE(m_track1_AR45, false);
			base.SETTEXTVISIBLE(m_track2_AR45, false);
			base.SETTEXTVISIBLE(m_track1_AR50, false);
			base.SETTEXTVISIBLE(m_track2_AR50, false);
			
			// Series go back in this array order: the score and its average first, then for each
			// strip its two tracks followed by its two fills, from length 50 down to length 5. The
			// string argument passed with them is empty.
			return new FormulaPackage(new FormulaData[]{
														
														m_Total,
														m_TotalA,
														
														m_track1_AR50,
														m_track2_AR50,
														m_A50_1,
														m_A50_0,
														
														m_track1_AR45,
														m_track2_AR45,
														m_A45_1,
														m_A45_0,
														
														m_track1_AR40,
														m_track2_AR40,
														m_A40_1,
														m_A40_0,
														
														m_track1_AR35,
														m_track2_AR35,
														m_A35_1,
														m_A35_0,
														
														m_track1_AR30,
														m_track2_AR30,
														m_A30_1,
														m_A30_0,
														
														m_track1_AR25,
														m_track2_AR25,
														m_A25_1,
														m_A25_0,
														
														m_track1_AR20,
														m_track2_AR20,
														m_A20_1,
														m_A20_0,
														
														m_track1_AR15,
														m_track2_AR15,
														m_A15_1,
														m_A15_0,
														
														m_track1_AR10,
														m_track2_AR10,
														m_A10_1,
														m_A10_0,
														
														m_track1_AR5,
														m_track2_AR5,
														m_A5_1,
														m_A5_0
										},"");
		}



		/// <summary>
		/// Short display name returned for the indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty description string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
