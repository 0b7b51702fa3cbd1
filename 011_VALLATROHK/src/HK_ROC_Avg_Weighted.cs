/*
 * Draws a weighted rate-of-change oscillator with its signal line and shaded regions. Three
 * percentage rates of the close, over N1, N2 and N3 bars, are combined with weights 1, 2 and 3,
 * then smoothed by an M-bar moving average. The two lines are shaded against each other and
 * against zero, and all six series go into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ROC_Avg_Weighted : FormulaBase
    {
        public double M;
        public double N1;
        public double N2;
        public double N3;
        
        public HK_ROC_Avg_Weighted()
            : base()
        {
            this.AddParam("M", "5", "0", "100", "");
            this.AddParam("N1", "5", "0", "300", "");
            this.AddParam("N2", "20", "0", "350", "");
            this.AddParam("N3", "65", "0", "400", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData ROC1 = (CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1) * 100;
            ROC1.Name = "ROC1";
            FormulaData ROC2 = (CLOSE - REF(CLOSE, N2)) / REF(CLOSE, N2) * 100;
            ROC2.Name = "ROC2";
            FormulaData ROC3 = (CLOSE - REF(CLOSE, N3)) / REF(CLOSE, N3) * 100;
            ROC3.Name = "ROC3";

            // The weights sum to 6, so dividing by 6 gives a weighted mean that leans toward the
            // longer lookbacks; rates 6, 3 and 2 give (6+6+6)/6 = 6.
            FormulaData ROCA = (ROC1 + 2 * ROC2 + 3 * ROC3) / 6; ROCA.Name = "ROCA"; ROCA.SetAttrs("Width2,ColorBlue");
            FormulaData Sig = MA(ROCA, M); Sig.Name = "Sig"; Sig.SetAttrs("Width2,ColorRed");


            // The bar-by-bar upper and lower of the two lines let the zero fills reach only to the
            // nearer line, which leaves the gap between ROCA and Sig to the buy and sell fills
            // below.
            FormulaData MaxR = MAX(new FormulaData[]{ROCA, Sig}); MaxR.Name = "MAXR";
            FormulaData MinR=MIN(new FormulaData[]{ROCA, Sig}); MinR.Name = "MINR";

            FormulaData FillInNegBG = FILLRGN(MinR > 0, MinR, 0); FillInNegBG.SetAttrs("Brush#150000FF");
            FormulaData FillInPosBG = FILLRGN(MaxR < 0, MaxR, 0); FillInPosBG.SetAttrs("Brush#15FF0000");
            // One of these two fills applies on any bar where the lines differ, depending on which
            // line is higher.
            FormulaData FillInBuyBG = FILLRGN(ROCA > Sig, ROCA, Sig); FillInBuyBG.SetAttrs("Brush#450000FF");
            FormulaData FillInSellBG = FILLRGN(ROCA < Sig, ROCA, Sig); FillInSellBG.SetAttrs("Brush#45FF0000");

            return new FormulaPackage(new FormulaData[]{ ROCA, Sig, FillInNegBG,FillInPosBG,FillInBuyBG,FillInSellBG }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
