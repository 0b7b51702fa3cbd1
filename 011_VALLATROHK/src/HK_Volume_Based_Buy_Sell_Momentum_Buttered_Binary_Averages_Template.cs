/*
 * Builds a volume-filtered momentum series and smooths it through twelve two-pole Butterworth
 * filters. Each bar's percentage change in close is kept only where volume rose, and separately
 * only where it fell. The two sets are summed, and the sums are added into nRes3. The A filters
 * use the settings 3, 5, 8, 10, 12 and 15, and the B filters use 30, 35, 40, 45, 50 and 60. For
 * each filter, Run derives a crossing signal of +1, -1 or 0, a rising flag, and that flag delayed
 * by one and by two bars. All 61 series are returned in one package, and no user parameters are
 * involved.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Volume_Based_Buy_Sell_Momentum_Buttered_Binary_Averages_Template : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Registers no parameters, so every filter setting below is fixed in code.
		/// </summary>
		public HK_Volume_Based_Buy_Sell_Momentum_Buttered_Binary_Averages_Template()
		{
		}

		public override FormulaPackage Run(IDataProvider dp)
		{
			base.DataProvider = dp;
			// Percentage change of close from the previous bar. For example, a close of 102 after
			// 100 gives (102 / 100 - 1) * 100 = 2.
			FormulaData xRoc = (base.CLOSE / FormulaBase.REF(base.CLOSE, 1.0) - (FormulaData)1.0) * (FormulaData)100.0;
			xRoc.Name = "xROC";
			// Vdn and Vup are comparison series used as conditions. A bar whose volume equals the
			// previous bar's sets neither, so its price change is dropped from both sums.
			FormulaData vdn = base.VOLUME < FormulaBase.REF(base.VOLUME, 1.0);
			vdn.Name = "Vdn";
			FormulaData vup = base.VOLUME > FormulaBase.REF(base.VOLUME, 1.0);
			vup.Name = "Vup";
			// Each series keeps xROC on bars that meet its volume condition and 0 elsewhere. For
			// example, volume 500 after 400 with xROC 2 gives xROC_Vup 2 and xROC_Vdn 0.
			FormulaData xRocVdn = FormulaBase.IF(vdn, xRoc, (FormulaData)0.0);
			xRocVdn.Name = "xROC_Vdn";
			FormulaData xRocVup = FormulaBase.IF(vup, xRoc, (FormulaData)0.0);
			xRocVup.Name = "xROC_Vup";
			// SUM is called with the series alone and no length argument. nRes1 collects the
			// changes on falling-volume bars and nRes2 those on rising-volume bars.
			FormulaData nRes1 = FormulaBase.SUM(xRocVdn);
			nRes1.Name = "nRes1";
			FormulaData nRes2 = FormulaBase.SUM(xRocVup);
			nRes2.Name = "nRes2";
			// Vdn and Vup can never both be true on the same bar, and a sum is linear. nRes3
			// therefore equals SUM applied to xROC on every bar where volume changed in either
			// direction.
			FormulaData nRes3 = nRes1 + nRes2;
			nRes3.Name = "nRes3";
			// All twelve filters smooth the same nRes3 and differ only in their second argument.
			// A1 to A6 are styled cyan and B1 to B6 blue, so the two groups show as separate
			// colour bands.
			FormulaData a1 = base.BUTTERWORTHFILTER_2POLE(nRes3, 3.0);
			a1.Name = "A1";
			a1.SetAttrs("width2,ColorCyan");
			FormulaData a2 = base.BUTTERWORTHFILTER_2POLE(nRes3, 5.0);
			a2.Name = "A2";
			a2.SetAttrs("width2,ColorCyan");
			FormulaData a3 = base.BUTTERWORTHFILTER_2POLE(nRes3, 8.0);
			a3.Name = "A3";
			a3.SetAttrs("width2,ColorCyan");
			FormulaData a4 = base.BUTTERWORTHFILTER_2POLE(nRes3, 10.0);
			a4.Name = "A4";
			a4.SetAttrs("width2,ColorCyan");
			FormulaData a5 = base.BUTTERWORTHFILTER_2POLE(nRes3, 12.0);
			a5.Name = "A5";
			a5.SetAttrs("width2,ColorCyan");
			FormulaData a6 = base.BUTTERWORTHFILTER_2POLE(nRes3, 15.0);
			a6.Name = "A6";
			a6.SetAttrs("width2,ColorCyan");
			FormulaData b1 = base.BUTTERWORTHFILTER_2POLE(nRes3, 30.0);
			b1.Name = "B1";
			b1.SetAttrs("width2,ColorBlue");
			FormulaData b2 = base.BUTTERWORTHFILTER_2POLE(nRes3, 35.0);
			b2.Name = "B2";
			b2.SetAttrs("width2,ColorBlue");
			FormulaData b3 = base.BUTTERWORTHFILTER_2POLE(nRes3, 40.0);
			b3.Name = "B3";
			b3.SetAttrs("width2,ColorBlue");
			FormulaData b4 = base.BUTTERWORTHFILTER_2POLE(nRes3, 45.0);
			b4.Name = "B4";
			b4.SetAttrs("width2,ColorBlue");
			FormulaData b5 = base.BUTTERWORTHFILTER_2POLE(nRes3, 50.0);
			b5.Name = "B5";
			b5.SetAttrs("width2,ColorBlue");
			FormulaData b6 = base.BUTTERWORTHFILTER_2POLE(nRes3, 60.0);
			b6.Name = "B6";
			b6.SetAttrs("width2,ColorBlue");
			// Each signal compares a filter with its own value one bar back. It is 1 when
			// CROSSABOVE reports, -1 when CROSSBELOW reports, and 0 otherwise. The outer IF tests
			// the upward case first, so it wins if both report on the same bar.
			FormulaData a1Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a1, FormulaBase.REF(a1, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a1, FormulaBase.REF(a1, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a1Sig.Name = "A1Sig";
			FormulaData a2Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a2, FormulaBase.REF(a2, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a2, FormulaBase.REF(a2, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a2Sig.Name = "A2Sig";
			FormulaData a3Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a3, FormulaBase.REF(a3, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a3, FormulaBase.REF(a3, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a3Sig.Name = "A3Sig";
			FormulaData a4Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a4, FormulaBase.REF(a4, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a4, FormulaBase.REF(a4, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a4Sig.Name = "A4Sig";
			FormulaData a5Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a5, FormulaBase.REF(a5, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a5, FormulaBase.REF(a5, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a5Sig.Name = "A5Sig";
			FormulaData a6Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(a6, FormulaBase.REF(a6, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(a6, FormulaBase.REF(a6, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			a6Sig.Name = "A6Sig";
			FormulaData b1Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b1, FormulaBase.REF(b1, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b1, FormulaBase.REF(b1, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b1Sig.Name = "B1Sig";
			FormulaData b2Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b2, FormulaBase.REF(b2, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b2, FormulaBase.REF(b2, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b2Sig.Name = "B2Sig";
			FormulaData b3Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b3, FormulaBase.REF(b3, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b3, FormulaBase.REF(b3, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b3Sig.Name = "B3Sig";
			FormulaData b4Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b4, FormulaBase.REF(b4, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b4, FormulaBase.REF(b4, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b4Sig.Name = "B4Sig";
			FormulaData b5Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b5, FormulaBase.REF(b5, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b5, FormulaBase.REF(b5, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b5Sig.Name = "B5Sig";
			FormulaData b6Sig = FormulaBase.IF(FormulaBase.CROSSABOVE(b6, FormulaBase.REF(b6, 1.0)), (FormulaData)1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b6, FormulaBase.REF(b6, 1.0)), (FormulaData)( - 1.0), (FormulaData)0.0));
			b6Sig.Name = "B6Sig";
			// The rising flag is 1 when the filter is strictly higher than on the previous bar,
			// and 0 when it fell or stayed flat. For example, A1 moving from 4.0 to 4.5 gives 1,
			// while 4.5 to 4.5 gives 0.
			FormulaData posA1 = FormulaBase.IF(FormulaBase.REF(a1, 1.0) < a1, (FormulaData)1.0, (FormulaData)0.0);
			posA1.Name = "PosA1";
			FormulaData posA2 = FormulaBase.IF(FormulaBase.REF(a2, 1.0) < a2, (FormulaData)1.0, (FormulaData)0.0);
			posA2.Name = "PosA2";
			FormulaData posA3 = FormulaBase.IF(FormulaBase.REF(a3, 1.0) < a3, (FormulaData)1.0, (FormulaData)0.0);
			posA3.Name = "PosA3";
			FormulaData posA4 = FormulaBase.IF(FormulaBase.REF(a4, 1.0) < a4, (FormulaData)1.0, (FormulaData)0.0);
			posA4.Name = "PosA4";
			FormulaData posA5 = FormulaBase.IF(FormulaBase.REF(a5, 1.0) < a5, (FormulaData)1.0, (FormulaData)0.0);
			posA5.Name = "PosA5";
			FormulaData posA6 = FormulaBase.IF(FormulaBase.REF(a6, 1.0) < a6, (FormulaData)1.0, (FormulaData)0.0);
			posA6.Name = "PosA6";
			FormulaData posB1 = FormulaBase.IF(FormulaBase.REF(b1, 1.0) < b1, (FormulaData)1.0, (FormulaData)0.0);
			posB1.Name = "PosB1";
			FormulaData posB2 = FormulaBase.IF(FormulaBase.REF(b2, 1.0) < b2, (FormulaData)1.0, (FormulaData)0.0);
			posB2.Name = "PosB2";
			FormulaData posB3 = FormulaBase.IF(FormulaBase.REF(b3, 1.0) < b3, (FormulaData)1.0, (FormulaData)0.0);
			posB3.Name = "PosB3";
			FormulaData posB4 = FormulaBase.IF(FormulaBase.REF(b4, 1.0) < b4, (FormulaData)1.0, (FormulaData)0.0);
			posB4.Name = "PosB4";
			FormulaData posB5 = FormulaBase.IF(FormulaBase.REF(b5, 1.0) < b5, (FormulaData)1.0, (FormulaData)0.0);
			posB5.Name = "PosB5";
			FormulaData posB6 = FormulaBase.IF(FormulaBase.REF(b6, 1.0) < b6, (FormulaData)1.0, (FormulaData)0.0);
			posB6.Name = "PosB6";
			// The R1 and R2 series are the rising flag shifted one and two bars back. If PosA1 was
			// 1, 1, 0 over the last three bars, the current row holds PosA1 0, R1PosA1 1 and
			// R2PosA1 1, so three consecutive flag states are readable on one row.
			FormulaData r1PosA1 = FormulaBase.REF(posA1, 1.0);
			r1PosA1.Name = "R1PosA1";
			FormulaData r2PosA1 = FormulaBase.REF(posA1, 2.0);
			r2PosA1.Name = "R2PosA1";
			FormulaData r1PosA2 = FormulaBase.REF(posA2, 1.0);
			r1PosA2.Name = "R1PosA2";
			FormulaData r2PosA2 = FormulaBase.REF(posA2, 2.0);
			r2PosA2.Name = "R2PosA2";
			FormulaData r1PosA3 = FormulaBase.REF(posA3, 1.0);
			r1PosA3.Name = "R1PosA3";
			FormulaData r2PosA3 = FormulaBase.REF(posA3, 2.0);
			r2PosA3.Name = "R2PosA3";
			FormulaData r1PosA4 = FormulaBase.REF(posA4, 1.0);
			r1PosA4.Name = "R1PosA4";
			FormulaData r2PosA4 = FormulaBase.REF(posA4, 2.0);
			r2PosA4.Name = "R2PosA4";
			FormulaData r1PosA5 = FormulaBase.REF(posA5, 1.0);
			r1PosA5.Name = "R1PosA5";
			FormulaData r2PosA5 = FormulaBase.REF(posA5, 2.0);
			r2PosA5.Name = "R2PosA5";
			FormulaData r1PosA6 = FormulaBase.REF(posA6, 1.0);
			r1PosA6.Name = "R1PosA6";
			FormulaData r2PosA6 = FormulaBase.REF(posA6, 2.0);
			r2PosA6.Name = "R2PosA6";
			FormulaData r1PosB1 = FormulaBase.REF(posB1, 1.0);
			r1PosB1.Name = "R1PosB1";
			FormulaData r2PosB1 = FormulaBase.REF(posB1, 2.0);
			r2PosB1.Name = "R2PosB1";
			FormulaData r1PosB2 = FormulaBase.REF(posB2, 1.0);
			r1PosB2.Name = "R1PosB2";
			FormulaData r2PosB2 = FormulaBase.REF(posB2, 2.0);
			r2PosB2.Name = "R2PosB2";
			FormulaData r1PosB3 = FormulaBase.REF(posB3, 1.0);
			r1PosB3.Name = "R1PosB3";
			FormulaData r2PosB3 = FormulaBase.REF(posB3, 2.0);
			r2PosB3.Name = "R2PosB3";
			FormulaData r1PosB4 = FormulaBase.REF(posB4, 1.0);
			r1PosB4.Name = "R1PosB4";
			FormulaData r2PosB4 = FormulaBase.REF(posB4, 2.0);
			r2PosB4.Name = "R2PosB4";
			FormulaData r1PosB5 = FormulaBase.REF(posB5, 1.0);
			r1PosB5.Name = "R1PosB5";
			FormulaData r2PosB5 = FormulaBase.REF(posB5, 2.0);
			r2PosB5.Name = "R2PosB5";
			FormulaData r1PosB6 = FormulaBase.REF(posB6, 1.0);
			r1PosB6.Name = "R1PosB6";
			FormulaData r2PosB6 = FormulaBase.REF(posB6, 2.0);
			r2PosB6.Name = "R2PosB6";
			// The array order fixes the output order. It runs nRes3, the twelve filters, their
			// twelve crossing signals, the twelve rising flags, then an R1/R2 pair for each filter
			// in A1 to B6 order. The declared size of 61 equals 1 + 12 + 12 + 12 + 24, and the
			// compiler rejects any initializer whose count differs from it.
			return new FormulaPackage(new FormulaData[61]
			{
				nRes3, a1, a2, a3, a4, a5, a6, b1, b2, b3,
				b4, b5, b6, a1Sig, a2Sig, a3Sig, a4Sig, a5Sig, a6Sig, b1Sig,
				b2Sig, b3Sig, b4Sig, b5Sig, b6Sig, posA1, posA2, posA3, posA4, posA5,
				posA6, posB1, posB2, posB3, posB4, posB5, posB6, r1PosA1, r2PosA1, r1PosA2,
				r2PosA2, r1PosA3, r2PosA3, r1PosA4, r2PosA4, r1PosA5, r2PosA5, r1PosA6, r2PosA6, r1PosB1,
				r2PosB1, r1PosB2, r2PosB2, r1PosB3, r2PosB3, r1PosB4, r2PosB4, r1PosB5, r2PosB5, r1PosB6,
				r2PosB6
			}, "");
		}

		public override string LongName => "Template";

		public override string Description => "";
	}
}
