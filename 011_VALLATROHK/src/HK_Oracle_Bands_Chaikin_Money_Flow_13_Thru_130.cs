/*
 * Builds a chart pane that scores Chaikin-style money flow over ten lookbacks, 13 to 130 bars in
 * steps of 13, and draws each lookback as one row of a 0 to 110 ladder. Run reads bar data from
 * the provider and computes a per-bar accumulation/distribution value. For each lookback, the
 * ratio of that value's average to average volume becomes a 1/0 flag. The flags are summed into
 * Total and a 3-bar average of it. Each flag also decides the order of two track lines that bound
 * its row, so one of two fill series paints that row on each bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_13_Thru_130 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_13_Thru_130()
		{ }

		/// <summary>
		/// Builds every series from the current provider and returns them in one package, so the
		/// pane is recomputed entirely on each call.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			// Must come before the first use of HIGH, LOW, CLOSE and VOL below, because those
			// series are read through the provider assigned here.
			DataProvider = DP;

			// The bar's range, used as the divisor for AD; it is zero on bars where high equals
			// low.
			FormulaData D = HIGH - LOW; D.Name = "D";
			// Example: H=12, L=10, C=11.5 and V=1000 give (1.5-0.5)/2*1000 = 500. A close at the
			// low gives -V and a close at the high gives +V. When D is 0 the bar contributes 0
			// instead of dividing by zero.
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
			// Volume averages over 13, 26 ... 130 bars; each MVn is paired with the An of the same
			// suffix, which uses the same period for its AD average.
			FormulaData MV5 = MA(VOL, 13); MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL, 26); MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL, 39); MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL, 52); MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL, 65); MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL, 78); MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL, 91); MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL, 104); MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL, 117); MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL, 130); MV50.Name = "MV50";
			// The flag is 1 when the money-flow ratio is zero or positive. If average volume is 0,
			// the inner IF yields 0, which passes >= 0, so that lookback counts as 1. Exactly
			// balanced flow also counts as 1.
			FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 13) / MV5) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 26) / MV10) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 39) / MV15) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 52) / MV20) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 65) / MV25) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 78) / MV30) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 91) / MV35) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 104) / MV40) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 117) / MV45) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 130) / MV50) >= 0, 1, 0); A50.Name = "A50";
			// These three constants fix the ladder: (110-0)/11 gives a BandWidth of 10.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band steps down by 10, so band1=100, band2=90 and so on to band11=0, which
			// leaves ten rows of height 10.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Counts the set flags and scales them by 10, so the result runs from 0 to 100 on the
			// same scale as the ladder; for example, seven positive lookbacks give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			// Smooths Total over 3 bars; for example, Totals of 70, 80 and 90 average to 80.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The longest lookback, A50, owns the top row, between 100 and 90. When A50 is 1,
			// track1 is the upper band and track2 the lower; when it is 0, they swap. The swap
			// lets the flag state be told apart in the order of the two lines while both still sit
			// on the row's edges.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills use the opposite conditions A50==1 and A50==0, so on each bar exactly
			// one of the two brushes applies to this row.
			FormulaData AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			AR50.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR50_ = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			AR50_.SetAttrs("extendLR,Brush#70800000");
			// The same pattern repeats one row lower for each shorter lookback: A45 takes 90 to
			// 80, A40 takes 80 to 70, and so on.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			AR45.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR45_ = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			AR45_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			AR40.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR40_ = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			AR40_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			AR35.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR35_ = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			AR35_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			AR30.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR30_ = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			AR30_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			AR25.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR25_ = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			AR25_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR20_ = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR15_ = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15_.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR10_ = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10_.SetAttrs("extendLR,Brush#70800000");
			// The shortest lookback, A5, takes the bottom row, between 10 and 0.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR5_ = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5_.SetAttrs("extendLR,Brush#70800000");
			// Turns text off for all twenty track lines; Total, TotalA and the fill series keep
			// their default text setting.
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
			// Returns 42 series: Total and TotalA first, then one group of four per lookback from
			// 130 down to 13, each ordered as track1, track2, the fill for flag 1 and the fill for
			// flag 0. D, the MV and A series and the bands serve only as inputs and are not
			// returned.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, AR50, AR50_, track1_AR45, track2_AR45, AR45, AR45_, track1_AR40, track2_AR40, AR40, AR40_, track1_AR35, track2_AR35, AR35, AR35_, track1_AR30, track2_AR30, AR30, AR30_, track1_AR25, track2_AR25, AR25, AR25_, track1_AR20, track2_AR20, AR20, AR20_, track1_AR15, track2_AR15, AR15, AR15_, track1_AR10, track2_AR10, AR10, AR10_, track1_AR5, track2_AR5, AR5, AR5_
			}, "");
		}

		/// <summary>
		/// The display name of the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
