/*
 * Builds an RSI-like oscillator from closes. The net N-bar change is divided by the total of
 * absolute one-bar changes over the same window, and the result is mapped from −1..1 onto 0..100.
 * A Sig-bar average forms the signal, and fixed lines at 70, 50 and 30 frame both lines. Bars are
 * sorted into four bull and bear cases by side of 50 and direction, and each case series plots the
 * lower of B and SIGNAL on bull bars and the higher on bear bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_BRALEMEX_RSI : FormulaBase
   {
      public double N;
      public double SIG;
      public HK_BRALEMEX_RSI()
      {
         this.AddParam("N", "14", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = (DP);

         FormulaData A = C - REF(C, N); A.Name = "A";
         // The average of N times each absolute one-bar change over N bars equals their sum, so A1
         // is the total distance travelled. Example with N 14: closes that rose a total of 10 and
         // fell a total of 4 across the window give A = 6 and A1 = 14.
         FormulaData A1 = (MA(ABS(C - REF(C, 1)) * N, N)); A1.Name = "A1";
         // A telescopes to the sum of the same one-bar changes that A1 sums in absolute value, so
         // |A| never exceeds A1 and B stays within 0..100. Here 6/14 ≈ 0.43 gives about 71.4, and
         // an unbroken rise gives 100.
         FormulaData B = (A / A1 + 1) * 50; B.Name = "B"; B.SetAttrs("Width2,ColorBlack");
         FormulaData SIGNAL = MA(B, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");

         FormulaData SeventyLine = 70; SeventyLine.Name = "SeventyLine"; SeventyLine.SetAttrs("ColorRed");
         FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
         FormulaData ThirtyLine = 30; ThirtyLine.Name = "ThirtyLine"; ThirtyLine.SetAttrs("ColorGreen");

         // A value of exactly 50 counts as bullish, and a bar with B unchanged from the previous
         // bar fits none of the four cases.
         FormulaData Con1 = B >= 50; Con1.Name = "Con1";
         FormulaData Con2 = B < 50; Con2.Name = "Con2";
         FormulaData Con3 = B > (REF(B, 1)); Con3.Name = "Con3";
         FormulaData Con4 = B < (REF(B, 1)); Con4.Name = "Con4";

         // Bull cases plot the smaller of B and SIGNAL, and the bear cases below plot the larger.
         FormulaData BullRise = IF(Con1 & Con3, MIN(new FormulaData[] { B, SIGNAL }), double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
         FormulaData BullFall = IF(Con1 & Con4, MIN(new FormulaData[] { B, SIGNAL }), double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");

         FormulaData BearFall = IF(Con2 & Con4, MAX(new FormulaData[] { B, SIGNAL }), double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
         FormulaData BearRise = IF(Con2 & Con3, MAX(new FormulaData[] { B, SIGNAL }), double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");

         // The 34-bar zone follows B's recent spread, while the 70 and 30 lines stay fixed.
         FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
         FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");

         FormulaData FILLRGN1 = FILLRGN(1, BullRise, 50); FILLRGN1.SetAttrs("ExtendLR,Brush#5000FF00");
         FormulaData FILLRGN2 = FILLRGN(1, BullFall, 50); FILLRGN2.SetAttrs("ExtendLR,Brush#50006400");
         FormulaData FILLRGN3 = FILLRGN(1, BearFall, 50); FILLRGN3.SetAttrs("ExtendLR,Brush#508B0000");
         FormulaData FILLRGN4 = FILLRGN(1, BearRise, 50); FILLRGN4.SetAttrs("ExtendLR,Brush#50FF0000");
         FormulaData FILLRGN5 = FILLRGN((B > SIGNAL), B, SIGNAL); FILLRGN5.SetAttrs("Brush#66008000");
         FormulaData FILLRGN6 = FILLRGN((B < SIGNAL), B, SIGNAL); FILLRGN6.SetAttrs("Brush#66800000");

         return new FormulaPackage(new FormulaData[] { B, SIGNAL, SeventyLine, FiftyLine, ThirtyLine, BullRise, BullFall, BearFall, BearRise, UpperZone, LowerZone, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6 }, "");
      }

      public override string LongName { get { return "Osc"; } }
      public override string Description { get { return ""; } }
   }
}
