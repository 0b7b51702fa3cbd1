/*
 * Three chart formulas share one 5-bar position test. It places the open of four bars back and the
 * last close within the 5-bar high–low range, and whichever band (below 0.3 or above 0.7) was hit
 * most recently sets the direction. The two Rank classes have identical Run bodies except for the
 * final Event line. They score the ordering of four moving averages of the OHLC average from -5 to
 * 5, and they allow Long only with a positive score and Short only with a negative one. The 65CC
 * class replaces that score with a 65-bar close trend test. Each Run builds series from the
 * provider it is given and returns them in a FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    
    /// <summary>
    /// Marks the bar where Long switches on and shades both the Long and the Short zones.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// Period of SMA1; N2 to N4 set the periods of SMA2 to SMA4. The fields share their names
        /// with the parameters added in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank_Long()
        {
            // Registers one Double parameter per period. The four rows pair N1 to N4 with 5, 20,
            // 60 and 120 as their first numeric strings.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is read, so that O, H, L and C in this Run belong
            // to DP.
            DataProvider = DP;

            // Mean of open, high, low and close on each bar; for example, 10, 12, 9 and 11 give
            // 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Simple moving averages of Price. With the default periods, SMA1 is the fastest and
            // SMA4 the slowest.
            FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1"; ;
            FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2"; ;
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3"; ;
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4"; ;

            #region Positive
            // Each IF below matches one strict ordering of the four averages, so at most one is
            // nonzero on a bar, and any tie leaves all of them at 0. The fully stacked
            // fast-over-slow order scores 5. Display names carry the score rather than the
            // variable, so P1 shows as P5 and P2 as P4.
            FormulaData P1 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P1.Name = "P5"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P2A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            P2A.Name = "Con4A";

            FormulaData P2B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            P2B.Name = "Con4B";

            FormulaData P2C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            P2C.Name = "Con4C";

            // Three orderings that are one adjacent swap away from fully stacked each give 4.
            // Because they are mutually exclusive, the sum is 4 or 0.
            FormulaData P2 = P2A + P2B + P2C; P2.Name = "P4"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P4A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            P4A.Name = "Con2A";

            FormulaData P4B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            P4B.Name = "Con2B";

            FormulaData P4C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            P4C.Name = "Con2C";

            FormulaData P4D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            P4D.Name = "Con2D";

            FormulaData P4 = P4A + P4B + P4C + P4D; P4.Name = "P2"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P5A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            P5A.Name = "Con1A";

            FormulaData P5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            P5B.Name = "Con1B";

            FormulaData P5 = P5A + P5B; P5.Name = "P1"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            #endregion

            #region Negative
            // Negatives mirror the positives with the sign reversed, so slowest over fastest
            // scores -5.
            FormulaData M1 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M1.Name = "M5"; M1.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M2A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            M2A.Name = "ConM4A";

            FormulaData M2B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            M2B.Name = "ConM4B";

            FormulaData M2C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            M2C.Name = "ConM4C";

            FormulaData M2 = M2A + M2B + M2C; M2.Name = "M4"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M4A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            M4A.Name = "ConM2A";

            FormulaData M4B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            M4B.Name = "ConM2B";

            FormulaData M4C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            M4C.Name = "ConM2C";

            FormulaData M4D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            M4D.Name = "ConM2D";

            FormulaData M4 = M4A + M4B + M4C + M4D; M4.Name = "M2"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M5A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            M5A.Name = "ConM1A";

            FormulaData M5B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            M5B.Name = "ConM1B";

            FormulaData M5 = M5A + M5B; M5.Name = "M1"; M5.SetAttrs("Width2,PointDot,ColorRed");
            #endregion

            // Twenty-two of the 24 orderings are scored, while SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2 leave Total at 0. For example, SMA1=105, SMA3=104, SMA2=103 and
            // SMA4=100 match only P2B, so Total is 4.
            FormulaData Total = P1 + P2 + P3 + P4 + P5 + M1 + M2 + M3 + M4 + M5; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // The ratio is the 5-bar highest high minus the open 4 bars back, plus the close minus
            // the 5-bar lowest low, all over twice the range. Both that open and the close lie
            // inside the range, so the ratio runs from 0 to 1. With high 110, low 100, old open
            // 102 and close 108, it is 16/20 = 0.8, which sets b. With open 108 and close 102, it
            // is 0.2, which sets a.
            FormulaData a = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3); a.Name = "a";
            FormulaData b = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7); b.Name = "b";

            // BARSSINCE(a) > BARSSINCE(b) holds when b fired more recently than a. Long is then 1
            // only while Total is positive, and Short below needs a more recent a together with a
            // negative Total.
            FormulaData Long = (BARSSINCE(a) > BARSSINCE(b)) & (Total > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = (BARSSINCE(a) < BARSSINCE(b)) & (Total < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");

            // Shades from 0 up to Long on bars where Long is on, and FILLRGN2 does the same for
            // Short.
            FormulaData FILLRGN1 = FILLRGN(Long > 0, 0, Long);
            FILLRGN1.SetAttrs("Brush#50008000");
            FormulaData FILLRGN2 = FILLRGN(Short > 0, 0, Short);
            FILLRGN2.SetAttrs("Brush#50800000");

            // Long is only 0 or 1, so a cross of 0.5 marks the first bar of each Long run.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";

            // Long and Short reach the chart only through the two fills and Event.
            return new FormulaPackage(new FormulaData[3]{FILLRGN1, FILLRGN2, Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return "";} }
    }

    /// <summary>
    /// Matches the Long class line for line, except that Event marks where Short switches on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank_Short : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank_Short()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // The averages and the ten score series that follow repeat the Long class unchanged,
            // so the same 22 scored orderings apply.
            FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1"; ;
            FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2"; ;
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3"; ;
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4"; ;

            #region Positive
            FormulaData P1 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P1.Name = "P5"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P2A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            P2A.Name = "Con4A";

            FormulaData P2B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            P2B.Name = "Con4B";

            FormulaData P2C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            P2C.Name = "Con4C";

            FormulaData P2 = P2A + P2B + P2C; P2.Name = "P4"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P4A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            P4A.Name = "Con2A";

            FormulaData P4B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            P4B.Name = "Con2B";

            FormulaData P4C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            P4C.Name = "Con2C";

            FormulaData P4D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            P4D.Name = "Con2D";

            FormulaData P4 = P4A + P4B + P4C + P4D; P4.Name = "P2"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P5A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            P5A.Name = "Con1A";

            FormulaData P5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            P5B.Name = "Con1B";

            FormulaData P5 = P5A + P5B; P5.Name = "P1"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            #endregion

            #region Negative
            FormulaData M1 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M1.Name = "M5"; M1.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M2A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            M2A.Name = "ConM4A";

            FormulaData M2B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            M2B.Name = "ConM4B";

            FormulaData M2C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            M2C.Name = "ConM4C";

            FormulaData M2 = M2A + M2B + M2C; M2.Name = "M4"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M4A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            M4A.Name = "ConM2A";

            FormulaData M4B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            M4B.Name = "ConM2B";

            FormulaData M4C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            M4C.Name = "ConM2C";

            FormulaData M4D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            M4D.Name = "ConM2D";

            FormulaData M4 = M4A + M4B + M4C + M4D; M4.Name = "M2"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M5A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            M5A.Name = "ConM1A";

            FormulaData M5B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            M5B.Name = "ConM1B";

            FormulaData M5 = M5A + M5B; M5.Name = "M1"; M5.SetAttrs("Width2,PointDot,ColorRed");
            #endregion

            FormulaData Total = P1 + P2 + P3 + P4 + P5 + M1 + M2 + M3 + M4 + M5; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // The band tests are identical to the Long class, so a and b fire on the same bars for
            // the same data.
            FormulaData a = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3); a.Name = "a";
            FormulaData b = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7); b.Name = "b";

            // Uses the same timing rule as the Long class; only the use made of Short at the end
            // differs.
            FormulaData Long = (BARSSINCE(a) > BARSSINCE(b)) & (Total > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = (BARSSINCE(a) < BARSSINCE(b)) & (Total < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");

            FormulaData FILLRGN1 = FILLRGN(Long > 0, 0, Long);
            FILLRGN1.SetAttrs("Brush#50008000");
            FormulaData FILLRGN2 = FILLRGN(Short > 0, 0, Short);
            FILLRGN2.SetAttrs("Brush#50800000");

            // Event fires on the first bar of each Short run, which makes this line the only
            // difference from the Long class.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";

            // The output order of fills first and Event last matches the Long class.
            return new FormulaPackage(new FormulaData[3] { FILLRGN1, FILLRGN2, Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Filters direction by a 65-bar close trend instead of the moving-average ranking, and returns
    /// no Event series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_65CC : FormulaBase
    {
        /// <summary>
        /// Registers no parameters, because the periods 65 and 5 are fixed in Run.
        /// </summary>
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_65CC()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A SUM of a 0/1 condition over 5 bars exceeds 4 only when all five closes sit on the
            // same side of their 65-bar average. All five below gives -1, all five above gives 1,
            // and a mixed run gives 0. The below test comes first, though both tests cannot hold
            // at once.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData a = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3); a.Name = "a";
            FormulaData b = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7); b.Name = "b";

            // Uses the same band timing as the Rank classes, gated by TD in place of Total, so a
            // single close across the average resets TD to 0 and turns both off.
            FormulaData Long = (BARSSINCE(a) > BARSSINCE(b)) & (TD > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = (BARSSINCE(a) < BARSSINCE(b)) & (TD < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");

            FormulaData FILLRGN1 = FILLRGN(Long > 0, 0, Long);
            FILLRGN1.SetAttrs("Brush#50008000");
            FormulaData FILLRGN2 = FILLRGN(Short > 0, 0, Short);
            FILLRGN2.SetAttrs("Brush#50800000");

            // Returns Long and Short as plotted series ahead of their fills.
            return new FormulaPackage(new FormulaData[4] { Long, Short, FILLRGN1, FILLRGN2}, "");
        }
        /// <summary>
        /// Reports "System", unlike the "Event" of the two Rank classes.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
