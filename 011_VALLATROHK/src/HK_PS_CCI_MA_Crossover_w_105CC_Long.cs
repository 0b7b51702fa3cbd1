/*
 * Builds chart signals from a rescaled CCI oscillator and gates them with a trend filter, in three
 * variants. Each Run sets the data provider and takes the CCI line for period N. It rescales that
 * line by its 200-bar range. It then calls a bar Long or Short by whether the oscillator last
 * crossed above or below its 9-bar EMA. The two 105 variants require five straight closes on one
 * side of a 105-bar average and return shaded regions plus an Event series. The rank variant
 * instead scores how four averages of the bar's mean price are ordered, and returns Long and Short
 * with the shading.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_105CC_Long : FormulaBase
    {
        public double N;
        public HK_PS_CCI_MA_Crossover_w_105CC_Long() 
        {
            // Registers N with default 34 and range 3 to 100; the CCI formula string below names
            // it as its period.
            AddParam("N", "34","3","100","");
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because the price series and functions below
            // read through the base class.
            base.DataProvider = DP;

            // SUM of a boolean series counts true bars, so "> 4" means all of the last 5 bars. TD
            // is -1 when 5 of 5 closes are below the 105-bar MA and 1 when 5 of 5 are above. It is
            // 0 otherwise; for example, 4 of 5 above gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // FML evaluates the named CCI formula with period N and selects its CCI output line.
            FormulaData A1 = FML(DP,"CCI(N)[CCI]");
            A1.Name = "A1";

            // Dividing a 13-bar sum of CCI by a 13-bar sum of its 200-bar high-low range scales
            // the oscillator to its recent swing. Example: CCI steady at 50 with a steady range of
            // 200 gives 650 / 2600 = 0.25.
            FormulaData var1 = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
            var1.Name = "var1";

            // a is true on bars where var1 crosses above its 9-bar EMA; b is true where it crosses
            // below.
            FormulaData a = CROSS(var1, EMA(var1, 9));
            a.Name = "a";
            FormulaData b = CROSS(EMA(var1, 9), var1);
            b.Name = "b";

            // The more recent cross wins. An up cross 3 bars ago and a down cross 10 bars ago give
            // 3 < 10, so the bar is Long if TD is 1. Equal counts give neither Long nor Short.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            //Colored bar chart
            FormulaData PaintBarG = FILLRGN(Long > 0, 0, Long);
            PaintBarG.SetAttrs("Brush#50008000");

            FormulaData PaintBarR = FILLRGN(Short > 0, 0, Short);
            PaintBarR.SetAttrs("Brush#50800000");

            //Rating
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            // TD, Long and Short feed the outputs but are not returned themselves, so only the two
            // shadings and Event are plotted.
            return new FormulaPackage(new FormulaData[] { PaintBarG, PaintBarR, Event },"");
        }


        public override string LongName
        {
            // The LongName is "Event", matching the name of the returned signal series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion

    }


    /// <summary>
    /// Identical to the Long variant except that Event marks the bar where Short switches on.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_105CC_Short : FormulaBase
    {
        public double N;
        public HK_PS_CCI_MA_Crossover_w_105CC_Short() 
        {
            AddParam("N", "34","3","100","");
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Same 5-of-5 close filter as the Long variant: -1, 1 or 0.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData A1 = FML(DP,"CCI(N)[CCI]");
            A1.Name = "A1";

            FormulaData var1 = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
            var1.Name = "var1";

            FormulaData a = CROSS(var1, EMA(var1, 9));
            a.Name = "a";
            FormulaData b = CROSS(EMA(var1, 9), var1);
            b.Name = "b";

            // Long and Short are computed exactly as in the Long variant; only Event differs.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            //Colored bar chart
            FormulaData PaintBarG = FILLRGN(Long > 0, 0, Long);
            PaintBarG.SetAttrs("Brush#50008000");

            FormulaData PaintBarR = FILLRGN(Short > 0, 0, Short);
            PaintBarR.SetAttrs("Brush#50800000");

            //Rating
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { PaintBarG, PaintBarR, Event },"");
        }


        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion

    }

    /// <summary>
    /// Replaces the 105-bar close filter with a score from -5 to 5 for the ordering of four moving
    /// averages of the bar's mean price.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_4MA_Rank : FormulaBase
    {
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_CCI_MA_Crossover_w_4MA_Rank()
        {
            AddParam("N", "34", "3", "100", "");
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "16", "350", "");
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Uses the mean of open, high, low and close instead of the close.
            FormulaData Price = (O + H + L + C)/4;
            Price.Name = "Price";

            // The four periods default to 5, 20, 60 and 120, each with its own allowed range.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Positive Direction	
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // At most one strict ordering of four values can hold on a bar. So the three terms are
            // mutually exclusive, and P4 is either 4 or 0.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B =IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A =IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            // The four orderings are mutually exclusive, so P2 is 2 or 0.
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

            // Negative Direction
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B =IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, - 2, 0);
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

            // Total
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            
            FormulaData A1 = FML(DP,"CCI(N)[CCI]");
            A1.Name = "A1";

            FormulaData var1 = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
            var1.Name = "var1";

            FormulaData a = CROSS(var1, EMA(var1, 9));
            a.Name = "a";
            FormulaData b = CROSS(EMA(var1, 9), var1);
            b.Name = "b";

            // Same cross-recency test as the 105 variants, gated on the sign of Total instead of
            // TD.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (Total > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (Total < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");


            //Colored bar chart
            FormulaData PaintBarG = FILLRGN(Long > 0, 0, Long);
            PaintBarG.SetAttrs("Brush#50008000");

            FormulaData PaintBarR = FILLRGN(Short > 0, 0, Short);
            PaintBarR.SetAttrs("Brush#50800000");

            // Long and Short are returned along with the shading, and there is no Event series.
            return new FormulaPackage(new FormulaData[] { Long, Short, PaintBarG, PaintBarR }, "");
        }


        public override string LongName
        {
            // The LongName here is "System", unlike the "Event" name of the two 105 variants.
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion

    }
}
