/*
 * Computes twenty momentum readings of the closing price, at lookbacks of 4 to 80 bars in steps of
 * 4, and turns each into a 0/1 flag that is 1 when momentum is not negative. From the flags it
 * derives one-bar and two-bar lagged copies and per-flag crossing signals. The twenty flags are
 * summed and scaled into a score, which a 5-bar moving average smooths. Run builds every series in
 * one pass from the data provider it is given and returns them all in one package in a fixed
 * order.
 */
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the "HK" user category; nothing in Run depends on it.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Momentum_4_Thru_80_Template : FormulaBase
	{
		/// <summary>
		/// Holds no state; all work happens in Run on each call.
		/// </summary>
		public HK_Oracle_Bands_20_Momentum_4_Thru_80_Template () { }

		/// <summary>
		/// Builds every series fresh on each call, so nothing carries over between calls apart from
		/// the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP)
		{
			// Comes before every expression that reads CLOSE, so those series draw on the provider
			// passed in as DP.
			DataProvider = DP;

            // Each MTMk is CLOSE minus the close 4×k bars earlier, so MTM20 looks back 80 bars;
            // for example, a close of 105 against 100 four bars earlier gives MTM1 = 5. The Name
            // strings only label the series, so to change a lookback you edit just the REF
            // argument.
            FormulaData MTM1 = (CLOSE - REF(CLOSE, 4)); MTM1.Name = "MTM1";
            FormulaData MTM2 = (CLOSE - REF(CLOSE, 8)); MTM2.Name = "MTM2";
            FormulaData MTM3 = (CLOSE - REF(CLOSE, 12)); MTM3.Name = "MTM3";
            FormulaData MTM4 = (CLOSE - REF(CLOSE, 16)); MTM4.Name = "MTM4";
            FormulaData MTM5 = (CLOSE - REF(CLOSE, 20)); MTM5.Name = "MTM5";
            FormulaData MTM6 = (CLOSE - REF(CLOSE, 24)); MTM6.Name = "MTM6";
            FormulaData MTM7 = (CLOSE - REF(CLOSE, 28)); MTM7.Name = "MTM7";
            FormulaData MTM8 = (CLOSE - REF(CLOSE, 32)); MTM8.Name = "MTM8";
            FormulaData MTM9 = (CLOSE - REF(CLOSE, 36)); MTM9.Name = "MTM9";
            FormulaData MTM10 = (CLOSE - REF(CLOSE, 40)); MTM10.Name = "MTM10";
            FormulaData MTM11 = (CLOSE - REF(CLOSE, 44)); MTM11.Name = "MTM11";
            FormulaData MTM12 = (CLOSE - REF(CLOSE, 48)); MTM12.Name = "MTM12";
            FormulaData MTM13 = (CLOSE - REF(CLOSE, 52)); MTM13.Name = "MTM13";
            FormulaData MTM14 = (CLOSE - REF(CLOSE, 56)); MTM14.Name = "MTM14";
            FormulaData MTM15 = (CLOSE - REF(CLOSE, 60)); MTM15.Name = "MTM15";
            FormulaData MTM16 = (CLOSE - REF(CLOSE, 64)); MTM16.Name = "MTM16";
            FormulaData MTM17 = (CLOSE - REF(CLOSE, 68)); MTM17.Name = "MTM17";
            FormulaData MTM18 = (CLOSE - REF(CLOSE, 72)); MTM18.Name = "MTM18";
            FormulaData MTM19 = (CLOSE - REF(CLOSE, 76)); MTM19.Name = "MTM19";
            FormulaData MTM20 = (CLOSE - REF(CLOSE, 80)); MTM20.Name = "MTM20";

            // The test uses >=, so zero momentum counts as up. MTM1 = 5 and MTM1 = 0 both give A1
            // = 1, while MTM1 = -0.5 gives A1 = 0.
            FormulaData A1 = IF(MTM1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(MTM2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(MTM3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(MTM4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(MTM5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(MTM6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(MTM7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(MTM8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(MTM9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(MTM10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(MTM11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(MTM12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(MTM13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(MTM14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(MTM15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(MTM16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(MTM17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(MTM18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(MTM19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(MTM20 >= 0, 1, 0); A20.Name = "A20";

            // These are each flag shifted back one and two bars. Nothing later in Run reads them;
            // they exist only as outputs in the package. The signal lines below call REF(Ak, 1)
            // directly, so editing R1Ak does not change the signals.
            FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
            FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";

            // The signal is +1 on the bar where the flag turns from 0 to 1, -1 where it turns from
            // 1 to 0, and 0 when it is unchanged. A flag running 0, 1, 1, 0 gives signals of 1, 0,
            // -1 on its second to fourth bars. Each line follows the same pattern with its own
            // flag, so edits must be repeated across all twenty.
            FormulaData A1Sig = IF((A1 == 1) & (REF(A1, 1) == 0), 1, IF((A1 == 0) & (REF(A1, 1) == 1), -1, 0)); A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF((A2 == 1) & (REF(A2, 1) == 0), 1, IF((A2 == 0) & (REF(A2, 1) == 1), -1, 0)); A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((A3 == 1) & (REF(A3, 1) == 0), 1, IF((A3 == 0) & (REF(A3, 1) == 1), -1, 0)); A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((A4 == 1) & (REF(A4, 1) == 0), 1, IF((A4 == 0) & (REF(A4, 1) == 1), -1, 0)); A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((A5 == 1) & (REF(A5, 1) == 0), 1, IF((A5 == 0) & (REF(A5, 1) == 1), -1, 0)); A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((A6 == 1) & (REF(A6, 1) == 0), 1, IF((A6 == 0) & (REF(A6, 1) == 1), -1, 0)); A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((A7 == 1) & (REF(A7, 1) == 0), 1, IF((A7 == 0) & (REF(A7, 1) == 1), -1, 0)); A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((A8 == 1) & (REF(A8, 1) == 0), 1, IF((A8 == 0) & (REF(A8, 1) == 1), -1, 0)); A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((A9 == 1) & (REF(A9, 1) == 0), 1, IF((A9 == 0) & (REF(A9, 1) == 1), -1, 0)); A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF((A10 == 1) & (REF(A10, 1) == 0), 1, IF((A10 == 0) & (REF(A10, 1) == 1), -1, 0)); A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((A11 == 1) & (REF(A11, 1) == 0), 1, IF((A11 == 0) & (REF(A11, 1) == 1), -1, 0)); A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((A12 == 1) & (REF(A12, 1) == 0), 1, IF((A12 == 0) & (REF(A12, 1) == 1), -1, 0)); A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((A13 == 1) & (REF(A13, 1) == 0), 1, IF((A13 == 0) & (REF(A13, 1) == 1), -1, 0)); A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((A14 == 1) & (REF(A14, 1) == 0), 1, IF((A14 == 0) & (REF(A14, 1) == 1), -1, 0)); A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((A15 == 1) & (REF(A15, 1) == 0), 1, IF((A15 == 0) & (REF(A15, 1) == 1), -1, 0)); A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((A16 == 1) & (REF(A16, 1) == 0), 1, IF((A16 == 0) & (REF(A16, 1) == 1), -1, 0)); A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((A17 == 1) & (REF(A17, 1) == 0), 1, IF((A17 == 0) & (REF(A17, 1) == 1), -1, 0)); A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((A18 == 1) & (REF(A18, 1) == 0), 1, IF((A18 == 0) & (REF(A18, 1) == 1), -1, 0)); A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((A19 == 1) & (REF(A19, 1) == 0), 1, IF((A19 == 0) & (REF(A19, 1) == 1), -1, 0)); A19Sig.Name = "A19Sig";
            FormulaData A20Sig = IF((A20 == 1) & (REF(A20, 1) == 0), 1, IF((A20 == 0) & (REF(A20, 1) == 1), -1, 0)); A20Sig.Name = "A20Sig";

            // Counts the flags that are 1 and multiplies by 20, so once all twenty flags are
            // defined Total lies between 0 and 400. For example, 12 flags at 1 give 240. If the
            // number of flags changes, the factor 20 no longer maps the count onto that range.
            // SetAttrs passes line width and color for drawing.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 20; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");

            // A 5-bar simple average of Total; for example, Totals of 200, 220, 240, 260 and 280
            // give TotalA = 240.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Returns 82 series in this order: the 20 flags, then the 40 lagged copies paired per
            // flag (one-bar before two-bar), then the 20 signals, then Total and TotalA.
            // Reordering or removing entries changes the positions of every series that follows.
            return new FormulaPackage (new FormulaData[] {
                A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10,
                R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20,
                A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
                Total, TotalA
			}, "");
		}

		/// <summary>
		/// Name reported for the formula; Run does not use it.
		/// </summary>
		public override string LongName => "Template";

		public override string Description => "";
	}
}
