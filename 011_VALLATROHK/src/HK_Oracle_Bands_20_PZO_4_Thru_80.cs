/*
 * Scores price trend agreement over 20 lookbacks from a single close series. Each bar's close gets
 * a positive sign on an up bar and a negative sign otherwise. That signed close is smoothed and
 * divided by the smoothed close over periods 4, 8, … 80, and each ratio becomes a 1/0 flag for
 * "not negative". The flags are summed into a 0–100 score with a 5-bar average, and each flag also
 * yields a flip signal and its values one and two bars back. Everything is built inside Run after
 * the provider is stored, and only the flags, score, signals and lagged flags are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// Puts this formula in the "HK" category.
	/// </summary>
	[UserCategoryAttribute("HK")]	
   public class HK_Oracle_Bands_20_PZO_4_Thru_80 : FormulaBase
   {
      /// <summary>
      /// Has no setup of its own; all inputs come through Run.
      /// </summary>
      public HK_Oracle_Bands_20_PZO_4_Thru_80()
      {
      }

      /// <summary>
      /// Builds every output series from the provider in one pass and returns them in a fixed
      /// order: flags A1–A20, Total, TotalA, the twenty signals, then the lag pairs per flag (R1A1,
      /// R2A1, R1A2, …).
      /// </summary>
      public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
         // Stored before any series expression below is built, so all of them are computed from
         // this provider.
         DataProvider = DP;
          
         // Signed close: on an up bar it keeps the close, otherwise it takes the negated close,
         // including when the close equals the prior close. For closes 10, 11, 11, 10.5 the last
         // three bars give 11, -11, -10.5.
         FormulaData R = IF(C > REF(C, 1), C, (-(C)));
         R.Name = "R";
         // Ratio of smoothed signed close to smoothed close, scaled to percent; it is positive
         // when up-bar closes outweigh the others over roughly the period. The twenty lines repeat
         // this with periods rising by 4, from 4 up to 80.
         FormulaData PZO1 = 100 * (EMA(R, 4) / EMA(C, 4));
         PZO1.Name = "PZO1";
         FormulaData PZO2 = 100 * (EMA(R, 8) / EMA(C, 8));
         PZO2.Name = "PZO2";
         FormulaData PZO3 = 100 * (EMA(R, 12) / EMA(C, 12));
         PZO3.Name = "PZO3";
         FormulaData PZO4 = 100 * (EMA(R, 16) / EMA(C, 16));
         PZO4.Name = "PZO4";
         FormulaData PZO5 = 100 * (EMA(R, 20) / EMA(C, 20));
         PZO5.Name = "PZO5";
         FormulaData PZO6 = 100 * (EMA(R, 24) / EMA(C, 24));
         PZO6.Name = "PZO6";
         FormulaData PZO7 = 100 * (EMA(R, 28) / EMA(C, 28));
         PZO7.Name = "PZO7";
         FormulaData PZO8 = 100 * (EMA(R, 32) / EMA(C, 32));
         PZO8.Name = "PZO8";
         FormulaData PZO9 = 100 * (EMA(R, 36) / EMA(C, 36));
         PZO9.Name = "PZO9";
         FormulaData PZO10 = 100 * (EMA(R, 40) / EMA(C, 40));
         PZO10.Name = "PZO10";
         FormulaData PZO11 = 100 * (EMA(R, 44) / EMA(C, 44));
         PZO11.Name = "PZO11";
         FormulaData PZO12 = 100 * (EMA(R, 48) / EMA(C, 48));
         PZO12.Name = "PZO12";
         FormulaData PZO13 = 100 * (EMA(R, 52) / EMA(C, 52));
         PZO13.Name = "PZO13";
         FormulaData PZO14 = 100 * (EMA(R, 56) / EMA(C, 56));
         PZO14.Name = "PZO14";
         FormulaData PZO15 = 100 * (EMA(R, 60) / EMA(C, 60));
         PZO15.Name = "PZO15";
         FormulaData PZO16 = 100 * (EMA(R, 64) / EMA(C, 64));
         PZO16.Name = "PZO16";
         FormulaData PZO17 = 100 * (EMA(R, 68) / EMA(C, 68));
         PZO17.Name = "PZO17";
         FormulaData PZO18 = 100 * (EMA(R, 72) / EMA(C, 72));
         PZO18.Name = "PZO18";
         FormulaData PZO19 = 100 * (EMA(R, 76) / EMA(C, 76));
         PZO19.Name = "PZO19";
         // Longest lookback; PZO1–PZO20 and R feed only the flags and never appear in the returned
         // package.
         FormulaData PZO20 = 100 * (EMA(R, 80) / EMA(C, 80));
         PZO20.Name = "PZO20";
         // Flag is 1 when the ratio is zero or above and 0 when below, so a ratio of exactly 0
         // counts as up. A2–A20 apply the same test to their own periods.
         FormulaData A1 = IF(PZO1 >= 0, 1, 0);
         A1.Name = "A1";
         FormulaData A2 = IF(PZO2 >= 0, 1, 0);
         A2.Name = "A2";
         FormulaData A3 = IF(PZO3 >= 0, 1, 0);
         A3.Name = "A3";
         FormulaData A4 = IF(PZO4 >= 0, 1, 0);
         A4.Name = "A4";
         FormulaData A5 = IF(PZO5 >= 0, 1, 0);
         A5.Name = "A5";
         FormulaData A6 = IF(PZO6 >= 0, 1, 0);
         A6.Name = "A6";
         FormulaData A7 = IF(PZO7 >= 0, 1, 0);
         A7.Name = "A7";
         FormulaData A8 = IF(PZO8 >= 0, 1, 0);
         A8.Name = "A8";
         FormulaData A9 = IF(PZO9 >= 0, 1, 0);
         A9.Name = "A9";
         FormulaData A10 = IF(PZO10 >= 0, 1, 0);
         A10.Name = "A10";
         FormulaData A11 = IF(PZO11 >= 0, 1, 0);
         A11.Name = "A11";
         FormulaData A12 = IF(PZO12 >= 0, 1, 0);
         A12.Name = "A12";
         FormulaData A13 = IF(PZO13 >= 0, 1, 0);
         A13.Name = "A13";
         FormulaData A14 = IF(PZO14 >= 0, 1, 0);
         A14.Name = "A14";
         FormulaData A15 = IF(PZO15 >= 0, 1, 0);
         A15.Name = "A15";
         FormulaData A16 = IF(PZO16 >= 0, 1, 0);
         A16.Name = "A16";
         FormulaData A17 = IF(PZO17 >= 0, 1, 0);
         A17.Name = "A17";
         FormulaData A18 = IF(PZO18 >= 0, 1, 0);
         A18.Name = "A18";
         FormulaData A19 = IF(PZO19 >= 0, 1, 0);
         A19.Name = "A19";
         FormulaData A20 = IF(PZO20 >= 0, 1, 0);
         A20.Name = "A20";
         // Each flag is worth 5 points, so the score runs from 0 (all twenty below zero) to 100
         // (all at or above zero). For example, 13 flags set gives 13 × 5 = 65.
         FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
         Total.Name = "Total";
         // Display attributes: thick black line for the score.
         Total.SetAttrs("Width2,ColorBlack");
         // Simple 5-bar average of the score, drawn as a thick red line; it trails the raw score
         // and smooths one-bar jumps.
         FormulaData TotalA = MA(Total, 5);
         TotalA.Name = "TotalA";
         TotalA.SetAttrs("Width2,ColorRed");
         // Flip signal: 1 on the bar a flag turns from 0 to 1, -1 on the bar it turns from 1 to 0,
         // and 0 while it holds. For flag values 0, 1, 1, 0 the signal reads 0 on the first bar,
         // then 1, 0, -1; each comparison pair must both hold.
         FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, (-(1)), 0));
         A1Sig.Name = "A1Sig";
         FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, (-(1)), 0));
         A2Sig.Name = "A2Sig";
         FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, (-(1)), 0));
         A3Sig.Name = "A3Sig";
         FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, (-(1)), 0));
         A4Sig.Name = "A4Sig";
         FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, (-(1)), 0));
         A5Sig.Name = "A5Sig";
         FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, (-(1)), 0));
         A6Sig.Name = "A6Sig";
         FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, (-(1)), 0));
         A7Sig.Name = "A7Sig";
         FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, (-(1)), 0));
         A8Sig.Name = "A8Sig";
         FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, (-(1)), 0));
         A9Sig.Name = "A9Sig";
         FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, (-(1)), 0));
         A10Sig.Name = "A10Sig";
         FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, (-(1)), 0));
         A11Sig.Name = "A11Sig";
         FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, (-(1)), 0));
         A12Sig.Name = "A12Sig";
         FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, (-(1)), 0));
         A13Sig.Name = "A13Sig";
         FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, (-(1)), 0));
         A14Sig.Name = "A14Sig";
         FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, (-(1)), 0));
         A15Sig.Name = "A15Sig";
         FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, (-(1)), 0));
         A16Sig.Name = "A16Sig";
         FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, (-(1)), 0));
         A17Sig.Name = "A17Sig";
         FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, (-(1)), 0));
         A18Sig.Name = "A18Sig";
         FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, (-(1)), 0));
         A19Sig.Name = "A19Sig";
         FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, (-(1)), 0));
         A20Sig.Name = "A20Sig";
         // Flag value one bar back; R2A1 on the next line is two bars back. With the current flag
         // these give the last three flag states on one bar, so a consumer can see if a flip
         // lasted.
         FormulaData R1A1 = REF(A1, 1);
         R1A1.Name = "R1A1";
         FormulaData R2A1 = REF(A1, 2);
         R2A1.Name = "R2A1";
         FormulaData R1A2 = REF(A2, 1);
         R1A2.Name = "R1A2";
         FormulaData R2A2 = REF(A2, 2);
         R2A2.Name = "R2A2";
         FormulaData R1A3 = REF(A3, 1);
         R1A3.Name = "R1A3";
         FormulaData R2A3 = REF(A3, 2);
         R2A3.Name = "R2A3";
         FormulaData R1A4 = REF(A4, 1);
         R1A4.Name = "R1A4";
         FormulaData R2A4 = REF(A4, 2);
         R2A4.Name = "R2A4";
         FormulaData R1A5 = REF(A5, 1);
         R1A5.Name = "R1A5";
         FormulaData R2A5 = REF(A5, 2);
         R2A5.Name = "R2A5";
         FormulaData R1A6 = REF(A6, 1);
         R1A6.Name = "R1A6";
         FormulaData R2A6 = REF(A6, 2);
         R2A6.Name = "R2A6";
         FormulaData R1A7 = REF(A7, 1);
         R1A7.Name = "R1A7";
         FormulaData R2A7 = REF(A7, 2);
         R2A7.Name = "R2A7";
         FormulaData R1A8 = REF(A8, 1);
         R1A8.Name = "R1A8";
         FormulaData R2A8 = REF(A8, 2);
         R2A8.Name = "R2A8";
         FormulaData R1A9 = REF(A9, 1);
         R1A9.Name = "R1A9";
         FormulaData R2A9 = REF(A9, 2);
         R2A9.Name = "R2A9";
         FormulaData R1A10 = REF(A10, 1);
         R1A10.Name = "R1A10";
         FormulaData R2A10 = REF(A10, 2);
         R2A10.Name = "R2A10";
         FormulaData R1A11 = REF(A11, 1);
         R1A11.Name = "R1A11";
         FormulaData R2A11 = REF(A11, 2);
         R2A11.Name = "R2A11";
         FormulaData R1A12 = REF(A12, 1);
         R1A12.Name = "R1A12";
         FormulaData R2A12 = REF(A12, 2);
         R2A12.Name = "R2A12";
         FormulaData R1A13 = REF(A13, 1);
         R1A13.Name = "R1A13";
         FormulaData R2A13 = REF(A13, 2);
         R2A13.Name = "R2A13";
         FormulaData R1A14 = REF(A14, 1);
         R1A14.Name = "R1A14";
         FormulaData R2A14 = REF(A14, 2);
         R2A14.Name = "R2A14";
         FormulaData R1A15 = REF(A15, 1);
         R1A15.Name = "R1A15";
         FormulaData R2A15 = REF(A15, 2);
         R2A15.Name = "R2A15";
         FormulaData R1A16 = REF(A16, 1);
         R1A16.Name = "R1A16";
         FormulaData R2A16 = REF(A16, 2);
         R2A16.Name = "R2A16";
         FormulaData R1A17 = REF(A17, 1);
         R1A17.Name = "R1A17";
         FormulaData R2A17 = REF(A17, 2);
         R2A17.Name = "R2A17";
         FormulaData R1A18 = REF(A18, 1);
         R1A18.Name = "R1A18";
         FormulaData R2A18 = REF(A18, 2);
         R2A18.Name = "R2A18";
         FormulaData R1A19 = REF(A19, 1);
         R1A19.Name = "R1A19";
         FormulaData R2A19 = REF(A19, 2);
         R2A19.Name = "R2A19";
         FormulaData R1A20 = REF(A20, 1);
         R1A20.Name = "R1A20";
         // Last lag pair; flags are listed in the package in pairs per flag, one bar back before
         // two bars back.
         FormulaData R2A20 = REF(A20, 2);
         R2A20.Name = "R2A20";
         // Output order is fixed by this array and the empty string is passed as the second
         // argument. Adding, removing or reordering entries shifts the position of every series
         // after that point.
         return new FormulaPackage(new FormulaData[]{A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
      }
      
      /// <summary>
      /// Display name returned for this formula.
      /// </summary>
      public override string LongName
      {
        get { return "Template"; }
      }

      /// <summary>
      /// Returns an empty description.
      /// </summary>
      public override string Description
      {
        get { return ""; }
      }

    }

}
