/*
 * Builds a volume oscillator by signing each bar's volume, relative to its N-bar average,
 * according to whether the close is above the close N bars ago. The signed values are averaged
 * over SN bars into D, which is centred on zero, with a SigN-bar signal. The four bull and bear
 * cases, the 34-bar zone and the signal fills follow the same pattern as the other oscillators
 * here, but the case fills reach to the zero line instead of 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_BRALEMEX_Relative_Volume_Index : FormulaBase
   {
      public double N;
      public double SIGN;
      public double SN;

      public HK_BRALEMEX_Relative_Volume_Index()
      {
         this.AddParam("N", "12", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("SigN", "3", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("SN", "12", "0", "100", "", FormulaParamType.Integer);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = (DP);

         // A close equal to the close N bars back counts as −1, so flat stretches weigh on the
         // bearish side.
         FormulaData A = IF(C > REF(C, N), 1, -1); A.Name = "A";
         // B is 1 at average volume. A value of 1.5 means volume half again above the N-bar
         // average.
         FormulaData B = V / (MA(V, N)); B.Name = "B";
         // Example with SN 3: bars of +1×1.5, +1×1.0 and −1×0.5 give D = (1.5 + 1.0 − 0.5)/3 ≈
         // 0.67. Since D averages values bounded by their B, |D| never exceeds the largest B in
         // the window.
         FormulaData D = MA(A * B, SN); D.Name = "D"; D.SetAttrs("Width2,ColorBlack");
         FormulaData Signal = MA(D, SIGN); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");

         FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");

         // Con1 uses ≥ 0, so D exactly zero counts as bullish. A bar where D equals the previous D
         // fits no case.
         FormulaData Con1 = D >= 0; Con1.Name = "Con1";
         FormulaData Con2 = D < 0; Con2.Name = "Con2";
         FormulaData Con3 = D > (REF(D, 1)); Con3.Name = "Con3";
         FormulaData Con4 = D < (REF(D, 1)); Con4.Name = "Con4";

         FormulaData BullRise = IF(Con1 & Con3, D, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
         FormulaData BullFall = IF(Con1 & Con4, D, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");

         FormulaData BearFall = IF(Con2 & Con4, D, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
         FormulaData BearRise = IF(Con2 & Con3, D, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");

         FormulaData UpperZone = MA(D, 34) + 1.3185 * STD(D, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
         FormulaData LowerZone = MA(D, 34) - 1.3185 * STD(D, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");

         // The fills reach 0 rather than 50 because D is centred on the zero line.
         FormulaData FILLRGN1 = FILLRGN(1, BullRise, 0); FILLRGN1.SetAttrs("ExtendLR,Brush#5000FF00");
         FormulaData FILLRGN2 = FILLRGN(1, BullFall, 0); FILLRGN2.SetAttrs("ExtendLR,Brush#50006400");
         FormulaData FILLRGN3 = FILLRGN(1, BearFall, 0); FILLRGN3.SetAttrs("ExtendLR,Brush#508B0000");
         FormulaData FILLRGN4 = FILLRGN(1, BearRise, 0); FILLRGN4.SetAttrs("ExtendLR,Brush#50FF0000");
         FormulaData FILLRGN5 = FILLRGN((D > Signal), D, Signal); FILLRGN5.SetAttrs("Brush#66008000");
         FormulaData FILLRGN6 = FILLRGN((D < Signal), D, Signal); FILLRGN6.SetAttrs("Brush#66800000");

         return new FormulaPackage(new FormulaData[] { D, Signal, ZeroLine, BullRise, BullFall, BearFall, BearRise, UpperZone, LowerZone, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6 }, "");
      }

      public override string LongName { get { return "OSC"; } }
      public override string Description { get { return ""; } }
   }
}
