/*
	HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30
*/
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30()
		{
		}

		/// <summary>
		/// Builds the chart series from the provider's price and volume data. Run first turns each
		/// bar into money flow, then checks ten moving-average windows for whether smoothed flow is
		/// non-negative. It draws one ten-unit strip per window, stacked from 0 to 100, and adds a
		/// 0–100 score that counts the positive windows. It returns the score, its 3-bar average
		/// and each strip's lines and fills as one package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Every series is a whole-chart FormulaData built by operator overloads, so each
			// assignment below is evaluated bar by bar, not as a scalar.
			FormulaData D, AD, MV5, MV10, MV15, MV20, MV25, MV30, MV35, MV40, MV45, MV50;
			FormulaData A5, A10, A15, A20, A25, A30, A35, A40, A45, A50;
			FormulaData width, lowest, highest, BandWidth, band1, band2, band3, band4, band5;
			FormulaData band6, band7, band8, band9, band10, band11, Total, TotalA;
			FormulaData track1_AR50, track2_AR50, trm_AR50, trmNeg_AR50;
			FormulaData track1_AR45, track2_AR45, trm_AR45, trmNeg_AR45;
			FormulaData track1_AR40, track2_AR40, trm_AR40, trmNeg_AR40;
			FormulaData track1_AR35, track2_AR35, trm_AR35, trmNeg_AR35;
			FormulaData track1_AR30, track2_AR30, trm_AR30, trmNeg_AR30;
			FormulaData track1_AR25, track2_AR25, trm_AR25, trmNeg_AR25;
			FormulaData track1_AR20, track2_AR20, trm_AR20, trmNeg_AR20;
			FormulaData track1_AR15, track2_AR15, trm_AR15, trmNeg_AR15;
			FormulaData track1_AR10, track2_AR10, trm_AR10, trmNeg_AR10;
			FormulaData track1_AR5, track2_AR5, trm_AR5, trmNeg_AR5;
			// Set first, ahead of every reference to HIGH, LOW, CLOSE and VOL below.
			DataProvider = DP;

			// D is the bar's range; it is zero on a bar where high equals low.
			D    = HIGH - LOW;
			D.Name = "D";
			// Money flow volume: ((C-L)-(H-C))/D scales volume by -1..+1 according to where the
			// close sits in the range. For example, H=12, L=10, C=11.5 gives (1.5-0.5)/2 = 0.5, so
			// half the bar's volume counts as positive. A zero range yields 0 instead of dividing
			// by zero.
			AD   = IF(D == 0, 0, ((CLOSE-LOW)-(HIGH-CLOSE))/D*VOL);
			AD.Name = "AD";
			// Ten average-volume series with periods 3, 6, 9 … 30. Each one is the denominator for
			// the matching A flag below, so the periods must stay paired with those MA(AD, n)
			// calls.
			MV5  = MA(VOL,  3);
			MV5.Name = "MV5";
			MV10 = MA(VOL,  6);
			MV10.Name = "MV10";
			MV15 = MA(VOL,  9);
			MV15.Name = "MV15";
			MV20 = MA(VOL, 12);
			MV20.Name = "MV20";
			MV25 = MA(VOL, 15);
			MV25.Name = "MV25";
			MV30 = MA(VOL, 18);
			MV30.Name = "MV30";
			MV35 = MA(VOL, 21);
			MV35.Name = "MV35";
			MV40 = MA(VOL, 24);
			MV40.Name = "MV40";
			MV45 = MA(VOL, 27);
			MV45.Name = "MV45";
			MV50 = MA(VOL, 30);
			MV50.Name = "MV50";

			// Each flag is 1 when the n-bar average of AD divided by the n-bar average volume is
			// at least 0, and otherwise 0. Volume is not negative, so the sign follows MA(AD, n)
			// alone. When the volume average is zero the inner IF gives 0, and 0 >= 0 makes the
			// flag 1, not 0.
			A5   = IF(IF(MV5 == 0,   0, MA(AD,  3)/MV5 )>=0, 1, 0);
			A5.Name = "A5";
			A10  = IF(IF(MV10 == 0,  0, MA(AD,  6)/MV10)>=0, 1, 0);
			A10.Name = "A10";
			A15  = IF(IF(MV15 == 0,  0, MA(AD,  9)/MV15)>=0, 1, 0);
			A15.Name = "A15";
			A20  = IF(IF(MV20 == 0,  0, MA(AD, 12)/MV20)>=0, 1, 0);
			A20.Name = "A20";
			A25  = IF(IF(MV25 == 0,  0, MA(AD, 15)/MV25)>=0, 1, 0);
			A25.Name = "A25";
			A30  = IF(IF(MV30 == 0,  0, MA(AD, 18)/MV30)>=0, 1, 0);
			A30.Name = "A30";
			A35  = IF(IF(MV35 == 0,  0, MA(AD, 21)/MV35)>=0, 1, 0);
			A35.Name = "A35";
			A40  = IF(IF(MV40 == 0,  0, MA(AD, 24)/MV40)>=0, 1, 0);
			A40.Name = "A40";
			A45  = IF(IF(MV45 == 0,  0, MA(AD, 27)/MV45)>=0, 1, 0);
			A45.Name = "A45";
			A50  = IF(IF(MV50 == 0,  0, MA(AD, 30)/MV50)>=0, 1, 0);
			A50.Name = "A50";

			// Band geometry: (110 - 0) / 11 gives BandWidth = 10. band1 … band11 then step down
			// 100, 90, … 10, 0, giving ten strips of height 10 between consecutive bands. Changing
			// width, lowest or highest moves every strip together.
			width = 11;   width.Name = "width";
			lowest   = 0; lowest.Name = "lowest";
			highest = 110; highest.Name = "highest";
			BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			// Each band is defined from the one above it, so the order of these lines matters.
			band1   = highest - BandWidth;     band1.Name  = "band1";  band1.SetAttrs("Width2,ColorBlack");
			band2   = band1  - BandWidth;      band2.Name  = "band2";  band2.SetAttrs("Width2,ColorBlack");
			band3   = band2  - BandWidth;      band3.Name  = "band3";  band3.SetAttrs("Width2,ColorBlack");
			band4   = band3  - BandWidth;      band4.Name  = "band4";  band4.SetAttrs("Width2,ColorBlack");
			band5   = band4  - BandWidth;      band5.Name  = "band5";  band5.SetAttrs("Width2,ColorBlack");
			band6   = band5  - BandWidth;      band6.Name  = "band6";  band6.SetAttrs("Width2,ColorBlack");
			band7   = band6  - BandWidth;      band7.Name  = "band7";  band7.SetAttrs("Width2,ColorBlack");
			band8   = band7  - BandWidth;      band8.Name  = "band8";  band8.SetAttrs("Width2,ColorBlack");
			band9   = band8  - BandWidth;      band9.Name  = "band9";  band9.SetAttrs("Width2,ColorBlack");
			band10  = band9  - BandWidth;      band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			band11  = band10 - BandWidth;      band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// Total counts the positive flags and multiplies by 10, so it runs 0..100 in steps of
			// 10 and lines up with the band scale. For example, seven of ten flags at 1 gives 70.
			Total   = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name="Total"; Total.SetAttrs("width3,ColorBlack");
			// TotalA is the 3-bar moving average of Total, drawn in red over it.
			TotalA  = MA(Total, 3);                                   TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// Each window owns one strip: A50 uses band1/band2 (100–90) at the top, down to A5
			// with band10/band11 (10–0) at the bottom. The two tracks always hold the same two
			// levels and only swap which one is higher depending on the flag.
			track1_AR50 = IF(A50==1, band1,  band2);                              track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			track2_AR50 = IF(A50==1, band2,  band1);                              track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Two fills cover the same strip with opposite conditions, so on every bar exactly one
			// brush applies: the first when the flag is 1, the second when it is 0. extendLR is
			// passed to both.
			trm_AR50   = FILLRGN(A50==1, track1_AR50, track2_AR50);             trm_AR50.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR50 = FILLRGN(A50==0, track1_AR50, track2_AR50);            trmNeg_AR50.SetAttrs("extendLR,Brush#70800000");
			track1_AR45 = IF(A45==1, band2,  band3);                              track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			track2_AR45 = IF(A45==1, band3,  band2);                              track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			trm_AR45   = FILLRGN(A45==1, track1_AR45, track2_AR45);             trm_AR45.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR45 = FILLRGN(A45==0, track1_AR45, track2_AR45);            trmNeg_AR45.SetAttrs("extendLR,Brush#70800000");
			track1_AR40 = IF(A40==1, band3,  band4);                              track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			track2_AR40 = IF(A40==1, band4,  band3);                              track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			trm_AR40   = FILLRGN(A40==1, track1_AR40, track2_AR40);             trm_AR40.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR40 = FILLRGN(A40==0, track1_AR40, track2_AR40);            trmNeg_AR40.SetAttrs("extendLR,Brush#70800000");
			track1_AR35 = IF(A35==1, band4,  band5);                              track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			track2_AR35 = IF(A35==1, band5,  band4);                              track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			trm_AR35   = FILLRGN(A35==1, track1_AR35, track2_AR35);             trm_AR35.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR35 = FILLRGN(A35==0, track1_AR35, track2_AR35);            trmNeg_AR35.SetAttrs("extendLR,Brush#70800000");
			track1_AR30 = IF(A30==1, band5,  band6);                              track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			track2_AR30 = IF(A30==1, band6,  band5);                              track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			trm_AR30   = FILLRGN(A30==1, track1_AR30, track2_AR30);             trm_AR30.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR30 = FILLRGN(A30==0, track1_AR30, track2_AR30);            trmNeg_AR30.SetAttrs("extendLR,Brush#70800000");
			track1_AR25 = IF(A25==1, band6,  band7);                              track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			track2_AR25 = IF(A25==1, band7,  band6);                              track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			trm_AR25   = FILLRGN(A25==1, track1_AR25, track2_AR25);             trm_AR25.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR25 = FILLRGN(A25==0, track1_AR25, track2_AR25);            trmNeg_AR25.SetAttrs("extendLR,Brush#70800000");
			track1_AR20 = IF(A20==1, band7,  band8);                              track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			track2_AR20 = IF(A20==1, band8,  band7);                              track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			trm_AR20   = FILLRGN(A20==1, track1_AR20, track2_AR20);             trm_AR20.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR20 = FILLRGN(A20==0, track1_AR20, track2_AR20);            trmNeg_AR20.SetAttrs("extendLR,Brush#70800000");
			track1_AR15 = IF(A15==1, band8,  band9);                              track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			track2_AR15 = IF(A15==1, band9,  band8);                              track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			trm_AR15   = FILLRGN(A15==1, track1_AR15, track2_AR15);             trm_AR15.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR15 = FILLRGN(A15==0, track1_AR15, track2_AR15);            trmNeg_AR15.SetAttrs("extendLR,Brush#70800000");
			track1_AR10 = IF(A10==1, band9,  band10);                             track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			track2_AR10 = IF(A10==1, band10, band9);                             track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			trm_AR10   = FILLRGN(A10==1, track1_AR10, track2_AR10);             trm_AR10.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR10 = FILLRGN(A10==0, track1_AR10, track2_AR10);            trmNeg_AR10.SetAttrs("extendLR,Brush#70800000");
			// The shortest window (period 3) sits in the lowest strip, so the strips rise with
			// period length.
			track1_AR5  = IF(A5 ==1, band10, band11);                             track1_AR5.Name="track1_AR5";   track1_AR5.SetAttrs("width2,ColorBlack");
			track2_AR5  = IF(A5 ==1, band11, band10);                             track2_AR5.Name="track2_AR5";   track2_AR5.SetAttrs("width2,ColorBlack");
			trm_AR5    = FILLRGN(A5 ==1, track1_AR5,  track2_AR5);              trm_AR5.SetAttrs("extendLR,Brush#70008000");
			trmNeg_AR5 = FILLRGN(A5 ==0, track1_AR5,  track2_AR5);              trmNeg_AR5.SetAttrs("extendLR,Brush#70800000");

			// Turns text display off for all twenty track lines. The fill series, Total and TotalA
			// are left as they are.
			SETTEXTVISIBLE(track1_AR5,  false);
			SETTEXTVISIBLE(track2_AR5,  false);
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

			// The array order sets the output series order: Total and TotalA first, then each
			// strip's two tracks and two fills from the top strip (A50) down to the bottom (A5).
			// The intermediate series (D, AD, MV, A, the bands) are not returned and are only used
			// to build these.
			return new FormulaPackage(new FormulaData[] {
			       Total,    TotalA,   
			       track1_AR50, track2_AR50, trm_AR50, trmNeg_AR50,
			       track1_AR45, track2_AR45, trm_AR45, trmNeg_AR45,
			       track1_AR40, track2_AR40, trm_AR40, trmNeg_AR40,
			       track1_AR35, track2_AR35, trm_AR35, trmNeg_AR35,
			       track1_AR30, track2_AR30, trm_AR30, trmNeg_AR30,
			       track1_AR25, track2_AR25, trm_AR25, trmNeg_AR25,
			       track1_AR20, track2_AR20, trm_AR20, trmNeg_AR20,
			       track1_AR15, track2_AR15, trm_AR15, trmNeg_AR15,
			       track1_AR10, track2_AR10, trm_AR10, trmNeg_AR10,
			       track1_AR5,  track2_AR5,  trm_AR5,  trmNeg_AR5}, "");
		}

		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override String LongName
		{
			get
			{
			    return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override String Description
		{
			get
			{
			    return "";
			}
		}
	}
}
