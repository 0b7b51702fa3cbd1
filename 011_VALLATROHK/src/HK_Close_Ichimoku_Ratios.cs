/*
 * Plots how far the close sits from Ichimoku-style lines, not the lines themselves. Tenkan and
 * Kijun are midpoints of the high-low range over two lookbacks, and the two Senkou lines are later
 * midpoints shifted back by the Kijun lookback. Each ratio is (close - line) / line, so all four
 * share one scale around the Zero series. Shaded regions show which ratio of each pair is higher.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_Close_Ichimoku_Ratios : FormulaBase
    {
        public double TENKANPERIOD;
        public double KIJUNPERIOD;

        public HK_Close_Ichimoku_Ratios()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Integer);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Integer);

        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // Each line is the midpoint of the highest high and lowest low over the lookback; for
            // example, a high of 110 and a low of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            
            // REF shifts by KIJUNPERIOD bars, so today's close is compared with a cloud value from
            // earlier bars.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // With Tenkan at 100 and a close of 102, CT is 0.02; the ratios are fractions, not
            // percentages.
            FormulaData CT = (CLOSE - Tenkan) / Tenkan; CT.Name = "CT"; CT.SetAttrs(" width2,ColorCyan");
            FormulaData CK = (CLOSE - Kijun) / Kijun; CK.Name = "CK"; CK.SetAttrs(" width2,ColorMagenta");

            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("Width2,ColorBlack");

            FormulaData CSPA = (CLOSE - SenkouA) / SenkouA; CSPA.Name = "CSPA"; CSPA.SetAttrs(" width2,ColorBlue");
            FormulaData CSPB = (CLOSE - SenkouB) / SenkouB; CSPB.Name = "CSPB"; CSPB.SetAttrs(" width2,ColorRed");

            // The two fills in each pair use opposite strict comparisons, so at most one colour
            // shows per bar, and neither shows where the two ratios are equal.
            FormulaData FillRedCloud = FILLRGN(CSPA > CSPB, CSPA, CSPB); FillRedCloud.SetAttrs("Brush#35FF0000");
            FormulaData FillBlueCloud = FILLRGN(CSPB > CSPA, CSPB, CSPA); FillBlueCloud.SetAttrs("Brush#350000FF");

            FormulaData FillMagCloud = FILLRGN(CT > CK, CT, CK); FillMagCloud.SetAttrs("Brush#35FF00FF");
            FormulaData FillCyanCloud = FILLRGN(CK > CT, CK, CT); FillCyanCloud.SetAttrs("Brush#3500FFFF");

            return new FormulaPackage(new FormulaData[]
            { CT, CK, Zero, CSPA, CSPB, FillRedCloud, FillBlueCloud, FillMagCloud, FillCyanCloud
             }, "");
        }
    
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }

    }
}
