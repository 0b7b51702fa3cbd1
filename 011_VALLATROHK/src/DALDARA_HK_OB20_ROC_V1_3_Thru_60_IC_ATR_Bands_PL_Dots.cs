/*
 * Builds a price-chart overlay of ATR bands, Ichimoku lines and coloured bars from one price
 * series. Run builds every series from the data provider: bands around a slow average of typical
 * price, Tenkan, Kijun, Chikou and Senkou lines with filled regions, a short price-line channel,
 * and twenty rate-of-change flags summed into Total. The DALDARA field then picks which rule
 * colours the bars: Total or a single flag through RocSignal, the price-line channel, or the
 * Tenkan/Kijun pair. The public fields carry the periods and modes Run reads, and all series come
 * back together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

//{$END_CODE}

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_ROC_V1_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period of the typical-price average that the bands are centred on.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero leaves Chikou all NaN, so it is hidden; any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colouring mode: 1 uses Total, 2 to 21 use one ROC flag, 22 the price-line channel,
		/// 23 the Tenkan/Kijun pair; other values draw no bars.
		/// </summary>
		public double DALDARA;

        public DALDARA_HK_OB20_ROC_V1_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Each call gives three numbers after the name, and in every call the first lies
			// between the next two, so they read as default, low and high.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
			// The default of 2 selects the 3-bar ROC flag in RocSignal.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
			
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The price series used below are read only after this assignment.
			this.DataProvider = DP;
//{$BEGIN_CODE}
//*****************************************************************
//* DALDARA_HK_OB20_ROC_V1_3_Thru_60_IC_ATR_Bands_PL_Dots
//***************************************************************** 

			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			// MID is the BBN-bar average of (H + L + C) / 3, moved back one bar so the current bar
			// does not feed it; Base smooths it again over 60 bars.
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";

			// TR is the 60-bar average of the 10-bar ATR. The bands are Base plus or minus TR
			// times 1.618, 2.618, 4.25 and 6.85: with Base 100 and TR 2, UB1 is 103.236, UB2
			// 105.236, UB3 108.5 and UB4 113.7.
			FormulaData A = 1 * ATR(10);
			A.Name = "A";
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";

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

			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset gives each bar the close KIJUNPERIOD bars later, so the line
			// shows each close shifted back by that many bars.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair; the fills and mode 23 test against them
			// rather than either line alone.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			// The Tenkan/Kijun average is shifted forward KIJUNPERIOD bars, so each bar shows the
			// value from that many bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Senkou B uses a window twice the Kijun period (52 bars with the default 26) and the
			// same forward shift.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			// The green region is drawn only when both Tenkan and Kijun sit above the whole cloud,
			// meaning their lower line is above its upper edge.
			FormulaData TkAboveCloud = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			TkAboveCloud.SetAttrs("Brush#307FFF00");
			FormulaData TkBelowCloud = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			TkBelowCloud.SetAttrs("Brush#30F4A460");
			FormulaData CloudUp = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			CloudUp.SetAttrs("Brush#300000FF");
			// The strict comparison means equal Senkou values fill neither CloudUp nor CloudDn.
			FormulaData CloudDn = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			CloudDn.SetAttrs("Brush#30FF0000");
			FormulaData TkUp = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TkUp.SetAttrs("Brush#3500FFFF");
			FormulaData TkDn = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TkDn.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

//{*****************************************************************
//{*  price  Channel Vis price 1
//*****************************************************************} 

			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD is the 3-bar typical-price average moved back one bar, and DD1 is DD one bar
			// earlier, so the pair shows DD's latest step.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn form the channel mode 22 compares closes with.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PlUp fills while DD is rising and PlDn while it is falling; flat bars get neither.
			FormulaData PlUp = FILLRGN(DD > DD1, DD, DD1);
			PlUp.SetAttrs("Brush#5000FF00");
			FormulaData PlDn = FILLRGN(DD < DD1, DD, DD1);
			PlDn.SetAttrs("Brush#80008000");

//{*****************************************************************
//{*  rate of change - differnet 
//*****************************************************************} 

			FormulaData[] ROC = new FormulaData[20];
			for (int i = 0; i < ROC.Length; i++)
			{
				// Periods step by 3, so ROC1 covers 3 bars and ROC20 covers 60 bars.
				int period = 3 * (i + 1);
				// Percent change: a close of 110 against 100 three bars earlier gives 10.
				ROC[i] = (CLOSE - REF(CLOSE, period)) / REF(CLOSE, period) * 100;
				ROC[i].Name = "ROC" + (i + 1);
			}

			FormulaData[] AFlags = new FormulaData[ROC.Length];
			for (int i = 0; i < AFlags.Length; i++)
			{
				// A zero change counts as up, so a flat close sets the flag to 1.
				AFlags[i] = IF(ROC[i] >= 0, 1, 0);
				AFlags[i].Name = "A" + (i + 1);
			}

//*****************************************************************
//* Total
//***************************************************************** 

			FormulaData Total = AFlags[0];
			// Summing from the first flag gives Total a range of 0 to 20. For example, 13
			// non-negative ROCs give 13.
			for (int i = 1; i < AFlags.Length; i++)
				Total = Total + AFlags[i];
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

//*****************************************************************
//* Up down
//***************************************************************** 

			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			// Closeup and CloseDn split each bar by its close against the previous one, with an
			// unchanged close counting as up. Each colour pair uses them to draw a hollow white
			// body on up bars and a filled body on down bars.
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// AA1 and AA2 take Total falling or a flag of 0, and AA3 and AA4 take Total not
			// falling or a flag of 1. In modes 1 to 21 the four conditions therefore never
			// overlap.
			FormulaData AA1 = RocSignal(AFlags, Total < REF(Total, 1), 0, Closeup);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = RocSignal(AFlags, Total < REF(Total, 1), 0, CloseDn);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = RocSignal(AFlags, Total >= REF(Total, 1), 1, Closeup);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = RocSignal(AFlags, Total >= REF(Total, 1), 1, CloseDn);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

//*****************************************************************
//* PLC
//***************************************************************** 

			FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// Mode 22 grades the close against the DD/DD1 channel: below PLmn is red, at or above
			// PLmx blue, between gold. With DD 101 and DD1 99, a close of 100 is gold.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

//*****************************************************************
//* 10 Cloud
//***************************************************************** 

			FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			// Mode 23 grades the close in the same way, against MnTK and MxTK from the
			// Tenkan/Kijun pair.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hides the value text of the sixteen bar series.
			foreach (FormulaData signal in new[] { AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 })
				SETTEXTVISIBLE(signal, false);

//{$END_CODE}

			return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TkAboveCloud, TkBelowCloud, CloudUp, CloudDn, TkUp, TkDn, DD, DD1, WD, PlUp, PlDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// Builds one bar-colouring series for the look-back modes. DALDARA 1 colours by whether Total
		/// fell or rose against the previous bar. DALDARA 2 to 21 colour by the single flag at index
		/// DALDARA - 2, so DALDARA 2 uses the 3-bar ROC and DALDARA 21 the 60-bar ROC. Any other DALDARA value
		/// leaves the result NaN, so no bar is drawn.
		/// </summary>
		private FormulaData RocSignal(FormulaData[] flags, FormulaData totalCondition, double flagValue, FormulaData closeCondition)
		{
			// NaN is the innermost fallback, left in place whenever no mode condition holds.
			FormulaData signal = double.NaN;
			// Each index matches a different DALDARA value, so at most one branch fires. The nesting
			// only chains the fallbacks down to NaN.
			for (int i = flags.Length - 1; i >= 0; i--)
				signal = IF((DALDARA == i + 2) & flags[i] == flagValue & closeCondition, STOCK, signal);
			// DALDARA 1 is checked last and wraps the chain, so it overrides any per-flag branch.
			return IF((DALDARA == 1) & totalCondition & closeCondition, STOCK, signal);
		}
		
		/// <summary>
		/// Name shown for the formula.
		/// </summary>
		public override string LongName 
		{
      get { return "Clouds";}
		}
		
		
	    public override string Description 
		{
      get { return "";}
		}

    }

}
