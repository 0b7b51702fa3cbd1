/*
 * Builds a set of chart series from price and volume. It draws ATR-scaled bands around a smoothed,
 * lagged typical-price average, Ichimoku lines with cloud fills, and a short pivot band. It also
 * colours bars using twenty money-flow ratios taken over stepped windows. Run first stores the
 * data provider, then builds every series in order from it, reading the public fields as its
 * inputs. Intermediate series such as TotalA or the flags feed only the bar-colouring series. Only
 * the series listed in the returned package are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula that draws ATR-scaled bands around a lagged typical-price average, an Ichimoku
	/// cloud with fills, a short pivot band, and bar colouring chosen by DALDARA and AB.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_IC_ATR_Bands_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Window of the typical-price average behind MID, and through Base the centre of every ATR
		/// band.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Bar count for the high/low midpoint that gives Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Sets the Kijun window, the shift of both Senkou spans and the Chikou offset. Doubled, it
		/// is also the SenkouB window, so the default 26 gives 52.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only an exact 0 hides Chikou. Any other value, such as 0.5, plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects which bar-colouring family is active. Values 22 and 23 ignore AB.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// 1 colours from the A flags (sign of each money-flow line). 2 colours from the B flags
		/// (each line against its own EMA).
		/// </summary>
		public double AB;
		/// <summary>
		/// Window of the first money-flow line. Line k, counting from 0, uses BL + k*INC.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step between the twenty money-flow windows. With BL 3 and INC 3 the windows are 3, 6,
		/// ..., 60.
		/// </summary>
		public double INC;
		/// <summary>
		/// EMA length that smooths each money-flow ratio for the B flags.
		/// </summary>
		public double AVGPERIOD;
		
		/// <summary>
		/// Registers eleven inputs in a fixed order. Run reads the matching public fields.
		/// </summary>
		public DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Arguments after the name are default, minimum and maximum. Every input is a double,
			// so DALDARA and AB are later compared with exact equality to whole numbers.
			AddParam("BBN", "60", "10", "100" ,"", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3" ,"", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4" ,"", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100" ,"", FormulaParamType.Double);
			// Declared range 0 to 1, but Run tests only for equality with 0.
			AddParam("Chikou_Plt", "0", "0", "1" ,"", FormulaParamType.Double);
			// DALDARA 1 colours bars by the change in a total, 2 to 21 by one line of the twenty-line
			// money-flow stack, 22 by the pivot band and 23 by the Tenkan/Kijun range.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
			// Only 1 and 2 select a family. A value such as 1.5 matches neither AB==1 nor AB==2,
			// so DALDARA 1 to 21 then colour no bar.
			AddParam("AB", "2", "1", "2" ,"", FormulaParamType.Double);
			// BL and Inc both have a floor of 2. At their maximum of 100, the longest window BL +
			// 19*Inc reaches 100 + 1900 = 2000 bars.
			AddParam("BL", "3", "2", "100", "", FormulaParamType.Double);
			AddParam("Inc", "3", "2", "100", "", FormulaParamType.Double);
			AddParam("AvgPeriod", "2", "0", "100" ,"", FormulaParamType.Double);
		}


		/// <summary>
		/// Builds every series from DP in dependency order and returns 45 of them. The money-flow
		/// stack, its flags and totals are computed only to decide which colour series hold a bar
		/// on each bar.
		/// </summary>
		public override  FormulaPackage  Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any series is built. Every price and volume series below is read after
			// this assignment.
			DataProvider = DP;
			// The one-bar REF lag makes bar t use the BBN bars ending at t-1. INV is named and
			// styled but reaches the chart only through Base.
			FormulaData INV = REF(MA((H+L+C) / 3, BBN), 1);
			INV.Name = "MID";
			INV.SetAttrs("Width3,ColorBlue");
			// The second smoothing uses a fixed 60 bars, not BBN. With defaults, Cen is a 60-bar
			// mean of a 60-bar mean.
			FormulaData Base = MA(INV, 60);
			Base.Name= "Base";
			// ATR(10) averaged over 60 bars becomes TR, the unit for all band offsets.
			FormulaData A = 1* ATR(10);
			A.Name = "A";
			// TR is reassigned to the one-bar true range further down. The bands are built before
			// that, so moving band code below it would scale them by the wrong series.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			
			// Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 TR from Base. For example, Base 100 and
			// TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, with the lower bands
			// mirrored.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen plots Base under its own name and style. Base itself is not in the package.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			
			
			// Midpoint of the highest high and lowest low over the window. For example, a high of
			// 110 and a low of 100 give 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
	
			FormulaData Kijun = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset shifts the close the opposite way from the positive REF lags
			// used elsewhere. When CHIKOU_PLT is 0, every bar is NaN.
			FormulaData Chikou = IF(CHIKOU_PLT==0, NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name= "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Lower and upper of Tenkan and Kijun. They bound the U1/D1 fills and the DALDARA 23
			// zones.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name= "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name= "MxTK";
			(Tenkan>=Kijun).Name = "BLTK";
			(Tenkan<Kijun).Name = "BRTK";
			// The positive offset places at bar t the Tenkan/Kijun average from KIJUNPERIOD bars
			// earlier, 26 by default.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Same shift as SenkouA, but taken from the high/low midpoint over twice KIJUNPERIOD.
			FormulaData SenkouB = REF((HHV(H, KIJUNPERIOD*2) + LLV(L,KIJUNPERIOD*2))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper cloud edges. U1 and D1 compare Tenkan and Kijun against these.
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA>=SenkouB).Name = "BLSAB";
			(SenkouA<SenkouB).Name = "BRSAB";
			// Fills only when both Tenkan and Kijun are above the whole cloud. For example, Tenkan
			// 105, Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so the fill
			// spans 100 to 103. D1 is the mirror case below the cloud.
			FormulaData U1 = FILLRGN((MnTK>MxSAB), MnTK, MxSAB);
			U1.SetAttrs("Brush#307FFF00");
			FormulaData D1 = FILLRGN((MxTK<MnSAB), MxTK, MnSAB);
			D1.SetAttrs("Brush#30F4A460");
			// The cloud colour follows whichever span is on top. Where SenkouA equals SenkouB,
			// neither U2 nor D2 fills.
			FormulaData U2 = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB);
			U2.SetAttrs("Brush#300000FF");
			FormulaData D2 = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB);
			D2.SetAttrs("Brush#30FF0000");
			// Same rule for Tenkan against Kijun. Equal values fill neither U3 nor D3.
			FormulaData U3 = FILLRGN((Tenkan>Kijun), Tenkan, Kijun);
			U3.SetAttrs("Brush#3500FFFF");
			FormulaData D3 = FILLRGN((Kijun>Tenkan), Tenkan, Kijun);
			D3.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			
			
			// Three-bar typical-price average lagged one bar. DD1 lags it once more, so at bar t
			// it covers bars t-4 to t-2.
			FormulaData DD = REF(MA((H+L+C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar version with the same one-bar lag. It is plotted but used by nothing
			// else.
			FormulaData WD = REF(MA((H+L+C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the pivot band that DALDARA 22 tests the close against.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PL1 fills while DD is above DD1, and PL2 while it is below. Equal values leave no
			// fill.
			FormulaData PL1 = FILLRGN((DD>DD1), DD, DD1);
			PL1.SetAttrs("Brush#5000FF00");
			FormulaData PL2 = FILLRGN((DD<DD1), DD, DD1);
			PL2.SetAttrs("Brush#80008000");
			
			
			// Taking the previous close into the high and low turns TR below into the true range
			// of each bar, including any gap.
			FormulaData TRH = MAX(HIGH, REF(CLOSE, 1));
			TRH.Name = "TRH";
			FormulaData TRL = MIN(LOW, REF(CLOSE, 1));
			TRL.Name = "TRL";
			// Overwrites the band unit variable. From here on, TR means this one-bar range.
			TR = TRH - TRL;
			TR.Name = "TR";
			// The numerator is 2*C - TRH - TRL, which runs from -TR to +TR. A zero range is
			// replaced by 999999 to avoid dividing by zero. That can only happen when C, TRH and
			// TRL are all equal, so the numerator is 0 and ADV comes out 0. For example, TRH 12,
			// TRL 10, C 11.5 and V 1000 give 1 / 2 * 1000 = 500.
			FormulaData ADV = (CLOSE - TRL - (TRH - CLOSE)) / IF(TR==0, 999999, TR) * VOLUME;
			ADV.Name = "ADV";
			
						
			// Volume-weighted mean of ADV over the window divided by the mean volume, with 0 when
			// that mean is 0. Each ADV lies between -VOLUME and +VOLUME, so the ratio stays within
			// -1 to 1. For example, ADV 500 and VOLUME 1000 on every bar gives 0.5.
			FormulaData TMFa = IF(WMA(VOLUME, BL)== 0, 0 ,WMA(ADV, BL) / WMA(VOLUME, BL));
			TMFa.Name = "TMFa";
			// Used only by the B flags, which compare each line with its smoothed self.
			FormulaData TMFAa = EMA(TMFa, AVGPERIOD);
			TMFAa.Name = "TMFAa";
			
			// The remaining nineteen lines repeat TMFa with window BL + k*INC for k = 1 to 19.
			// Each is smoothed by the same AVGPERIOD.
			FormulaData TMFb = IF(WMA(VOLUME, BL + 1 * INC)== 0, 0 ,WMA(ADV, BL + 1 * INC) / WMA(VOLUME, BL + 1 * INC));
			TMFb.Name = "TMFb";
			FormulaData TMFAb = EMA(TMFb, AVGPERIOD);
			TMFAb.Name = "TMFAb";
			FormulaData TMFc = IF(WMA(VOLUME, BL + 2 * INC)== 0, 0 ,WMA(ADV, BL + 2 * INC) / WMA(VOLUME, BL + 2 * INC));
			TMFc.Name = "TMFc";
			FormulaData TMFAc = EMA(TMFc, AVGPERIOD);
			TMFAc.Name = "TMFAc";
			FormulaData TMFd = IF(WMA(VOLUME, BL + 3 * INC)== 0, 0 ,WMA(ADV, BL + 3 * INC) / WMA(VOLUME, BL + 3 * INC));
			TMFd.Name = "TMFd";
			FormulaData TMFAd = EMA(TMFd, AVGPERIOD);
			TMFAd.Name = "TMFAd";
			FormulaData TMFe = IF(WMA(VOLUME, BL + 4 * INC)== 0, 0 ,WMA(ADV, BL + 4 * INC) / WMA(VOLUME, BL + 4 * INC));
			TMFe.Name = "TMFe";
			FormulaData TMFAe = EMA(TMFe, AVGPERIOD);
			TMFAe.Name = "TMFAe";
			FormulaData TMFf = IF(WMA(VOLUME, BL + 5 * INC)== 0, 0 ,WMA(ADV, BL + 5 * INC) / WMA(VOLUME, BL + 5 * INC));
			TMFf.Name = "TMFf";
			FormulaData TMFAf = EMA(TMFf, AVGPERIOD);
			TMFAf.Name = "TMFAf";
			FormulaData TMFg = IF(WMA(VOLUME, BL + 6 * INC)== 0, 0 ,WMA(ADV, BL + 6 * INC) / WMA(VOLUME, BL + 6 * INC));
			TMFg.Name = "TMFg";
			FormulaData TMFAg = EMA(TMFg, AVGPERIOD);
			TMFAg.Name = "TMFAg";
			FormulaData TMFh = IF(WMA(VOLUME, BL + 7 * INC)== 0, 0 ,WMA(ADV, BL + 7 * INC) / WMA(VOLUME, BL + 7 * INC));
			TMFh.Name = "TMFh";
			FormulaData TMFAh = EMA(TMFh, AVGPERIOD);
			TMFAh.Name = "TMFAh";
			FormulaData TMFi = IF(WMA(VOLUME, BL + 8 * INC)== 0, 0 ,WMA(ADV, BL + 8 * INC) / WMA(VOLUME, BL + 8 * INC));
			TMFi.Name = "TMFi";
			FormulaData TMFAi = EMA(TMFi, AVGPERIOD);
			TMFAi.Name = "TMFAi";
			FormulaData TMFj = IF(WMA(VOLUME, BL + 9 * INC)== 0, 0 ,WMA(ADV, BL + 9 * INC) / WMA(VOLUME, BL + 9 * INC));
			TMFj.Name = "TMFj";
			FormulaData TMFAj = EMA(TMFj, AVGPERIOD);
			TMFAj.Name = "TMFAj";
			FormulaData TMFk = IF(WMA(VOLUME, BL + 10 * INC)== 0, 0 ,WMA(ADV, BL + 10 * INC) / WMA(VOLUME, BL + 10 * INC));
			TMFk.Name = "TMFk";
			FormulaData TMFAk = EMA(TMFk, AVGPERIOD);
			TMFAk.Name = "TMFAk";
			FormulaData TMFl = IF(WMA(VOLUME, BL + 11 * INC)== 0, 0 ,WMA(ADV, BL + 11 * INC) / WMA(VOLUME, BL + 11 * INC));
			TMFl.Name = "TMFl";
			FormulaData TMFAl = EMA(TMFl, AVGPERIOD);
			TMFAl.Name = "TMFAl";
			FormulaData TMFm = IF(WMA(VOLUME, BL + 12 * INC)== 0, 0 ,WMA(ADV, BL + 12 * INC) / WMA(VOLUME, BL + 12 * INC));
			TMFm.Name = "TMFm";
			FormulaData TMFAm = EMA(TMFm, AVGPERIOD);
			TMFAm.Name = "TMFAm";
			FormulaData TMFn = IF(WMA(VOLUME, BL + 13 * INC)== 0, 0 ,WMA(ADV, BL + 13 * INC) / WMA(VOLUME, BL + 13 * INC));
			TMFn.Name = "TMFn";
			FormulaData TMFAn = EMA(TMFn, AVGPERIOD);
			TMFAn.Name = "TMFAn";
			FormulaData TMFo = IF(WMA(VOLUME, BL + 14 * INC)== 0, 0 ,WMA(ADV, BL + 14 * INC) / WMA(VOLUME, BL + 14 * INC));
			TMFo.Name = "TMFo";
			FormulaData TMFAo = EMA(TMFo, AVGPERIOD);
			TMFAo.Name = "TMFAo";
			FormulaData TMFp = IF(WMA(VOLUME, BL + 15 * INC)== 0, 0 ,WMA(ADV, BL + 15 * INC) / WMA(VOLUME, BL + 15 * INC));
			TMFp.Name = "TMFp";
			FormulaData TMFAp = EMA(TMFp, AVGPERIOD);
			TMFAp.Name = "TMFAp";
			FormulaData TMFq = IF(WMA(VOLUME, BL + 16 * INC)== 0, 0 ,WMA(ADV, BL + 16 * INC) / WMA(VOLUME, BL + 16 * INC));
			TMFq.Name = "TMFq";
			FormulaData TMFAq = EMA(TMFq, AVGPERIOD);
			TMFAq.Name = "TMFAq";
			FormulaData TMFr = IF(WMA(VOLUME, BL + 17 * INC)== 0, 0 ,WMA(ADV, BL + 17 * INC) / WMA(VOLUME, BL + 17 * INC));
			TMFr.Name = "TMFr";
			FormulaData TMFAr = EMA(TMFr, AVGPERIOD);
			TMFAr.Name = "TMFAr";
			FormulaData TMFs = IF(WMA(VOLUME, BL + 18 * INC)== 0, 0 ,WMA(ADV, BL + 18 * INC) / WMA(VOLUME, BL + 18 * INC));
			TMFs.Name = "TMFs";
			FormulaData TMFAs = EMA(TMFs, AVGPERIOD);
			TMFAs.Name = "TMFAs";
			// Last and longest line: window BL + 19*INC, which is 60 at the defaults.
			FormulaData TMFt = IF(WMA(VOLUME, BL + 19 * INC)== 0, 0 ,WMA(ADV, BL + 19 * INC) / WMA(VOLUME, BL + 19 * INC));
			TMFt.Name = "TMFt";
			FormulaData TMFAt = EMA(TMFt, AVGPERIOD);
			TMFAt.Name = "TMFAt";
			
			
			// A flag is 1 when its line is at or above zero, so a zero ratio counts as positive. B
			// is 1 when the line is at or above its EMA. Flag n uses the nth line, A1 and B1 from
			// TMFa through A20 and B20 from TMFt.
			FormulaData A1 = IF(TMFa>=0, 1, 0);
			A1.Name = "A1";
			FormulaData B1 = IF(TMFa>=TMFAa, 1, 0);
			B1.Name = "B1";
			FormulaData A2 = IF(TMFb>=0, 1, 0);
			A2.Name = "A2";
			FormulaData B2 = IF(TMFb>=TMFAb, 1, 0);
			B2.Name = "B2";
			FormulaData A3 = IF(TMFc>=0, 1, 0);
			A3.Name = "A3";
			FormulaData B3 = IF(TMFc>=TMFAc, 1, 0);
			B3.Name = "B3";
			FormulaData A4 = IF(TMFd>=0, 1, 0);
			A4.Name = "A4";
			FormulaData B4 = IF(TMFd>=TMFAd, 1, 0);
			B4.Name = "B4";
			FormulaData A5 = IF(TMFe>=0, 1, 0);
			A5.Name = "A5";
			FormulaData B5 = IF(TMFe>=TMFAe, 1, 0);
			B5.Name = "B5";
			FormulaData A6 = IF(TMFf>=0, 1, 0);
			A6.Name = "A6";
			FormulaData B6 = IF(TMFf>=TMFAf, 1, 0);
			B6.Name = "B6";
			FormulaData A7 = IF(TMFg>=0, 1, 0);
			A7.Name = "A7";
			FormulaData B7 = IF(TMFg>=TMFAg, 1, 0);
			B7.Name = "B7";
			FormulaData A8 = IF(TMFh>=0, 1, 0);
			A8.Name = "A8";
			FormulaData B8 = IF(TMFh>=TMFAh, 1, 0);
			B8.Name = "B8";
			FormulaData A9 = IF(TMFi>=0, 1, 0);
			A9.Name = "A9";
			FormulaData B9 = IF(TMFi>=TMFAi, 1, 0);
			B9.Name = "B9";
			FormulaData A10 = IF(TMFj>=0, 1, 0);
			A10.Name = "A10";
			FormulaData B10 = IF(TMFj>=TMFAj, 1, 0);
			B10.Name = "B10";
			FormulaData A11 = IF(TMFk>=0, 1, 0);
			A11.Name = "A11";
			FormulaData B11 = IF(TMFk>=TMFAk, 1, 0);
			B11.Name = "B11";
			FormulaData A12 = IF(TMFl>=0, 1, 0);
			A12.Name = "A12";
			FormulaData B12 = IF(TMFl>=TMFAl, 1, 0);
			B12.Name = "B12";
			FormulaData A13 = IF(TMFm>=0, 1, 0);
			A13.Name = "A13";
			FormulaData B13 = IF(TMFm>=TMFAm, 1, 0);
			B13.Name = "B13";
			FormulaData A14 = IF(TMFn>=0, 1, 0);
			A14.Name = "A14";
			FormulaData B14 = IF(TMFn>=TMFAn, 1, 0);
			B14.Name = "B14";
			FormulaData A15 = IF(TMFo>=0, 1, 0);
			A15.Name = "A15";
			FormulaData B15 = IF(TMFo>=TMFAo, 1, 0);
			B15.Name = "B15";
			FormulaData A16 = IF(TMFp>=0, 1, 0);
			A16.Name = "A16";
			FormulaData B16 = IF(TMFp>=TMFAp, 1, 0);
			B16.Name = "B16";
			FormulaData A17 = IF(TMFq>=0, 1, 0);
			A17.Name = "A17";
			FormulaData B17 = IF(TMFq>=TMFAq, 1, 0);
			B17.Name = "B17";
			FormulaData A18 = IF(TMFr>=0, 1, 0);
			A18.Name = "A18";
			FormulaData B18 = IF(TMFr>=TMFAr, 1, 0);
			B18.Name = "B18";
			FormulaData A19 = IF(TMFs>=0, 1, 0);
			A19.Name = "A19";
			FormulaData B19 = IF(TMFs>=TMFAs, 1, 0);
			B19.Name = "B19";
			FormulaData A20 = IF(TMFt>=0, 1, 0);
			A20.Name = "A20";
			FormulaData B20 = IF(TMFt>=TMFAt, 1, 0);
			B20.Name = "B20";
			
			
			
			// Counting twenty 0/1 flags and multiplying by 5 puts TotalA on a 0 to 100 scale in
			// steps of 5. For example, 13 non-negative lines give 65.
			FormulaData TotalA = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)* 5;
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorBlack");
			// Same scaling for the B flags. DALDARA 1 with AB 2 compares this with its previous
			// bar.
			FormulaData TotalB = (B1+B2+B3+B4+B5+B6+B7+B8+B9+B10+B11+B12+B13+B14+B15+B16+B17+B18+B19+B20)* 5;
			TotalB.Name = "TotalB";
			TotalB.SetAttrs("Width2,ColorBlack");
			
			
			// An unchanged close counts as up. Any bar with a defined previous close is therefore
			// exactly one of Closeup and CloseDn.
			FormulaData Closeup = CLOSE>=REF(CLOSE, 1);
			Closeup.Name ="Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE, 1);
			CloseDn.Name ="CloseDn";
			

			// Only the branch that matches DALDARA can be true, and each branch returns STOCK so the
			// bar is drawn in this series' style. DALDARA 1 marks bars where TotalA fell from the
			// previous bar. DALDARA n from 2 to 21 tests flag A(n-1). Any other DALDARA, or AB other than
			// 1, leaves NaN and no bar is drawn.
			FormulaData AA1 = IF(DALDARA==1 & AB==1 & TotalA<REF(TotalA, 1) & Closeup, STOCK, IF(DALDARA==2 & AB==1 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & AB==1 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & AB==1 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & AB==1 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & AB==1 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & AB==1 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & AB==1 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & AB==1 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & AB==1 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & AB==1 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & AB==1 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & AB==1 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & AB==1 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & AB==1 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & AB==1 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & AB==1 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & AB==1 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & AB==1 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & AB==1 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & AB==1 & A20==0 & Closeup, STOCK, NaN)))))))))))))))))))));
			// Up-close bars in a weak state are drawn hollow, with a white body and dark-red
			// outline.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same test as AA1 with a down close, drawn as a filled dark-red body.
			FormulaData AA2 = IF(DALDARA==1 & AB==1 & TotalA<REF(TotalA, 1) & CloseDn, STOCK, IF(DALDARA==2 & AB==1 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & AB==1 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & AB==1 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & AB==1 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & AB==1 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & AB==1 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & AB==1 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & AB==1 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & AB==1 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & AB==1 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & AB==1 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & AB==1 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & AB==1 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & AB==1 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & AB==1 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & AB==1 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & AB==1 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & AB==1 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & AB==1 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & AB==1 & A20==0 & CloseDn, STOCK, NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Complement of AA1: flag 1, or TotalA not below its previous bar, with an up close.
			// Drawn hollow with a blue outline.
			FormulaData AA3 = IF(DALDARA==1 & AB==1 & TotalA>=REF(TotalA, 1) & Closeup, STOCK, IF(DALDARA==2 & AB==1 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & AB==1 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & AB==1 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & AB==1 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & AB==1 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & AB==1 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & AB==1 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & AB==1 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & AB==1 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & AB==1 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & AB==1 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & AB==1 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & AB==1 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & AB==1 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & AB==1 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & AB==1 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & AB==1 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & AB==1 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & AB==1 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & AB==1 & A20==1 & Closeup, STOCK, NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Down-close counterpart of AA3, drawn filled blue.
			FormulaData AA4 = IF(DALDARA==1 & AB==1 & TotalA>=REF(TotalA, 1) & CloseDn, STOCK, IF(DALDARA==2 & AB==1 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & AB==1 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & AB==1 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & AB==1 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & AB==1 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & AB==1 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & AB==1 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & AB==1 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & AB==1 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & AB==1 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & AB==1 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & AB==1 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & AB==1 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & AB==1 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & AB==1 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & AB==1 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & AB==1 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & AB==1 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & AB==1 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & AB==1 & A20==1 & CloseDn, STOCK, NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			
			// AA5 to AA8 mirror AA1 to AA4 with AB==2, TotalB and the B flags. Flag, close
			// direction and AB are each mutually exclusive, so for DALDARA 1 to 21 at most one of
			// the eight holds on a bar.
			FormulaData AA5 = IF(DALDARA==1 & AB==2 & TotalB<REF(TotalB, 1) & Closeup, STOCK, IF(DALDARA==2 & AB==2 & B1==0 & Closeup, STOCK, IF(DALDARA==3 & AB==2 & B2==0 & Closeup, STOCK, IF(DALDARA==4 & AB==2 & B3==0 & Closeup, STOCK, IF(DALDARA==5 & AB==2 & B4==0 & Closeup, STOCK, IF(DALDARA==6 & AB==2 & B5==0 & Closeup, STOCK, IF(DALDARA==7 & AB==2 & B6==0 & Closeup, STOCK, IF(DALDARA==8 & AB==2 & B7==0 & Closeup, STOCK, IF(DALDARA==9 & AB==2 & B8==0 & Closeup, STOCK, IF(DALDARA==10 & AB==2 & B9==0 & Closeup, STOCK, IF(DALDARA==11 & AB==2 & B10==0 & Closeup, STOCK, IF(DALDARA==12 & AB==2 & B11==0 & Closeup, STOCK, IF(DALDARA==13 & AB==2 & B12==0 & Closeup, STOCK, IF(DALDARA==14 & AB==2 & B13==0 & Closeup, STOCK, IF(DALDARA==15 & AB==2 & B14==0 & Closeup, STOCK, IF(DALDARA==16 & AB==2 & B15==0 & Closeup, STOCK, IF(DALDARA==17 & AB==2 & B16==0 & Closeup, STOCK, IF(DALDARA==18 & AB==2 & B17==0 & Closeup, STOCK, IF(DALDARA==19 & AB==2 & B18==0 & Closeup, STOCK, IF(DALDARA==20 & AB==2 & B19==0 & Closeup, STOCK, IF(DALDARA==21 & AB==2 & B20==0 & Closeup, STOCK, NaN)))))))))))))))))))));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6 = IF(DALDARA==1 & AB==2 & TotalB<REF(TotalB, 1) & CloseDn, STOCK, IF(DALDARA==2 & AB==2 & B1==0 & CloseDn, STOCK, IF(DALDARA==3 & AB==2 & B2==0 & CloseDn, STOCK, IF(DALDARA==4 & AB==2 & B3==0 & CloseDn, STOCK, IF(DALDARA==5 & AB==2 & B4==0 & CloseDn, STOCK, IF(DALDARA==6 & AB==2 & B5==0 & CloseDn, STOCK, IF(DALDARA==7 & AB==2 & B6==0 & CloseDn, STOCK, IF(DALDARA==8 & AB==2 & B7==0 & CloseDn, STOCK, IF(DALDARA==9 & AB==2 & B8==0 & CloseDn, STOCK, IF(DALDARA==10 & AB==2 & B9==0 & CloseDn, STOCK, IF(DALDARA==11 & AB==2 & B10==0 & CloseDn, STOCK, IF(DALDARA==12 & AB==2 & B11==0 & CloseDn, STOCK, IF(DALDARA==13 & AB==2 & B12==0 & CloseDn, STOCK, IF(DALDARA==14 & AB==2 & B13==0 & CloseDn, STOCK, IF(DALDARA==15 & AB==2 & B14==0 & CloseDn, STOCK, IF(DALDARA==16 & AB==2 & B15==0 & CloseDn, STOCK, IF(DALDARA==17 & AB==2 & B16==0 & CloseDn, STOCK, IF(DALDARA==18 & AB==2 & B17==0 & CloseDn, STOCK, IF(DALDARA==19 & AB==2 & B18==0 & CloseDn, STOCK, IF(DALDARA==20 & AB==2 & B19==0 & CloseDn, STOCK, IF(DALDARA==21 & AB==2 & B20==0 & CloseDn, STOCK, NaN)))))))))))))))))))));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA7 = IF(DALDARA==1 & AB==2 & TotalB>=REF(TotalB, 1) & Closeup, STOCK, IF(DALDARA==2 & AB==2 & B1==1 & Closeup, STOCK, IF(DALDARA==3 & AB==2 & B2==1 & Closeup, STOCK, IF(DALDARA==4 & AB==2 & B3==1 & Closeup, STOCK, IF(DALDARA==5 & AB==2 & B4==1 & Closeup, STOCK, IF(DALDARA==6 & AB==2 & B5==1 & Closeup, STOCK, IF(DALDARA==7 & AB==2 & B6==1 & Closeup, STOCK, IF(DALDARA==8 & AB==2 & B7==1 & Closeup, STOCK, IF(DALDARA==9 & AB==2 & B8==1 & Closeup, STOCK, IF(DALDARA==10 & AB==2 & B9==1 & Closeup, STOCK, IF(DALDARA==11 & AB==2 & B10==1 & Closeup, STOCK, IF(DALDARA==12 & AB==2 & B11==1 & Closeup, STOCK, IF(DALDARA==13 & AB==2 & B12==1 & Closeup, STOCK, IF(DALDARA==14 & AB==2 & B13==1 & Closeup, STOCK, IF(DALDARA==15 & AB==2 & B14==1 & Closeup, STOCK, IF(DALDARA==16 & AB==2 & B15==1 & Closeup, STOCK, IF(DALDARA==17 & AB==2 & B16==1 & Closeup, STOCK, IF(DALDARA==18 & AB==2 & B17==1 & Closeup, STOCK, IF(DALDARA==19 & AB==2 & B18==1 & Closeup, STOCK, IF(DALDARA==20 & AB==2 & B19==1 & Closeup, STOCK, IF(DALDARA==21 & AB==2 & B20==1 & Closeup, STOCK, NaN)))))))))))))))))))));
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA==1 & AB==2 & TotalB>=REF(TotalB, 1) & CloseDn, STOCK, IF(DALDARA==2 & AB==2 & B1==1 & CloseDn, STOCK, IF(DALDARA==3 & AB==2 & B2==1 & CloseDn, STOCK, IF(DALDARA==4 & AB==2 & B3==1 & CloseDn, STOCK, IF(DALDARA==5 & AB==2 & B4==1 & CloseDn, STOCK, IF(DALDARA==6 & AB==2 & B5==1 & CloseDn, STOCK, IF(DALDARA==7 & AB==2 & B6==1 & CloseDn, STOCK, IF(DALDARA==8 & AB==2 & B7==1 & CloseDn, STOCK, IF(DALDARA==9 & AB==2 & B8==1 & CloseDn, STOCK, IF(DALDARA==10 & AB==2 & B9==1 & CloseDn, STOCK, IF(DALDARA==11 & AB==2 & B10==1 & CloseDn, STOCK, IF(DALDARA==12 & AB==2 & B11==1 & CloseDn, STOCK, IF(DALDARA==13 & AB==2 & B12==1 & CloseDn, STOCK, IF(DALDARA==14 & AB==2 & B13==1 & CloseDn, STOCK, IF(DALDARA==15 & AB==2 & B14==1 & CloseDn, STOCK, IF(DALDARA==16 & AB==2 & B15==1 & CloseDn, STOCK, IF(DALDARA==17 & AB==2 & B16==1 & CloseDn, STOCK, IF(DALDARA==18 & AB==2 & B17==1 & CloseDn, STOCK, IF(DALDARA==19 & AB==2 & B18==1 & CloseDn, STOCK, IF(DALDARA==20 & AB==2 & B19==1 & CloseDn, STOCK, IF(DALDARA==21 & AB==2 & B20==1 & CloseDn, STOCK, NaN)))))))))))))))))))));
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			
			
			// DALDARA 22 colours by where the close sits against the pivot band: red when below PLmn,
			// blue when at or above PLmx, gold when strictly inside. Hollow versus filled again
			// follows Closeup and CloseDn.
			FormulaData AA17 = IF(DALDARA==22 & CLOSE<PLmn & Closeup, STOCK, NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA18 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn, STOCK, NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA19 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA20 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Both bounds are strict. A close exactly at PLmn while PLmx is higher matches none of
			// the three zones, so that bar gets no colour series. When PLmn equals PLmx, a close
			// equal to both falls in the blue zone.
			FormulaData AA9 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & Closeup, STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three zones to the range between Tenkan and Kijun, using
			// MnTK and MxTK.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup, STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup, STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & Closeup, STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			// Hides the value labels of the DALDARA 22 and 23 colour series.
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
		
// The array order runs bands, Ichimoku lines and fills, pivot lines and fills, then the colour
// series. Series left out, such as TotalA, MnTK or INV, are never drawn even though they are
// named.
return new  FormulaPackage ( new FormulaData[]   {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, 	U1, D1, U2, D2, U3, D3, DD, DD1,  WD,  PL1, PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, 																																														
AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
		}
		/// <summary>
		/// Fixed display name returned whatever inputs are set.
		/// </summary>
		public override string 	LongName 
		{
			get
			{
				return "Clouds";
			}
		}
		
		/// <summary>
		/// Always returns an empty string.
		/// </summary>
		public override string 	Description 
		{
			get
			{
				return "";
			}
		}
	}
}
