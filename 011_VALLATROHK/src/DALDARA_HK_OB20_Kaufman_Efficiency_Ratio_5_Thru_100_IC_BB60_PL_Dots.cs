/*
 * Builds one chart overlay from price series: Bollinger-style bands around a lagged typical-price
 * average, Ichimoku lines and clouds, a short pivot pair, and bar colouring driven by twenty
 * Kaufman efficiency ratios. All the work happens in Run, which binds the data provider first and
 * then composes whole-bar series with the formula library's operators, so each later series reads
 * earlier ones. The efficiency ratios become 0/1 votes and a vote count. These, the pivot pair and
 * the Tenkan/Kijun pair feed sixteen STOCK-drawing series, and the DALDARA parameter picks one
 * group of them. Only series placed in the returned package are output.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using JalveVel;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The public double fields below hold the parameter values that Run reads, so integer-looking
	/// settings arrive as doubles and are used directly as periods, multipliers and switches.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_5_Thru_100_IC_BB60_PL_Dots: FormulaBase
	{
		
		/// <summary>
		/// Window length for the band average and for the population standard deviation of the
		/// close; the default is 60 bars.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Inner band multiplier of the standard deviation; the default is 1.
		/// </summary>
		public double P1;
		/// <summary>
		/// Outer band multiplier used for BBH2 and BBL2; the default is 2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window for the Tenkan midpoint of highest high and lowest low; the default is 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun. It is also the Senkou shift and half the Senkou B window, so the
		/// default of 26 gives Senkou B a 52-bar span.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch. The default of 0 makes the Chikou series NaN on every bar, so nothing is
		/// drawn, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode from 0 to 23, default 2. Mode 1 uses the change in Total and modes 2 to
		/// 21 use one vote each, with 2 as the 5-bar vote A1 and 21 as the 100-bar vote A20. Mode
		/// 22 uses the pivot pair, mode 23 uses Tenkan and Kijun, and 0 colours nothing.
		/// </summary>
		public double DALDARA;
		
		
		public override string LongName { get{ return "Clouds"; } }
		public override string Description { get{ return ""; } }
		
		/// <summary>
		/// Registers the seven parameters. In every call the first number lies between the next
		/// two, which read as default, lower and upper bound.
		/// </summary>
		public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam( "BBN", "60", "10", "100", "", FormulaParamType.LINE_INT );
			AddParam( "P1", "1", ".8", "3", "", FormulaParamType.LINE_INT );
			AddParam( "P2", "2", "1.8", "4", "", FormulaParamType.LINE_INT );
			AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.LINE_INT );
			AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.LINE_INT );
			AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.LINE_INT );
      AddParam( "DALDARA", "2", "0", "23", "", FormulaParamType.LINE_INT );
		}
		
		/// <summary>
		/// Builds every output series for the bound data. Series are whole-bar vectors, so
		/// arithmetic and comparisons here act bar by bar rather than on single numbers.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned first so that H, L, C and CLOSE below read from this provider.
			DataProvider = DP;
			
			// The middle line is the BBN-bar average of typical price (H+L+C)/3 as it stood on the
			// previous bar, so the current bar's own price never moves it.
			FormulaData BBMID = REF( MA( ( H + L + C ) / 3, BBN ) ,1);
			BBMID.Name = "MID";
			BBMID.SetAttrs("Width3,ColorBlue");
			
			// Bands add P1 or P2 times the STDP of the close over BBN bars. The deviation is not
			// shifted, so band widths use the current bar while the middle lags one bar. With a
			// middle of 100, a deviation of 2 and the default multipliers, the lines sit at 102/98
			// and 104/96.
			FormulaData BBH = BBMID + P1 * STDP(CLOSE, BBN);
			BBH.Name = "HL";
			BBH.SetAttrs("Width2,ColorBlack");
				
			FormulaData BBL = BBMID - P1 * STDP(CLOSE, BBN);
			BBL.Name = "LL";
			BBL.SetAttrs("Width2,ColorBlack");
			
			FormulaData BBH2 = BBMID +P2 * STDP(CLOSE, BBN);
			BBH2.Name = "HL2";
			BBH2.SetAttrs("Width2,ColorBlack");
				
			FormulaData BBL2 = BBMID - P2 * STDP(CLOSE, BBN);
			BBL2.Name = "LL2";
			BBL2.SetAttrs("Width2,ColorBlack");
			
			// Hides the value labels of the band lines while still drawing them.
			SETTEXTVISIBLE(BBMID,false);
			SETTEXTVISIBLE(BBH,false);
			SETTEXTVISIBLE(BBL,false);
			SETTEXTVISIBLE(BBH2,false);
			SETTEXTVISIBLE(BBL2,false);
			
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows. With highs up to 110 and lows down to 90 over nine bars, Tenkan is 100.
			FormulaData Tenkan = ( HHV( H , TENKANPERIOD )
							+ LLV( L, TENKANPERIOD) )/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H , KIJUNPERIOD) +
							LLV(L, KIJUNPERIOD) )/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// The condition tests only the parameter, so it turns the whole line on or off rather
			// than acting per bar.
			FormulaData Chikou = IF(CHIKOU_PLT == 0 , double.NaN , REF(C, -KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// Upper and lower of the Tenkan/Kijun pair, used by the NG1 and NR1 fills and as the
			// DALDARA 23 thresholds.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name="MnTK";			
			
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name="MxTK";
			
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name="BLTK";
			
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name="BRTK";
			
			// Senkou A is the Tenkan/Kijun average as it stood KIJUNPERIOD bars earlier, so the
			// cloud at each bar reflects older data.
			FormulaData SenkouA = ( REF((Tenkan+Kijun)/2 , KIJUNPERIOD) );
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// Senkou B uses a window twice the Kijun length, 52 bars by default, and the same
			// KIJUNPERIOD lag.
			FormulaData SenkouB = REF(( (HHV(H , 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD) )/2 ) , KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			
		
			FormulaData MnSAB = MIN(SenkouA , SenkouB);
			MnSAB.Name="MnSAB";			
			
			FormulaData MxSAB = MAX(SenkouA , SenkouB);
			MxSAB.Name="MxSAB";
			
			FormulaData BLSAB = (SenkouA >= SenkouB );
			BLSAB.Name="BLSAB";
			
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name="BRSAB";
			
			
			// Shades between the Tenkan/Kijun pair and the cloud top only when both lines sit
			// above the whole cloud. NR1 does the same below the cloud bottom, and when the pair
			// overlaps the cloud neither one fills.
			FormulaData NG1 = FILLRGN((MnTK > MxSAB),MnTK, MxSAB);
			NG1.SetAttrs("Brush#307FFF00");
			
			FormulaData NR1 = FILLRGN((MxTK < MnSAB),MxTK, MnSAB);
			NR1.SetAttrs("Brush#30F4A460");
			
			// The cloud is shaded by whichever Senkou line is higher; on bars where the two are
			// equal, neither NB1 nor NR2 fills.
			FormulaData NB1 = FILLRGN((SenkouA > SenkouB),SenkouA, SenkouB);
			NB1.SetAttrs("Brush#300000FF");
			
			
			FormulaData NR2 = FILLRGN((SenkouB > SenkouA),SenkouA, SenkouB);
			NR2.SetAttrs("Brush#30FF0000");
			
			// Applies the same rule to Tenkan against Kijun, so equal values leave no fill.
			FormulaData NG2 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			NG2.SetAttrs("Brush#3500FFFF");
			
			FormulaData NR3 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			NR3.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			
			
			// DD is the previous bar's 3-bar typical-price average and DD1 is that value one bar
			// earlier, so the pair compares two consecutive lagged averages.
			FormulaData DD = REF(MA( ( H + L + C ) / 3, 3    ) ,1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// WD is a 15-bar version of the same average, drawn only as a line.
			FormulaData WD = REF(MA( ( H + L + C ) / 3, 15   ) ,1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			
			// PLmx and PLmn are the higher and lower of DD and DD1, and they serve as the DALDARA
			// 22 thresholds.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

		
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// PL1 fills when DD rises above DD1 and PL2 when it falls; equal values leave no fill.
			FormulaData PL1 = FILLRGN((DD > DD1),DD, DD1);
			PL1.SetAttrs("Brush#5000FF00");
			
			FormulaData PL2 = FILLRGN((DD < DD1),DD, DD1);
			PL2.SetAttrs("Brush#80008000");
			
						//KERM#1 Period 5
			FormulaData Netchg1 = CLOSE - REF(CLOSE,5);
			Netchg1.Name = "Netchg1";
			
			// Each efficiency ratio divides the net close change over N bars by the sum of
			// absolute one-bar changes over the same N bars. That sum is never smaller than the
			// net change's magnitude, so the ratio stays between -1 and 1. The later blocks repeat
			// this for N from 10 to 100 in steps of 5.
			FormulaData SumChg1 = SUM(ABS(CLOSE - REF( CLOSE,1)),5);
			SumChg1.Name = "SumChg1";
			
			// Rounded to two places. For a net change of -0.1 and a sum of 50, the ratio -0.002
			// rounds to zero, which the vote below counts as non-negative.
			FormulaData KER1 = ROUND(Netchg1 / SumChg1,2);
			KER1.Name = "KER1";
			

			//KERM#2 Period 10
			FormulaData Netchg2 = CLOSE - REF(CLOSE,10);
			Netchg2.Name = "Netchg2";
			
			FormulaData SumChg2 = SUM(ABS(CLOSE - REF( CLOSE,1)),10);
			SumChg2.Name = "SumChg2";
			
			FormulaData KER2 = ROUND(Netchg2 / SumChg2,2);
			KER2.Name = "KER2";
			
			
			
			//KERM#3 Period 15
			FormulaData Netchg3 = CLOSE - REF(CLOSE,15);
			Netchg3.Name = "Netchg3";
			
			FormulaData SumChg3 = SUM(ABS(CLOSE - REF( CLOSE,1)),15);
			SumChg3.Name = "SumChg3";
			
			FormulaData KER3 = ROUND(Netchg3 / SumChg3,2);
			KER3.Name = "KER3";
			
			
			
			//KERM #4 Period 20
			FormulaData Netchg4 = CLOSE - REF(CLOSE,20);
			Netchg4.Name = "Netchg4";
			
			FormulaData SumChg4 = SUM(ABS(CLOSE - REF( CLOSE,1)),20);
			SumChg4.Name = "SumChg4";
			
			FormulaData KER4 = ROUND(Netchg4 / SumChg4,2);
			KER4.Name = "KER4";
			
			
			//KERM#5 Period 25
			
			FormulaData Netchg5 = CLOSE - REF(CLOSE,25);
			Netchg5.Name = "Netchg5";
			
			FormulaData SumChg5 = SUM(ABS(CLOSE - REF( CLOSE,1)),25);
			SumChg5.Name = "SumChg5";
			
			FormulaData KER5 = ROUND(Netchg5 / SumChg5,2);
			KER5.Name = "KER5";
			
			
			
			
			//KERM#6 Period 30
			FormulaData Netchg6 = CLOSE - REF(CLOSE,30);
			Netchg6.Name = "Netchg6";
			
			FormulaData SumChg6 = SUM(ABS(CLOSE - REF( CLOSE,1)),30);
			SumChg6.Name = "SumChg6";
			
			FormulaData KER6 = ROUND(Netchg6 / SumChg6,2);
			KER6.Name = "KER6";
			
			
			
			//KERM#7 Period 35
			FormulaData Netchg7 = CLOSE - REF(CLOSE,35);
			Netchg7.Name = "Netchg7";
			
			FormulaData SumChg7 = SUM(ABS(CLOSE - REF( CLOSE,1)),35);
			SumChg7.Name = "SumChg7";
			
			FormulaData KER7 = ROUND(Netchg7 / SumChg7,2);
			KER7.Name = "KER7";
			
			
			//KERM#8 Period 40
			FormulaData Netchg8 = CLOSE - REF(CLOSE,40);
			Netchg8.Name = "Netchg8";
			
			FormulaData SumChg8 = SUM(ABS(CLOSE - REF( CLOSE,1)),40);
			SumChg8.Name = "SumChg8";
			
			FormulaData KER8 = ROUND(Netchg8 / SumChg8,2);
			KER8.Name = "KER8";
			
			
			//KERM#9 Period 45
			FormulaData Netchg9 = CLOSE - REF(CLOSE,45);
			Netchg9.Name = "Netchg9";
			
			FormulaData SumChg9 = SUM(ABS(CLOSE - REF( CLOSE,1)),45);
			SumChg9.Name = "SumChg9";
			
			FormulaData KER9 = ROUND(Netchg9 / SumChg9,2);
			KER9.Name = "KER9";
			
			
			//KERM#10 Period 50
			FormulaData Netchg10 = CLOSE - REF(CLOSE,50);
			Netchg10.Name = "Netchg10";
			
			FormulaData SumChg10 = SUM(ABS(CLOSE - REF( CLOSE,1)),50);
			SumChg10.Name = "SumChg10";
			
			FormulaData KER10 = ROUND(Netchg10 / SumChg10,2);
			KER10.Name = "KER10";
			
			
			//KERM#11 Period 55
			FormulaData Netchg11 = CLOSE - REF(CLOSE,55);
			Netchg11.Name = "Netchg11";
			
			FormulaData SumChg11 = SUM(ABS(CLOSE - REF( CLOSE,1)),55);
			SumChg11.Name = "SumChg11";
			
			FormulaData KER11 = ROUND(Netchg11 / SumChg11,2);
			KER11.Name = "KER11";
			
			
			//KERM#12 Period 60
			FormulaData Netchg12 = CLOSE - REF(CLOSE,60);
			Netchg12.Name = "Netchg12";
			
			FormulaData SumChg12 = SUM(ABS(CLOSE - REF( CLOSE,1)),60);
			SumChg12.Name = "SumChg12";
			
			FormulaData KER12 = ROUND(Netchg12 / SumChg12,2);
			KER12.Name = "KER12";
			
			
			//KERM#13 Period 65
			FormulaData Netchg13 = CLOSE - REF(CLOSE,65);
			Netchg13.Name = "Netchg13";
			
			FormulaData SumChg13 = SUM(ABS(CLOSE - REF( CLOSE,1)),65);
			SumChg13.Name = "SumChg13";
			
			FormulaData KER13 = ROUND(Netchg13 / SumChg13,2);
			KER13.Name = "KER13";
			
			
			//KERM#14 Period 70
			FormulaData Netchg14 = CLOSE - REF(CLOSE,70);
			Netchg14.Name = "Netchg14";
			
			FormulaData SumChg14 = SUM(ABS(CLOSE - REF( CLOSE,1)),70);
			SumChg14.Name = "SumChg14";
			
			FormulaData KER14 = ROUND(Netchg14 / SumChg14,2);
			KER14.Name = "KER14";
			
			
			//KERM#15 Period 75
			FormulaData Netchg15 = CLOSE - REF(CLOSE,75);
			Netchg15.Name = "Netchg15";
			
			FormulaData SumChg15 = SUM(ABS(CLOSE - REF( CLOSE,1)),75);
			SumChg15.Name = "SumChg15";
			
			FormulaData KER15 = ROUND(Netchg15 / SumChg15,2);
			KER15.Name = "KER15";
			
			
			//KERM#16 Period 80
			FormulaData Netchg16 = CLOSE - REF(CLOSE,80);
			Netchg16.Name = "Netchg16";
			
			FormulaData SumChg16 = SUM(ABS(CLOSE - REF( CLOSE,1)),80);
			SumChg16.Name = "SumChg16";
			
			FormulaData KER16 = ROUND(Netchg16 / SumChg16,2);
			KER16.Name = "KER16";
			
			//KERM#17 Period 85
			FormulaData Netchg17 = CLOSE - REF(CLOSE,85);
			Netchg17.Name = "Netchg17";
			
			FormulaData SumChg17 = SUM(ABS(CLOSE - REF( CLOSE,1)),85);
			SumChg17.Name = "SumChg17";
			
			FormulaData KER17 = ROUND(Netchg17 / SumChg17,2);
			KER17.Name = "KER17";
			
			//KERM#18 Period 90
			FormulaData Netchg18 = CLOSE - REF(CLOSE,90);
			Netchg18.Name = "Netchg18";
			
			FormulaData SumChg18 = SUM(ABS(CLOSE - REF( CLOSE,1)),90);
			SumChg18.Name = "SumChg18";
			
			FormulaData KER18 = ROUND(Netchg18 / SumChg18,2);
			KER18.Name = "KER18";
			
			
			//KERM#19 Period 95
			FormulaData Netchg19 = CLOSE - REF(CLOSE,95);
			Netchg19.Name = "Netchg19";
			
			FormulaData SumChg19 = SUM(ABS(CLOSE - REF( CLOSE,1)),95);
			SumChg19.Name = "SumChg19";
			
			FormulaData KER19 = ROUND(Netchg19 / SumChg19,2);
			KER19.Name = "KER19";
			
			//KERM#20 Period 100
			FormulaData Netchg20 = CLOSE - REF(CLOSE,100);
			Netchg20.Name = "Netchg20";
			
			FormulaData SumChg20 = SUM(ABS(CLOSE - REF( CLOSE,1)),100);
			SumChg20.Name = "SumChg20";
			
			FormulaData KER20 = ROUND(Netchg20 / SumChg20,2);
			KER20.Name = "KER20";

			// A1 0-5
			// A2 0-10
			// A3 0-15
			// A4 0-20
			// A5 0-25
			// A6 0-30
			// A7 0-35
			// A8 0-40
			// A9 0-45
			// A10 0-50
			// A11 0-55
			// A12 0-60
			// A13 0-65
			// A14 0-70
			// A15 0-75
			// A16 0-80
			// A17 0-85
			// A18 0-90
			// A19 0-95
			// A20 0-100
			FormulaData A1 = IF (KER1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF (KER2 >= 0, 1, 0);
			A2.Name = "A2";
					FormulaData A3 = IF (KER3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF (KER4 >= 0, 1, 0);
			A4.Name = "A4";
					FormulaData A5 = IF (KER5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF (KER6 >= 0, 1, 0);
			A6.Name = "A6";
					FormulaData A7 = IF (KER7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF (KER8 >= 0, 1, 0);
			A8.Name = "A8";
					FormulaData A9 = IF (KER9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF (KER10 >= 0, 1, 0);
			A10.Name = "A10";
					FormulaData A11 = IF (KER11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF (KER12 >= 0, 1, 0);
			A12.Name = "A12";
					FormulaData A13 = IF (KER13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF (KER14 >= 0, 1, 0);
			A14.Name = "A14";
					FormulaData A15 = IF (KER15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF (KER16 >= 0, 1, 0);
			A16.Name = "A16";
					FormulaData A17 = IF (KER17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF (KER18 >= 0, 1, 0);
			A18.Name = "A18";
					FormulaData A19 = IF (KER19 >= 0 , 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF (KER20 >= 0 , 1, 0);
			A20.Name = "A20";
			
			// Total counts the non-negative votes and runs from 0 to 20. If the close is above its
			// level 5 to 50 bars ago but below its level 55 to 100 bars ago, Total is 10.
			FormulaData Total=(A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10
														+ A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the vote count.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// Closeup includes an unchanged close, so every bar with a previous close falls in
			// exactly one of Closeup and CloseDn. Each AA pair uses this split to choose a hollow
			// or a filled body.
			FormulaData Closeup=(CLOSE >= REF(CLOSE,1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
			CloseDn.Name = "CloseDn";	
			
			// Bar colouring by DALDARA: 1 compares Total with the previous bar's Total, and 2 to 21
			// test the single vote A1 to A20. AA1 covers a falling vote on an up or flat close.
			// Only one branch can match, because DALDARA equals exactly one value.
			FormulaData AA1=IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK , IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK , IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK , IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK , IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK , IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK , IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK , IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK , IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK , IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK , IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK , IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK , IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK , IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK , IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK , IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK , IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK , IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK , IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK , IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK , IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK , Double.NaN)))))))))))))))))))));
		AA1.Name = "AA1";
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// AA2 repeats the AA1 tests and differs only in the close direction, so on any bar at most
		// one of the pair holds STOCK. The other stays NaN and draws nothing.
		FormulaData AA2=IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK , IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK , IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK , IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK , IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK , IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK , IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK , IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK , IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK , IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK , IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK , IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK , IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK , IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK , IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK , IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK , IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK , IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK , IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK , IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK , IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK , Double.NaN)))))))))))))))))))));
		AA2.Name = "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// A rising or flat Total for DALDARA 1, or a vote of 1, colours the bar blue. Closes that are
		// up or flat get a white body.
		FormulaData AA3=IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK , IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK , IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK , IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK , IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK , IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK , IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK , IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK , IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK , IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK , IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK , IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK , IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK , IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK , IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK , IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK , IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK , IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK , IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK , IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK , IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK , Double.NaN)))))))))))))))))))));
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		// This mirrors AA3 for down closes, where the body is filled blue. For DALDARA 0 or 22 and 23,
		// none of AA1 to AA4 matches and they stay NaN.
		FormulaData AA4=IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK , IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK , IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK , IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK , IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK , IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK , IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK , IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK , IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK , IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK , IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK , IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK , IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK , IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK , IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK , IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK , IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK , IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK , IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK , IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK , IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK , Double.NaN)))))))))))))))))))));
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// DALDARA 22 tests the close against the pivot pair DD and DD1. A close below both gives red.
		FormulaData AA5=IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK , Double.NaN);
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA6=IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK , Double.NaN);
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// A close equal to PLmx counts as blue. When DD equals DD1, the gold band between PLmn and
		// PLmx is empty, so every close is red or blue.
		FormulaData AA7=IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK , Double.NaN);
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8=IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK , Double.NaN);
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Gold is for a close between the pivots (or on PLmn). A close exactly on PLmn, below
		// PLmx, is gold.
		FormulaData AA9=IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK , Double.NaN);
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10=IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK , Double.NaN);
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// DALDARA 23 uses the same three-band test against Tenkan and Kijun instead of the pivot pair.
		FormulaData AA11=IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK , Double.NaN);
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA12=IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK , Double.NaN);
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// As with the pivots, a close equal to MxTK is blue, and when Tenkan equals Kijun no close
		// can be gold.
		FormulaData AA13=IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK , Double.NaN);
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14=IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK , Double.NaN);
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// A close exactly on MnTK, below MxTK, is gold.
		FormulaData AA15=IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK , Double.NaN);
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16=IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK , Double.NaN);
		AA16.Name = "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
		
			
		// Hides the value labels of the colouring series.
		SETTEXTVISIBLE(AA1,false);
		SETTEXTVISIBLE(AA2,false);
		SETTEXTVISIBLE(AA3,false);		
		SETTEXTVISIBLE(AA4,false);
		SETTEXTVISIBLE(AA5,false);
		SETTEXTVISIBLE(AA6,false);
		SETTEXTVISIBLE(AA7,false);		
		SETTEXTVISIBLE(AA8,false);
		SETTEXTVISIBLE(AA9,false);
		SETTEXTVISIBLE(AA10,false);
		SETTEXTVISIBLE(AA11,false);		
		SETTEXTVISIBLE(AA12,false);
		SETTEXTVISIBLE(AA13,false);
		SETTEXTVISIBLE(AA14,false);
		SETTEXTVISIBLE(AA15,false);		
		SETTEXTVISIBLE(AA16,false);
			
			
		// Only these series are returned. The efficiency ratios, votes and Total serve only as
		// inputs to the AA conditions.
		return new FormulaPackage ( new FormulaData[]{ BBMID, BBH, BBL, BBH2, BBL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, NG1, NR1, NB1, 
			NR2, NG2, NR3, DD, DD1, WD, PL1, PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, 
			AA12, AA13, AA14, AA15, AA16 }, "" );
   } 
 } 
}
