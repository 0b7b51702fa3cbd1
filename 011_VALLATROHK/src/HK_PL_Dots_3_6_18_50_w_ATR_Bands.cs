/*
 * Draws a price-overlay study from four moving averages of the typical price (H+L+C)/3, over 50,
 * 18, 6 and 3 bars, each shifted back LB bars. Run splits each average into a rising series and a
 * falling series by comparing it with its own value LB bars earlier. It shades the gaps between
 * neighbouring averages and places eight bands around the 50-bar line at multiples of a 50-bar
 * average of the 10-bar ATR. The constructor registers LB, and Run reads the field of that name
 * and assigns DataProvider before it touches any price series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_3_6_18_50_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Bar offset used twice: to shift every average back and as the look-back for the
        /// rising/falling test. Run reads it directly, and it has the same name as the parameter
        /// registered in the constructor.
        /// </summary>
        public double LB;
        public HK_PL_Dots_3_6_18_50_w_ATR_Bands()
        {
            // Registers LB as a user parameter, passing the strings 1, 1 and 100 and the Normal
            // type to FormulaBase as they stand.
            AddParam("LB", "1", "1", "100", "", FormulaParamType.Normal);
        }
        /// <summary>
        /// Builds every series in one pass and returns them in a single package. Intermediate
        /// series such as Mx3, Mn6, A and TR are not returned; they only feed the fills and bands.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            // Assigned before any price series is read, so H, L and C below refer to the bars of
            // DP.
            DataProvider = DP;
// Typical price per bar: H=12, L=8, C=10 gives 10. Its 50-bar average is then taken from LB bars
// earlier, so with LB=1 the value on bar t is the average that ends at bar t-1.
FormulaData D50 = REF( MA((H + L + C) / 3, 50), LB );
            D50.Name = "D50";
            D50.SetAttrs("width2,ColorBlue");
            FormulaData D18 = REF( MA((H + L + C) / 3, 18), LB );
            D18.Name = "D18";
            D18.SetAttrs("Width2,ColorBlue");
            FormulaData D6 = REF( MA((H + L + C) / 3, 6), LB );
            D6.Name = "D6";
            D6.SetAttrs("Width2,ColorBlue");
            FormulaData D3 = REF( MA((H + L + C) / 3, 3), LB );
            D3.Name = "D3";
            D3.SetAttrs("Width2,ColorBlue");
            // Keeps D50 where it has not fallen against its value LB bars before, and NaN
            // elsewhere. Because D50 is already shifted, with LB=1 this compares the averages
            // ending at t-1 and t-2. D50dn applies the strict opposite test, so the pair draws the
            // 50-bar line in two colours according to its slope.
            FormulaData D50up = IF( (D50 >= REF(D50, LB)), D50, double.NaN );
            D50up.Name = "D50up";
            D50up.SetAttrs("colorCyan,partline,width3");
            FormulaData D50dn = IF( (D50 < REF(D50, LB)), D50, double.NaN );
            D50dn.Name = "D50dn";
            D50dn.SetAttrs("colorBlue,partline,width3");
            // The same split is applied to the 18-, 6- and 3-bar averages. In each case a value
            // equal to the earlier one counts as rising.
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
            // Upper and lower of each adjacent pair of averages. The fills below use them to test
            // whether both lines of a pair sit on the same side of the next slower average.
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
            // Shades between D3 and D6 in one brush when D3 is at or above D6, and in the other
            // brush when D3 is below, so the brush shows which line is on top.
            var plotUp3 = (FILLRGN( ((D3 >= D6)), (D3), (D6) ));
            plotUp3.SetAttrs("Brush#8000FFFF");
            var plotDn3 = (FILLRGN( ((D3 < D6)), (D3), (D6) ));
            plotDn3.SetAttrs("Brush#80FF00FF");
            // Filled only when the lower of D3 and D6 is above D18, which means both fast averages
            // lie above it. For example, D3=105, D6=103 and D18=101 give Mn3=103 > 101, so the
            // fill runs from 103 to 101. plotUp18 is the mirror case, with both below D18.
            var plotUp6 = (FILLRGN( ((Mn3 > D18)), (Mn3), (D18) ));
            plotUp6.SetAttrs("Brush#15FF0000");
            var plotUp18 = (FILLRGN( ((Mx3 < D18)), (Mx3), (D18) ));
            plotUp18.SetAttrs("Brush#45FF0000");
            // Same test one level slower: both D6 and D18 above D50 (checked through Mn6), or both
            // below it (checked through Mx6). Bars where the pair straddles the slower average get
            // no fill from these two.
            var plotDn6 = (FILLRGN( ((Mn6 > D50)), (Mn6), (D50) ));
            plotDn6.SetAttrs("Brush#150000FF");
            var plotDn18 = (FILLRGN( ((Mx6 < D50)), (Mx6), (D50) ));
            plotDn18.SetAttrs("Brush#450000FF");
            // Volatility unit for the bands: the 10-bar ATR, multiplied by 1 and then averaged
            // over 50 bars into TR.
            FormulaData A = (1 * ( ATR(10) ));
            A.Name = "A";
            FormulaData TR = MA( A, 50 );
            TR.Name = "TR";
            // Each band is D50 plus or minus a fixed multiple of TR. With D50=100 and TR=2, UB1 to
            // UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764,
            // 94.764, 91.5 and 86.3. D50 carries the LB shift and TR does not, so the bands centre
            // on the shifted average.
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
            // Cen, made from D50 by Clone, carries its own name and attributes and is returned as
            // the band midline, separate from the slope-split D50up and D50dn.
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
            // Fills the stripes between consecutive bands, from Cen to UB1 out to UB3 to UB4, and
            // the same way below the midline. The inner line is also passed as the first argument,
            // and the stripes at each level above and below share a brush.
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
            // Reassigns the eight stripe variables, so the package below receives these fills
            // rather than the ones created above.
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
            // D50, D18, D6 and D3 are not in the array, so the averages appear only through their
            // up/down halves and through the fills.
            return new FormulaPackage(new FormulaData[]{ D50up, D50dn, D18up, D18dn, D6up, D6dn, D3up, D3dn, plotUp3, plotDn3, plotUp6, plotUp18, plotDn6, plotDn18, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4 }, "" );    
        }
        /// <summary>
        /// Name the study reports; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Plot_on_Price";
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
