/*
 * Draws a price-chart overlay from one data provider. It plots ATR multiple bands around a long
 * average, Ichimoku lines with shaded clouds, two short lagged averages with a shaded gap, and
 * coloured price bars. Run builds every series in one pass from the high, low, close and volume of
 * each bar. Helper series such as VPN, MnTK or PLmn are never returned; they only feed the bar
 * colouring. The DALDARA value picks which of four colouring rules is active, and 0 disables bar
 * colouring.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_VPN_Volume_Positive_Negative_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Doubles read by Run as periods and switches. Each shares its name, in upper case, with a
		/// parameter registered in the constructor.
		/// </summary>
		public double BBN;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double P1;
		public double P2;
		public double PDS;
		public double APDS;
		public double DALDARA;

		public DALDARA_HK_VPN_Volume_Positive_Negative_w_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("Pds", "30", "5", "100", "", FormulaParamType.Double);
			AddParam("APds", "3", "0", "100", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any price, volume or ATR series below is built.
			DataProvider = DP;

			// Typical price averaged over BBN bars, taken from the previous bar so the current
			// bar's own prices don't move it.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The centre is smoothed over a fixed 60 bars, not over BBN.
			FormulaData BASE = MA(MID, 60);
			BASE.Name = "Base";
			// A 10-bar ATR, smoothed over 60 bars into TR, sets the band width.
			FormulaData A = 1 * ATR(10);
			A.Name = "A";
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			// Bands sit at BASE ± 1.618, 2.618, 4.25 and 6.85 times TR. With BASE 100 and TR 2,
			// UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror
			// these below 100.
			FormulaData UB4 = BASE + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = BASE + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = BASE + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = BASE + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// CEN plots the same values as BASE, as the centre line.
			FormulaData CEN = BASE.Clone();
			CEN.Name = "Cen";
			CEN.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(CEN, false);
			FormulaData LB1 = BASE - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = BASE - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = BASE - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = BASE - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// Midpoint of the highest high and lowest low over the period. A 9-bar high of 110 and
			// low of 100 give 105.
			FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			TENKAN.Name = "Tenkan";
			TENKAN.SetAttrs("ColorCyan");
			FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			KIJUN.Name = "Kijun";
			KIJUN.SetAttrs("ColorMagenta");
			// With Chikou_Plt at its default 0 the line is all NaN and draws nothing. Otherwise
			// each bar shows the close from KijunPeriod bars later.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun, used by the cloud fills and by colouring
			// mode 4.
			FormulaData MnTK = MIN(TENKAN, KIJUN);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(TENKAN, KIJUN);
			MxTK.Name = "MxTK";
			FormulaData BLTK = TENKAN >= KIJUN;
			BLTK.Name = "BLTK";
			FormulaData BRTK = TENKAN < KIJUN;
			BRTK.Name = "BRTK";
			// Shifted back KijunPeriod bars, so each bar shows the Tenkan/Kijun midpoint computed
			// that many bars earlier.
			FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the range over twice KijunPeriod (52 bars with the default 26), shifted
			// like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades the gap only where both Tenkan and Kijun lie above the whole cloud;
			// _Markcolor2 covers the case where both lie below it.
			FormulaData _Markcolor1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			_Markcolor1.SetAttrs("Brush#307FFF00");
			FormulaData _Markcolor2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			_Markcolor2.SetAttrs("Brush#30F4A460");
			// Shading between Tenkan and Kijun and between the two Senkou lines, with the colour
			// chosen by which line is on top.
			FormulaData _MarkcolorA = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
			_MarkcolorA.SetAttrs("Brush#3500FFFF");
			FormulaData _MarkcolorB = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
			_MarkcolorB.SetAttrs("Brush#30FF00FF");
			FormulaData _MarkcolorC = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			_MarkcolorC.SetAttrs("Brush#300000FF");
			FormulaData _MarkcolorD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			_MarkcolorD.SetAttrs("Brush#30FF0000");
			SETTEXTVISIBLE(TENKAN, false);
			SETTEXTVISIBLE(KIJUN, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Three-bar average of typical price lagged one bar. DD1 is the same value one more
			// bar back, so DD > DD1 means the average is rising.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// The upper and lower of DD and DD1 set the zone that colouring mode 3 tests the close
			// against.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			FormulaData _PLcolor1 = FILLRGN(DD > DD1, DD, DD1);
			_PLcolor1.SetAttrs("Brush#5000FF00");
			FormulaData _PLcolor2 = FILLRGN(DD < DD1, DD, DD1);
			_PLcolor2.SetAttrs("Brush#80008000");

			FormulaData Apr = (HIGH + LOW + CLOSE) / 3;
			Apr.Name = "Apr";
			// A tenth of the Pds-bar ATR is the minimum move in typical price that counts as up or
			// down.
			FormulaData At = ATR(PDS) * 0.1;
			At.Name = "At";
			// A bar's volume counts as positive only if typical price rose at least At from the
			// prior bar, and as negative only if it fell at least At. Smaller moves count in
			// neither.
			FormulaData Vpd = IF(Apr >= REF(Apr, 1) + At, VOLUME, 0);
			Vpd.Name = "Vpd";
			FormulaData VNd = IF(Apr <= REF(Apr, 1) - At, VOLUME, 0);
			VNd.Name = "VNd";
			FormulaData VP = SUM(Vpd, PDS);
			VP.Name = "VP";
			FormulaData VN = SUM(VNd, PDS);
			VN.Name = "VN";
			// MA(VOLUME, Pds) × Pds is the total volume over the window, so VPN is net signed
			// volume as a percent of total volume, between −100 and 100. Example with Pds 30: VP
			// 1200, VN 600 and total volume 3000 give 600 / 100 / 30 × 100 = 20.
			FormulaData VPN = (VP - VN) / MA(VOLUME, PDS) / PDS * 100;
			VPN.Name = "VPN";
			VPN.SetAttrs("Width2,Color.Blue");
			// An EMA of VPN over APds bars, the signal line that mode 1 compares VPN against.
			FormulaData VPNA = EMA(VPN, APDS);
			VPNA.Name = "VPNA";
			VPNA.SetAttrs("Width2,Color.Red");
			// An unchanged close counts as up. Closeup and CloseDn split every bar into one group
			// or the other.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Each DALDARA mode owns a disjoint group of bar overlays. Only the group whose number
			// equals DALDARA yields values, and DALDARA 0 leaves all bars uncoloured. DALDARA is a double, so
			// a fractional value matches no mode.
			FormulaData AA1 = IF(DALDARA == 1 & VPN < VPNA & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF(DALDARA == 1 & VPN < VPNA & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(DALDARA == 1 & VPN >= VPNA & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & VPN >= VPNA & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA5 = IF(DALDARA == 2 & VPN < 0 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 2 & VPN < 0 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 2 & VPN >= 0 & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 2 & VPN >= 0 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// In mode 3, a close exactly on PLmn, below PLmx, is gold. Mode 4 has the same gaps at
			// MnTK and MxTK.
			FormulaData AA9 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA10 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA11 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA13 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA14 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 4 applies the same red, blue and gold scheme against MnTK and MxTK, the Tenkan
			// and Kijun pair.
			FormulaData AA15 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA16 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA17 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA19 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA20 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

			// Only these 45 series are handed back: bands, Ichimoku lines and fills, the short
			// averages and their fills, and the twenty bar overlays.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, Chikou, SenkouA, SenkouB, _Markcolor1, _Markcolor2, _MarkcolorC, _MarkcolorD, _MarkcolorA, _MarkcolorB, DD, DD1, WD, _PLcolor1, _PLcolor2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
		}

		/// <summary>
		/// A short display name that differs from the class name.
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
