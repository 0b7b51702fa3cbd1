/*
 * Builds four Tilson-style smoothed lines from the open/close midpoint at periods N1 to N4 and
 * scores how they are stacked into a trend value TD from -5 to 5. It combines TD with turning
 * points in Elder Ray bull and bear power, measured around EMA(C, BPN). Long needs a rising
 * bear-power trough that is more recent than a falling bull-power peak, plus a positive TD; Short
 * needs the reverse plus a negative TD. Run returns only the two shaded regions and Event, which
 * marks the bar where Short switches on.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2_Short : FormulaBase
    {

        /// <summary>
        /// Period of the EMA of the close that bull power (H minus EMA) and bear power (L minus
        /// EMA) are measured against.
        /// </summary>
        public double BPN;
        /// <summary>
        /// N1 to N4 set the EMA periods of T1 to T4 in that order. The +5 score needs T1 &gt; T2
        /// &gt; T3 &gt; T4, so with the rising defaults 3, 4, 5, 6 it rewards the shortest-period
        /// line on top.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2_Short()
            :base()
        {
      
            AddParam("BPN", "13", "0", "100", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "4", "0", "200", "");
            AddParam("N3", "5", "0", "300", "");
            AddParam("N4", "6", "0", "400", "");
        }
      
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so the price series and functions below read this call's data.
            DataProvider = DP;

            // Tilson indicator
            FormulaData A1 = (O + C) / 2;
            A1.Name = "A1";
            // Six EMAs chained on A1; only e3 to e6 feed T1, and e1 and e2 exist only to build
            // them.
            FormulaData e1 = EMA(A1, N1);
            e1.Name = "e1";
            FormulaData e2 = EMA(e1, N1);
            e2.Name = "e2";
            FormulaData e3 = EMA(e2, N1);
            e3.Name = "e3";
            FormulaData e4 = EMA(e3, N1);
            e4.Name = "e4";
            FormulaData e5 = EMA(e4, N1);
            e5.Name = "e5";
            FormulaData e6 = EMA(e5, N1);
            e6.Name = "e6";

            FormulaData e1a = EMA(A1, N2);
            e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, N2);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, N2);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, N2);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, N2);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, N2);
            e6a.Name = "e6a";

            FormulaData e1b = EMA(A1, N3);
            e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, N3);
            e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, N3);
            e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, N3);
            e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, N3);
            e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, N3);
            e6b.Name = "e6b";

            FormulaData e1c = EMA(A1, N4);
            e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, N4);
            e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, N4);
            e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, N4);
            e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, N4);
            e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, N4);
            e6c.Name = "e6c";

            
            // Weights for e6, e5, e4 and e3 in each T line. They sum to exactly 1, so on a flat A1
            // every T line equals A1.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";
            FormulaData c2 = 1.853859096;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            FormulaData T4 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T4.Name = "T4"; T4.SetAttrs("Width2,ColorBlue");
            FormulaData T3 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T3.Name = "T3"; T3.SetAttrs("Width2,ColorCyan");
            FormulaData T2 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T2.Name = "T2"; T2.SetAttrs("Width2,ColorRed");
            FormulaData T1 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T1.Name = "T1"; T1.SetAttrs("Width2,ColorGreen");

            // Plain copies of T1 to T4 with no extra averaging, so the ordering tests compare the
            // Tilson lines directly.
            FormulaData SMA1 = T1.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T2.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T3.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T4.Clone(); SMA4.Name = "SMA4";
    
            // Each condition below is one strict ordering of the four lines, scored from +5 (SMA1
            // > SMA2 > SMA3 > SMA4) down to -5 (the reverse). All 22 orderings are distinct, so at
            // most one is true on a bar.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = (Con4A + Con4B + Con4C); P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D); P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = (Con1A + Con1B); P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = (ConM4A + ConM4B + ConM4C); M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D); M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = (ConM1A + ConM1B); M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // TD is that one score, or 0 when nothing matches. SMA2 > SMA4 > SMA1 > SMA3 and SMA3
            // > SMA1 > SMA4 > SMA2 appear nowhere above, and any tie fails every strict test.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // Elder Ray Index
            FormulaData bear1 = (L - EMA(C, BPN)) > REF((L - EMA(C, BPN)), 1) & REF((L - EMA(C, BPN)), 1) < REF((L - EMA(C, BPN)), 2);
            bear1.Name = "bear1";
            FormulaData bull1 = (H - EMA(C, BPN)) < REF((H - EMA(C, BPN)), 1) & REF((H - EMA(C, BPN)), 1) > REF((H - EMA(C, BPN)), 2);
            bull1.Name = "bull1";
            // The previous bar's bear and bull power, which is the trough or peak value on the
            // bars where bear1 or bull1 fire.
            FormulaData Val1 = REF((L - EMA(C, BPN)), 1);
            Val1.Name = "Val1";
            FormulaData Val2 = REF((H - EMA(C, BPN)), 1);
            Val2.Name = "Val2";

            // A, B, Long, Short
            FormulaData A = (VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2)) & BARSSINCE(bear1) < BARSSINCE(bull1);
            A.Name = "A";
            FormulaData B = (VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2)) & BARSSINCE(bear1) > BARSSINCE(bull1);
            B.Name = "B";

            // Long and Short follow whichever of A or B was true more recently, gated by the sign
            // of TD. If both are equally recent or TD is 0, both are false.
            FormulaData Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0; Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0; Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FG = FILLRGN(Long > 0, 0, Long); FG.SetAttrs("Brush#50008000");
            FormulaData FR = FILLRGN(Short > 0, 0, Short); FR.SetAttrs("Brush#50800000");
            
            // Short is 0 or 1, so it crosses 0.5 only on the bar where it turns on.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
  
            // T1 to T4, TD, Long and Short are computed but not returned; only the fills and Event
            // are.
            return new FormulaPackage(new FormulaData[] { FG, FR, Event },
                "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
