/*
 * Builds an Ichimoku chart overlay: one Run call reads price bars from the data provider and
 * returns a package of lines, shaded regions and colored candles. Deviation bands around a lagged
 * typical-price average come first. Then the Tenkan, Kijun, Chikou and two Senkou lines, the fills
 * between them and a short-average ribbon. Eight candle series come last, and their conditions
 * never overlap. Helper series such as MnTK or BLTK feed later conditions but are not in the
 * returned package.
 */
using System;
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[JalveVel.Edge.UserCategory("HK")]
	public class Color_HK_Ichimoku_Clouds : FormulaBase
	{
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// BBN is the bar count for both the typical-price average and the standard deviation of
		/// the close, while P1 and P2 scale the inner and outer bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;

		public Color_HK_Ichimoku_Clouds()
			: base()
		{
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_INT);
			base.AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.FPT_INT);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_INT);
			base.AddParam("BBN", "60", "20", "100", "", FormulaParamType.FPT_INT);
			base.AddParam("P1", "1", ".8", "2", "", FormulaParamType.FPT_INT);
			base.AddParam("P2", "2", "1.8", "3", "", FormulaParamType.FPT_INT);
		}

		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s." + "\n\n" + "Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must run before any H, L, C or CLOSE reference below, since those series are read
			// from this provider.
			base.DataProvider = DP;
			// Typical price (H+L+C)/3 is averaged over BBN bars, then shifted back one bar, so
			// each bar shows the previous bar's average.
			FormulaData MID = REF(MA((this.H + this.L + this.C) / 3d, BBN), 1d);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Example: MID 100, population standard deviation of the close 4 and P1 1 give HL 104
			// and LL 96; with P2 2, HL2 is 108 and LL2 is 92.
			FormulaData HL = MID + P1 * STDP(this.CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1 * STDP(this.CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2 * STDP(this.CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2 * STDP(this.CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high of
			// 110 and low of 100 gives 105. Kijun does the same over KIJUNPERIOD.
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2d;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2d;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With Chikou_Plt at 0 the series is NaN on every bar and draws nothing; otherwise the
			// negative offset places the close from KIJUNPERIOD bars later on each bar.
			FormulaData Chikou = IF(CHIKOU_PLT == 0d, Double.NaN, REF(this.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// Both Senkou lines are shifted KIJUNPERIOD bars, so a value computed 26 bars earlier
			// (by default) appears on the current bar. SenkouB's high/low range spans twice that,
			// 52 bars.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(this.H, 2d * KIJUNPERIOD) + LLV(this.L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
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
			// Shades between the lower of Tenkan/Kijun and the cloud top only where both lines sit
			// above the cloud. CLOUDBR mirrors this below the cloud bottom.
			FormulaData CLOUDBL = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			CLOUDBL.SetAttrs("Brush#307FFF00");
			FormulaData CLOUDBR = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			CLOUDBR.SetAttrs("Brush#30F4A460");
			FormulaData CLOUDSBL = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			CLOUDSBL.SetAttrs("Brush#300000FF");
			FormulaData CLOUDSBR = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			CLOUDSBR.SetAttrs("Brush#30FF0000");
			FormulaData TEKKOBL = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TEKKOBL.SetAttrs("Brush#3500FFFF");
			FormulaData TEKKOBR = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TEKKOBR.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// A 3-bar typical-price average lagged one bar, which DD1 lags once more, so PBL and
			// PBR shade where this short average rises or falls.
			FormulaData DD = REF(MA((this.H + this.L + this.C) / 3d, 3d), 1d);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1d);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((this.H + this.L + this.C) / 3d, 15d), 1d);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			FormulaData PBL = FILLRGN(DD > DD1, DD, DD1);
			PBL.SetAttrs("Brush#5000FF00");
			FormulaData PBR = FILLRGN(DD < DD1, DD, DD1);
			PBR.SetAttrs("Brush#80008000");
			// An unchanged close counts as up because of >=, so Closeup and CloseDn never hold on
			// the same bar.
			FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1d);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1d);
			CloseDn.Name = "CloseDn";
			// The eight AA series split bars by Tenkan/Kijun order, by where the close lies
			// against MxTK or MnTK, and by close direction. The conditions are disjoint, so at
			// most one candle draws per bar. Up closes get a white body and down closes a filled
			// one.
			FormulaData AA1 = IF(this.CLOSE < MxTK & BRTK & Closeup, this.STOCK, Double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF(this.CLOSE < MxTK & BRTK & CloseDn, this.STOCK, Double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(this.CLOSE >= MnTK & BLTK & Closeup, this.STOCK, Double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(this.CLOSE >= MnTK & BLTK & CloseDn, this.STOCK, Double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA5 = IF(this.CLOSE >= MxTK & BRTK & Closeup, this.STOCK, Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorBlue");
			FormulaData AA6 = IF(this.CLOSE >= MxTK & BRTK & CloseDn, this.STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("Width2,MONOSTOCK,BRUSHBlue,ColorBlue");
			FormulaData AA7 = IF(this.CLOSE < MnTK & BLTK & Closeup, this.STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorRed");
			FormulaData AA8 = IF(this.CLOSE < MnTK & BLTK & CloseDn, this.STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("Width2,MONOSTOCK,BRUSHRed,ColorRed");
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			// Only these series are drawn, in this order; MnTK, MxTK, BLTK, BRTK and the other
			// helpers exist only to build the conditions above.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLOUDBL, CLOUDBR, CLOUDSBL, CLOUDSBR, TEKKOBL, TEKKOBR, DD, DD1, WD, PBL, PBR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8 }, "");
		}
	}
}
