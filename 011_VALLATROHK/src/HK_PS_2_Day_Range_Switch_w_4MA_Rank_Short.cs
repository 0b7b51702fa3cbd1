/*
 * Scores the ordering of four moving averages of the bar's OHLC mean from +5 to -5. It uses that
 * score to gate a breakout switch built on two-bar high/low levels, and flags the bar where a
 * short state begins. Run builds every series in one pass. The averages feed 22 ordering tests
 * that are summed into Total. The levels D1 and D2 yield up and down crosses. The more recent
 * cross, together with the sign of Total, decides Long or Short. Only the two shaded regions and
 * Event are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_4MA_Rank_Short : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4; the constructor registers parameters under these same names,
        /// and Run reads them when building the averages.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_2_Day_Range_Switch_w_4MA_Rank_Short()
        {
            AddParam("N1", "5", "2", "100", "");
            AddParam("N2", "20", "3", "100", "");
            AddParam("N3", "60", "4", "100", "");
            AddParam("N4", "120", "5", "200", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each bar's price is the mean of open, high, low and close, e.g. O=10, H=12, L=9,
            // C=11 gives 10.5; all four averages smooth this series rather than the close alone.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);  SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);  SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4";

            // Each test matches one strict ordering of the four averages, largest first, so at
            // most one test is nonzero on any bar and any tie between averages scores 0; P5 is the
            // fully stacked order SMA1>SMA2>SMA3>SMA4.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Each 4-point order differs from P5's order by one adjacent swap; since the orders
            // exclude one another, P4 is only ever 0 or 4.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

 

            // The negative tests are the positive ones with the order reversed and the score
            // negated, e.g. P4's SMA1>SMA2>SMA4>SMA3 reversed is ConM4A's SMA3>SMA4>SMA2>SMA1 at
            // -4.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the single matching score, from -5 to 5; the orders SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2 match no test and give 0, as do ties.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";Total.SetAttrs("ColorBlack");
            // If the close beats the higher of the highs one and two bars back, D1 drops to the
            // low of the current and previous bar; otherwise it is their high. E.g. prior highs 10
            // and 11 with C=11.5 set D1 to min(L, L one bar back).
            FormulaData D1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1)));D1.Name = "D1";
            // D2 mirrors D1: a close under the lower of the lows one and two bars back lifts D2 to
            // the current two-bar high, else it holds the current two-bar low.
            FormulaData D2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))); D2.Name = "D2";
            // UpCross marks the close crossing above D1, DownCross the close crossing below D2.
            FormulaData UpCross = CROSS (C,D1); UpCross.Name = "a"; 
            FormulaData DownCross = CROSS (D2,C); DownCross.Name = "b";
            // Long holds while the last up-cross is more recent than the last down-cross and the
            // rank score is positive; if both last fell on the same bar the counts are equal and
            // neither Long nor Short is set.
            FormulaData Long = BARSSINCE(UpCross) < BARSSINCE(DownCross) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(UpCross) > BARSSINCE(DownCross) & Total < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            
            FormulaData RG_Long = FILLRGN (  Long > 0, 0, Long); RG_Long.SetAttrs("Brush#50008000");
            FormulaData RG_Short = FILLRGN (  Short > 0, 0, Short); RG_Short.SetAttrs("Brush#50800000");
            // Short is a 0/1 condition, so crossing 0.5 flags only the bar where it turns on, not
            // every short bar.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
            

            // Total, Long and Short drive these outputs but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { RG_Long, RG_Short, Event}, "");
        }

        public override string LongName { get { return "Event";} }
        public override string Description { get {return "";} }
    }
}
