/*
 * Builds an Ichimoku chart overlay framed by eight bands whose width comes from an averaged true
 * range. Run sets the data provider and derives MID, a lagged typical-price average. It smooths
 * MID into Base, averages a 10-bar ATR into TR, and places bands at fixed multiples of TR on both
 * sides of Base. The Ichimoku lines, shaded clouds, short-average ribbon and eight candle series
 * follow. Only the series listed in the return are drawn.
 */
using System;
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[JalveVel.Edge.UserCategory("HK")]
	public class Color_HK_Ichimoku_Clouds_w_ATR_Bands : FormulaBase
	{
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double BBN;
		public double P1;
		public double P2;

		public Color_HK_Ichimoku_Clouds_w_ATR_Bands()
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
			// Must come first, since every price series below is read from this provider.
			base.DataProvider = DP;
			// Typical price averaged over BBN bars and lagged one bar. It is not drawn itself and
			// only feeds Base.
			FormulaData MID = REF(MA((this.H + this.L + this.C) / 3d, BBN), 1d);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// A fixed 60-bar average of MID that does not depend on BBN, so the band center is
			// smoothed twice.
			FormulaData Base = MA(MID, 60d);
			Base.Name = "Base";
			// True range averaged over 10 bars; the factor of 1 leaves it unchanged.
			FormulaData @A = 1d * ATR(10d);
			@A.Name = "A";
			// A 60-bar average of that ATR, which serves as the width unit for every band.
			FormulaData TR = MA(@A, 60d);
			TR.Name = "TR";
			// Bands sit symmetrically at ±1.618, ±2.618, ±4.25 and ±6.85 times TR around Base:
			// with Base 100 and TR 2, UB1 is 103.236 and LB4 is 86.3.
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
			// Cen is the drawn center line at Base's values; Base itself is not in the returned
			// package.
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
			// periods: a 26-bar high of 120 and low of 100 gives a Kijun of 110.
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2d;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2d;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// NaN when Chikou_Plt is 0, which hides the line; otherwise each bar shows the close
			// from KIJUNPERIOD bars ahead.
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
			// Shifted KIJUNPERIOD bars, so the cloud on a bar comes from values computed that many
			// bars earlier. SenkouB takes its range over 2×KIJUNPERIOD bars.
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
			// Shaded only where Tenkan and Kijun both clear the cloud top, and CLOUDBR only where
			// both lie below the cloud bottom. The next two fills color the cloud by which Senkou
			// line is higher.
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
			// DD is a one-bar-lagged 3-bar typical-price average and DD1 lags it again, so PBL and
			// PBR mark where it rises or falls.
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
			// Equal closes count as up, so any bar with a prior close is exactly one of Closeup or
			// CloseDn.
			FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1d);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1d);
			CloseDn.Name = "CloseDn";
			// Candles are colored by Tenkan/Kijun order and by where the close lies against MxTK
			// or MnTK. For example, with Tenkan below Kijun, a close under MxTK draws red and one
			// at or above it draws blue. Bodies are white on up closes. The cases are disjoint, so
			// each bar gets at most one candle.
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
			// MID, Base, TR and the helper comparisons are left out, so only the nine band lines,
			// Ichimoku lines, fills, ribbon and candles appear.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLOUDBL, CLOUDBR, CLOUDSBL, CLOUDSBR, TEKKOBL, TEKKOBR, DD, DD1, WD, PBL, PBR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8 }, "");
		}
	}
}
