/*
 * Builds chart formulas that judge where each bar sits in its recent swing and combine that with a
 * trend filter, producing long and short state series with shaded regions. Each Run binds the
 * given data provider and builds the trend filter. It then flags bars whose five-bar position
 * ratio is low (a) or high (b), and calls the state long or short by which flag fired more
 * recently, as long as the filter agrees. The first three classes share one filter based on a
 * 105-bar average of the close: one returns the states themselves, and the other two return the
 * shading plus an Event series marking entry into the long or short state. The last class replaces
 * that filter with a score taken from the order of four averages of the bar's mean price.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Returns the Long and Short series together with their fills.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Bound before any series is built, so that every series below reads from the provider
            // passed to Run.
            DataProvider = DP;

            // TD is +1 only when all five latest closes are above their 105-bar average, -1 only
            // when all five are below it, and 0 otherwise. With closes above on 4 of 5 bars the
            // sum is 4, which is not above 4, so TD stays 0. Both tests cannot hold on one bar.
            FormulaData TD = IF((SUM((C < MA(C, 105.0)), 5.0) > 4.0), -1.0, IF((SUM((C > MA(C, 105.0)), 5.0) > 4.0), 1.0, 0.0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");


            // The ratio averages two measures against the five-bar range: how far the five-bar
            // high is above the open four bars back, and how far the close is above the five-bar
            // low. That open lies inside the window, so the ratio falls between 0 and 1. Example:
            // high 110, low 100, open 108 and close 101 give (2 + 1) / 20 = 0.15, so a is set.
            FormulaData a = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))<0.3;
            a.Name = "a";


            // With open 104 and close 102 in that same window, the ratio is (6 + 2) / 20 = 0.4, so
            // neither a nor b is set; b needs a value above 0.7.
            FormulaData b = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))>0.7;
            b.Name = "b";


            // Long holds when fewer bars have passed since b than since a, meaning the high-ratio
            // flag is the more recent one, and the trend filter is positive. The & combines the
            // two tests into a 0/1 series.
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            // Short mirrors Long: a must be the more recent flag and TD negative. When both flags
            // last fired on the same bar, neither state holds.
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between zero and Long on bars where Long is set; v_1 does the same for Short.
            FormulaData v_0 = FILLRGN(Long > 0.0, 0.0, Long);
            v_0.SetAttrs("Brush#50008000");


            FormulaData v_1 = FILLRGN(Short > 0.0, 0.0, Short);
            v_1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[]
                {
                    Long,
                    Short,
                    v_0,
                    v_1
                }, "");
        }

        /// <summary>
        /// The event classes return "Event" here instead.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "System";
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

    /// <summary>
    /// Repeats the System calculation unchanged, so any change to TD, a or b must be copied into
    /// all three classes to keep them in step.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC_Long : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC_Long()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TD = IF((SUM((C < MA(C, 105.0)), 5.0) > 4.0), -1.0, IF((SUM((C > MA(C, 105.0)), 5.0) > 4.0), 1.0, 0.0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");


            FormulaData a = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))<0.3;
            a.Name = "a";


            FormulaData b = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))>0.7;
            b.Name = "b";


            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData v_0 = FILLRGN(Long > 0.0, 0.0, Long);
            v_0.SetAttrs("Brush#50008000");


            FormulaData v_1 = FILLRGN(Short > 0.0, 0.0, Short);
            v_1.SetAttrs("Brush#50800000");


            // Long is 0 or 1, so crossing above 0.5 marks the bar where Long switches on after
            // being off.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    v_0,
                    v_1,
                    Event
                }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
    /// <summary>
    /// Same as the Long event class except that the Event follows Short.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC_Short : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_105CC_Short()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TD = IF((SUM((C < MA(C, 105.0)), 5.0) > 4.0), -1.0, IF((SUM((C > MA(C, 105.0)), 5.0) > 4.0), 1.0, 0.0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");


            FormulaData a = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))<0.3;
            a.Name = "a";


            FormulaData b = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))>0.7;
            b.Name = "b";


            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData v_0 = FILLRGN(Long > 0.0, 0.0, Long);
            v_0.SetAttrs("Brush#50008000");


            FormulaData v_1 = FILLRGN(Short > 0.0, 0.0, Short);
            v_1.SetAttrs("Brush#50800000");


            // Fires on the bar where Short turns from 0 to 1.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    v_0,
                    v_1,
                    Event
                }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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

    /// <summary>
    /// Uses the same a/b timing as the System class, but replaces the 105-bar trend filter with a
    /// score from how four averages of the bar's mean price are ordered.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Lengths of the four averages, declared under the same names that the constructor
        /// registers.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Long_Sell_Short_Sale_5_Day_w_4MA_Rank()
        {
            // Each parameter is an integer given as default, lower bound and upper bound; for
            // example, N1 defaults to 5 within 2 to 200.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Averages open, high, low and close, so each moving average smooths the bar's mean
            // price rather than its close.
            FormulaData Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";


            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";


            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";


            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";


            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Each condition below is one strict ordering of the four averages, so at most one
            // holds on any bar. The negative scores reverse the positive orders: 4>3>2>1 gives -5
            // where 1>2>3>4 gives +5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";


            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";


            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";

            // The three orders are mutually exclusive, so the sum is 4 when one holds and 0
            // otherwise; P2, P1 and the negative groups work the same way.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0, 0.0);
            Con2A.Name = "Con2A";


            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
            Con2B.Name = "Con2B";


            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
            Con2C.Name = "Con2C";


            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0, 0.0);
            Con2D.Name = "Con2D";

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
            Con1A.Name = "Con1A";


            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, +(-5.0), 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, +(-4.0), 0.0);
            ConM4A.Name = "ConM4A";


            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, +(-4.0), 0.0);
            ConM4B.Name = "ConM4B";


            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, +(-4.0), 0.0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, +(-3.0), 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, +(-2.0), 0.0);
            ConM2A.Name = "ConM2A";


            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, +(-2.0), 0.0);
            ConM2B.Name = "ConM2B";


            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, +(-2.0), 0.0);
            ConM2C.Name = "ConM2C";


            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, +(-2.0), 0.0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, +(-1.0), 0.0);
            ConM1A.Name = "ConM1A";


            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, +(-1.0), 0.0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is a single score from -5 to 5. Of the 24 possible orders, 22 are scored.
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 are not, and those two orders, like any
            // tie, give 0. Example: SMA3 11, SMA1 10, SMA2 9, SMA4 8 matches Con2D, so Total is 2.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            FormulaData a = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))<0.3;
            a.Name = "a";


            FormulaData b = (HHV(H, 5.0) - REF(O, 4.0) + (C - LLV(L, 5.0))) / (2.0 * (HHV(H, 5.0) - LLV(L, 5.0)))>0.7;
            b.Name = "b";


            // Long here needs a positive rank score in place of TD, so a zero score blocks both
            // states whatever the a/b timing.
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & Total > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & Total < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData v_0 = FILLRGN(Long > 0.0, 0.0, Long);
            v_0.SetAttrs("Brush#50008000");


            FormulaData v_1 = FILLRGN(Short > 0.0, 0.0, Short);
            v_1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[]
                {
                    Long,
                    Short,
                    v_0,
                    v_1
                }, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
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
