/*
 * Builds a chart study that measures whether the bar range is widening or narrowing over seven
 * periods (3, 5, 8, 13, 21, 34, 55) and sums the results into one score. For each period, the
 * high-low range is smoothed with an EMA, and its percentage change is taken over the same number
 * of bars. That change is reduced to a 1/0 flag. The flags feed a scaled total with a 3-bar
 * average, and they also set the fill colour of one horizontal lane per period. The lanes sit on a
 * fixed grid of eight levels.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility:FormulaBase
    {
		public HK_Oracle_Bands_Chaikin_Volatility()
        {
		}
		/// <summary>
		/// Returns the two score lines, then four series per period lane, in period order from 3 to
		/// 55.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
			// Assigned before any series below is built, so HIGH, LOW and the indicator functions
			// work on the supplied data.
			base.DataProvider=DP;
			
			FormulaData EC3; EC3 =EMA(HIGH-LOW,3);
			EC3.Name="EC3";
			// CV3 is the percentage change of the smoothed range over 3 bars. For example, EC3 of
			// 2.4 now against 2.0 three bars back gives (2.4-2.0)/2.0*100 = 20. The later pairs
			// repeat this with the period used both for the EMA and for the lookback, so CV55
			// needs the longest history.
			FormulaData CV3; CV3 =(EC3-REF(EC3,3))/REF(EC3,3)*100;
			CV3.Name="CV3";
			FormulaData EC5; EC5 =EMA(HIGH-LOW,5);
			EC5.Name="EC5";
			FormulaData CV5; CV5 =(EC5-REF(EC5,5))/REF(EC5,5)*100;
			CV5.Name="CV5";
			FormulaData EC8; EC8 =EMA(HIGH-LOW,8);
			EC8.Name="EC8";
			FormulaData CV8; CV8 =(EC8-REF(EC8,8))/REF(EC8,8)*100;
			CV8.Name="CV8";
			FormulaData EC13; EC13 =EMA(HIGH-LOW,13);
			EC13.Name="EC13";
			FormulaData CV13; CV13 =(EC13-REF(EC13,13))/REF(EC13,13)*100;
			CV13.Name="CV13";
			FormulaData EC21; EC21 =EMA(HIGH-LOW,21);
			EC21.Name="EC21";
			FormulaData CV21; CV21 =(EC21-REF(EC21,21))/REF(EC21,21)*100;
			CV21.Name="CV21";
			FormulaData EC34; EC34 =EMA(HIGH-LOW,34);
			EC34.Name="EC34";
			FormulaData CV34; CV34 =(EC34-REF(EC34,34))/REF(EC34,34)*100;
			CV34.Name="CV34";
			FormulaData EC55; EC55 =EMA(HIGH-LOW,55);
			EC55.Name="EC55";
			FormulaData CV55; CV55 =(EC55-REF(EC55,55))/REF(EC55,55)*100;
			CV55.Name="CV55";
			
			// These constants fix a grid from 0 to 114.24 in 8 steps. BandWidth is 114.24/8 =
			// 14.28, the same factor used to scale Total further down.
			FormulaData width; width=8;
			width.Name="width";
			FormulaData lowest; lowest=0;
			lowest.Name="lowest";
			FormulaData highest; highest=114.24;
			highest.Name="highest";
			FormulaData BandWidth; BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";
			
			// Each band is one BandWidth below the previous one: 99.96, 85.68, 71.40, 57.12,
			// 42.84, 28.56, 14.28, and 0 for band8.
			FormulaData band1; band1=highest-BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2; band2=band1-BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3; band3=band2-BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4; band4=band3-BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5; band5=band4-BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6; band6=band5-BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7; band7=band6-BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8; band8=band7-BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			
			// A flag is 1 when the smoothed range did not shrink over its period. A change of
			// exactly 0 also counts as 1.
			FormulaData A3; A3=IF(CV3>=0,1,0);
			A3.Name="A3";
			FormulaData A5; A5=IF(CV5>=0,1,0);
			A5.Name="A5";
			FormulaData A8; A8=IF(CV8>=0,1,0);
			A8.Name="A8";
			FormulaData A13; A13=IF(CV13>=0,1,0);
			A13.Name="A13";
			FormulaData A21; A21=IF(CV21>=0,1,0);
			A21.Name="A21";
			FormulaData A34; A34=IF(CV34>=0,1,0);
			A34.Name="A34";
			FormulaData A55; A55=IF(CV55>=0,1,0);
			A55.Name="A55";
			// Total runs from 0 to 7*14.28 = 99.96, which equals band1, so every possible value
			// lands on a grid level. For example, four set flags give 57.12, the height of band4.
			FormulaData Total; Total=(A3+A5+A8+A13+A21+A34+A55)*14.28;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			// A 3-bar simple average of Total, drawn in red next to the black Total.
			FormulaData TotalA; TotalA=MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// The period-3 lane lies between band1 and band2, and each longer period takes the
			// next lane down. The paired IFs swap the two boundaries, so track1 is the upper band
			// when the flag is 1 and the lower band when it is 0.
			FormulaData track1_AR3; track1_AR3=IF(A3==1,band1,band2);
			track1_AR3.Name="track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3; track2_AR3=IF(A3==1,band2,band1);
			track2_AR3.Name="track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			// The two fills use opposite flag conditions and different brushes, so on any bar
			// exactly one of them covers the lane. That fill shows the flag's state as a colour.
			FormulaData track1_AR3_2; track1_AR3_2=FILLRGN(A3==1,track1_AR3,track2_AR3);
			track1_AR3_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR3_1; track1_AR3_1=FILLRGN(A3==0,track1_AR3,track2_AR3);
			track1_AR3_1.SetAttrs("Brush#70800000");
			// This block repeats the period-3 pattern one lane lower, between band2 and band3.
			FormulaData track1_AR5; track1_AR5=IF(A5==1,band2,band3);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5; track2_AR5=IF(A5==1,band3,band2);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR5_2; track1_AR5_2=FILLRGN(A5==1,track1_AR5,track2_AR5);
			track1_AR5_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR5_1; track1_AR5_1=FILLRGN(A5==0,track1_AR5,track2_AR5);
			track1_AR5_1.SetAttrs("Brush#70800000");
			FormulaData track1_AR8; track1_AR8=IF(A8==1,band3,band4);
			track1_AR8.Name="track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8; track2_AR8=IF(A8==1,band4,band3);
			track2_AR8.Name="track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR8_2; track1_AR8_2=FILLRGN(A8==1,track1_AR8,track2_AR8);
			track1_AR8_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR8_1; track1_AR8_1=FILLRGN(A8==0,track1_AR8,track2_AR8);
			track1_AR8_1.SetAttrs("Brush#70800000");
			FormulaData track1_AR13; track1_AR13=IF(A13==1,band4,band5);
			track1_AR13.Name="track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13; track2_AR13=IF(A13==1,band5,band4);
			track2_AR13.Name="track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR13_2; track1_AR13_2=FILLRGN(A13==1,track1_AR13,track2_AR13);
			track1_AR13_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR13_1; track1_AR13_1=FILLRGN(A13==0,track1_AR13,track2_AR13);
			track1_AR13_1.SetAttrs("Brush#70800000");
			FormulaData track1_AR21; track1_AR21=IF(A21==1,band5,band6);
			track1_AR21.Name="track1_AR21";
			track1_AR21.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR21; track2_AR21=IF(A21==1,band6,band5);
			track2_AR21.Name="track2_AR21";
			track2_AR21.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR21_2; track1_AR21_2=FILLRGN(A21==1,track1_AR21,track2_AR21);
			track1_AR21_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR21_1; track1_AR21_1=FILLRGN(A21==0,track1_AR21,track2_AR21);
			track1_AR21_1.SetAttrs("Brush#70800000");
			FormulaData track1_AR34; track1_AR34=IF(A34==1,band6,band7);
			track1_AR34.Name="track1_AR34";
			track1_AR34.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR34; track2_AR34=IF(A34==1,band7,band6);
			track2_AR34.Name="track2_AR34";
			track2_AR34.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR34_2; track1_AR34_2=FILLRGN(A34==1,track1_AR34,track2_AR34);
			track1_AR34_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR34_1; track1_AR34_1=FILLRGN(A34==0,track1_AR34,track2_AR34);
			track1_AR34_1.SetAttrs("Brush#70800000");
			// The last lane, for period 55, reaches band8, which is 0, the bottom of the grid.
			FormulaData track1_AR55; track1_AR55=IF(A55==1,band7,band8);
			track1_AR55.Name="track1_AR55";
			track1_AR55.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR55; track2_AR55=IF(A55==1,band8,band7);
			track2_AR55.Name="track2_AR55";
			track2_AR55.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR55_2; track1_AR55_2=FILLRGN(A55==1,track1_AR55,track2_AR55);
			track1_AR55_2.SetAttrs("Brush#70008000");
			FormulaData track1_AR55_1; track1_AR55_1=FILLRGN(A55==0,track1_AR55,track2_AR55);
			track1_AR55_1.SetAttrs("Brush#70800000");
			
			// The call is applied only to the fourteen boundary series. Total, TotalA and the fill
			// series keep their default text setting.
			SETTEXTVISIBLE(track1_AR3,false);
			SETTEXTVISIBLE(track2_AR3,false);
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR8,false);
			SETTEXTVISIBLE(track2_AR8,false);
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			SETTEXTVISIBLE(track1_AR21,false);
			SETTEXTVISIBLE(track2_AR21,false);
			SETTEXTVISIBLE(track1_AR34,false);
			SETTEXTVISIBLE(track2_AR34,false);
			SETTEXTVISIBLE(track1_AR55,false);
			SETTEXTVISIBLE(track2_AR55,false);


			// The band, CV and flag series only feed the returned series and are not in the
			// package. The fill series have no Name set, unlike the others.
			return new FormulaPackage(new FormulaData[]{ 
				Total,
				TotalA,
				track1_AR3,
				track2_AR3,
				track1_AR3_2,
				track1_AR3_1,
				track1_AR5,
				track2_AR5,
				track1_AR5_2,
				track1_AR5_1,
				track1_AR8,
				track2_AR8,
				track1_AR8_2,
				track1_AR8_1,
				track1_AR13,
				track2_AR13,
				track1_AR13_2,
				track1_AR13_1,
				track1_AR21,
				track2_AR21,
				track1_AR21_2,
				track1_AR21_1,
				track1_AR34,
				track2_AR34,
				track1_AR34_2,
				track1_AR34_1,
				track1_AR55,
				track2_AR55,
				track1_AR55_2,
				track1_AR55_1,
			},"");
		}
		/// <summary>
		/// Display name returned by the study; Description below returns an empty string.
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
