/*
 * Builds a price-chart overlay in one pass of Run. It draws bands around a long average of typical
 * price, a cloud of Tenkan, Kijun and Senkou lines, a short ribbon from a 3-bar average, and a
 * trend score that decides how bars are coloured. Run reads prices through the data provider it is
 * given, derives each series from ones built earlier, and returns the drawable ones in a single
 * package. Fields named like the constructor's parameters set the MID period, the cloud windows
 * and the Chikou switch, and DALDARA picks one of six colouring rules. The painted series for
 * every mode are built on each run, but only the active mode's series hold values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_VPA_Best_Fit_Trend_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		#region 参数
		/// <summary>
		/// BBN sets the MID averaging period. TENKANPERIOD and KIJUNPERIOD set the cloud windows. A
		/// nonzero CHIKOU_PLT turns the Chikou line on. DALDARA selects the bar-colouring mode.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		#endregion


		/// <summary>
		/// Registers the user parameters, each as a name followed by three numeric strings. The
		/// names match the fields above except for letter case.
		/// </summary>
		public DALDARA_HK_VPA_Best_Fit_Trend_IC_ATR_Bands_PL_Dots() 
		{
			AddParam("BBN", "60", "10", "100");
			AddParam("Pz1", "1", ".8", "3");
			AddParam("Pz2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			AddParam("Chikou_Plt", "0", "0", "1");
			// DALDARA picks the bar-colouring mode. Modes 1 to 6 each have their own painted series.
			// At 0, no condition below matches, so no bars are painted.
			AddParam("DALDARA", "1", "0", "6");
		}

		/// <summary>
		/// Builds every series from price data, names and styles them, and hides their text labels.
		/// It returns the drawable ones, and helpers such as MID, A, TR, MnTK and the Con and P/M
		/// flags are left out of the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else, because every series below is computed from H, L, C
			// and CLOSE.
			DataProvider = DP;

			// Typical price is (H+L+C)/3, so a bar with H=12, L=8 and C=10 gives 10. MID at bar t
			// is the BBN-bar mean ending at bar t-1, so the current bar never moves it.
			FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band centre smooths MID again over a fixed 60 bars that does not follow BBN.
			FormulaData BaseLine = MA(MID, 60);
			BaseLine.Name = "Base";
			// The band unit TR is the 60-bar mean of a 10-bar ATR, which keeps band width from
			// jumping with single volatile bars.
			FormulaData A = (1.0 * ATR(10));
			A.Name = "A";
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";

			#region MAR
			// Each band is BaseLine plus or minus a multiple of TR. With BaseLine 100 and TR 2,
			// UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror
			// these below 100.
			FormulaData UpperBand4 = BaseLine + (6.85 * TR);
			UpperBand4.Name = "UB4";
			UpperBand4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UpperBand4, false);
			FormulaData UpperBand3 = BaseLine + (4.25 * TR);
			UpperBand3.Name = "UB3";
			UpperBand3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UpperBand3, false);

			FormulaData UpperBand2 = BaseLine + (2.618 * TR);
			UpperBand2.Name = "UB2";
			UpperBand2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UpperBand2, false);
			FormulaData UpperBand1 = BaseLine + (1.618 * TR);
			UpperBand1.Name = "UB1";
			UpperBand1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UpperBand1, false);
			// Holds the same values as BaseLine and is drawn as the middle line of the band set.
			FormulaData Center = BaseLine.Clone();
			Center.Name = "Cen";
			Center.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Center, false);
			FormulaData LowerBand1 = BaseLine - (1.618 * TR);
			LowerBand1.Name = "LB1";
			LowerBand1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LowerBand1, false);
			FormulaData LowerBand2 = BaseLine - (2.618 * TR);
			LowerBand2.Name = "LB2";
			LowerBand2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LowerBand2, false);
			FormulaData LowerBand3 = BaseLine - (4.25 * TR);
			LowerBand3.Name = "LB3";
			LowerBand3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LowerBand3, false);
			FormulaData LowerBand4 = BaseLine - (6.85 * TR);
			LowerBand4.Name = "LB4";
			LowerBand4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LowerBand4, false);
            #endregion

			#region Cloud
			// Each line is the midpoint of the highest high and lowest low over its window. A
			// 9-bar high of 110 and low of 100 give a Tenkan of 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Off by default because CHIKOU_PLT starts at 0, which fills the line with NaN.
			// Otherwise the negative offset puts the close from KIJUNPERIOD bars ahead onto each
			// bar, so the last KIJUNPERIOD bars have no value.
			FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. The cloud fill and mode 6 use them to test
			// where price or the cloud sits against both lines at once.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// The Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier is shifted onto the current
			// bar, not drawn ahead of it.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Uses a window twice KIJUNPERIOD, which is 52 bars at the default of 26, and shifts
			// it back by KIJUNPERIOD like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			// Shades only where both Tenkan and Kijun lie above both Senkou lines, and DnMmK only
			// where both lie below them. Bars where the pairs overlap get neither fill.
			FormulaData UpKmD = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			UpKmD.SetAttrs("Brush#307FFF00");
			FormulaData DnMmK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			DnMmK.SetAttrs("Brush#30F4A460");
			// These four fills share boundaries but split on strict comparisons, so a bar where
			// the two lines are equal is shaded by neither fill of its pair.
			FormulaData UpSmS = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			UpSmS.SetAttrs("Brush#300000FF");
			FormulaData DnSmS = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			DnSmS.SetAttrs("Brush#30FF0000");
			FormulaData UpTmK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			UpTmK.SetAttrs("Brush#3500FFFF");
			FormulaData DnTmK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			DnTmK.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

            #endregion

			#region 多空趋势线	
			// The previous bar's 3-bar mean of typical price. Like MID, it ignores the current
			// bar.
			FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD shifted one more bar back, so DD and DD1 form a two-bar ribbon.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");		
			// The same construction as DD over 15 bars. It is only drawn and feeds no condition.
			FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// The ribbon's upper and lower edges, which mode 5 compares the close against.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Fills the ribbon with one brush while DD rises above DD1 and another while it falls
			// below. Bars where they are equal get no fill.
			FormulaData DuoKFill = FILLRGN(DD > DD1, DD, DD1);
			DuoKFill.SetAttrs("Brush#5000FF00");
			FormulaData KongKFill = FILLRGN(DD < DD1, DD, DD1);
			KongKFill.SetAttrs("Brush#80008000");

			#endregion

			#region  依据均线四段式VPA脚本 VPA BEST FIT TREND 				
			// Short, medium and long close averages over 3, 10 and 40 bars. Each is compared below
			// with a 5-bar smoothing of itself.
			FormulaData MAa = SMA(CLOSE, 3d);
			MAa.Name = "MAa";
			FormulaData MAb = SMA(CLOSE, 10d);
			MAb.Name = "MAb";
			FormulaData MAc = SMA(CLOSE, 40d);
			MAc.Name = "MAc";


			FormulaData SMDS = SMA(MAa, 5d);
			SMDS.Name = "SMDS";
			FormulaData SMDM = SMA(MAb, 5d);
			SMDM.Name = "SMDM";
			FormulaData SMDL = SMA(MAc, 5d);
			SMDL.Name = "SMDL";

			// Each ratio is above 1 when its average sits above its own smoothing. For example,
			// MAa 102 over SMDS 100 gives 1.02.
			FormulaData Bft_s = MAa / SMDS;
			Bft_s.Name = "BFTS";
			FormulaData Bft_m = MAb / SMDM;
			Bft_m.Name = "BFTM";
			FormulaData Bft_l = MAc / SMDL;
			Bft_l.Name = "BFTL";

			// Each flag is 1 when its ratio exceeds 1 and 0 otherwise. A ratio of exactly 1 counts
			// as 0.
			FormulaData Con1 = IF(Bft_s > 1.0, 1.0, 0);
			Con1.Name = "Con1";
			FormulaData Con2 = IF(Bft_m > 1.0, 1.0, 0);
			Con2.Name = "Con2";
			FormulaData Con3 = IF(Bft_l > 1.0, 1.0, 0);
			Con3.Name = "Con3";
			#region IC
			// Each of the eight flag combinations sets exactly one of these terms. All three flags
			// set gives 4, and none gives -4. With two flags set, the unset one gives 3 if short,
			// 2 if medium and 1 if long. With one flag set, the set one gives -3 if short, -2 if
			// medium and -1 if long.
			FormulaData P4 = IF(Con1 == 1.0 & Con2 == 1.0 & Con3 == 1.0, 4, 0);
			P4.Name = "P4";
			FormulaData P3 = IF(Con1 == 0.0 & Con2 == 1.0 & Con3 == 1.0, 3.0, 0);
			P3.Name = "P3";
			FormulaData P2 = IF(Con1 == 1.0 & Con2 == 0.0 & Con3 == 1.0, 2.0, 0);
			P2.Name = "P2";
			FormulaData P1 = IF(Con1 == 1.0 & Con2 == 1.0 & Con3 == 0.0, 1.0, 0);
			P1.Name = "P1";


			FormulaData M4 = IF(Con1 == 0.0 & Con2 == 0.0 & Con3 == 0.0, -4.0, 0);
			M4.Name = "M4";
			FormulaData M3 = IF(Con1 == 1.0 & Con2 == 0.0 & Con3 == 0.0, -3.0, 0);
			M3.Name = "M3";
			FormulaData M2 = IF(Con1 == 0.0 & Con2 == 1.0 & Con3 == 0.0, -2.0, 0);
			M2.Name = "M2";

			FormulaData M1 = IF(Con1 == 0.0 & Con2 == 0.0 & Con3 == 1.0, -1.0, 0);
			M1.Name = "M1";

			// The sum is therefore one of -4 to -1 or 1 to 4, and never 0. Its sign is the
			// majority of the three flags. Flags 1, 0, 1 give only P2, so BFT is 2.
			FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1;
			BFT.Name = "BFT";
			BFT.SetAttrs("width2,ColorBlack");

			#endregion


			// Closeup marks bars whose close is below the previous close, and CloseDn marks bars
			// at or above it. Together they cover each bar where both closes exist, so every pair
			// below splits its bars between the hollow and the solid style.
			FormulaData Closeup = CLOSE < REF(CLOSE, 1.0);
			Closeup.Name = "CloseDn";
			FormulaData CloseDn = CLOSE >= REF(CLOSE, 1.0); ;
			CloseDn.Name = "Closeup";



			// Each AA series shows STOCK bars only where its mode and condition hold, and NaN
			// elsewhere. So only the series for the active DALDARA mode draws anything. The hollow
			// white brush marks bars where the CloseDn variable is true, and the solid brush marks
			// bars where the Closeup variable is true.
			FormulaData AA1 = IF(DALDARA == 1.0 & BFT > 0.0 & CloseDn, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA2 = IF(DALDARA == 1.0 & BFT > 0.0 & Closeup, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3 = IF(DALDARA == 1.0 & BFT < 0.0 & CloseDn, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA4 = IF(DALDARA == 1.0 & BFT < 0.0 & Closeup, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



			// Mode 2 turns the bars with BFT of 1 or -1 gold, which are the bars where the long
			// flag alone disagrees with the other two or alone is set. Mode 1 has no gold pair
			// because BFT is never 0.
			FormulaData AA5 = IF(DALDARA == 2.0 & BFT > 1.0 & CloseDn, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA6 = IF(DALDARA == 2.0 & BFT > 1.0 & Closeup, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA7 = IF(DALDARA == 2.0 & BFT < -1.0 & CloseDn, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8 = IF(DALDARA == 2.0 & BFT < -1.0 & Closeup, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA9 = IF(DALDARA == 2.0 & NOT(BFT > 1.0 | BFT < -1.0) & CloseDn, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 2.0 & NOT(BFT > 1.0 | BFT < -1.0) & Closeup, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// Mode 3 keeps blue for 3 and 4 and red for -3 and -4, and turns scores of 1, 2, -1
			// and -2 gold.
			FormulaData AA11 = IF(DALDARA == 3.0 & BFT > 2.0 & CloseDn, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12 = IF(DALDARA == 3.0 & BFT > 2.0 & Closeup, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA13 = IF(DALDARA == 3.0 & BFT < -2.0 & CloseDn, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA14 = IF(DALDARA == 3.0 & BFT < -2.0 & Closeup, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA15 = IF(DALDARA == 3.0 & NOT(BFT > 2.0 | BFT < -2.0) & CloseDn, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 3.0 & NOT(BFT > 2.0 | BFT < -2.0) & Closeup, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



			// Blue now needs BFT of 4, which means all three flags are set. Red needs -4, which
			// means none are set, and every mixed score is gold.
			FormulaData AA17 = IF(DALDARA == 4.0 & BFT > 3.0 & CloseDn, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18 = IF(DALDARA == 4.0 & BFT > 3.0 & Closeup, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA19 = IF(DALDARA == 4.0 & BFT < -3.0 & CloseDn, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA20 = IF(DALDARA == 4.0 & BFT < -3.0 & Closeup, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA21 = IF(DALDARA == 4.0 & NOT(BFT > 3.0 | BFT < -3.0) & CloseDn, STOCK, double.NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA22 = IF(DALDARA == 4.0 & NOT(BFT > 3.0 | BFT < -3.0) & Closeup, STOCK, double.NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// A close exactly on PLmn, below PLmx, is gold. Mode 6 has the same edge at MnTK.
			FormulaData AA23 = IF(DALDARA == 5.0 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA24 = IF(DALDARA == 5.0 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA25 = IF(DALDARA == 5.0 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA26 = IF(DALDARA == 5.0 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With DD 101 and DD1 100, PLmn is 100 and PLmx is 101. A close of 99.5 is red, 100.5
			// is gold and 101 is blue. When DD equals DD1, the gold range is empty.
			FormulaData AA27 = IF(DALDARA == 5.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA28 = IF(DALDARA == 5.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 6 uses the same three-way split as mode 5, measured against the lower and upper
			// of Tenkan and Kijun.
			FormulaData AA29 = IF(DALDARA == 6.0 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA29.Name = "AA29";
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA30 = IF(DALDARA == 6.0 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA30.Name = "AA30";
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA31 = IF(DALDARA == 6.0 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA31.Name = "AA31";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA32 = IF(DALDARA == 6.0 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA32.Name = "AA32";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA33 = IF(DALDARA == 6.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA33.Name = "AA33";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA34 = IF(DALDARA == 6.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA34.Name = "AA34";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the text label of every painted series.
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
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA25, false);
			SETTEXTVISIBLE(AA26, false);
			SETTEXTVISIBLE(AA27, false);
			SETTEXTVISIBLE(AA28, false);
			SETTEXTVISIBLE(AA29, false);
			SETTEXTVISIBLE(AA30, false);
			SETTEXTVISIBLE(AA31, false);
			SETTEXTVISIBLE(AA32, false);
			SETTEXTVISIBLE(AA33, false);
			SETTEXTVISIBLE(AA34, false);
			SETTEXTVISIBLE(AA22, false);

            #endregion

			// Only the series in this array are returned.
			return new FormulaPackage(new FormulaData[] { 
		      UpperBand4, UpperBand3, UpperBand2, 
		      UpperBand1, Center, LowerBand1, LowerBand2, LowerBand3, 
		      LowerBand4,	Tenkan, Kijun, Chikou, SenkouA, SenkouB,
			  UpKmD, DnMmK, UpSmS, DnSmS, UpTmK, DnTmK,
		      DD, DD1, WD, DuoKFill, KongKFill,BFT,
		      AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34});	
		}


		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
