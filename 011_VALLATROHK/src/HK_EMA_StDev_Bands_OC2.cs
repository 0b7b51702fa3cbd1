/*
 * Draws a band around an exponential average of each bar's open-close midpoint, with edges two
 * standard deviations above and below, and splits it into eight equal shaded slices. Run builds
 * the upper and lower edges first, derives seven evenly spaced inner levels from them, then fills
 * the space between each adjacent pair. Only the two edges, the centre level and the fills are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA_StDev_Bands_OC2 : FormulaBase
    {

        /// <summary>
        /// MN is the EMA length for the centre and SN the window for the standard deviation, both
        /// taken over the (O + C) / 2 series.
        /// </summary>
        public double MN;
        public double SN;
        
        public HK_EMA_StDev_Bands_OC2()
        {
            

            AddParam("MN", "20", "0", "200", "", FormulaParamType.UNDEFINED);
            AddParam("SN", "20", "0", "200", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
                        
             
             // STDH and STDL add and subtract the same STD term from the same EMA, so their
             // midpoint is the EMA itself.
             FormulaData STDH = EMA((O + C) / 2, MN) + 2 * STD((O + C) / 2, SN);
             STDH.Name = "STDH";
             STDH.SetAttrs("Width2,ColorBlue");

             FormulaData STDL = EMA((O + C) / 2, MN) - 2 * STD((O + C) / 2, SN);
             STDL.Name = "STDL";
             STDL.SetAttrs("Width2,ColorBlue");

             // Each level is STDL plus a fraction of the band width. Example: EMA 100 and STD 5
             // give STDH 110 and STDL 90, so C87 is 107.5, C75 105, C62 102.5, C5 100, C37 97.5,
             // C25 95 and C12 92.5.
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





             // A condition of 1 fills on every bar. The brushes mirror around C5, so P1 matches
             // P8, P2 matches P7, P3 matches P6 and P4 matches P5.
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





             // The inner levels other than C5 are not in the package; they only serve as fill
             // boundaries.
             return new FormulaPackage(new FormulaData[] { STDH, STDL, C5,P1,P2,P3,P4,P5,P6,P7,P8}, "");

         }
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
