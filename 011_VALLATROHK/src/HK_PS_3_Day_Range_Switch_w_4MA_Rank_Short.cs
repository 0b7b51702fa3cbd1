/*
 * Builds a short-side event signal from two inputs: a trend score and a breakout switch. The trend
 * score ranks four moving averages of the bar's average price, scoring +5 to −5 by their order.
 * The breakout switch is driven by close crossing trailing three-bar high/low levels. A bar is
 * Short when the latest downside cross is more recent than the latest upside cross and the score
 * is negative. The output is two shaded regions plus an Event that fires on the bar Short switches
 * on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    ///  HK_PS_3_Day_Range_Switch_w_4MA_Rank_Short
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_4MA_Rank_Short: FormulaBase
    {
        /// <summary>
        /// The four averaging lengths, ordered fastest to slowest by the constructor's first
        /// values; each field is registered under its own name below.
        /// </summary>
        public double N1, N2, N3, N4;

        public HK_PS_3_Day_Range_Switch_w_4MA_Rank_Short()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "16", "350");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Mean of open, high, low and close per bar, so the averages track the whole bar
            // rather than only the close.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Every rank term is nonzero only when the four averages stand in one exact strict
            // descending order, so at most one term across P5..M1 is nonzero on any bar.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Con4A, Con4B and Con4C are mutually exclusive orderings, so their sum is either 4 or
            // 0, never 8 or 12; the same holds for P2, P1, M4, M2 and M1.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative term is the exact reverse ordering of a positive one with the same
            // magnitude, e.g. SMA4>SMA3>SMA2>SMA1 here mirrors P5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Example: SMA1=10, SMA2=12, SMA3=9, SMA4=8 gives SMA2>SMA1>SMA3>SMA4, which matches
            // Con4C, so Total=4. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match
            // no term, and neither does any tie, because every comparison is strict. In those
            // cases Total is 0, and neither Long nor Short can hold.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // The close is compared with the previous bar's three-bar highest high. Example: that
            // high is 12 and the close is 12.5, so D1 switches to the current three-bar lowest
            // low; otherwise D1 stays at the current three-bar high.
            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
            D1.Name = "D1";
            // Mirror of D1: a close below the previous bar's three-bar low moves D2 up to the
            // current three-bar high; otherwise D2 is the three-bar low.
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D2.Name = "D2";
            // a marks close crossing above D1; b marks D2 crossing above close, i.e. close
            // dropping below D2.
            FormulaData a = CROSS(C, D1);
            a.Name = "a";
            FormulaData b = CROSS(D2, C);
            b.Name = "b";
            // A smaller BARSSINCE means the more recent event, so Long needs the last upward cross
            // to be newer than the last downward one; Short is the reverse with a negative Total.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades between 0 and the 0/1 Long or Short series only on bars where that series is
            // on.
            FormulaData Fill = FILLRGN(Long > 0, 0, Long);
            Fill.SetAttrs("Brush#50008000");
            FormulaData Fill1 = FILLRGN(Short > 0, 0, Short);
            Fill1.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so crossing 0.5 fires exactly on the bar Short turns from off to
            // on.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            
            // Long, Short, Total and the rank terms feed these outputs but are not themselves
            // returned.
            return new FormulaPackage(new FormulaData[] { Fill, Fill1, Event });
        }
        public override string LongName { get => "Event"; }
        public override string Description { get => ""; }
    }
}
