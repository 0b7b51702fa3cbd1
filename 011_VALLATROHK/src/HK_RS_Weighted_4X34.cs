/*
 * Draws two EMAs of a weighted price-change score, with shading. The close is compared with its
 * values 63 and 126 bars back, and the two percentage moves are weighted 70 and 30 and summed.
 * That sum is smoothed with N1- and N2-bar EMAs. The returned package holds both EMAs plus fills
 * against zero and between the lines.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_RS_Weighted_4X34 : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_RS_Weighted_4X34()
            : base()
        {
            this.AddParam("N1", "4", "0", "100", "");
            this.AddParam("N2", "34", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            // The 63- and 126-bar lookbacks are fixed here, while N1 and N2 only set the
            // smoothing.
            FormulaData C63 = REF(C, 63); C63.Name = "C63";
            FormulaData C126 = REF(C, 126); C126.Name = "C126";


            FormulaData Seg1 = ((C - C63) / C63) * 70; Seg1.Name = "SEG1";
            FormulaData Seg2 = ((C - C126) / C126) * 30; Seg2.Name = "SEG2";
            // The weights 70 and 30 make this a weighted percentage. A close of 110, with 100 at
            // 63 bars back and 88 at 126 bars back, gives 0.1*70 + 0.25*30 = 7 + 7.5 = 14.5.
            FormulaData LongEn = Seg1 + Seg2; LongEn.Name = "Alpha";

            FormulaData Signal1 = EMA(LongEn, N1); Signal1.Name = "Alpha4"; Signal1.SetAttrs("width2,ColorBlue");
            FormulaData Signal2 = EMA(LongEn, N2); Signal2.Name = "Alpha34"; Signal2.SetAttrs("width2,ColorRed");

            // As in the oscillator, the bar-by-bar upper and lower lines confine the zero fills to
            // the area between zero and the nearer EMA.
            FormulaData MaxR = MAX(new FormulaData[] { Signal1, Signal2}); MaxR.Name = "MAXR";
            FormulaData MinR = MIN(new FormulaData[]{ Signal1, Signal2}); MinR.Name = "MINR";
            FormulaData FillInNegBG = FILLRGN(MinR > 0, MinR, 0); FillInNegBG.SetAttrs("Brush#150000FF");
            FormulaData FillInPosBG = FILLRGN(MaxR < 0, MaxR, 0); FillInPosBG.SetAttrs("Brush#15FF0000");


            FormulaData FillInBuyBG = FILLRGN(Signal1 > Signal2, Signal1, Signal2);
            FillInBuyBG.SetAttrs("Brush#450000FF");
            FormulaData FillInSellBG = FILLRGN(Signal1 < Signal2, Signal1, Signal2);
            FillInSellBG.SetAttrs("Brush#45FF0000");

            return new FormulaPackage(new FormulaData[] { Signal1, Signal2, FillInNegBG, FillInPosBG, FillInBuyBG, FillInSellBG }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
