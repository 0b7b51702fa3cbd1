/*
 * Builds a set of chart series from the bar data in one Run call: a centre line with two pairs of
 * bands scaled by P1 and P2, Tenkan, Kijun and Senkou lines with shaded regions between them, a
 * short and a longer typical-price line, and price bars coloured by one of three rules picked with
 * DALDARA. The constructor only registers the parameters, and Run reads them from the double
 * fields. Each series is built from earlier ones in source order. All of the plotted ones are
 * returned together in a single FormulaPackage, while helper tests such as Long, Short, PLmn and
 * MnTK only feed other series.
 */
using System;
namespace VALLATRO.HK
{
	/// <summary>
	/// The parameter values are held in the double fields and read only inside Run.
	/// </summary>
	[global::JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_Tsunami_20_w_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		public double BBN;		// [Range(10,100)]
		public double TENKANPERIOD;		// [Range(0,100)]
		public double KIJUNPERIOD;		// [Range(0,100)]
		public double CHIKOU_PLT;		// [Range(0,100)]
		public double P1;		// [Range(.8,3)]
		public double P2;		// [Range(1.8,4)]
		/// <summary>
		/// Selects the bar-colouring rule in Run: 1 compares Long with Short, 2 uses the DD/DD1
		/// band, and 3 uses the Tenkan/Kijun band. Every coloured series tests for 1, 2 or 3, so 0
		/// matches none of them.
		/// </summary>
		public double DALDARA;		// [Range(0,3)]
		public DALDARA_HK_Tsunami_20_w_IC_BB60_PL_Dots()
		{
			// After each name come the default and the bounds, and they match the Range comment on
			// the matching field, e.g. BBN defaults to 60 within 10 to 100.
			base.AddParam("BBN", "60", "10", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("KijunPeriod", "26", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("Chikou_Plt", "0", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("P1", "1", ".8", "3", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("P2", "2", "1.8", "4", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
			base.AddParam("DALDARA", "1", "0", "3", "", global::JalveVel.Edge.Scripting.FormulaParamType.Int);
		}
		public override global::JalveVel.Edge.Scripting.FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// PercentBChg and PercentB are requested by name with fixed arguments 20 and 2, so
			// BBN, P1 and P2 do not move these conditions.
			global::JalveVel.Edge.Scripting.FormulaData CLong = base.FML("PercentBChg(20,2)") >= 0.4;
			CLong.Name = "Cond1";
			global::JalveVel.Edge.Scripting.FormulaData CLongOLong = base.FML("PercentB(20,2)") >= 0.4;
			CLongOLong.Name = "Cond2";
			// Long holds on a bar when either Cond1 or Cond2 holds.
			global::JalveVel.Edge.Scripting.FormulaData Long = CLong | CLongOLong;
			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorBlack");
			global::JalveVel.Edge.Scripting.FormulaData CShort = base.FML("PercentBChg(20,2)") <= -0.4;
			CShort.Name = "Cond3";
			// Cond4 is the same expression as Cond2, built again under its own name.
			global::JalveVel.Edge.Scripting.FormulaData CShortOLong = base.FML("PercentB(20,2)") >= 0.4;
			CShortOLong.Name = "Cond4";
			global::JalveVel.Edge.Scripting.FormulaData CShortOShort = base.FML("PercentB(20,2)") <= 0.4;
			CShortOShort.Name = "Cond5";
			// C# gives & higher precedence than |, so this reads (Cond3 & Cond4) | Cond5. Cond4
			// uses >= 0.4 and Cond5 uses <= 0.4, so a PercentB of exactly 0.4 satisfies both.
			global::JalveVel.Edge.Scripting.FormulaData Short = CShort & CShortOLong | CShortOShort;
			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorBlack");
			// The centre uses the typical price (H+L+C)/3 over BBN bars, shifted by REF with 1.
			// The band widths below use STDP of CLOSE, not of the typical price.
			global::JalveVel.Edge.Scripting.FormulaData MID = REF(MA((base.H + base.L + base.C) / 3.0, BBN), 1.0);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Worked example: MID 100, STDP 2 and P1 1 give HL 102 and LL 98, and P2 2 gives HL2
			// 104 and LL2 96.
			global::JalveVel.Edge.Scripting.FormulaData HL = MID + P1 * STDP(base.CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			global::JalveVel.Edge.Scripting.FormulaData LL = MID - P1 * STDP(base.CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			global::JalveVel.Edge.Scripting.FormulaData HL2 = MID + P2 * STDP(base.CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			global::JalveVel.Edge.Scripting.FormulaData LL2 = MID - P2 * STDP(base.CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			base.SETTEXTVISIBLE(MID, false);
			base.SETTEXTVISIBLE(HL, false);
			base.SETTEXTVISIBLE(LL, false);
			base.SETTEXTVISIBLE(HL2, false);
			base.SETTEXTVISIBLE(LL2, false);
			// Midpoint of the HHV of highs and the LLV of lows over TENKANPERIOD, e.g. HHV 110 and
			// LLV 90 give 100. Kijun does the same over KIJUNPERIOD.
			global::JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(base.H, TENKANPERIOD) + LLV(base.L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			global::JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(base.H, KIJUNPERIOD) + LLV(base.L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// CHIKOU_PLT is only tested against zero, so any nonzero value behaves the same. With
			// the default of 0 the test is true. KIJUNPERIOD is passed to REF negated here, while
			// the Senkou lines pass it positive.
			global::JalveVel.Edge.Scripting.FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(base.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. They bound the local fills below and the
			// gold zone of colouring mode 3.
			global::JalveVel.Edge.Scripting.FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			global::JalveVel.Edge.Scripting.FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			global::JalveVel.Edge.Scripting.FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			global::JalveVel.Edge.Scripting.FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			global::JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The window is twice KIJUNPERIOD, so the default 26 looks over 52 bars before the
			// result is shifted by REF with 26.
			global::JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(base.H, 2.0 * KIJUNPERIOD) + LLV(base.L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			global::JalveVel.Edge.Scripting.FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			global::JalveVel.Edge.Scripting.FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			global::JalveVel.Edge.Scripting.FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			global::JalveVel.Edge.Scripting.FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Filled only where both Tenkan and Kijun lie above both Senkou lines. For example,
			// Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100. HicCld
			// is the mirror case, with both below both.
			global::JalveVel.Edge.Scripting.FormulaData LclCld = base.FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			LclCld.SetAttrs("Brush#307FFF00");
			global::JalveVel.Edge.Scripting.FormulaData HicCld = base.FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			HicCld.SetAttrs("Brush#30F4A460");
			// The tests are strict, so a bar where SenkouA equals SenkouB gets neither SDngCld nor
			// SUpCld.
			global::JalveVel.Edge.Scripting.FormulaData SDngCld = base.FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			SDngCld.SetAttrs("Brush#300000FF");
			global::JalveVel.Edge.Scripting.FormulaData SUpCld = base.FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			SUpCld.SetAttrs("Brush#30FF0000");
			// Strict as well: equal Tenkan and Kijun fill neither region.
			global::JalveVel.Edge.Scripting.FormulaData TkDownTKCld = base.FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TkDownTKCld.SetAttrs("Brush#3500FFFF");
			global::JalveVel.Edge.Scripting.FormulaData TkUpTKCld = base.FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TkUpTKCld.SetAttrs("Brush#30FF00FF");
			base.SETTEXTVISIBLE(Tenkan, false);
			base.SETTEXTVISIBLE(Kijun, false);
			base.SETTEXTVISIBLE(Chikou, false);
			base.SETTEXTVISIBLE(SenkouA, false);
			base.SETTEXTVISIBLE(SenkouB, false);
			// DD uses a fixed 3-bar window and WD a fixed 15-bar window, both shifted by 1 and not
			// tied to any parameter. DD1 is DD shifted by one more bar.
			global::JalveVel.Edge.Scripting.FormulaData DD = REF(MA((base.H + base.L + base.C) / 3.0, 3.0), 1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			global::JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			global::JalveVel.Edge.Scripting.FormulaData WD = REF(MA((base.H + base.L + base.C) / 3.0, 15.0), 1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the band that colouring mode 2 tests the close against.
			global::JalveVel.Edge.Scripting.FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			global::JalveVel.Edge.Scripting.FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			base.SETTEXTVISIBLE(DD, false);
			base.SETTEXTVISIBLE(DD1, false);
			base.SETTEXTVISIBLE(WD, false);
			// Strict comparisons, so PLUp and PLDn both skip bars where DD equals DD1.
			global::JalveVel.Edge.Scripting.FormulaData PLUp = base.FILLRGN(DD > DD1, DD, DD1);
			PLUp.SetAttrs("Brush#5000FF00");
			global::JalveVel.Edge.Scripting.FormulaData PLDn = base.FILLRGN(DD < DD1, DD, DD1);
			PLDn.SetAttrs("Brush#80008000");
			// Uses >= so an unchanged close counts as up. Every colour class below is split into
			// an up and a down series on this test, with BRUSHWhite for up bars and a brush of the
			// class colour for down bars.
			global::JalveVel.Edge.Scripting.FormulaData CloseUp = base.CLOSE >= REF(base.CLOSE, 1.0);
			CloseUp.Name = "Closeup";
			global::JalveVel.Edge.Scripting.FormulaData CloseDn = base.CLOSE < REF(base.CLOSE, 1.0);
			CloseDn.Name = "CloseDn";
			// Mode 1 uses opposite comparisons of Long and Short: Long < Short gives the red pair
			// and Long >= Short gives the blue pair.
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteShort = IF(DALDARA == 1.0 & Long < Short & CloseUp, base.STOCK, double.NaN);
			AAWhiteShort.Name = "AA1";
			AAWhiteShort.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteShort2 = IF(DALDARA == 1.0 & Long < Short & CloseDn, base.STOCK, double.NaN);
			AAWhiteShort2.Name = "AA2";
			AAWhiteShort2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteLong = IF(DALDARA == 1.0 & Long >= Short & CloseUp, base.STOCK, double.NaN);
			AAWhiteLong.Name = "AA3";
			AAWhiteLong.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteLong2 = IF(DALDARA == 1.0 & Long >= Short & CloseDn, base.STOCK, double.NaN);
			AAWhiteLong2.Name = "AA4";
			AAWhiteLong2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// Mode 2 example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98 is red,
			// 101 is blue, and 100 falls in the gold series below.
			global::JalveVel.Edge.Scripting.FormulaData AAWhitePLShort = IF(DALDARA == 2.0 & base.CLOSE < PLmn & CloseUp, base.STOCK, double.NaN);
			AAWhitePLShort.Name = "AA5";
			AAWhitePLShort.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhitePLShort2 = IF(DALDARA == 2.0 & base.CLOSE < PLmn & CloseDn, base.STOCK, double.NaN);
			AAWhitePLShort2.Name = "AA6";
			AAWhitePLShort2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhitePLLong = IF(DALDARA == 2.0 & base.CLOSE >= PLmx & CloseUp, base.STOCK, double.NaN);
			AAWhitePLLong.Name = "AA7";
			AAWhitePLLong.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			global::JalveVel.Edge.Scripting.FormulaData AAWhitePLLong2 = IF(DALDARA == 2.0 & base.CLOSE >= PLmx & CloseDn, base.STOCK, double.NaN);
			AAWhitePLLong2.Name = "AA8";
			AAWhitePLLong2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold, and a bar where PLmn equals PLmx is
			// coloured only if it closes at or above PLmx.
			global::JalveVel.Edge.Scripting.FormulaData AAGoldGoldUp = IF(DALDARA == 2.0 & base.CLOSE >= PLmn & base.CLOSE < PLmx & CloseUp, base.STOCK, double.NaN);
			AAGoldGoldUp.Name = "AA9";
			AAGoldGoldUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			global::JalveVel.Edge.Scripting.FormulaData AAGoldGoldDn = IF(DALDARA == 2.0 & base.CLOSE >= PLmn & base.CLOSE < PLmx & CloseDn, base.STOCK, double.NaN);
			AAGoldGoldDn.Name = "AA10";
			AAGoldGoldDn.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 applies the same three-way split against MnTK and MxTK. A close below MnTK is
			// red, a close at or above MxTK is blue, and a close in between is gold, with the same
			// edge cases as in mode 2.
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteTSShort = IF(DALDARA == 3.0 & base.CLOSE < MnTK & CloseUp, base.STOCK, double.NaN);
			AAWhiteTSShort.Name = "AA11";
			AAWhiteTSShort.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteTSShort2 = IF(DALDARA == 3.0 & base.CLOSE < MnTK & CloseDn, base.STOCK, double.NaN);
			AAWhiteTSShort2.Name = "AA12";
			AAWhiteTSShort2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteTSLong = IF(DALDARA == 3.0 & base.CLOSE >= MxTK & CloseUp, base.STOCK, double.NaN);
			AAWhiteTSLong.Name = "AA13";
			AAWhiteTSLong.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			global::JalveVel.Edge.Scripting.FormulaData AAWhiteTSLong2 = IF(DALDARA == 3.0 & base.CLOSE >= MxTK & CloseDn, base.STOCK, double.NaN);
			AAWhiteTSLong2.Name = "AA14";
			AAWhiteTSLong2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			global::JalveVel.Edge.Scripting.FormulaData AAGoldTSUp = IF(DALDARA == 3.0 & base.CLOSE >= MnTK & base.CLOSE < MxTK & CloseUp, base.STOCK, double.NaN);
			AAGoldTSUp.Name = "AA15";
			AAGoldTSUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			global::JalveVel.Edge.Scripting.FormulaData AAGoldTSDn = IF(DALDARA == 3.0 & base.CLOSE >= MnTK & base.CLOSE < MxTK & CloseDn, base.STOCK, double.NaN);
			AAGoldTSDn.Name = "AA16";
			AAGoldTSDn.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			base.SETTEXTVISIBLE(AAWhiteShort, false);
			base.SETTEXTVISIBLE(AAWhiteShort2, false);
			base.SETTEXTVISIBLE(AAWhiteLong, false);
			base.SETTEXTVISIBLE(AAWhiteLong2, false);
			base.SETTEXTVISIBLE(AAWhitePLShort, false);
			base.SETTEXTVISIBLE(AAWhitePLShort2, false);
			base.SETTEXTVISIBLE(AAWhitePLLong, false);
			base.SETTEXTVISIBLE(AAWhitePLLong2, false);
			base.SETTEXTVISIBLE(AAGoldGoldUp, false);
			base.SETTEXTVISIBLE(AAGoldGoldDn, false);
			base.SETTEXTVISIBLE(AAWhiteTSShort, false);
			base.SETTEXTVISIBLE(AAWhiteTSShort2, false);
			base.SETTEXTVISIBLE(AAWhiteTSLong, false);
			base.SETTEXTVISIBLE(AAWhiteTSLong2, false);
			base.SETTEXTVISIBLE(AAGoldTSUp, false);
			base.SETTEXTVISIBLE(AAGoldTSDn, false);
			// The package holds 37 series in this order. The Cond series, Long, Short and the
			// min/max helpers are left out, so they are only used inside this method.
			return new global::JalveVel.Edge.Scripting.FormulaPackage(new global::JalveVel.Edge.Scripting.FormulaData[]
			{
				MID,
				HL,
				LL,
				HL2,
				LL2,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				LclCld,
				HicCld,
				SDngCld,
				SUpCld,
				TkDownTKCld,
				TkUpTKCld,
				DD,
				DD1,
				WD,
				PLUp,
				PLDn,
				AAWhiteShort,
				AAWhiteShort2,
				AAWhiteLong,
				AAWhiteLong2,
				AAWhitePLShort,
				AAWhitePLShort2,
				AAWhitePLLong,
				AAWhitePLLong2,
				AAGoldGoldUp,
				AAGoldGoldDn,
				AAWhiteTSShort,
				AAWhiteTSShort2,
				AAWhiteTSLong,
				AAWhiteTSLong2,
				AAGoldTSUp,
				AAGoldTSDn
			}, "");
		}
		/// <summary>
		/// Returns a fixed label that does not depend on any parameter.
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
