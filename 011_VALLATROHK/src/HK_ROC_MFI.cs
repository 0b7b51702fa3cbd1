/*
 * Computes a money flow index from typical price and volume. It then plots the percentage rate of
 * change of that index over N2 bars, together with an M-bar average of that rate. Light fills mark
 * where both lines sit above or below zero, and stronger fills mark which of the two lines is
 * higher.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_ROC_MFI : FormulaBase
   {
      public double N;
      public double N2;
      public double M;
      public HK_ROC_MFI()
      {
         this.AddParam("N", "20", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("N2", "10", "0", "100", "", FormulaParamType.Integer);
         this.AddParam("M", "3", "0", "100", "", FormulaParamType.Integer);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = (DP);

         FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
         FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
         FormulaData MF = TP * V; MF.Name = "MF";
         // PMF takes the flow only when typical price rises. A typical price equal to the previous
         // bar's goes to NMF, because that test uses <=.
         FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
         FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";

         // Both averages use N, so MR equals the ratio of positive to negative flow sums. An MR of
         // 3 gives an MFI of 100 − 100/4 = 75.
         FormulaData MR = MA(PMF, N) / MA(NMF, N); MR.Name = "MR";
         FormulaData MFI = 100 - (100 / (1 + MR)); MFI.Name = "MFI";
         // Example: an MFI of 60 now against 50 N2 bars ago gives (60 − 50)/50 × 100 = 20.
         FormulaData ROC = ((MFI - REF(MFI, N2)) / (REF(MFI, N2))) * 100; ROC.Name = "ROC"; ROC.SetAttrs("width2,ColorBlue");
         FormulaData ROCMA = MA(ROC, M); ROCMA.Name = "ROCMA"; ROCMA.SetAttrs("width2,ColorRed");

         FormulaData Mx = MAX(new FormulaData[] { ROC, ROCMA }); Mx.Name = "Mx";
         FormulaData Mn = MIN(new FormulaData[] { ROC, ROCMA }); Mn.Name = "Mn";

         // Mn above zero means both lines are above zero, so this fill runs from the lower line
         // down to zero. BGR does the same with the higher line when both are below zero.
         FormulaData BGB = FILLRGN((Mn > 0), Mn, 0); BGB.SetAttrs("Brush#150000FF");
         FormulaData BGR = FILLRGN((Mx < 0), Mx, 0); BGR.SetAttrs("Brush#15FF0000");
         FormulaData BGBY = FILLRGN((ROC > ROCMA), ROC, ROCMA); BGBY.SetAttrs("Brush#450000FF");
         FormulaData BGRY =FILLRGN ((ROC < ROCMA), ROC, ROCMA); BGRY.SetAttrs("Brush#45FF0000");
         return new FormulaPackage(new FormulaData[] { ROC, ROCMA, BGB, BGR, BGBY, BGRY}, "");
      }

      public override string LongName { get { return "Osc"; } }
      public override string Description { get { return ""; } }
   }
}
