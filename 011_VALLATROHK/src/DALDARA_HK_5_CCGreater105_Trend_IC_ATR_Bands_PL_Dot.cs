/*
 * Builds a price-chart overlay from the high, low and close: bands around a lagged average of
 * typical price, Ichimoku lines and clouds, a short pivot ribbon, and eighteen recoloured-bar
 * series. The constructor registers seven numeric parameters, and Run uses the matching fields to
 * derive every series before returning the drawable ones in a single package. DALDARA picks which
 * of three trend rules colours the bars, and CHIKOU_PLT turns the lagging close line on or off.
 * Intermediate series such as the band unit, the trend state and the up/down close flags feed the
 * outputs but are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_CCGreater105_Trend_IC_ATR_Bands_PL_Dot : FormulaBase
    {

		/// <summary>
		/// Parameter values used by Run. BBN sets the length of the band centre average, the two
		/// period fields set the Ichimoku windows, CHIKOU_PLT switches the lagging line and DALDARA
		/// chooses the bar-colouring rule.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_5_CCGreater105_Trend_IC_ATR_Bands_PL_Dot()
		{
			// Each call gives a name, then a default, lowest and highest value as text. For
			// example, BBN starts at 60 and may range from 0 to 100.
			AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);



		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first so that the H, L, C and helper calls below work on the bars passed in
			// this call.
			DataProvider = DP;

			/////////////
			/// Base ///
			//////////
			FormulaData Base = REF(MA((H + L + C) / 3, BBN), 1); Base.Name = "MID"; Base.SetAttrs("Width3,ColorBlue"); Base.Name = "Base";

			//////////
			/// PZ ///
			/////////			

			FormulaData TR = 1 * ATR(30);
			TR.Name = "A";
			// TR is reassigned to the 60-bar average of the 30-bar ATR, and that smoothed value is
			// the unit for every band below.
			TR = MA(TR, 60); TR.Name = "TR";

			// Bands sit at fixed multiples of TR around Base, the BBN-bar average of (H+L+C)/3
			// taken from the prior bar. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3
			// 108.5 and UB4 113.7, and the lower bands mirror them.
			FormulaData UB4 = Base + TR * 6.85; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + TR * 4.25; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + TR * 2.618; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + TR * 1.618; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen is a clone so it can carry its own name and style without changing Base.
			FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - TR * 1.618; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - TR * 2.618; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - TR * 4.25; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - TR * 6.85; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);



			//////////
			/// IC ///
			/////////

			//////////////
			/// Tenkan ///
			/////////////


			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, so
			// a 9-bar high of 110 and low of 100 give 105. Kijun below applies the same rule over
			// KIJUNPERIOD.
			Tenkan.SetAttrs("ColorCyan");



			///////////////////
			/// Kijun Sen /////
			///////////////////
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");


			/////////////////////
			/// Chikou /////
			/////////////////////

			FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
			// A negative REF offset reads ahead, so each bar holds the close from KIJUNPERIOD bars
			// later. With CHIKOU_PLT at 0 the whole series is NaN and nothing is drawn.
			Chikou.SetAttrs("ColorBlack");


			//////////////////////////////
			/// Ichimoku Kinko Hyo Cloud
			/////////////////////////////
			FormulaData MnTK = MIN(new[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
			// MnTK and MxTK are the per-bar lower and upper of Tenkan and Kijun, the range that
			// the DALDARA 3 colouring tests the close against.
			FormulaData MxTK = MAX(new[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";

			// Both spans are shifted by KIJUNPERIOD bars, so each bar shows the value computed
			// that many bars earlier. Span A averages Tenkan and Kijun, and span B is the midpoint
			// of the 2×KIJUNPERIOD high-low range, which is 52 bars at the default of 26.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(new[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(new[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";

			// Both cloud fills use strict comparisons, so neither is shaded on a bar where the
			// spans are equal. The Tenkan/Kijun fills below follow the same rule.
			FormulaData CloudBlue = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			CloudBlue.SetAttrs("Brush#300000FF");

			FormulaData CloudRed = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			CloudRed.SetAttrs("Brush#30FF0000");

			FormulaData TKBullCloud = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TKBullCloud.SetAttrs("Brush#3500FFFF");

			FormulaData TKBearCloud = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TKBearCloud.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//////////
			/// PL ///
			/////////

			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");

			// DD is the 3-bar average of (H+L+C)/3 from the prior bar, and DD1 is that value one
			// bar further back, so the pair compares consecutive pivot averages.
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorDarkRed");

			// PLmx and PLmn bound the DD/DD1 pair on each bar for the DALDARA 2 colouring. For
			// example, DD 101 and DD1 99 give 101 and 99.
			FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);


			// One fill marks a rising DD and the other a falling one, and equal values shade
			// neither.
			FormulaData PLRD = FILLRGN(DD > DD1, DD, DD1);
			PLRD.SetAttrs("Brush#5000FF00");

			FormulaData PLRD1 = FILLRGN(DD < DD1, DD, DD1);
			PLRD1.SetAttrs("Brush#80008000");


			////////////
			/// AA ///
			///////////


			FormulaData Price = (H + L) / 2; Price.Name = "Price";

			// SUM over 5 bars of a true/false test counts the hits, so > 4 means all five recent
			// closes sit below (or above) the 105-bar average of (H+L)/2. The below test is
			// checked first and gives -1, and all five above gives 1. Anything else gives 0,
			// including four of five or a close equal to the average.
			FormulaData Sys = IF(SUM(C < MA(Price, 105), 5) > 4, -1, IF(SUM(C > MA(Price, 105), 5) > 4, 1, 0)); Sys.Name = "Sys"; Sys.SetAttrs("Colorstick");

			// Closeup includes an unchanged close and CloseDn is its strict complement, so each
			// colour group has one up and one down series. Up bars get a white brush and down bars
			// one matching their colour.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

			// DALDARA picks the colouring rule: 1 uses Sys, 2 uses the DD/DD1 pivot range, 3 uses the
			// Tenkan/Kijun range. Any other value, such as the allowed 0, leaves all eighteen
			// series NaN, so no bars are recoloured.
			FormulaData AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Below PLmn is red, at or above PLmx is blue, and between (or on PLmn) is gold. A
			// close exactly on PLmn, below PLmx, is gold. The same holds for MnTK in the DALDARA 3
			// group.
			FormulaData AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// Label text is hidden for every recoloured-bar series, as for the lines above.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);

			// Only these series are returned. Base, TR, MnTK, MxTK, PLmx, PLmn, Sys, Price and the
			// close flags serve only as inputs to them.
			return new FormulaPackage(new FormulaData[] {
					UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
					Tenkan, Kijun, Chikou, SenkouA, SenkouB,
					CloudBlue, CloudRed, TKBullCloud, TKBearCloud,
					DD, DD1, WD, PLRD, PLRD1,
					AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
					AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");

		}




		/// <summary>
		/// Name shown for the formula; Description below is left empty.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
