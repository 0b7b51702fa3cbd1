/*
 * Computes the same close-against-earlier-midpoint oscillator B as the unsmoothed index, but plots
 * SIGNAL, its Sig-bar average, and SMOOTHED, an SMN-bar exponential average of that signal. The
 * four bull and bear cases, the 34-bar zone and the fills to 50 are all keyed to SIGNAL, so every
 * coloured segment follows the averaged line. B feeds only SIGNAL and is not among the fifteen
 * returned outputs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_BRALEMEX_HiLo_Index_Smoothed : FormulaBase
   {
      public double N;
      public double N2;
      public double SIG;
      public double SMN;

      public HK_BRALEMEX_HiLo_Index_Smoothed()
      {
         this.AddParam("N", "12", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("N2", "12", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("Sig", "5", "0", "100", "", FormulaParamType.Integer);
         // SMN is the only parameter added to the unsmoothed index. It sets the length of the
         // exponential smoothing, and the other three keep the same defaults and ranges.
         this.AddParam("SMN", "3", "0", "100", "", FormulaParamType.Integer);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = (DP);

         FormulaData B = (LOG(C / (REF((HHV(this.H, N) + LLV(L, N)) / 2, N2))) + 1) * 50; B.Name = "B"; B.SetAttrs("Width2,ColorBlack");
         FormulaData SIGNAL = MA(B, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlack");
         // SMOOTHED averages SIGNAL, which already averages B, so the two stages stack. With Sig 5
         // and SMN 3, it turns after SIGNAL does.
         FormulaData SMOOTHED = EMA(SIGNAL, SMN); SMOOTHED.Name = "Smooth"; SMOOTHED.SetAttrs("Width2,ColorBlue");

         // The cases test SIGNAL rather than B. A bar whose SIGNAL equals the previous one is
         // neither rising nor falling, so it gets no coloured segment.
         FormulaData Con1 = SIGNAL >= 50; Con1.Name = "Con1";
         FormulaData Con2 = SIGNAL < 50; Con2.Name = "Con2";
         FormulaData Con3 = SIGNAL > (REF(SIGNAL, 1)); Con3.Name = "Con3";
         FormulaData Con4 = SIGNAL < (REF(SIGNAL, 1)); Con4.Name = "Con4";

         FormulaData BullRise = IF(Con1 & Con3, SIGNAL, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
         FormulaData BullFall = IF(Con1 & Con4, SIGNAL, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");

         FormulaData BearFall = IF(Con2 & Con4, SIGNAL, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
         FormulaData BearRise = IF(Con2 & Con3, SIGNAL, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");

         FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");

         // The zone is built from SIGNAL's own 34-bar mean and deviation. It is therefore narrower
         // than a zone built on raw B wherever averaging has damped the swings.
         FormulaData UpperZone = MA(SIGNAL, 34) + 1.3185 * STD(SIGNAL, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
         FormulaData LowerZone = MA(SIGNAL, 34) - 1.3185 * STD(SIGNAL, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");

         FormulaData FILLRGN1 = FILLRGN(1, BullRise, 50); FILLRGN1.SetAttrs("ExtendLR,Brush#5000FF00");
         FormulaData FILLRGN2 = FILLRGN(1, BullFall, 50); FILLRGN2.SetAttrs("ExtendLR,Brush#50006400");
         FormulaData FILLRGN3 = FILLRGN(1, BearFall, 50); FILLRGN3.SetAttrs("ExtendLR,Brush#508B0000");
         FormulaData FILLRGN4 = FILLRGN(1, BearRise, 50); FILLRGN4.SetAttrs("ExtendLR,Brush#50FF0000");
         // These fills shade between SIGNAL and SMOOTHED, depending on which is higher, where the
         // unsmoothed index shades B against its signal.
         FormulaData FILLRGN5 = FILLRGN((SIGNAL > SMOOTHED), SIGNAL, SMOOTHED); FILLRGN5.SetAttrs("Brush#66008000");
         FormulaData FILLRGN6 = FILLRGN((SIGNAL < SMOOTHED), SIGNAL, SMOOTHED); FILLRGN6.SetAttrs("Brush#66800000");

         return new FormulaPackage(new FormulaData[] { SIGNAL, SMOOTHED, BullRise, BullFall, BearFall, BearRise, FiftyLine, UpperZone, LowerZone, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6 }, "");
      }

      public override string LongName { get { return "OSC"; } }
      public override string Description { get { return ""; } }
   }
}
