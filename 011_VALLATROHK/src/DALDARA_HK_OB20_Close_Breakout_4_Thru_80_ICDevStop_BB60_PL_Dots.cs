/*
 * Builds one chart study from price bars. It draws a pair of lagged short and long typical-price
 * averages with shading between consecutive values, and bands set a population standard deviation
 * away from a lagged typical-price average. It scores the strict ordering of close, Tenkan, Kijun
 * and the two Senkou lines, and uses the sign of that score to choose between long and short forms
 * of seven volatility lines. It then counts, over twenty lookbacks from 4 to 80 bars, on which
 * side a close breakout last occurred, and recolours the candles by a rule that the DALDARA
 * parameter chooses. The constructor registers the parameters, Run reads them through the matching
 * public fields, and only the series in the returned package are drawn.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
		///<summary>
		///ABERGLIDER
		///</summary>
		[JalveVel.Edge.UserCategoryAttribute("HK")]
		public class DALDARA_HK_OB20_Close_Breakout_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
		{
			/// <summary>
			/// Bar count used both for the BBC average and for the STDP band width. It is a double
			/// and goes straight into MA and STDP without rounding.
			/// </summary>
			public  double BBN;
			/// <summary>
			/// Multiplier on STDP(CLOSE, BBN) for the inner pair of bands, HL and LL.
			/// </summary>
			public  double PZ1;
			/// <summary>
			/// Multiplier for the outer pair, HL2 and LL2. The outer bands stay outside the inner
			/// ones only while this value is larger than PZ1, as it is with the registered strings
			/// 2 and 1.
			/// </summary>
			public  double PZ2;
			/// <summary>
			/// Lookback for the Tenkan midpoint of highest high and lowest low.
			/// </summary>
			public  double TENKANPERIOD;
			/// <summary>
			/// Used three ways: as the Kijun lookback, doubled as the SenkouB range, and as the
			/// forward shift of SenkouA and SenkouB and the negative offset of Chikou.
			/// </summary>
			public  double KIJUNPERIOD;
			/// <summary>
			/// Chikou is NaD on every bar when this is exactly 0. Any other value plots the offset
			/// close.
			/// </summary>
			public  double CHIKOU_PLT;
			/// <summary>
			/// Chooses the candle rule: 1 uses the fall in the breakout count, 2 to 21 use one
			/// breakout stage, 22 uses the pivot band and 23 uses the Tenkan/Kijun band. Each test
			/// is an exact double comparison, so a fractional value such as 2.5, or anything
			/// outside 1 to 23, leaves all sixteen candle series NaD.
			/// </summary>
			public  double DALDARA;

			/// <summary>
			/// Registers the seven inputs. Their names match the public fields only apart from case
			/// (Pz1 against PZ1, TenkanPeriod against TENKANPERIOD), so a rename has to keep the
			/// two in step.
			/// </summary>
			public DALDARA_HK_OB20_Close_Breakout_4_Thru_80_ICDevStop_BB60_PL_Dots()
			{
			 	// Add inputs
				AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
				AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
				AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
				AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
				AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
				AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
				// The strings 0 and 23 here span exactly the rule numbers that the candle section
				// tests for.
				AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
			}

			/// <summary>
			/// Builds every series in one pass and returns the drawable ones. PLmx/PLmn, MnTK/MxTK,
			/// A1 to A20 and the breakout count must all exist before the candle rules that read
			/// them, so the sections cannot be reordered freely.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				// H, L, C and CLOSE are read only after this assignment, so it has to stay first.
				DataProvider = DP;
			#region DEFINE PSAR
			// Takes the 3-bar average of the typical price (H+L+C)/3 and then moves it back one
			// bar with REF. For example, typical prices of 10, 11 and 12 on the three bars before
			// t give HACM = 11 at t.
			FormulaData HACM = REF( MA((H+L+C)/3, 3), 1);
			HACM.Name = "DD";
			HACM.SetAttrs("Width2,ColorDarkGreen");
			// Same construction over 15 bars, with the same one-bar lag.
			FormulaData LACM = REF( MA((H+L+C)/3, 15), 1);
			LACM.Name = "WD";
			LACM.SetAttrs("Width3,ColorRed");
			// One more bar back, so HACM against HACM1 compares two consecutive 3-bar averages.
			// For example, HACM 11 with HACM1 10.5 counts as rising.
			FormulaData HACM1 = REF(HACM, 1);
			HACM1.Name = "DD1";
			HACM1.SetAttrs("Width2,ColorDarkGreen");
			// The band between the two consecutive averages. It is not in the returned package and
			// is read only by the DALDARA 22 candle rules.
			FormulaData PLmx = MAX(HACM, HACM1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(HACM, HACM1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(HACM, false);
			SETTEXTVISIBLE(HACM1, false);
			SETTEXTVISIBLE(LACM, false);
			// RegionH shades between the two lines where HACM is above HACM1, and RegionL where it
			// is below. A bar where they are equal gets neither fill.
			FormulaData RegionH = FILLRGN(HACM>HACM1, HACM, HACM1);
			RegionH.SetAttrs("Brush#5000FF00");
			FormulaData RegionL = FILLRGN(HACM<HACM1, HACM, HACM1);
			RegionL.SetAttrs("Brush#80008000");
			#endregion
			#region MA clouds
			// BBN-bar average of the typical price, lagged one bar on the next line in the same
			// way as HACM.
			FormulaData BBC  = MA((H + L + C) / 3, BBN);
			BBC = REF(BBC, 1);
			BBC.Name = "MID";
			BBC.SetAttrs("Width3,ColorBlue");  
			// The width uses STDP of CLOSE over the current window, while the centre is the lagged
			// BBC. For example, BBC 100, STDP 2 and PZ1 1 give HL 102 and LL 98, and PZ2 2 gives
			// HL2 104 and LL2 96.
			FormulaData BBH = BBC + PZ1 * STDP(CLOSE, BBN);  BBH.Name = "HL"; BBH.SetAttrs("Width2,ColorBlack");   
			FormulaData BBL = BBC - PZ1 * STDP(CLOSE, BBN);  BBL.Name = "LL";BBL.SetAttrs("Width2,ColorBlack"); 
			FormulaData BBH2 = BBC + PZ2 * STDP(CLOSE, BBN);  BBH2.Name = "HL2";BBH2.SetAttrs("Width2,ColorBlack");
			FormulaData BBL2 = BBC - PZ2 * STDP(CLOSE, BBN);  BBL2.Name = "LL2";BBL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(BBC, false);   SETTEXTVISIBLE(BBH, false);  SETTEXTVISIBLE(BBL, false); SETTEXTVISIBLE(BBH2, false);  SETTEXTVISIBLE(BBL2, false); 
			#endregion

			#region Ichimoku Plots
	// Midpoint of the highest high and lowest low over the period. For example, a 9-bar high of
	// 110 and low of 100 give Tenkan 105.
	FormulaData TENKAN1 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
	FormulaData KIJUN1 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
	// CHIKOU_PLT == 0 is a plain C# comparison of the parameter. It is evaluated once, so it picks
	// the same branch for every bar. The negative REF offset reads the close KIJUNPERIOD bars on
	// the other side from a positive offset.
	FormulaData CHIKOU = IF(CHIKOU_PLT == 0, NaD, REF(C, -1 * KIJUNPERIOD));
	// SenkouA before its shift is the mean of Tenkan and Kijun. For example, Tenkan 105 and Kijun
	// 103 give 104.
	FormulaData REF1 = (TENKAN1 + KIJUN1)/2;
	// SenkouB before its shift is the midpoint over twice the Kijun lookback, which is 52 bars
	// with KIJUNPERIOD 26.
	FormulaData REF2 = (HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))/2;

	TENKAN1.Name = "Tenkan";
	TENKAN1.SetAttrs("ColorCyan");   
	KIJUN1.Name = "Kijun";
	KIJUN1.SetAttrs("ColorMagenta");
	CHIKOU.Name = "Chikou";
	CHIKOU.SetAttrs("ColorBlack");
	// REF with a positive count reads that many bars back, as REF(CLOSE,1) does for the prior
	// close below. Each SenkouA value at a bar is therefore the one computed KIJUNPERIOD bars
	// earlier.
	REF1 = REF(REF1, KIJUNPERIOD);
	REF1.Name = "SenkouA";
	REF1.SetAttrs("colorBlue");
	REF2 = REF(REF2, KIJUNPERIOD);
	REF2.Name = "SenkouB";
	REF2.SetAttrs("Colorred");
	// Lower and upper edges of the Tenkan/Kijun band, read only by the DALDARA 23 candle rules.
	FormulaData MnTK = MIN(TENKAN1, KIJUN1);  MnTK.Name = "MnTK";
	FormulaData MxTK = MAX(TENKAN1, KIJUN1);  MxTK.Name = "MxTK";
	FormulaData BLTK = TENKAN1 >= KIJUN1; BLTK.Name = "BLTK";
	FormulaData BRTK = TENKAN1 < KIJUN1; BRTK.Name = "BRTK";
	#endregion

		#region quad1

		// SMA1 to SMA5 are the five series being ranked: close, Tenkan, Kijun, SenkouA and
		// SenkouB, in that order.
		FormulaData SMA1 = CLOSE;
		SMA1.Name = "SMA1";
		FormulaData SMA2 = TENKAN1.Clone();
		SMA2.Name = "SMA2";
		FormulaData SMA3 = KIJUN1.Clone();
		SMA3.Name = "SMA3";
		FormulaData SMA4 = REF1.Clone();
		SMA4.Name = "SMA4";
		FormulaData SMA5 = REF2.Clone();
		SMA5.Name = "SMA5";

		// Each term tests one full strict ordering of the five series, joined bar by bar with &,
		// and yields its weight or 0. Here close 105 > Tenkan 104 > Kijun 103 > SenkouA 102 >
		// SenkouB 101 yields 10.
		FormulaData Con10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5 , 10, 0); Con10.Name = "P10";

		// Every term in a weight group is a different ordering, and at most one strict ordering
		// can hold on a bar, so each group sum is either its weight or 0.
		FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4, 9, 0); Con9A.Name = "Con9A";
		FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5, 9, 0); Con9B.Name = "Con9B";
		FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5, 9, 0); Con9C.Name = "Con9C";
		FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5, 9, 0); Con9D.Name = "Con9D";
		FormulaData Con9 = Con9A + Con9B + Con9C + Con9D; Con9.Name = "P9";

		FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4, 8, 0); Con8A.Name = "Con8A";
		FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4, 8, 0); Con8B.Name = "Con8B";
		FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5, 8, 0); Con8C.Name = "Con8C";
		FormulaData Con8 = Con8A + Con8B + Con8C; Con8.Name = "P8";

		FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4, 7, 0); Con7A.Name = "Con7A";
		FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5, 7, 0); Con7B.Name = "Con7B";
		FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5, 7, 0); Con7C.Name = "Con7C";
		FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3, 7, 0); Con7D.Name = "Con7D";
		FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5, 7, 0); Con7E.Name = "Con7E";
		FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5, 7, 0); Con7F.Name = "Con7F";
		FormulaData Con7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; Con7.Name = "P7";

		FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4, 6, 0); Con6A.Name = "Con6A";
		FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4, 6, 0); Con6B.Name = "Con6B";
		FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4, 6, 0); Con6C.Name = "Con6C";
		FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5, 6, 0); Con6D.Name = "Con6D";
		FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3, 6, 0); Con6E.Name = "Con6E";
		FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5, 6, 0); Con6F.Name = "Con6F";
		FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3, 6, 0); Con6G.Name = "Con6G";
		FormulaData Con6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; Con6.Name = "P6";

		FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4, 5, 0); Con5A.Name = "Con5A";
		FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4, 5, 0); Con5B.Name = "Con5B";
		FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3, 5, 0); Con5C.Name = "Con5C";
		FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5, 5, 0); Con5D.Name = "Con5D";
		FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3, 5, 0); Con5E.Name = "Con5E";
		FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5, 5, 0); Con5F.Name = "Con5F";
		FormulaData Con5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; Con5.Name = "P5";

		FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4, 4, 0); Con4A.Name = "Con4A";
		FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2, 4, 0); Con4B.Name = "Con4B";
		FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5, 4, 0); Con4C.Name = "Con4C";
		FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5, 4, 0); Con4D.Name = "Con4D";
		FormulaData Con4 = Con4A + Con4B + Con4C + Con4D; Con4.Name = "P4";

		FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4, 3, 0); Con3A.Name = "Con3A";
		FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4, 3, 0); Con3B.Name = "Con3B";
		FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3, 3, 0); Con3C.Name = "Con3C";
		FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2, 3, 0); Con3D.Name = "Con3D";
		FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5, 3, 0); Con3E.Name = "Con3E";
		FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2, 3, 0); Con3F.Name = "Con3F"; 
		FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3, 3, 0); Con3G.Name = "Con3G"; 
		FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5, 3, 0); Con3H.Name = "Con3H";
		FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5, 3, 0); Con3I.Name = "Con3I";
		FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5, 3, 0); Con3J.Name = "Con3J";
		FormulaData Con3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; Con3.Name = "P3";

		FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4, 2, 0); Con2A.Name = "Con2A";
		FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4, 2, 0); Con2B.Name = "Con2B";
		FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2, 2, 0); Con2C.Name = "Con2C";
		FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3, 2, 0); Con2D.Name = "Con2D";
		FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5, 2, 0); Con2E.Name = "Con2E";
		FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3, 2, 0); Con2F.Name = "Con2F";
		FormulaData Con2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; Con2.Name = "P2";

		FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4, 1, 0); Con1A.Name = "Con1A";
		FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2, 1, 0); Con1B.Name = "Con1B";
		FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3, 1, 0); Con1C.Name = "Con1C";
		FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2, 1, 0); Con1D.Name = "Con1D";
		FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3, 1, 0); Con1E.Name = "Con1E";
		FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2, 1, 0); Con1F.Name = "Con1F"; 
		FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5, 1, 0); Con1G.Name = "Con1G"; 
		FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3, 1, 0); Con1H.Name = "Con1H";
		FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5, 1, 0); Con1I.Name = "Con1I";
		FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5, 1, 0); Con1J.Name = "Con1J";
		FormulaData Con1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; Con1.Name = "P1";

		// The negative groups are built from reversed orderings. ConM1J, for example, is Con1A
		// read from the other end, and M10 reverses Con10.
		FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1, 0); ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1, 0); ConM1B.Name = "ConM1B";
		FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1, 0); ConM1C.Name = "ConM1C";
		FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1, 0); ConM1D.Name = "ConM1D";
		FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1, 0); ConM1E.Name = "ConM1E";
		FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1, 0); ConM1F.Name = "ConM1F"; 
		FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1, 0); ConM1G.Name = "ConM1G"; 
		FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1, 0); ConM1H.Name = "ConM1H";
		FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1, 0); ConM1I.Name = "ConM1I";
		FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1, 0); ConM1J.Name = "ConM1J";
		FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
		M1.Name = "M1";

		FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2, 0); ConM2A.Name = "ConM2A";
		FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2, 0); ConM2B.Name = "ConM2B";
		FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2, 0); ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2, 0); ConM2D.Name = "ConM2D";
		FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2, 0); ConM2E.Name = "ConM2E";
		FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2, 0); ConM2F.Name = "ConM2F"; 
		FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
		M2.Name = "M2";

		FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3, 0); ConM3A.Name = "ConM3A";
		FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3, 0); ConM3B.Name = "ConM3B";
		FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3, 0); ConM3C.Name = "ConM3C";
		FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3, 0); ConM3D.Name = "ConM3D";
		FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3, 0); ConM3E.Name = "ConM3E";
		FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3, 0); ConM3F.Name = "ConM3F";
		FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3, 0); ConM3G.Name = "ConM3G";
		FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3, 0); ConM3H.Name = "ConM3H"; 
		FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3, 0);ConM3I.Name = "ConM3I";
		FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3, 0);ConM3J.Name = "ConM3J";
		FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
		M3.Name = "M3";

		FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4, 0); ConM4A.Name = "ConM4A";
		FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4, 0); ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4, 0);ConM4C.Name = "ConM4C";
		FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4, 0);ConM4D.Name = "ConM4D";
		FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
		M4.Name = "M4";

		FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5, 0);ConM5A.Name = "ConM5A";
		FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5, 0);ConM5B.Name = "ConM5B";
		FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5, 0);ConM5C.Name = "ConM5C";
		FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5, 0);ConM5D.Name = "ConM5D";
		FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5, 0);ConM5E.Name = "ConM5E";
		FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5, 0);ConM5F.Name = "ConM5F";
		FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
		M5.Name = "M5";

		FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6, 0);ConM6A.Name = "ConM6A";
		FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6, 0);ConM6B.Name = "ConM6B";
		FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6, 0);ConM6C.Name = "ConM6C";
		FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6, 0);ConM6D.Name = "ConM6D";
		FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6, 0);ConM6E.Name = "ConM6E";
		FormulaData ConM6F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6, 0);ConM6F.Name = "ConM6F";
		FormulaData ConM6G = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6, 0);ConM6G.Name = "ConM6G";
		FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
		M6.Name = "M6";

		FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7, 0);ConM7A.Name = "ConM7A";
		FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7, 0);ConM7B.Name = "ConM7B";
		FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7, 0);ConM7C.Name = "ConM7C";
		FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7, 0);ConM7D.Name = "ConM7D";
		FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7, 0);ConM7E.Name = "ConM7E";
		FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7, 0);ConM7F.Name = "ConM7F";
		FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
		M7.Name = "M7";

		FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8, 0);ConM8A.Name = "ConM8A";
		FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8, 0);ConM8B.Name = "ConM8B";
		FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8, 0);ConM8C.Name = "ConM8C";
		FormulaData M8 = ConM8A + ConM8B + ConM8C;
		M8.Name = "M8";

		FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9, 0);ConM9A.Name = "ConM9A";
		FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9, 0);ConM9B.Name = "ConM9B";
		FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9, 0);ConM9C.Name = "ConM9C";
		FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9, 0);ConM9D.Name = "ConM9D";
		FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
		M9.Name = "M9";

		// The single fully reversed stack: SenkouB above SenkouA above Kijun above Tenkan above
		// close.
		FormulaData M10 = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10, 0);
		M10.Name = "M10";

		// The ordering score. Any two equal series break every strict test, so such a bar, or one
		// whose ordering matches none of the listed terms, scores 0.
		FormulaData Ttl = Con10 + Con9 + Con8 + Con7 + Con6 + Con5 + Con4 + Con3 + Con2 + Con1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
		Ttl.Name = "Total";
		Ttl.SetAttrs("Width2,ColorBlack");
		FormulaData REFT = REF(Ttl, 1);
		REFT.Name = "RT";
		REFT.SetAttrs("width2,ColorBlue");

		// Mean over 20 bars of the two-bar range HHV(H,2)-LLV(L,2), which spans the current and
		// previous bar. For example, highs 105 and 107 with lows 100 and 101 give a range of 7.
		FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);           AVTR.Name = "AVTR";
		// Deviation over 20 bars of the same two-bar range. It sets the spacing between the seven
		// lines of each side.
		FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);           SD.Name = "SD";
		// Each long line is the 20-bar highest of H minus AVTR, shifted from -3 SD (BLV7, lowest)
		// up to +3 SD (BLV1, highest). For example, a bar with H 110, AVTR 4 and SD 1 contributes
		// 103 to BLV7 and 109 to BLV1.
		FormulaData BLV7 = HHV(H-AVTR-3*SD,20);                             BLV7.Name = "BLV7";
		// The short lines mirror this with the 20-bar lowest of L plus AVTR, so BrV7 is the
		// highest and BrV1 the lowest. For example, L 100, AVTR 4 and SD 1 contribute 107 to BrV7
		// and 101 to BrV1.
		FormulaData BrV7 = LLV(L+AVTR+3*SD,20);                             BrV7.Name = "BrV7";
		FormulaData BLV6 = HHV(H-AVTR-2*SD,20); BLV6.Name = "BLV6";
		FormulaData BrV6 = LLV(L+AVTR+2*SD,20); BrV6.Name = "BrV6";
		FormulaData BLV5 = HHV(H-AVTR  -SD,20);               BLV5.Name = "BLV5";
		FormulaData BrV5 = LLV(L+AVTR  +SD,20);               BrV5.Name = "BrV5";
		FormulaData BLV4 = HHV(H-AVTR     ,20);               BLV4.Name = "BLV4";
		FormulaData BrV4 = LLV(L+AVTR     ,20);               BrV4.Name = "BrV4";
		FormulaData BLV3 = HHV(H-AVTR  +SD,20);               BLV3.Name = "BLV3";
		FormulaData BrV3 = LLV(L+AVTR  -SD,20);               BrV3.Name = "BrV3";
		FormulaData BLV2 = HHV(H-AVTR+2*SD,20); BLV2.Name = "BLV2";
		FormulaData BrV2 = LLV(L+AVTR-2*SD,20); BrV2.Name = "BrV2";
		FormulaData BLV1 = HHV(H-AVTR+3*SD,20);                             BLV1.Name = "BLV1";
		FormulaData BrV1 = LLV(L+AVTR-3*SD,20);                             BrV1.Name = "BrV1";
		// Ttl here is still the ordering score. A score of 0, from ties or from an ordering that
		// no term matches, takes the long lines. The later assignment binds Ttl to a new series,
		// so the Val lines keep this choice.
		FormulaData Val7 = IF(Ttl>=0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
		FormulaData Val6 = IF(Ttl>=0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
		FormulaData Val5 = IF(Ttl>=0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
		FormulaData Val4 = IF(Ttl>=0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
		FormulaData Val3 = IF(Ttl>=0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
		FormulaData Val2 = IF(Ttl>=0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
		FormulaData Val1 = IF(Ttl>=0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
		// A constant condition of 1 fills on every bar. The six fills shade between adjacent pairs
		// of the seven Val lines.
		FormulaData R1 = FILLRGN(1, Val1, Val2);  R1.SetAttrs("Brush#45FFD700");
		FormulaData R2 = FILLRGN(1, Val2, Val3);  R2.SetAttrs("Brush#55ADFF2F");
		FormulaData R3 = FILLRGN(1, Val3, Val4);  R3.SetAttrs("Brush#35008000");
		FormulaData R4 = FILLRGN(1, Val4, Val5);  R4.SetAttrs("Brush#30FF0000");
		FormulaData R5 = FILLRGN(1, Val5, Val6);  R5.SetAttrs("Brush#2000FFFF");
		FormulaData R6 = FILLRGN(1, Val6, Val7);  R6.SetAttrs("Brush#30D3D3D3");
		SETTEXTVISIBLE(Val7, false);  SETTEXTVISIBLE(Val6, false);  SETTEXTVISIBLE(Val5, false);
		SETTEXTVISIBLE(Val4, false);  SETTEXTVISIBLE(Val3, false);  SETTEXTVISIBLE(Val2, false);SETTEXTVISIBLE(Val1, false);
		#endregion

	#region ABERGLIDER Close Clouds
		// A1 holds when the close clears the 4-bar lowest low by two ATR(10). For example, LLV 100
		// and ATR 3 need a close above 106.
		FormulaData A1 = CLOSE > LLV(L, 4) + 2 * ATR(10);	A1.Name = "A1";
		// B1 mirrors this below the 4-bar highest high. For example, HHV 110 and ATR 3 need a
		// close below 104. A wide range can make A1 and B1 true on the same bar.
		FormulaData B1 = CLOSE < HHV(H, 4) - 2 * ATR(10);	B1.Name = "B1";
		// AB1 is 1 when an A1 bar is more recent than the last B1 bar. When both hold on the
		// current bar, both counts are 0, the test is not strictly less, and AB1 is 0.
		FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0); AB1.Name = "AB1";
		AB1.SetAttrs("Colorstick");
		// The later stages repeat the same test with lookbacks 4 bars longer each time, up to 80
		// for A20/B20, always with the same 2 * ATR(10) margin.
		FormulaData A2 = CLOSE > LLV(L, 8) + 2 * ATR(10);	A2.Name = "A2";
		FormulaData B2 = CLOSE < HHV(H, 8) - 2 * ATR(10);	B2.Name = "B2";
		FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0); AB2.Name = "AB2";
		AB2.SetAttrs("Colorstick");
		FormulaData A3 = CLOSE > LLV(L, 12) + 2 * ATR(10);	A3.Name = "A3";
		FormulaData B3 = CLOSE < HHV(H, 12) - 2 * ATR(10);	B3.Name = "B3";
		FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0); AB3.Name = "AB3";
		AB3.SetAttrs("Colorstick");
		FormulaData A4 = CLOSE > LLV(L, 16) + 2 * ATR(10);	A4.Name = "A4";
		FormulaData B4 = CLOSE < HHV(H, 16) - 2 * ATR(10);	B4.Name = "B4";
		FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0); AB4.Name = "AB4";
		AB4.SetAttrs("Colorstick");
		FormulaData A5 = CLOSE > LLV(L, 20) + 2 * ATR(10);	A5.Name = "A5";
		FormulaData B5 = CLOSE < HHV(H, 20) - 2 * ATR(10);	B5.Name = "B5";
		FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5";
		AB5.SetAttrs("Colorstick");
		FormulaData A6 = CLOSE > LLV(L, 24) + 2 * ATR(10);	A6.Name = "A6";
		FormulaData B6 = CLOSE < HHV(H, 24) - 2 * ATR(10);	B6.Name = "B6";
		FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0); AB6.Name = "AB6";
		AB6.SetAttrs("Colorstick");
		FormulaData A7 = CLOSE > LLV(L, 28) + 2 * ATR(10);	A7.Name = "A7";
		FormulaData B7 = CLOSE < HHV(H, 28) - 2 * ATR(10);	B7.Name = "B7";
		FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0); AB7.Name = "AB7";
		AB7.SetAttrs("Colorstick");
		FormulaData A8 = CLOSE > LLV(L, 32) + 2 * ATR(10);	A8.Name = "A8";
		FormulaData B8 = CLOSE < HHV(H, 32) - 2 * ATR(10);	B8.Name = "B8";
		FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0); AB8.Name = "AB8";
		AB8.SetAttrs("Colorstick");
		FormulaData A9 = CLOSE > LLV(L, 36) + 2 * ATR(10);	A9.Name = "A9";
		FormulaData B9 = CLOSE < HHV(H, 36) - 2 * ATR(10);	B9.Name = "B9";
		FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0); AB9.Name = "AB9";
		AB9.SetAttrs("Colorstick");
		FormulaData A10 = CLOSE > LLV(L, 40) + 2 * ATR(10);	A10.Name = "A10";
		FormulaData B10 = CLOSE < HHV(H, 40) - 2 * ATR(10);	B10.Name = "B10";
		FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10";
		AB10.SetAttrs("Colorstick");
		FormulaData A11 = CLOSE > LLV(L, 44) + 2 * ATR(10);	A11.Name = "A11";
		FormulaData B11 = CLOSE < HHV(H, 44) - 2 * ATR(10);	B11.Name = "B11";
		FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0); AB11.Name = "AB11";
		AB11.SetAttrs("Colorstick");
		FormulaData A12 = CLOSE > LLV(L, 48) + 2 * ATR(10);	A12.Name = "A12";
		FormulaData B12 = CLOSE < HHV(H, 48) - 2 * ATR(10);	B12.Name = "B12";
		FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0); AB12.Name = "AB12";
		AB12.SetAttrs("Colorstick");
		FormulaData A13 = CLOSE > LLV(L, 52) + 2 * ATR(10);	A13.Name = "A13";
		FormulaData B13 = CLOSE < HHV(H, 52) - 2 * ATR(10);	B13.Name = "B13";
		FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0); AB13.Name = "AB13";
		AB13.SetAttrs("Colorstick");
		FormulaData A14 = CLOSE > LLV(L, 56) + 2 * ATR(10);	A14.Name = "A14";
		FormulaData B14 = CLOSE < HHV(H, 56) - 2 * ATR(10);	B14.Name = "B14";
		FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0); AB14.Name = "AB14";
		AB14.SetAttrs("Colorstick");
		FormulaData A15 = CLOSE > LLV(L, 60) + 2 * ATR(10);	A15.Name = "A15";
		FormulaData B15 = CLOSE < HHV(H, 60) - 2 * ATR(10);	B15.Name = "B15";
		FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15";
		AB15.SetAttrs("Colorstick");
		FormulaData A16 = CLOSE > LLV(L, 64) + 2 * ATR(10);	A16.Name = "A16";
		FormulaData B16 = CLOSE < HHV(H, 64) - 2 * ATR(10);	B16.Name = "B16";
		FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0); AB16.Name = "AB16";
		AB16.SetAttrs("Colorstick");
		FormulaData A17 = CLOSE > LLV(L, 68) + 2 * ATR(10);	A17.Name = "A17";
		FormulaData B17 = CLOSE < HHV(H, 68) - 2 * ATR(10);	B17.Name = "B17";
		FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0); AB17.Name = "AB17";
		AB17.SetAttrs("Colorstick");
		FormulaData A18 = CLOSE > LLV(L, 72) + 2 * ATR(10);	A18.Name = "A18";
		FormulaData B18 = CLOSE < HHV(H, 72) - 2 * ATR(10);	B18.Name = "B18";
		FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0); AB18.Name = "AB18";
		AB18.SetAttrs("Colorstick");
		FormulaData A19 = CLOSE > LLV(L, 76) + 2 * ATR(10);	A19.Name = "A19";
		FormulaData B19 = CLOSE < HHV(H, 76) - 2 * ATR(10);	B19.Name = "B19";
		FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0); AB19.Name = "AB19";
		AB19.SetAttrs("Colorstick");
		FormulaData A20 = CLOSE > LLV(L, 80) + 2 * ATR(10);	A20.Name = "A20";
		FormulaData B20 = CLOSE < HHV(H, 80) - 2 * ATR(10);	B20.Name = "B20";
		FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20";
		AB20.SetAttrs("Colorstick");
		// Ttl is reassigned to the breakout count (0 to 20). Everything after this line, including
		// the DALDARA==1 candle rule, reads this count rather than the ordering score.
		Ttl = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
		// The count, like its parts, only ranges from 0 to 20 because each AB term is 0 or 1.
		Ttl.Name = "Total";
		Ttl.SetAttrs("Width3,ColorBlack");
		FormulaData TtlA = MA(Ttl, 5);
		TtlA.Name = "TotalA";
		TtlA.SetAttrs("Width3,ColorRed");
	#endregion

		#region Candles
		FormulaData CloseUp = CLOSE >= REF(CLOSE,1); CloseUp.Name = "Closeup";
		FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
		// DALDARA picks the rule. 1 uses whether the breakout count fell, and 2 to 21 use A(DALDARA-1), so
		// DALDARA=2 reads the 4-bar stage and DALDARA=21 the 80-bar stage. The rule checks only A, not AB.
		// DALDARA 0, or anything outside 1 to 21, leaves all four series NaD. CS1 to CS4 split the
		// same test by whether the close is up or down, so at most one of them is drawn per bar.
		FormulaData CS1 = IF (DALDARA==1 & Ttl < REF(Ttl,1) & CLOSE >=REF(CLOSE,1), STOCK,
			IF (DALDARA==2 & A1==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==3 & A2==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==4 & A3==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==5 & A4==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==6 & A5==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==7 & A6==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==8 & A7==0 & CLOSE >= REF(CLOSE,1), STOCK, 
			IF (DALDARA==9 & A8==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==10 & A9==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==11 & A10==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==12 & A11==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==13 & A12==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==14 & A13==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==15 & A14==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==16 & A15==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==17 & A16==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==18 & A17==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==19 & A18==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==20 & A19==0 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==21 & A20==0 & CLOSE >= REF(CLOSE,1), STOCK,NaD)))))))))))))))))))));
		// CS1 draws closes at or above the prior close, on bars where the chosen rule condition
		// holds. It uses a White brush with a DarkRed outline, and CS2 uses a DarkRed brush for
		// falling closes. Under DALDARA 1, for example, a count that drops from 12 to 10 on an up
		// close lands here.
		CS1.Name = "AA1";
		CS1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData CS2 = IF (DALDARA==1 & Ttl < REF(Ttl,1) & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==2 & A1==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==3 & A2==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==4 & A3==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==5 & A4==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==6 & A5==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==7 & A6==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==8 & A7==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==9 & A8==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==10 & A9==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==11 & A10==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==12 & A11==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==13 & A12==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==14 & A13==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==15 & A14==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==16 & A15==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==17 & A16==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==18 & A17==0 & CLOSE < REF(CLOSE,1), STOCK, 
			IF (DALDARA==19 & A18==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==20 & A19==0 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==21 & A20==0 & CLOSE < REF(CLOSE,1), STOCK,NaD)))))))))))))))))))));
		// A1 to A20 are condition series, so comparing one with 0 selects the bars where that
		// stage's breakout test is false.
		CS2.Name = "AA2";
		CS2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// This is the counterpart of CS1 with the rule condition inverted (A==1, or Ttl not
		// falling). CS3/CS4 together with CS1/CS2 cover every bar under DALDARA 1 to 21.
		FormulaData CS3 = IF (DALDARA==1 & Ttl >= REF(Ttl,1) & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==2 & A1==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==3 & A2==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==4 & A3==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==5 & A4==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==6 & A5==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==7 & A6==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==8 & A7==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==9 & A8==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==10 & A9==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==11 & A10==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==12 & A11==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==13 & A12==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==14 & A13==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==15 & A14==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==16 & A15==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==17 & A16==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==18 & A17==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==19 & A18==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==20 & A19==1 & CLOSE >= REF(CLOSE,1), STOCK,
			IF (DALDARA==21 & A20==1 & CLOSE >= REF(CLOSE,1), STOCK,NaD)))))))))))))))))))));
		CS3.Name = "AA3";
		// CS3 and CS4 take the bars where the rule condition fails. Under DALDARA 1 that includes
		// a count that stays the same, because the test is >=.
		CS3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData CS4 = IF (DALDARA==1 & Ttl >= REF(Ttl,1) & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==2 & A1==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==3 & A2==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==4 & A3==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==5 & A4==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==6 & A5==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==7 & A6==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==8 & A7==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==9 & A8==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==10 & A9==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==11 & A10==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==12 & A11==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==13 & A12==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==14 & A13==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==15 & A14==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==16 & A15==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==17 & A16==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==18 & A17==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==19 & A18==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==20 & A19==1 & CLOSE < REF(CLOSE,1), STOCK,
			IF (DALDARA==21 & A20==1 & CLOSE < REF(CLOSE,1), STOCK, NaD)))))))))))))))))))));
		CS4.Name = "AA4";
		CS4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// DALDARA=22 colours against the pivot band PLmn..PLmx. The middle case uses strict bounds, so
		// a close exactly on PLmn while PLmn < PLmx matches no series and is left uncoloured. When
		// PLmn equals PLmx, a close on that value falls to the >= PLmx cases.
		FormulaData CS5 = IF (DALDARA==22 & CLOSE < PLmn & CLOSE >=REF(CLOSE,1), STOCK, NaD);
		CS5.Name = "AA5";
		CS5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData CS6 = IF (DALDARA==22 & CLOSE < PLmn & CLOSE < REF(CLOSE,1), STOCK, NaD);
		CS6.Name = "AA6";
		CS6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// With the same band of 100 to 102, a close of 102 or above lands in CS7 or CS8. A close
		// of 101 lands in CS9 or CS10, and a close of exactly 100 in none of them.
		FormulaData CS7 = IF (DALDARA==22 & CLOSE >= PLmx & CLOSE >=REF(CLOSE,1), STOCK, NaD);
		CS7.Name = "AA7";
		CS7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData CS8 = IF (DALDARA==22 & CLOSE >= PLmx & CLOSE < REF(CLOSE,1), STOCK, NaD);
		CS8.Name = "AA8";
		CS8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData CS9 = IF (DALDARA==22 & CLOSE > PLmn & CLOSE < PLmx & CLOSE >=REF(CLOSE,1), STOCK, NaD);
		CS9.Name = "AA9";
		CS9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData CS10 = IF (DALDARA==22 & CLOSE > PLmn & CLOSE < PLmx & CLOSE < REF(CLOSE,1), STOCK, NaD);
		CS10.Name = "AA10";
		CS10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// DALDARA=23 applies the same three-zone split to the Tenkan/Kijun band (MnTK..MxTK), with the
		// same gap for a close exactly equal to MnTK while MnTK < MxTK.
		FormulaData CS11 = IF (DALDARA==23 & CLOSE < MnTK & CLOSE >= REF(CLOSE,1), STOCK, NaD);
		CS11.Name = "AA11";
		CS11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData CS12 = IF (DALDARA==23 & CLOSE <  MnTK & CLOSE < REF(CLOSE,1), STOCK, NaD);
		CS12.Name = "AA12";
		CS12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData CS13 = IF (DALDARA==23 & CLOSE >= MxTK & CLOSE >= REF(CLOSE,1), STOCK, NaD);
		CS13.Name = "AA13";
		CS13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData CS14 = IF (DALDARA==23 & CLOSE >= MxTK & CLOSE < REF(CLOSE,1), STOCK, NaD);
		CS14.Name = "AA14";
		CS14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData CS15 = IF (DALDARA==23 & CLOSE > MnTK & CLOSE < MxTK & CLOSE >= REF(CLOSE,1), STOCK, NaD);
		CS15.Name = "AA15";
		CS15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData CS16 = IF (DALDARA==23 & CLOSE > MnTK & CLOSE < MxTK & CLOSE<REF(CLOSE,1), STOCK, NaD);
		CS16.Name = "AA16";
		CS16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		SETTEXTVISIBLE(CS1, false);  SETTEXTVISIBLE(CS2, false);  SETTEXTVISIBLE(CS3, false);  SETTEXTVISIBLE(CS4, false);
		SETTEXTVISIBLE(CS5, false);  SETTEXTVISIBLE(CS6, false);  SETTEXTVISIBLE(CS7, false);  SETTEXTVISIBLE(CS8, false);
		SETTEXTVISIBLE(CS9, false);  SETTEXTVISIBLE(CS10, false); SETTEXTVISIBLE(CS11, false); SETTEXTVISIBLE(CS12, false);
		SETTEXTVISIBLE(CS13, false); SETTEXTVISIBLE(CS14, false); SETTEXTVISIBLE(CS15, false); SETTEXTVISIBLE(CS16, false);

		#endregion
	 // The package holds the BB lines, the seven Val lines and their fills, the average pair and
	 // its shading, and all sixteen candle series. Ichimoku lines, the scores and the breakout
	 // count are built only as inputs and are not drawn.
	 return new FormulaPackage(
			new FormulaData[] { BBC, BBH, BBL,BBH2, BBL2,
			Val7, Val6, Val5, Val4, Val3, Val2, Val1, R1, R2, R3, R4, R5, R6,
			HACM,HACM1, LACM,RegionH,RegionL,CS1, CS2, CS3, CS4,CS5, CS6, CS7, CS8,CS9, CS10, CS11, CS12,CS13, CS14, CS15, CS16}, "");
			}

		/// <summary>
		/// Display name the study returns for itself.
		/// </summary>
		public override string LongName
		{
			get
			{
				return ("Clouds");
			}
		}

		public override string Description
		{
			get
			{
				return ("");
			}
		}
	}
}
