/*
 * Redraws the ribbon of the HK_4_EMA_Lines_OHLC formula from that formula's output series instead
 * of computing averages itself, then adds the same six pairwise fills. Each FML call names the
 * formula, a series in brackets and a "#Week1" suffix. The results are renamed with a "w" ending
 * and restyled. The class has no parameters of its own.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_OHLC_WKLY : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            DataProvider = DP;

            // These strings tie this formula to the referenced class and series names. Renaming
            // HK_4_EMA_Lines_OHLC or its outputs means changing them here as well.
            var MA1 = FML("HK.HK_4_EMA_Lines_OHLC[Ma1]#Week1");
            MA1.Name = "MA1w";
            MA1.SetAttrs("Width2,ColorGreen");
            var MA2 = FML("HK.HK_4_EMA_Lines_OHLC[Ma2]#Week1");
            MA2.Name = "MA2w";
            MA2.SetAttrs("Width2,ColorRed");
            var MA3 = FML("HK.HK_4_EMA_Lines_OHLC[Ma3]#Week1");
            MA3.Name = "MA3w";
            MA3.SetAttrs("Width2,ColorBlue");
            var MA4 = FML("HK.HK_4_EMA_Lines_OHLC[Ma4]#Week1");
            MA4.Name = "MA4w";
            MA4.SetAttrs("Width2,ColorBlack");

            // Same fill pairs as the referenced ribbon. Bars where two lines are equal match
            // neither the up nor the down condition and stay unshaded.
            var rib_up1=FILLRGN(MA1 > MA2,MA1,MA2);
            rib_up1.Name = "RibUp1";
            rib_up1.SetAttrs("ExtendLR,Brush#3000FF00");
            var rib_dn1=FILLRGN(MA2 > MA1,MA2,MA1);
            rib_dn1.Name = "RibDn1";
            rib_dn1.SetAttrs("ExtendLR,Brush#50008000");
            var rib_up2=FILLRGN(MA2 > MA3,MA2,MA3);
            rib_up2.Name = "RibUp2";
            rib_up2.SetAttrs("ExtendLR,Brush#30FA8072");
            var rib_dn2=FILLRGN(MA2 < MA3,MA3,MA2);
            rib_dn2.Name = "RibDn2";
            rib_dn2.SetAttrs("ExtendLR,Brush#50FF0000");
            var rib_up3=FILLRGN(MA3 > MA4,MA3,MA4);
            rib_up3.Name = "RibUp3";
            rib_up3.SetAttrs("ExtendLR,Brush#3000FFFF");
            var rib_dn3=FILLRGN(MA3 < MA4,MA4,MA3);
            rib_dn3.Name = "RibDn3";
            rib_dn3.SetAttrs("ExtendLR,Brush#504169E1");
           
            // Four lines followed by six fills, in the same order as the referenced formula's
            // package.
            return new FormulaPackage(new[] { MA1, MA2, MA3,MA4,rib_up1,rib_dn1,rib_up2,rib_dn2,rib_up3,rib_dn3},"");

        }


        public override string LongName { get { return "Moving Averages"; } }
        public override string Description { get { return ""; } }

    }
}
