/*
 * Computes eight two-pole Butterworth filters of the data, scores how the values in two groups of
 * four are ordered, and signals when the combined score crosses above the longer group's score.
 * The four shortest periods (D1–D4) and the four longest (W1–W4) are compared with strict
 * greater-than tests, and each matching order adds a fixed score. Scores run from +5 when values
 * fall strictly from shortest to longest period down to -5 when they rise, and the longer group's
 * scores are ten times larger. The two totals are added and passed to CROSSABOVE, and only that
 * event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_4_Butterworth_2_Pole_Rank_Long : FormulaBase
    {

        /// <summary>
        /// These public fields carry the same names as the parameters registered in the
        /// constructor; the formula strings in Run use N1–N4 for the short group and N5–N8 for the
        /// long group.
        /// </summary>
        public double N1 ;
        public double N2 ;
        public double N3 ;
        public double N4 ;
        public double N5 ;
        public double N6 ;
        public double N7 ;
        public double N8 ;

        /// <summary>
        /// The default periods rise from 4 to 30, so D1–D4 take the shorter periods and W1–W4 the
        /// longer ones; if the periods no longer rise in this order, the signs of the scores stop
        /// meaning that shorter periods sit above longer ones.
        /// </summary>
        public HK_4_Butterworth_2_Pole_Rank_Long() {
AddParam("N1", "4","0","100");
AddParam("N2", "6","0","100");
AddParam("N3", "8","0","100");
AddParam("N4", "10","0","100");
AddParam("N5", "12","0","100");
AddParam("N6", "18","0","100");
AddParam("N7", "24","0","100");
AddParam("N8", "30","0","100");
        }

        /// <summary>
        /// Every series is built once per call in dependency order: the filters first, then the
        /// conditions for each ordering, then the score groups, the totals and finally the event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before the FML calls evaluate formulas
            // against it.
            DataProvider = DP;
            // Each filter is evaluated from formula text, so its period comes from the parameter
            // named inside the string; renaming a parameter in the constructor means these strings
            // must change with it.
            var D1 = FML(DP,"Butterworth_Filter_2Pole(N1)[0]");
            D1.Name  = "D1";
            var D2 = FML(DP,"Butterworth_Filter_2Pole(N2)[0]"); 
            D2.Name  = "D2";
            var D3 = FML(DP,"Butterworth_Filter_2Pole(N3)[0]");
            D3.Name  = "D3";
            var D4 = FML(DP,"Butterworth_Filter_2Pole(N4)[0]"); 
            D4.Name  = "D4";
            // W1–W4 use the longer periods N5–N8 and feed the second score, which is weighted by
            // ten.
            var W1 = FML(DP,"Butterworth_Filter_2Pole(N5)[0]"); 
            W1.Name  = "W1";
            var W2 = FML(DP,"Butterworth_Filter_2Pole(N6)[0]"); 
            W2.Name  = "W2";
            var W3 = FML(DP,"Butterworth_Filter_2Pole(N7)[0]");
            W3.Name  = "W3";
            var W4 = FML(DP,"Butterworth_Filter_2Pole(N8)[0]"); 
            W4.Name  = "W4";
            // The comparisons are strict, so equal filter values fail every condition and score 0.
            // Each condition fixes one full ordering of four values, so at most one condition can
            // hold at a time. Example: D1=10, D2=9, D3=8 and D4=7 meet only this test, giving
            // DP5=5 and DTotal=5.
            var DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4 , 5, 0 ) ;
            DP5.Name = "DP5";
            DP5.SetAttrs("Width2,PointDot,ColorGreen");
            // Orderings that are one swap away from the fully falling order score 4. These three
            // conditions swap D3/D4, D2/D3 and D1/D2, and because they exclude each other, DP4 is
            // either 4 or 0.
            var DCon4A = IF(D1 > D2 & D2 > D4 & D4 > D3 , 4, 0 ) ;
            DCon4A.Name = "DCon4A";
            var DCon4B = IF(D1 > D3 & D3 > D2 & D2 > D4 , 4, 0 ) ;
            DCon4B.Name = "DCon4B";
            var DCon4C = IF(D2 > D1 & D1 > D3 & D3 > D4 , 4, 0 ) ;
            DCon4C.Name = "DCon4C";
            var DP4  = DCon4A + DCon4B + DCon4C ;
            DP4.Name = "DP4";
            DP4.SetAttrs("Width2,PointDot,ColorGreen");
            // Score 3 goes to the ordering with both outer pairs swapped, D2 > D1 > D4 > D3.
            var DP3  = IF(D2 > D1 & D1 > D4 & D4 > D3 , 3, 0 ) ;
            DP3.Name = "DP3";
            DP3.SetAttrs("Width2,PointDot,ColorGreen");
            // The conditions scoring 2 cover orderings that are further scrambled; DP2 sums four
            // conditions that exclude each other, so it also holds only 2 or 0.
            var DCon2A = IF(D1 > D3 & D3 > D4 & D4 > D2 , 2, 0 ) ;
            DCon2A.Name = "DCon2A";
            var DCon2B = IF(D1 > D4 & D4 > D2 & D2 > D3 , 2, 0 ) ;
            DCon2B.Name = "DCon2B";
            var DCon2C = IF(D2 > D3 & D3 > D1 & D1 > D4 , 2, 0 ) ;
            DCon2C.Name = "DCon2C";
            var DCon2D = IF(D3 > D1 & D1 > D2 & D2 > D4 , 2, 0 ) ;
            DCon2D.Name = "DCon2D";
            var DP2  = DCon2A + DCon2B + DCon2C + DCon2D;
            DP2.Name = "DP2";
            DP2.SetAttrs("Width2,PointDot,ColorGreen");
            // Score 1 covers two orderings: D1 stays first while the rest reverse, or D4 stays
            // last while the first three reverse.
            var DCon1A = IF(D1 > D4 & D4 > D3 & D3 > D2 , 1, 0 ) ;
            DCon1A.Name = "DCon1A";
            var DCon1B = IF(D3 > D2 & D2 > D1 & D1 > D4 , 1, 0 ) ;
            DCon1B.Name = "DCon1B";
            var DP1  = DCon1A + DCon1B ;
            DP1.Name = "DP1";
            DP1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones by reversing each ordering. For
            // example, DConM4A is DCon4A read backwards, and the fully rising order D4 > D3 > D2 >
            // D1 gives -5.
            var DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1 , -5, 0 ) ;
            DM5.Name = "DM5";
            DM5.SetAttrs("Width2,PointDot,ColorRed");
            var DConM4A = IF(D3 > D4 & D4 > D2 & D2 > D1 , -4, 0 ) ;
            DConM4A.Name = "DConM4A";
            var DConM4B = IF(D4 > D2 & D2 > D3 & D3 > D1 , -4, 0 ) ;
            DConM4B.Name = "DConM4B";
            var DConM4C = IF(D4 > D3 & D3 > D1 & D1 > D2 , -4, 0 ) ;
            DConM4C.Name = "DConM4C";
            var DM4  = DConM4A + DConM4B + DConM4C ;
            DM4.Name = "DM4";
            DM4.SetAttrs("Width2,PointDot,ColorRed");
            var DM3  = IF(D3 > D4 & D4 > D1 & D1 > D2 , -3, 0 ) ;
            DM3.Name = "DM3";
            DM3.SetAttrs("Width2,PointDot,ColorRed");
            var DConM2A = IF(D2 > D4 & D4 > D3 & D3 > D1 , -2, 0 ) ;
            DConM2A.Name = "DConM2A";
            var DConM2B = IF(D3 > D2 & D2 > D4 & D4 > D1 , -2, 0 ) ;
            DConM2B.Name = "DConM2B";
            var DConM2C = IF(D4 > D1 & D1 > D3 & D3 > D2 , -2, 0 ) ;
            DConM2C.Name = "DConM2C";
            var DConM2D = IF(D4 > D2 & D2 > D1 & D1 > D3 , -2, 0 ) ;
            DConM2D.Name = "DConM2D";
            var DM2  = DConM2A + DConM2B + DConM2C + DConM2D;
            DM2.Name = "DM2";
            DM2.SetAttrs("Width2,PointDot,ColorRed");
            var DConM1A= IF(D2 > D3 & D3 > D4 & D4 > D1 , -1, 0 ) ;
            DConM1A.Name = "DConM1A";
            var DConM1B = IF(D4 > D1 & D1 > D2 & D2 > D3 , -1, 0 ) ;
            DConM1B.Name = "DConM1B";
            var DM1 = DConM1A+ DConM1B ;
            DM1.Name = "DM1";
            DM1.SetAttrs("Width2,PointDot,ColorRed");
            // All ten groups are summed; since at most one ordering condition holds at a time,
            // DTotal stays within -5 to 5.
            var DTotal = DP5+DP4+DP3+DP2+DP1+DM5+DM4+DM3+DM2+DM1 ;
            DTotal.Name = "DTotal";
            DTotal.SetAttrs("ColorBlack");
            // The long group repeats the same orderings with scores ten times larger, so WTotal
            // stays within -50 to 50. Example: W1 > W2 > W3 > W4 gives WTotal 50, and with DTotal
            // -3, CombT is 47.
            var WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4 , 50, 0 ) ;
            WP5.Name = "WP5";
            WP5.SetAttrs("Width2,PointDot,ColorGreen");
            var WCon4A = IF(W1 > W2 & W2 > W4 & W4 > W3 , 40, 0 ) ;
            WCon4A.Name = "WCon4A";
            var WCon4B = IF(W1 > W3 & W3 > W2 & W2 > W4 , 40, 0 ) ;
            WCon4B.Name = "WCon4B";
            var WCon4C = IF(W2 > W1 & W1 > W3 & W3 > W4 , 40, 0 ) ;
            WCon4C.Name = "WCon4C";
            var WP4  = WCon4A+WCon4B+WCon4C ;
            WP4.Name = "WP4";
            WP4.SetAttrs("Width2,PointDot,ColorGreen");
            var WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3 , 30, 0 ) ;
            WP3.Name = "WP3";
            WP3.SetAttrs("Width2,PointDot,ColorGreen");
            var WCon2A = IF(W1 > W3 & W3 > W4 & W4 > W2 , 20, 0 ) ;
            WCon2A.Name = "WCon2A";
            var WCon2B = IF(W1 > W4 & W4 > W2 & W2 > W3 , 20, 0 ) ;
            WCon2B.Name = "WCon2B";
            var WCon2C = IF(W2 > W3 & W3 > W1 & W1 > W4 , 20, 0 ) ;
            WCon2C.Name = "WCon2C";
            var WCon2D = IF(W3 > W1 & W1 > W2 & W2 > W4 , 20, 0 ) ;
            WCon2D.Name = "WCon2D";
            var WP2  = WCon2A+WCon2B+WCon2C+WCon2D;
            WP2.Name = "WP2";
            WP2.SetAttrs("Width2,PointDot,ColorGreen");
            var WCon1A = IF(W1 > W4 & W4 > W3 & W3 > W2 , 10, 0 ) ;
            WCon1A.Name = "WCon1A";
            var WCon1B = IF(W3 > W2 & W2 > W1 & W1 > W4 , 10, 0 ) ;
            WCon1B.Name = "WCon1B";
            var WP1  = WCon1A + WCon1B ;
            WP1.Name = "WP1";
            WP1.SetAttrs("Width2,PointDot,ColorGreen");
            // WM5 mirrors WP5, so a strictly rising W4 > W3 > W2 > W1 scores -50.
            var WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1 , -50, 0 ) ;
            WM5.Name = "WM5";
            WM5.SetAttrs("Width2,PointDot,ColorRed");
            var WConM4A = IF(W3 > W4 & W4 > W2 & W2 > W1 , -40, 0 ) ;
            WConM4A.Name = "WConM4A";
            var WConM4B = IF(W4 > W2 & W2 > W3 & W3 > W1 , -40, 0 ) ;
            WConM4B.Name = "WConM4B";
            var WConM4C = IF(W4 > W3 & W3 > W1 & W1 > W2 , -40, 0 ) ;
            WConM4C.Name = "WConM4C";
            var WM4  = WConM4A + WConM4B + WConM4C ;
            WM4.Name = "WM4";
            WM4.SetAttrs("Width2,PointDot,ColorRed");
            var WM3  = IF(W3 > W4 & W4 > W1 & W1 > W2 , -30, 0 ) ;
            WM3.Name = "WM3";
            WM3.SetAttrs("Width2,PointDot,ColorRed");
            var WConM2A = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0 ) ;
            WConM2A.Name = "WConM2A";
            var WConM2B = IF(W3 > W2 & W2 > W4 & W4 > W1 , -20, 0 ) ;
            WConM2B.Name = "WConM2B";
            var WConM2C = IF(W4 > W1 & W1 > W3 & W3 > W2 , -20, 0 ) ;
            WConM2C.Name = "WConM2C";
            var WConM2D = IF(W4 > W2 & W2 > W1 & W1 > W3 , -20, 0 ) ;
            WConM2D.Name = "WConM2D";
            var WM2  = WConM2A + WConM2B + WConM2C + WConM2D;
            WM2.Name = "WM2";
            WM2.SetAttrs("Width2,PointDot,ColorRed");
            var WConM1A= IF(W2 > W3 & W3 > W4 & W4 > W1 , -10, 0 ) ;
            WConM1A.Name = "WConM1A";
            var WConM1B = IF(W4 > W1 & W1 > W2 & W2 > W3 , -10, 0 ) ;
            WConM1B.Name = "WConM1B";
            var WM1 = WConM1A+ WConM1B ;
            WM1.Name = "WM1";
            WM1.SetAttrs("Width2,PointDot,ColorRed");
            var WTotal = WP5+WP4+WP3+WP2+WP1+WM5+WM4+WM3+WM2+WM1 ;
            WTotal.Name = "WTotal";
            WTotal.SetAttrs("ColorBlack");
            // CombT adds both scores, so its difference from WTotal is exactly DTotal.
            var CombT = DTotal+WTotal;
            CombT.Name="CombT";
            CombT.SetAttrs("width2,ColorBlue");
            // Because CombT minus WTotal equals DTotal, this crossing depends only on how DTotal
            // compares with zero, and the level of WTotal cancels out. Example: DTotal moving from
            // -2 to 3 while WTotal stays at 40 takes CombT from 38 to 43, crossing above 40.
            var Event = CROSSABOVE(CombT, WTotal) ;
            Event.Name = "Event";
            Event.SetAttrs("ColorCyan");

            // Only Event goes into the returned package; the other named and styled series are
            // computed but are not part of it.
            return new FormulaPackage(new FormulaData[] { Event },"");
        }

        /// <summary>
        /// LongName matches the name of the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    } 

}
