/*
 * Turns the four-EMA ribbon into an oscillator panel. The gaps between neighbouring averages of
 * the OHLC price are plotted around zero, with stacked fills showing how much each gap adds. Run
 * computes MA1 to MA4, subtracts neighbours to get OSC1 to OSC3, and sums them into OSC4. It
 * shades each oscillator from its own value back to the outermost of zero and the earlier
 * oscillators. The averages are only intermediates: the package holds the four oscillators, the
 * zero line and eight fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_OHLC_HighJump : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            DataProvider = DP;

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



            // Positive while the faster average is above the slower one.
            var OSC1 = MA1-MA2;
            OSC1.Name="OSC1";
            OSC1.SetAttrs("Width2,ColorGreen");
            
            var OSC2 = MA2-MA3;
            OSC2.Name="OSC2";
            OSC2.SetAttrs("Width2,ColorRed");
            
            var OSC3 = MA3-MA4;
            OSC3.Name="OSC3";
            OSC3.SetAttrs("Width2,ColorBlue");
            
            // The sum telescopes to MA1 minus MA4. For example, MA1=105, MA2=103, MA3=100 and
            // MA4=98 give OSC1=2, OSC2=3, OSC3=2 and OSC4=7.
            var OSC4 = OSC1+OSC2+OSC3;
            OSC4.Name="OSC4";
            OSC4.SetAttrs("Width2,ColorBlack");

            // A constant zero series, drawn as the reference line the oscillators move around.
            var ZeroLine = (FormulaData) 0.0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");

            var rib_up1=FILLRGN(OSC1 > 0,OSC1,0);
            rib_up1.Name = "Up1";
            rib_up1.SetAttrs("Brush#30FFFF00");
            var rib_dn1=FILLRGN(OSC1 < 0,OSC1,0);
            rib_dn1.Name = "Dn1";
            rib_dn1.SetAttrs("Brush#50FFD700");
            // The lower edge is the larger of zero and OSC1. With OSC1=2 and OSC2=3, only the band
            // from 2 to 3 is shaded. With OSC1 negative, the band starts at zero.
            var rib_up2=FILLRGN(OSC2 > 0,OSC2,MAX(0,OSC1));
            rib_up2.Name = "Up2";
            rib_up2.SetAttrs("Brush#3000FF00");
            // Mirrors the rising case, using the smaller of zero and OSC1 as the edge.
            var rib_dn2=FILLRGN(OSC2 < 0,OSC2,MIN(0,OSC1));
            rib_dn2.Name = "Dn2";
            rib_dn2.SetAttrs("Brush#50008000");
            var rib_up3=FILLRGN(OSC3 > 0,OSC3,MAX(0,MAX(OSC1,OSC2)));
            rib_up3.Name = "Up3";
            rib_up3.SetAttrs("Brush#30FA8072");
            var rib_dn3=FILLRGN(OSC3 < 0,OSC3,MIN(0,MIN(OSC1,OSC2)));
            rib_dn3.Name = "Dn3";
            rib_dn3.SetAttrs("Brush#50FF0000");
            // OSC4's band starts from the highest of zero and the three single oscillators. In the
            // example above that is 3, so the band runs from 3 to 7.
            var rib_up4=FILLRGN(OSC4 > 0,OSC4,MAX(0,MAX(OSC1,MAX(OSC2,OSC3))));
            rib_up4.Name = "Up4";
            rib_up4.SetAttrs("Brush#3000FFFF");
            var rib_dn4=FILLRGN(OSC4 < 0,OSC4,MIN(0,MIN(OSC1,MIN(OSC2,OSC3))));
            rib_dn4.Name = "Dn4";
            rib_dn4.SetAttrs("Brush#504169E1");
           
            // The MA lines are left out, so only the oscillator view is drawn.
            return new FormulaPackage(new[] { OSC1, OSC2, OSC3,OSC4,ZeroLine,rib_up1,rib_dn1,rib_up2,rib_dn2,rib_up3,rib_dn3,rib_up4,rib_dn4},"");

        }


        public override string LongName { get { return "Moving Averages_Osc"; } }
        public override string Description { get { return "A ribbon of 4 moving averages"; } }

        public double P1;
        public double P2; 
        public double P3;
        public double P4;
        public HK_4_EMA_Lines_OHLC_HighJump()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Integer);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Integer);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Integer);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Integer);
        
        }
    }
}
