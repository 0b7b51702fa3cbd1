/*
 * Two chart formulas score the ordering of four moving averages of each bar's average price. They
 * combine that score with where a smoothed one-year return sits within its 252-bar range, and
 * shade bars as long or short. Run builds every series from the data provider in one pass: the
 * averages feed 22 ordering tests whose scores add up to Total, and the return series feeds a
 * range position. The two meet in the Long and Short conditions. The Long and Short classes
 * compute the same series and differ only in which condition drives the Event marker: the first
 * long bar or the first short bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Long-side variant: its Event marks the bars where the Long condition switches on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, read by MA in Run; the constructor registers parameters with
        /// the same names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank_Long()
        {
            // The defaults are 5, 20, 60 and 120, so with them SMA1 is the fastest average and
            // SMA4 the slowest.
            AddParam("N1","5","2","200","", FormulaParamType.TYPE_ANY);
            AddParam("N2","20","4","250","", FormulaParamType.TYPE_ANY);
            AddParam("N3","60","8","300","", FormulaParamType.TYPE_ANY);
            AddParam("N4","120","16","350","", FormulaParamType.TYPE_ANY);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Price averages open, high, low and close, e.g. O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData Price = (O+H+L+C)/4;Price.Name="Price";                 // Total Index prices
            FormulaData SMA1 = MA(Price, N1);SMA1.Name="SMA1";                  // SMA1
            FormulaData SMA2 = MA(Price, N2);SMA2.Name="SMA2";                  // SMA2
            FormulaData SMA3 = MA(Price, N3);SMA3.Name="SMA3";                  // SMA3
            // Each IF below tests one strict ordering of the four averages and scores it from 5
            // (SMA1>SMA2>SMA3>SMA4) down to -5 (the reverse). Orderings with the same score are
            // summed into one P or M series. Only 22 of the 24 orderings are tested:
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no test and score 0.
            FormulaData SMA4 = MA(Price, N4);SMA4.Name="SMA4";                  // SMA4
     // Strength Column Calculations
     // Presence
     // SMA1>SMA2>SMA3>SMA4
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA2>SMA4>SMA3
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);Con4A.Name="Con4A";
     // SMA1>SMA3>SMA2>SMA4
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);Con4B.Name="Con4B";
     // SMA2>SMA1>SMA3>SMA4
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);Con4C.Name="Con4C";
     // Total
            FormulaData P4 = Con4A+Con4B+Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA2>SMA1>SMA4>SMA3
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA3>SMA4>SMA2
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);Con2A.Name="Con2A";
     // SMA1>SMA4>SMA2>SMA3
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);Con2B.Name="Con2B";
     // SMA2>SMA3>SMA1>SMA4
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);Con2C.Name="Con2C";
     // SMA3>SMA1>SMA2>SMA4
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);Con2D.Name="Con2D";
     // Total
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA4>SMA3>SMA2
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);Con1A.Name="Con1A";
     // SMA3>SMA2>SMA1>SMA4
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);Con1B.Name="Con1B";
            // Eleven orderings score above 0. Each negative test below is the exact reverse of one
            // of them with the sign flipped, e.g. SMA1>SMA2>SMA4>SMA3 scores 4 and
            // SMA3>SMA4>SMA2>SMA1 scores -4. The two untested orderings are likewise each other's
            // reverse.
            FormulaData P1 = Con1A+Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
     // Absence
     // SMA4>SMA3>SMA2>SMA1
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
     // SMA3>SMA4>SMA2>SMA1
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);ConM4A.Name="ConM4A";
     // SMA4>SMA2>SMA3>SMA1
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);ConM4B.Name="ConM4B";
     // SMA4>SMA3>SMA1>SMA2
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);ConM4C.Name="ConM4C";
     // Total
            FormulaData M4 = ConM4A+ConM4B+ConM4C;M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
     // SMA3>SMA4>SMA1>SMA2
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
     // SMA2>SMA4>SMA3>SMA1
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);ConM2A.Name="ConM2A";
     // SMA3>SMA2>SMA4>SMA1
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);ConM2B.Name="ConM2B";
     // SMA4>SMA1>SMA3>SMA2
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);ConM2C.Name="ConM2C";
     // SMA4>SMA2>SMA1>SMA3
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);ConM2D.Name="ConM2D";
     // Total
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
     // SMA2>SMA3>SMA4>SMA1
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);ConM1A.Name="ConM1A";
     // SMA4>SMA1>SMA2>SMA3
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);ConM1B.Name="ConM1B";
            // Because the tests are strict and cover distinct orderings, at most one is true on a
            // bar, so the Total formed after M1 equals that test's score. A tie between any two
            // averages makes every test false and Total 0. Example: SMA1=13, SMA2=11, SMA3=12,
            // SMA4=10 matches only Con4B, so Total is 4.
            FormulaData M1 = ConM1A+ConM1B;M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
     // Strength - absence
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("ColorBlack");
            // Adds four RORPCT(…, 63) terms on the close, taken now and 63, 126 and 189 bars back,
            // so the four windows chain back over 252 bars.
            FormulaData returnSum = RORPCT(C, 63)+RORPCT(REF(C, 63), 63)+RORPCT(REF(C, 126), 63)+RORPCT(REF(C, 189), 63);returnSum.Name="var1";
            // Smoothed position of returnSum inside its 252-bar low-to-high range: each bar's
            // distance above the LLV is summed over 5 bars and divided by the 5-bar sum of HHV
            // minus LLV. Each numerator term lies between 0 and its denominator term, so the ratio
            // stays within 0..1. For example, a constant range of 100 with returnSum 30 above the
            // low gives 150/500 = 0.3. If the range is flat for all five bars the divisor is 0.
            FormulaData rangePosition = SUM(returnSum - LLV(returnSum, 252), 5) / SUM(HHV(returnSum, 252) - LLV(returnSum, 252), 5);rangePosition.Name ="var2";
            // A value of exactly 0.5 sets neither flag, so such a bar keeps whichever side was
            // last seen.
            FormulaData aboveHalf = rangePosition > 0.5;aboveHalf.Name =  "a";
            FormulaData belowHalf = rangePosition < 0.5; belowHalf.Name =  "b";
            // BARSSINCE(aboveHalf) < BARSSINCE(belowHalf) holds when the latest bar off 0.5 was
            // above it; e.g. 0.6 followed by two bars at exactly 0.5 still counts as above. Long
            // also needs a positive ordering score, while Short needs a negative one and the
            // opposite comparison, so the two are never true on the same bar.
            FormulaData Condition1 = BARSSINCE(aboveHalf) < BARSSINCE(belowHalf) & Total > 0;Condition1.Name="Long";Condition1.SetAttrs("ColorGreen");
            FormulaData Condition3 = BARSSINCE(aboveHalf) > BARSSINCE(belowHalf) & Total < 0;Condition3.Name="Short";Condition3.SetAttrs("ColorRed");
            // Region series for shading: the condition being above 0 is the test, with 0 and the
            // condition itself as the two edges.
            FormulaData longs = FILLRGN(Condition1>0,0,Condition1);longs.SetAttrs("Brush#50008000");
            FormulaData shorts = FILLRGN(Condition3>0,0,Condition3);shorts.SetAttrs("Brush#50800000");

            // CROSS against 0.5 fires on the bar where Long rises from below 0.5 to above it, i.e.
            // the first bar of each long run.
            FormulaData Event = CROSS(Condition1, 0.5);Event.Name="Event" ;//place mark on the chart           

            // Only the two shaded regions and the Event marker are returned; Total and the other
            // series serve as intermediate inputs.
            return new FormulaPackage(new FormulaData[] { longs, shorts, Event }, string.Empty);                        
        }

        /// <summary>
        /// The Long and Short classes both report the name Event.
        /// </summary>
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
    /// Same series as the Long class; only its Event follows the Short condition.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank_Short : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Annual_Strength_Weakness_2_w_4MA_Rank_Short()
        {
            AddParam("N1","5","2","200","", FormulaParamType.TYPE_ANY);
            AddParam("N2","20","4","250","", FormulaParamType.TYPE_ANY);
            AddParam("N3","60","8","300","", FormulaParamType.TYPE_ANY);
            AddParam("N4","120","16","350","", FormulaParamType.TYPE_ANY);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Price = (O+H+L+C)/4;Price.Name="Price";                 // Total Index prices
            FormulaData SMA1 = MA(Price, N1);SMA1.Name="SMA1";                  // SMA1
            FormulaData SMA2 = MA(Price, N2);SMA2.Name="SMA2";                  // SMA2
            FormulaData SMA3 = MA(Price, N3);SMA3.Name="SMA3";                  // SMA3
            FormulaData SMA4 = MA(Price, N4);SMA4.Name="SMA4";                  // SMA4
     // Strength Column Calculations
     // Presence
     // SMA1>SMA2>SMA3>SMA4
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA2>SMA4>SMA3
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);Con4A.Name="Con4A";
     // SMA1>SMA3>SMA2>SMA4
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);Con4B.Name="Con4B";
     // SMA2>SMA1>SMA3>SMA4
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);Con4C.Name="Con4C";
     // Total
            FormulaData P4 = Con4A+Con4B+Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA2>SMA1>SMA4>SMA3
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA3>SMA4>SMA2
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);Con2A.Name="Con2A";
     // SMA1>SMA4>SMA2>SMA3
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);Con2B.Name="Con2B";
     // SMA2>SMA3>SMA1>SMA4
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);Con2C.Name="Con2C";
     // SMA3>SMA1>SMA2>SMA4
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);Con2D.Name="Con2D";
     // Total
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
     // SMA1>SMA4>SMA3>SMA2
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);Con1A.Name="Con1A";
     // SMA3>SMA2>SMA1>SMA4
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);Con1B.Name="Con1B";
            FormulaData P1 = Con1A+Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
     // Absence
     // SMA4>SMA3>SMA2>SMA1
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
     // SMA3>SMA4>SMA2>SMA1
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);ConM4A.Name="ConM4A";
     // SMA4>SMA2>SMA3>SMA1
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);ConM4B.Name="ConM4B";
     // SMA4>SMA3>SMA1>SMA2
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);ConM4C.Name="ConM4C";
     // Total
            FormulaData M4 = ConM4A+ConM4B+ConM4C;M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
     // SMA3>SMA4>SMA1>SMA2
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
     // SMA2>SMA4>SMA3>SMA1
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);ConM2A.Name="ConM2A";
     // SMA3>SMA2>SMA4>SMA1
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);ConM2B.Name="ConM2B";
     // SMA4>SMA1>SMA3>SMA2
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);ConM2C.Name="ConM2C";
     // SMA4>SMA2>SMA1>SMA3
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);ConM2D.Name="ConM2D";
     // Total
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
     // SMA2>SMA3>SMA4>SMA1
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);ConM1A.Name="ConM1A";
     // SMA4>SMA1>SMA2>SMA3
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);ConM1B.Name="ConM1B";
            FormulaData M1 = ConM1A+ConM1B;M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
     // Strength - absence
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("ColorBlack");
            FormulaData returnSum = RORPCT(C, 63)+RORPCT(REF(C, 63), 63)+RORPCT(REF(C, 126), 63)+RORPCT(REF(C, 189), 63);returnSum.Name="var1";
            FormulaData rangePosition = SUM(returnSum - LLV(returnSum, 252), 5) / SUM(HHV(returnSum, 252) - LLV(returnSum, 252), 5);rangePosition.Name ="var2";
            FormulaData aboveHalf = rangePosition > 0.5;aboveHalf.Name =  "a";
            FormulaData belowHalf = rangePosition < 0.5; belowHalf.Name =  "b";
            FormulaData Condition1 = BARSSINCE(aboveHalf) < BARSSINCE(belowHalf) & Total > 0;Condition1.Name="Long";Condition1.SetAttrs("ColorGreen");
            FormulaData Condition3 = BARSSINCE(aboveHalf) > BARSSINCE(belowHalf) & Total < 0;Condition3.Name="Short";Condition3.SetAttrs("ColorRed");
            FormulaData longs = FILLRGN(Condition1>0,0,Condition1);longs.SetAttrs("Brush#50008000");
            FormulaData shorts = FILLRGN(Condition3>0,0,Condition3);shorts.SetAttrs("Brush#50800000");

            // Marks the first bar of each short run, where Short rises through 0.5.
            FormulaData Event = CROSS(Condition3, 0.5);Event.Name="Event" ;//place mark on the chart           

            return new FormulaPackage(new FormulaData[] { longs, shorts, Event }, string.Empty);                        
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
}
