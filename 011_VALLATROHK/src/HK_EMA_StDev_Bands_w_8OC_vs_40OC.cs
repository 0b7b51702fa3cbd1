/*
 * Overlays two simple moving averages of the open-close midpoint on the same eight-slice standard
 * deviation band that HK_EMA_StDev_Bands_OC2 draws. A fast average, OC1, is compared with a copy
 * of itself shifted LB bars back and with the slow average, OC2. Fills coloured by each comparison
 * show which side of OC2 the fast line is on and which way it moved. The band is an EMA of the
 * midpoint over N2, widened by two standard deviations over SN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA_StDev_Bands_w_8OC_vs_40OC : FormulaBase
    {

        /// <summary>
        /// LB is the shift in bars for OC1R, and N1 and N2 are the fast and slow averaging lengths.
        /// N2 also sets the band's EMA length, and SN sets its standard deviation window.
        /// </summary>
        public double LB;
        public double N1;
        public double N2;
        public double SN;

        public HK_EMA_StDev_Bands_w_8OC_vs_40OC()
        {
            

            AddParam("LB", "1", "0", "50", "", FormulaParamType.UNDEFINED);
            AddParam("N1", "8", "0", "100", "", FormulaParamType.UNDEFINED);
            AddParam("N2", "40", "0", "500", "", FormulaParamType.UNDEFINED);
            AddParam("SN", "40", "0", "500", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


             FormulaData OC1 = MA((O + C) / 2, N1);
                OC1.Name = "OC1";
                OC1.SetAttrs("Width2,ColorTeal");

             // OC1R is OC1 as it stood LB bars earlier; with LB at 1 it is the previous bar's
             // value.
             FormulaData OC1R = REF(OC1, LB);
                OC1R.Name = "OC1R";
                OC1R.SetAttrs("Width2,ColorRed");

             FormulaData OC2 = MA((O + C) / 2, N2);
                OC2.Name = "OC2";
                OC2.SetAttrs("Width2,ColorDarkBlue");

             // BD1 and BD2 fill from OC2 to whichever of OC1 and OC1R lies nearer to it. Example:
             // OC1 101, OC1R 100 and OC2 98 make BD1 fill from 98 to 100, and BD2 stays empty.
             FormulaData BD1 = FILLRGN((OC1 > OC2), MIN(OC1, OC1R), OC2);
                BD1.SetAttrs("Brush#5000FFFF");

             FormulaData BD2 = FILLRGN((OC1 < OC2), MAX(OC1R, OC1), OC2);
                BD2.SetAttrs("Brush#504169E1");

             // K1 fills the gap between OC1 and OC1R when OC1 has risen over the LB bars, and K2
             // when it has fallen. In the example above, K1 covers 100 to 101. When the two values
             // are equal, neither fills.
             FormulaData K1 = FILLRGN((OC1 > OC1R), OC1, OC1R);
                K1.SetAttrs("Brush#FF0000FF");

             FormulaData K2 = FILLRGN((OC1 < OC1R), OC1, OC1R);
                K2.SetAttrs("Brush#FFFF0000");

             // The band edges, levels and slice fills use the same arithmetic as
             // HK_EMA_StDev_Bands_OC2, with N2 in place of MN.
             FormulaData STDH = EMA((O + C) / 2, N2) + 2 * STD((O + C) / 2, SN);
                STDH.Name = "STDH";
                STDH.SetAttrs("Width2,ColorBlue");

             FormulaData STDL = EMA((O + C) / 2, N2) - 2 * STD((O + C) / 2, SN);
                STDL.Name = "STDL";
                STDL.SetAttrs("Width2,ColorBlue");

             FormulaData C87 = ((STDH - STDL) * 0.875) + STDL;
                C87.Name = "C87";
                C87.SetAttrs("ColorYellow");

             FormulaData C75 = ((STDH - STDL) * 0.75) + STDL;
                C75.Name = "C75";
                C75.SetAttrs("ColorRed");

             FormulaData C62 = ((STDH - STDL) * 0.625) + STDL;
                C62.Name = "C62";
                C62.SetAttrs("ColorGreen");

             FormulaData C5 = ((STDH - STDL) * 0.50) + STDL;
                C5.Name = "C5";
                C5.SetAttrs("Crossdot,ColorBlue");

             FormulaData C37 = ((STDH - STDL) * 0.375) + STDL;
                C37.Name = "C37";
                C37.SetAttrs("ColorGreen");

             FormulaData C25 = ((STDH - STDL) * 0.25) + STDL;
                C25.Name = "C25";
                C25.SetAttrs("ColorRed");

             FormulaData C12 = ((STDH - STDL) * 0.125) + STDL;
                C12.Name = "C12";
                C12.SetAttrs("ColorYellow");

             FormulaData P1 = FILLRGN(1, STDH, C87);
                P1.SetAttrs("ExtendLR,Brush#35FFFF00");

             FormulaData P2 = FILLRGN(1, C87, C75);
                P2.SetAttrs("ExtendLR,Brush#15FF0000");

             FormulaData P3 = FILLRGN(1, C75, C62);
                P3.SetAttrs("ExtendLR,Brush#6598FB98");

             FormulaData P4 = FILLRGN(1, C62, C5);
                P4.SetAttrs("ExtendLR,Brush#3000FFFF");

             FormulaData P5 = FILLRGN(1, C5, C37);
                P5.SetAttrs("ExtendLR,Brush#3000FFFF");

             FormulaData P6 = FILLRGN(1, C37, C25);
                P6.SetAttrs("ExtendLR,Brush#6598FB98");

             FormulaData P7 = FILLRGN(1, C25, C12);
                P7.SetAttrs("ExtendLR,Brush#15FF0000");

             FormulaData P8 = FILLRGN(1, C12, STDL);
                P8.SetAttrs("ExtendLR,Brush#35FFFF00");


             // The averages and crossover fills come first, then the band edges, the centre level
             // C5 and the eight slice fills; the other inner levels are not returned.
             return new FormulaPackage(new FormulaData[] { OC1, OC1R, OC2, BD1, BD2, K1, K2, STDH, STDL, C5, P1, P2, P3, P4, P5, P6, P7, P8 }, "");
         
         }
         /// <summary>
         /// HK_EMA_StDev_Bands_OC2 returns the same LongName, so the name alone does not tell the
         /// two apart.
         /// </summary>
         public override string LongName
         {
             get { return "Price Plot" ; }
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
