/*
 * Draws a smoothed rate of change between symmetric bands. The P1-bar percentage rate of change of
 * the close is smoothed with a P2-bar EMA. The root mean square of the raw rate over P3 bars sets
 * the upper band, and its negative sets the lower one. Shading marks where the line leaves the
 * bands and which side of zero it is on inside them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ROC_w_Bands : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        
        public HK_ROC_w_Bands()
            : base()
        {
            this.AddParam("P1", "12", "0", "200", "");
            this.AddParam("P2", "3", "0", "100", "");
            this.AddParam("P3", "12", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData ROC = (CLOSE - REF(CLOSE, P1)) / REF(CLOSE, P1) * 100; ROC.Name = "ROC";
            // This is the mean of the squared rate over P3 bars; rates of 2, -2 and 2 with P3 = 3
            // give 12/3 = 4, so the bands sit at +2 and -2.
            FormulaData AoSq = SUM(ROC * ROC, P3) / P3; AoSq.Name = "AoSq";

            FormulaData MROC = EMA(ROC, P2); MROC.Name = "MROC"; MROC.SetAttrs("width2,ColorBlack");
            FormulaData UB = SQRT(AoSq);
            UB.Name = "UB"; UB.SetAttrs("Width2,ColorRed");
            FormulaData LB = -SQRT(AoSq);
            LB.Name = "LB"; LB.SetAttrs("Width2,ColorRed");


            // These fills cover only the part of MROC beyond a band, between the line and that
            // band.
            FormulaData FillInBuyBG = FILLRGN(MROC > UB, MROC, UB);
            FillInBuyBG.SetAttrs("Brush#650000FF");
            FormulaData FillInSellBG = FILLRGN(MROC < LB, MROC, LB);
            FillInSellBG.SetAttrs("Brush#65FF0000");
            // Clipping MROC to the bands keeps the zero fills inside them: with MROC at 5 and UB
            // at 3, MinM is 3, so 0 to 3 is shaded by the zero fill and 3 to 5 by the buy fill.
            FormulaData MaxM = MAX(new FormulaData[]{MROC,LB}); MaxM.Name = "MaxM";
            FormulaData MinM = MIN(new FormulaData[]{MROC,UB}); MinM.Name = "MinM";
            FormulaData FillInNegBG = FILLRGN(MinM > 0, MinM, 0);
            FillInNegBG.SetAttrs("Brush#250000FF");
            FormulaData FillInPosBG = FILLRGN(MaxM < 0, MaxM, 0);
            FillInPosBG.SetAttrs("Brush#25FF0000");

            return new FormulaPackage(new FormulaData[] { MROC, UB, LB, 
                FillInBuyBG, FillInSellBG,FillInNegBG,FillInPosBG }, "");
        }

        public override string LongName
        {
            get { return "osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
