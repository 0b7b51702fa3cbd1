/*
 * Plots a ribbon of four exponential moving averages of the open-high-low-close average and shades
 * the gap between each neighbouring pair. Run computes the averaged price once and derives MA1 to
 * MA4 from it with periods P1 to P4. It then builds two fills per neighbouring pair, one for each
 * ordering of the two lines. The package holds the four lines followed by the six fills.
 * HK_4_EMA_Lines_OHLC_WKLY refers to this formula's series through name strings.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_OHLC : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            DataProvider = DP;

            // Average of the four prices. For example, O=10, H=14, L=8 and C=12 give 44/4 = 11.
            var mp = (O + H+ L + C)/4;
            mp.Name = "Price";

            var MA1 = EMA(mp, P1);
            MA1.Name ="MA1";
            MA1.SetAttrs("width2,ColorGreen");
            var MA2 = EMA(mp, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");
            var MA3 = EMA(mp, P3);
            MA3.Name ="MA3";
            MA3.SetAttrs("width2,ColorBlue");
            var MA4 = EMA(mp, P4);
            MA4.Name ="MA4";
            MA4.SetAttrs("width2,ColorBlack");

            // Each pair gets an "up" fill where the first line is above the second and a "dn" fill
            // where it is below. On bars where the two lines are equal neither condition holds, so
            // that stretch stays unshaded.
            var rib_up1=FILLRGN(MA1 > MA2,MA1,MA2);
            rib_up1.Name = "RibUp1";
            rib_up1.SetAttrs("ExtendLR,Brush#3000FF00");
            var rib_dn1=FILLRGN(MA2 > MA1,MA2,MA1);
            rib_dn1.Name = "RibDn1";
            rib_dn1.SetAttrs("ExtendLR,Brush#50008000");
            var rib_up2=FILLRGN(MA2 > MA3,MA2,MA3);
            rib_up2.Name = "RibUp2";
            rib_up2.SetAttrs("ExtendLR,Brush#30FA8072");
            // Written with < and the arguments swapped, this is the same test as MA3 > MA2 used by
            // the first pair.
            var rib_dn2=FILLRGN(MA2 < MA3,MA3,MA2);
            rib_dn2.Name = "RibDn2";
            rib_dn2.SetAttrs("ExtendLR,Brush#50FF0000");
            var rib_up3=FILLRGN(MA3 > MA4,MA3,MA4);
            rib_up3.Name = "RibUp3";
            rib_up3.SetAttrs("ExtendLR,Brush#3000FFFF");
            var rib_dn3=FILLRGN(MA3 < MA4,MA4,MA3);
            rib_dn3.Name = "RibDn3";
            rib_dn3.SetAttrs("ExtendLR,Brush#504169E1");
           
            // Lines come before fills in the package, and the fill order is up/down for pairs one,
            // two and three.
            return new FormulaPackage(new[] { MA1, MA2, MA3,MA4,rib_up1,rib_dn1,rib_up2,rib_dn2,rib_up3,rib_dn3},"");

        }


        public override string LongName { get { return "Moving Averages"; } }
        public override string Description { get { return "A ribbon of 4 moving averages"; } }

        public double P1;
        public double P2; 
        public double P3;
        public double P4;
        public HK_4_EMA_Lines_OHLC()
        {
            // The periods default to 5, 10, 20 and 30, each with a range of 0 to 300.
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Integer);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Integer);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Integer);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Integer);
        
        }
    }
}
