/*
 * Builds a chart oscillator that scales the close against the midpoint of an earlier high-low
 * range, so that 50 marks equality. The raw line B is averaged into a signal line. Each bar falls
 * into one of four cases, set by its side of 50 and its direction against the previous bar. Each
 * case becomes its own series that holds B on matching bars and NaN elsewhere, with its own colour
 * and fill to 50. A 34-bar zone around B and two fills between B and its signal complete the
 * fifteen returned outputs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_BRALEMEX_HiLo_Index : FormulaBase
   {
      public double N;
      public double N2;
      public double SIG;

      public HK_BRALEMEX_HiLo_Index()
      {
         // N, N2 and Sig are integer parameters with the defaults shown and a range of 0 to 100. N
         // sets the high-low window, N2 the lag applied to its midpoint, and Sig the signal
         // length.
         this.AddParam("N", "12", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("N2", "12", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("Sig", "5", "0", "100", "", FormulaParamType.Integer);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = (DP);

         // B is 50 when the close equals the midpoint of the N-bar high and low as it stood N2
         // bars ago, and rises above 50 when price is higher. Example: close 110 against midpoint
         // 100 gives (LOG(1.1)+1)*50, about 54.8 (LOG is the natural log), so it stays in
         // a narrow band near 50 when the ratio is near 1.
         FormulaData B = (LOG(C / (REF((HHV(this.H, N) + LLV(L, N)) / 2, N2))) + 1) * 50; B.Name = "B"; B.SetAttrs("Width2,ColorBlack");
         // With Sig 5, SIGNAL is the simple average of the last five B values, so it trails turns
         // in B.
         FormulaData SIGNAL = MA(B, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");

         // Con1/Con2 and Con3/Con4 split each bar into exclusive pairs. A bar whose B equals the
         // previous B passes neither Con3 nor Con4, so none of the four coloured series shows on
         // it.
         FormulaData Con1 = B >= 50; Con1.Name = "Con1";
         FormulaData Con2 = B < 50; Con2.Name = "Con2";
         FormulaData Con3 = B > (REF(B, 1)); Con3.Name = "Con3";
         FormulaData Con4 = B < (REF(B, 1)); Con4.Name = "Con4";

         // IF keeps B only where both conditions hold and puts NaN everywhere else, so each case
         // series is broken into separate segments.
         FormulaData BullRise = IF(Con1 & Con3, B, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
         FormulaData BullFall = IF(Con1 & Con4, B, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");

         FormulaData BearFall = IF(Con2 & Con4, B, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
         FormulaData BearRise = IF(Con2 & Con3, B, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");

         FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");

         // The zone is centred on the 34-bar average of B, not on SIGNAL, so changing Sig leaves
         // it unchanged.
         FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
         FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");

         // The condition here is the constant 1, so these four fills differ only in their case
         // series and brush.
         FormulaData FILLRGN1 = FILLRGN(1, BullRise, 50); FILLRGN1.SetAttrs("ExtendLR,Brush#5000FF00");
         FormulaData FILLRGN2 = FILLRGN(1, BullFall, 50); FILLRGN2.SetAttrs("ExtendLR,Brush#50006400");
         FormulaData FILLRGN3 = FILLRGN(1, BearFall, 50); FILLRGN3.SetAttrs("ExtendLR,Brush#508B0000");
         FormulaData FILLRGN4 = FILLRGN(1, BearRise, 50); FILLRGN4.SetAttrs("ExtendLR,Brush#50FF0000");
         // These two fills shade between B and SIGNAL, one where B is above the signal and one
         // where it is below.
         FormulaData FILLRGN5 = FILLRGN((B > SIGNAL), B, SIGNAL); FILLRGN5.SetAttrs("Brush#66008000");
         FormulaData FILLRGN6 = FILLRGN((B < SIGNAL), B, SIGNAL); FILLRGN6.SetAttrs("Brush#66800000");

         return new FormulaPackage(new FormulaData[] { B, SIGNAL, BullRise, BullFall, BearFall, BearRise, FiftyLine, UpperZone, LowerZone, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6 }, "");
      }

      public override string LongName { get { return "OSC"; } }
      public override string Description { get { return ""; } }
   }
}
