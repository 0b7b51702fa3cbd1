/*
 * Draws a price-overlay study from four moving averages of the open/close midpoint (O+C)/2, over
 * 50, 18, 6 and 3 bars, each shifted back LB bars. Run splits each average into rising and falling
 * series by comparing it with itself LB bars earlier. It shades the gaps between neighbouring
 * averages and draws eight bands around the 50-bar line, offset by multiples of a 50-bar average
 * of the 10-bar ATR. LB is registered in the constructor and read from its field, and Run assigns
 * DataProvider before any price series is used.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_OC2_3_6_18_50_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Bar offset that both shifts every average back and serves as the look-back for the slope
        /// test. It has the same name as the parameter registered in the constructor.
        /// </summary>
        public double LB;
        public HK_PL_Dots_OC2_3_6_18_50_w_ATR_Bands()
        {
            // Registers LB with the strings 1, 1 and 100 and the Normal type, which FormulaBase
            // receives as they stand.
            AddParam("LB", "1", "1", "100", "", FormulaParamType.Normal);
        }
        /// <summary>
        /// Builds all series in one pass. Mx/Mn, A and TR feed the fills and bands but are not
        /// returned.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            // Assigned first, so O and C below read the bars of DP.
            DataProvider = DP;
// Midpoint of open and close: O=9 and C=11 give 10. Its 50-bar average is read LB bars back, so
// with LB=1 bar t shows the average that ends at bar t-1.
FormulaData D50 = REF( MA((O + C) / 2, 50), LB );
            D50.Name = "D50";
            D50.SetAttrs("width2,ColorBlue");
            FormulaData D18 = REF( MA((O + C) / 2, 18), LB );
            D18.Name = "D18";
            D18.SetAttrs("Width2,ColorBlue");
            FormulaData D6 = REF( MA((O + C) / 2, 6), LB );
            D6.Name = "D6";
            D6.SetAttrs("Width2,ColorBlue");
            FormulaData D3 = REF( MA((O + C) / 2, 3), LB );
            D3.Name = "D3";
            D3.SetAttrs("Width2,ColorBlue");
            // D50 where it is at or above its own value LB bars earlier, otherwise NaN; D50dn
            // takes the strict opposite. Because D50 is already shifted, LB=1 compares the
            // averages ending at t-1 and t-2, so the line is drawn in two colours by slope.
            FormulaData D50up = IF( (D50 >= REF(D50, LB)), D50, double.NaN );
            D50up.Name = "D50up";
            D50up.SetAttrs("colorCyan,partline,width3");
            FormulaData D50dn = IF( (D50 < REF(D50, LB)), D50, double.NaN );
            D50dn.Name = "D50dn";
            D50dn.SetAttrs("colorBlue,partline,width3");
            // Same rising/falling split for the 18-, 6- and 3-bar averages, with ties counted as
            // rising.
            FormulaData D18up = IF( (D18 >= REF(D18, LB)), D18, double.NaN );
            D18up.Name = "D18up";
            D18up.SetAttrs("colorRed,partline,width3");
            FormulaData D18dn = IF( (D18 < REF(D18, LB)), D18, double.NaN );
            D18dn.Name = "D18dn";
            D18dn.SetAttrs("colorDarkRed,partline,width3");
            FormulaData D6up = IF( (D6 >= REF(D6, LB)), D6, double.NaN );
            D6up.Name = "D6up";
            D6up.SetAttrs("colorGreen,partline,width3");
            FormulaData D6dn = IF( (D6 < REF(D6, LB)), D6, double.NaN );
            D6dn.Name = "D6dn";
            D6dn.SetAttrs("colorDarkGreen,partline,width3");
            FormulaData D3up = IF( (D3 >= REF(D3, LB)), D3, double.NaN );
            D3up.Name = "D3up";
            D3up.SetAttrs("colorGreen,partline,width3");
            FormulaData D3dn = IF( (D3 < REF(D3, LB)), D3, double.NaN );
            D3dn.Name = "D3dn";
            D3dn.SetAttrs("colorDarkGreen,partline,width3");
            // Upper and lower line of each adjacent pair, used to check whether both lie on one
            // side of the slower average.
            FormulaData Mx3 = MAX( new FormulaData[]{D3, D6} );
            Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN( new FormulaData[]{D3, D6} );
            Mn3.Name = "Mn3";
            FormulaData Mx6 = MAX( new FormulaData[]{D6, D18} );
            Mx6.Name = "Mx6";
            FormulaData Mn6 = MIN( new FormulaData[]{D6, D18} );
            Mn6.Name = "Mn6";
            FormulaData Mx18 = MAX( new FormulaData[]{D18, D50} );
            Mx18.Name = "Mx18";
            FormulaData Mn18 = MIN( new FormulaData[]{D18, D50} );
            Mn18.Name = "Mn18";
            // Shades the D3-D6 gap in one brush when D3 is on top or level, and in the other brush
            // when D6 is on top.
            var plotUp3 = (FILLRGN( ((D3 >= D6)), (D3), (D6) ));
            plotUp3.SetAttrs("Brush#8000FFFF");
            var plotDn3 = (FILLRGN( ((D3 < D6)), (D3), (D6) ));
            plotDn3.SetAttrs("Brush#80FF00FF");
            // Filled only when both D3 and D6 sit above D18; for example, D3=52, D6=51 and D18=50
            // give Mn3=51 > 50. plotUp18 covers the case where both sit below D18, using Mx3.
            var plotUp6 = (FILLRGN( ((Mn3 > D18)), (Mn3), (D18) ));
            plotUp6.SetAttrs("Brush#15FF0000");
            var plotUp18 = (FILLRGN( ((Mx3 < D18)), (Mx3), (D18) ));
            plotUp18.SetAttrs("Brush#45FF0000");
            // The same two tests for D6 and D18 against D50. Bars where the pair straddles D50 get
            // neither fill.
            var plotDn6 = (FILLRGN( ((Mn6 > D50)), (Mn6), (D50) ));
            plotDn6.SetAttrs("Brush#150000FF");
            var plotDn18 = (FILLRGN( ((Mx6 < D50)), (Mx6), (D50) ));
            plotDn18.SetAttrs("Brush#450000FF");
            // The 10-bar ATR, multiplied by 1, is averaged over 50 bars into TR, the band width
            // unit.
            FormulaData A = (1 * ( ATR(10) ));
            A.Name = "A";
            FormulaData TR = MA( A, 50 );
            TR.Name = "TR";
            // D50 plus or minus multiples of TR. With D50=50 and TR=1, UB1 to UB4 are 51.618,
            // 52.618, 54.25 and 56.85, and LB1 to LB4 are 48.382, 47.382, 45.75 and 43.15. Only
            // D50 carries the LB shift, TR does not.
            FormulaData UB4 = (D50 + (6.85 * TR));
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            SETTEXTVISIBLE(false);
            FormulaData UB3 = (D50 + (4.25 * TR));
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            FormulaData UB2 = (D50 + (2.618 * TR));
            UB2.Name = "UB2";
            UB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            FormulaData UB1 = (D50 + (1.618 * TR));
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            // Made from D50 by Clone and returned under its own name and attributes as the band
            // midline.
            FormulaData Cen = D50.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlue");
            SETTEXTVISIBLE(false);
            FormulaData LB1 = (D50 - (1.618 * TR));
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            FormulaData LB2 = (D50 - (2.618 * TR));
            LB2.Name = "LB2";
            LB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            FormulaData LB3 = (D50 - (4.25 * TR));
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            FormulaData LB4 = (D50 - (6.85 * TR));
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            // Stripe fills between consecutive bands, from Cen outward to UB4 and down to LB4,
            // with the inner line repeated as the first argument and a shared brush for each level
            // above and below.
            FormulaData PlotUp1 = (FILLRGN( Cen, Cen, UB1 ));
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData PlotUp2 = (FILLRGN( UB1, UB1, UB2 ));
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData PlotUp3 = (FILLRGN( UB2, UB2, UB3 ));
            PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData PlotUp4 = (FILLRGN( UB3, UB3, UB4 ));
            PlotUp4.Name = "PlotUp4";
            PlotUp4.SetAttrs("ExtendLR,Brush#2087CEFA");
            FormulaData PlotDn1 = (FILLRGN( Cen, Cen, LB1 ));
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData PlotDn2 = (FILLRGN( LB1, LB1, LB2 ));
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData PlotDn3 = (FILLRGN( LB2, LB2, LB3 ));
            PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData PlotDn4 = (FILLRGN( LB3, LB3, LB4 ));
            PlotDn4.Name = "PlotDn4";
            PlotDn4.SetAttrs("ExtendLR,Brush#2087CEFA");
            SETTEXTVISIBLE(false);
            // The stripe variables are reassigned here, so the returned package holds these fills,
            // not the earlier ones.
            PlotUp1 = (FILLRGN( Cen, Cen, UB1 ));
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#2098FB98");
            PlotUp2 = (FILLRGN( UB1, UB1, UB2 ));
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#20FA8072");
            PlotUp3 = (FILLRGN( UB2, UB2, UB3 ));
            PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#20EEE8AA");
            PlotUp4 = (FILLRGN( UB3, UB3, UB4 ));
            PlotUp4.Name = "PlotUp4";
            PlotUp4.SetAttrs("ExtendLR,Brush#2087CEFA");
            PlotDn1 = (FILLRGN( Cen, Cen, LB1 ));
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#2098FB98");
            PlotDn2 = (FILLRGN( LB1, LB1, LB2 ));
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#20FA8072");
            PlotDn3 = (FILLRGN( LB2, LB2, LB3 ));
            PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#20EEE8AA");
            PlotDn4 = (FILLRGN( LB3, LB3, LB4 ));
            PlotDn4.Name = "PlotDn4";
            PlotDn4.SetAttrs("ExtendLR,Brush#2087CEFA");
            // D50, D18, D6 and D3 themselves are left out, so the averages are seen only through
            // their up/down halves and the fills.
            return new FormulaPackage(new FormulaData[]{ D50up, D50dn, D18up, D18dn, D6up, D6dn, D3up, D3dn, plotUp3, plotDn3, plotUp6, plotUp18, plotDn6, plotDn18, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4 }, "" );    
        }
        /// <summary>
        /// Name the study reports, an empty string here, as is Description below.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
