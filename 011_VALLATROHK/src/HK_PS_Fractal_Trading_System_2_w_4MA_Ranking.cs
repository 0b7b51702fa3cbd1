/*
 * Scores each bar by how four simple moving averages of the bar's mean price are ordered, then
 * combines that score with a five-bar high/low breakout test to flag long and short conditions on
 * a chart. Both classes run the same pipeline inside Run: average price, four averages, twenty-two
 * ordering tests summed into Total, fractal levels F1 and F2, crossing signals, then the Long and
 * Short flags. The first class outputs the flags and their shaded regions. The second outputs only
 * the shaded regions plus an Event series derived from Long. Each Run recomputes every series from
 * the provider it is given.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Charting variant whose output is the Long and Short flags together with their two shaded
    /// fills.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_4MA_Rank : FormulaBase
    {
        #region params

        /// <summary>
        /// Averaging periods for ma1 to ma4, registered by name in the constructor. The ranking
        /// treats ma1 as the fastest average and ma4 as the slowest, so its scores only read as
        /// intended while N1 &lt; N2 &lt; N3 &lt; N4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
       
        #endregion

        public HK_PS_Fractal_Trading_System_2_w_4MA_Rank()
        {
            // The first value string after each name rises 5, 20, 60, 120 across N1 to N4, which
            // keeps the periods in the ascending order the scores assume.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            

            FormulaData Price;
            FormulaData ma1;
            FormulaData ma2;
            FormulaData ma3;
            FormulaData ma4;
            FormulaData Rank5inv;
            FormulaData Rank4A;
            FormulaData Rank4B;
            FormulaData Rank4C;
            FormulaData Rank4;
            FormulaData Rank3;
            FormulaData Rank2A;
            FormulaData Rank2B;
            FormulaData Rank2C;
            FormulaData Rank2D;
            FormulaData Rank2;
            FormulaData Rank1A;
            FormulaData Rank1B;
            FormulaData Rank1;
            FormulaData Rank5;
            FormulaData Rank4inv;
            FormulaData Rank4invA;
            FormulaData Rank4invB;
            FormulaData Rank4invC;
            FormulaData Rank3inv;
            FormulaData Rank2invA;
            FormulaData Rank2invB;
            FormulaData Rank2invC;
            FormulaData Rank2invD;
            FormulaData Rank2inv;
            FormulaData Rank1invA;
            FormulaData Rank1invB;
            FormulaData Rank1inv;
            FormulaData Total;
            FormulaData F1;
            FormulaData F2;
            FormulaData bought;
            FormulaData sold;
            FormulaData Long;
            FormulaData Short;
            FormulaData FL;
            FormulaData FS;


            // Assigned before the O, H, L and C series are read, so every calculation below draws
            // on the supplied provider.
            DataProvider = DP;

           
            // Mean of the four bar prices. For example, O=10, H=12, L=9 and C=11 give 42 / 4 =
            // 10.5.
            Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";

            ma1 = MA(Price, N1); 
            ma1.Name = "SMA1";
            ma2 = MA(Price, N2);
            ma2.Name = "SMA2";
            ma3 = MA(Price, N3);
            ma3.Name = "SMA3";
            ma4 = MA(Price, N4);
            ma4.Name = "SMA4";

           
            // Each IF tests one strict ordering of the four averages and yields its score or 0.
            // The orderings tested are all different, so at most one condition holds on any bar. A
            // tie between any two averages fails every condition. This case, with ma1 above ma2
            // above ma3 above ma4, is the fully stacked one and is worth 5.
            Rank5 = IF(ma1 > ma2 & ma2 > ma3 & ma3 > ma4, 5.0, 0.0);
            Rank5.Name = "P5";
            Rank5.SetAttrs("Width2,PointDot,ColorGreen");

            
            // The sub-cases exclude one another, so their sum Rank4 is either 4 or 0 and never 8
            // or 12.
            Rank4A = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4.0, 0);
            Rank4A.Name = "Con4A";
            Rank4B = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4.0, 0);
            Rank4B.Name = "Con4B";
            Rank4C = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4.0, 0);
            Rank4C.Name = "Con4C";
            Rank4 = Rank4A + Rank4B + Rank4C;
            Rank4.Name = "P4";
            Rank4.SetAttrs("Width2,PointDot,ColorGreen");

         
            Rank3 = IF(ma2 > ma1 & ma1 > ma4 & ma4 > ma3, 3.0, 0.0);
            Rank3.Name = "P3";
            Rank3.SetAttrs("Width2,PointDot,ColorGreen");

           
            // Four separate orderings share the score 2. As with Rank4, at most one can hold, so
            // Rank2 is 2 or 0.
            Rank2A = IF(ma1 > ma3 & ma3 > ma4 & ma4 > ma2, 2.0, 0.0);
            Rank2A.Name = "Con2A";
            Rank2B = IF(ma1 > ma4 & ma4 > ma2 & ma2 > ma3, 2.0, 0.0);
            Rank2B.Name = "Con2B";
            Rank2C = IF(ma2 > ma3 & ma3 > ma1 & ma1 > ma4, 2.0, 0.0);
            Rank2C.Name = "Con2C";
            Rank2D = IF(ma3 > ma1 & ma1 > ma2 & ma2 > ma4, 2.0, 0.0);
            Rank2D.Name = "Con2D";
            Rank2 = Rank2A + Rank2B + Rank2C + Rank2D;
            Rank2.Name = "P2";
            Rank2.SetAttrs("Width2,PointDot,ColorGreen");

           
            Rank1A = IF(ma1 > ma4 & ma4 > ma3 & ma3 > ma2, 1.0, 0.0);
            Rank1A.Name = "Con1A";
            Rank1B = IF(ma3 > ma2 & ma2 > ma1 & ma1 > ma4, 1.0, 0.0);
            Rank1B.Name = "Con1B";
            Rank1 = Rank1A + Rank1B;
            Rank1.Name = "P1";
            Rank1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // Negative scores mirror the positive ones. Reversing each scored ordering gives the
            // matching negative case: ma1>ma2>ma3>ma4 scores 5, and ma4>ma3>ma2>ma1 scores -5.
            Rank5inv = IF(ma4 > ma3 & ma3 > ma2 & ma2 > ma1, -5.0, 0);
            Rank5inv.Name = "M5";
            Rank5inv.SetAttrs("Width2,PointDot,ColorRed");

          
            Rank4invA = IF(ma3 > ma4 & ma4 > ma2 & ma2 > ma1, -4.0, 0);
            Rank4invA.Name = "ConM4A";
            Rank4invB = IF(ma4 > ma2 & ma2 > ma3 & ma3 > ma1, -4.0, 0);
            Rank4invB.Name = "ConM4B";
            Rank4invC = IF(ma4 > ma3 & ma3 > ma1 & ma1 > ma2, -4.0, 0);
            Rank4invC.Name = "ConM4C";
            Rank4inv = Rank4invA + Rank4invB + Rank4invC;
            Rank4inv.Name = "M4";
            Rank4inv.SetAttrs("Width2,PointDot,ColorRed");

            Rank3inv = IF(ma3 > ma4 & ma4 > ma1 & ma1 > ma2, -3.0, 0.0);
            Rank3inv.Name = "M3";
            Rank3inv.SetAttrs("Width2,PointDot,ColorRed");

            Rank2invA = IF(ma2 > ma4 & ma4 > ma3 & ma3 > ma1, -2.0, 0.0);
            Rank2invA.Name = "ConM2A";
            Rank2invB = IF(ma3 > ma2 & ma2 > ma4 & ma4 > ma1, -2.0, 0.0);
            Rank2invB.Name = "ConM2B";
            Rank2invC = IF(ma4 > ma1 & ma1 > ma3 & ma3 > ma2, -2.0, 0.0);
            Rank2invC.Name = "ConM2C";
            Rank2invD = IF(ma4 > ma2 & ma2 > ma1 & ma1 > ma3, -2.0, 0.0);
            Rank2invD.Name = "ConM2D";
            Rank2inv = Rank2invA + Rank2invB + Rank2invC + Rank2invD;
            Rank2inv.Name = "M2";
            Rank2inv.SetAttrs("Width2,PointDot,ColorRed");
           
            Rank1invA = IF(ma2 > ma3 & ma3 > ma4 & ma4 > ma1, -1.0, 0);
            Rank1invA.Name = "ConM1A";
            Rank1invB = IF(ma4 > ma1 & ma1 > ma2 & ma2 > ma3, -1.0, 0);
            Rank1invB.Name = "ConM1B";
            Rank1inv = Rank1invA + Rank1invB;
            Rank1inv.Name = "M1";
            Rank1inv.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the single score of the bar, from -5 to 5. Only twenty-two of the
            // twenty-four orderings are scored. The mirrored pair ma2>ma4>ma1>ma3 and
            // ma3>ma1>ma4>ma2 matches no condition and gives 0, as do ties. Example: ma1=13,
            // ma3=12, ma2=11 and ma4=10 match Rank4B only, so Total = 4.
            Total = Rank5 + Rank4 + Rank3 + Rank2 + Rank1 + Rank5inv + Rank4inv + Rank3inv + Rank2inv + Rank1inv;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
           

            // The condition requires REF(H, 2) to exceed H, REF(H, 1), REF(H, 3) and REF(H, 4).
            // This makes the middle high of a five-bar window strictly higher than two neighbours
            // on each side. An equal neighbouring high fails the strict < test.
            F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1.0);
            F1.Name = "F1";
            // Mirror of F1 for lows: REF(L, 2) must be strictly below all four neighbouring lows.
            F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 2.0);
            F2.Name = "F2";

            // bought takes H against the last high fractal level, and sold takes F2 against L. The
            // argument order is reversed between the two, so one fires upward through the high
            // level and the other downward through the low level.
            bought = CROSS(H, F1);
            bought.Name = "a";
            sold = CROSS(F2, L);
            sold.Name = "b";

            
            // Long needs a smaller BARSSINCE for bought than for sold, together with a positive
            // Total. Equal counts, or a Total of 0, leave both Long and Short false. A bar can
            // therefore be neither long nor short, but never both.
            Long = (BARSSINCE(bought) < BARSSINCE(sold) & Total > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            // Reverse test: sold must be the more recent event, and the ordering score must be
            // negative.
            Short = (BARSSINCE(bought) > BARSSINCE(sold) & Total < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between 0 and Long only where Long > 0, so the band appears on long bars
            // alone. FS does the same for Short.
            FL = FILLRGN(Long > 0, 0, Long);
            FL.SetAttrs("Brush#50008000");
            FS = FILLRGN(Short > 0, 0, Short);
            FS.SetAttrs("Brush#50800000");

            // The ranks, Total and fractal series feed the flags, but only Long, Short and the two
            // fills are output.
            return new FormulaPackage(new FormulaData[] { Long, Short, FL, FS }, "");
        }

        /// <summary>
        /// Display title of this variant.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Event variant. It computes the same series as the class above but outputs different ones.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_4MA_Rank_Long : FormulaBase
    {
        #region params

        public double N1;
        public double N2;
        public double N3;
        public double N4;

        #endregion

        public HK_PS_Fractal_Trading_System_2_w_4MA_Rank_Long()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);

        }
        /// <summary>
        /// Repeats the first class's steps line for line. A change to the scoring or the fractal
        /// rules has to be made in both Run methods, or the two indicators will disagree.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {


            FormulaData Price;
            FormulaData ma1;
            FormulaData ma2;
            FormulaData ma3;
            FormulaData ma4;
            FormulaData Rank5inv;
            FormulaData Rank4A;
            FormulaData Rank4B;
            FormulaData Rank4C;
            FormulaData Rank4;
            FormulaData Rank3;
            FormulaData Rank2A;
            FormulaData Rank2B;
            FormulaData Rank2C;
            FormulaData Rank2D;
            FormulaData Rank2;
            FormulaData Rank1A;
            FormulaData Rank1B;
            FormulaData Rank1;
            FormulaData Rank5;
            FormulaData Rank4inv;
            FormulaData Rank4invA;
            FormulaData Rank4invB;
            FormulaData Rank4invC;
            FormulaData Rank3inv;
            FormulaData Rank2invA;
            FormulaData Rank2invB;
            FormulaData Rank2invC;
            FormulaData Rank2invD;
            FormulaData Rank2inv;
            FormulaData Rank1invA;
            FormulaData Rank1invB;
            FormulaData Rank1inv;
            FormulaData Total;
            FormulaData F1;
            FormulaData F2;
            FormulaData bought;
            FormulaData sold;
            FormulaData Long;
            FormulaData Short;
            FormulaData FL;
            FormulaData FS;
            FormulaData Event;


            DataProvider = DP;


            Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";

            ma1 = MA(Price, N1);
            ma1.Name = "SMA1";
            ma2 = MA(Price, N2);
            ma2.Name = "SMA2";
            ma3 = MA(Price, N3);
            ma3.Name = "SMA3";
            ma4 = MA(Price, N4);
            ma4.Name = "SMA4";


            // Same scoring table as the first class. Each condition is strict, and at most one
            // holds per bar.
            Rank5 = IF(ma1 > ma2 & ma2 > ma3 & ma3 > ma4, 5.0, 0.0);
            Rank5.Name = "P5";
            Rank5.SetAttrs("Width2,PointDot,ColorGreen");


            Rank4A = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4.0, 0);
            Rank4A.Name = "Con4A";
            Rank4B = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4.0, 0);
            Rank4B.Name = "Con4B";
            Rank4C = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4.0, 0);
            Rank4C.Name = "Con4C";
            Rank4 = Rank4A + Rank4B + Rank4C;
            Rank4.Name = "P4";
            Rank4.SetAttrs("Width2,PointDot,ColorGreen");


            Rank3 = IF(ma2 > ma1 & ma1 > ma4 & ma4 > ma3, 3.0, 0.0);
            Rank3.Name = "P3";
            Rank3.SetAttrs("Width2,PointDot,ColorGreen");


            Rank2A = IF(ma1 > ma3 & ma3 > ma4 & ma4 > ma2, 2.0, 0.0);
            Rank2A.Name = "Con2A";
            Rank2B = IF(ma1 > ma4 & ma4 > ma2 & ma2 > ma3, 2.0, 0.0);
            Rank2B.Name = "Con2B";
            Rank2C = IF(ma2 > ma3 & ma3 > ma1 & ma1 > ma4, 2.0, 0.0);
            Rank2C.Name = "Con2C";
            Rank2D = IF(ma3 > ma1 & ma1 > ma2 & ma2 > ma4, 2.0, 0.0);
            Rank2D.Name = "Con2D";
            Rank2 = Rank2A + Rank2B + Rank2C + Rank2D;
            Rank2.Name = "P2";
            Rank2.SetAttrs("Width2,PointDot,ColorGreen");


            Rank1A = IF(ma1 > ma4 & ma4 > ma3 & ma3 > ma2, 1.0, 0.0);
            Rank1A.Name = "Con1A";
            Rank1B = IF(ma3 > ma2 & ma2 > ma1 & ma1 > ma4, 1.0, 0.0);
            Rank1B.Name = "Con1B";
            Rank1 = Rank1A + Rank1B;
            Rank1.Name = "P1";
            Rank1.SetAttrs("Width2,PointDot,ColorGreen");

            // Negative scores mirror the positive table, as in the first class.
            Rank5inv = IF(ma4 > ma3 & ma3 > ma2 & ma2 > ma1, -5.0, 0);
            Rank5inv.Name = "M5";
            Rank5inv.SetAttrs("Width2,PointDot,ColorRed");


            Rank4invA = IF(ma3 > ma4 & ma4 > ma2 & ma2 > ma1, -4.0, 0);
            Rank4invA.Name = "ConM4A";
            Rank4invB = IF(ma4 > ma2 & ma2 > ma3 & ma3 > ma1, -4.0, 0);
            Rank4invB.Name = "ConM4B";
            Rank4invC = IF(ma4 > ma3 & ma3 > ma1 & ma1 > ma2, -4.0, 0);
            Rank4invC.Name = "ConM4C";
            Rank4inv = Rank4invA + Rank4invB + Rank4invC;
            Rank4inv.Name = "M4";
            Rank4inv.SetAttrs("Width2,PointDot,ColorRed");

            Rank3inv = IF(ma3 > ma4 & ma4 > ma1 & ma1 > ma2, -3.0, 0.0);
            Rank3inv.Name = "M3";
            Rank3inv.SetAttrs("Width2,PointDot,ColorRed");

            Rank2invA = IF(ma2 > ma4 & ma4 > ma3 & ma3 > ma1, -2.0, 0.0);
            Rank2invA.Name = "ConM2A";
            Rank2invB = IF(ma3 > ma2 & ma2 > ma4 & ma4 > ma1, -2.0, 0.0);
            Rank2invB.Name = "ConM2B";
            Rank2invC = IF(ma4 > ma1 & ma1 > ma3 & ma3 > ma2, -2.0, 0.0);
            Rank2invC.Name = "ConM2C";
            Rank2invD = IF(ma4 > ma2 & ma2 > ma1 & ma1 > ma3, -2.0, 0.0);
            Rank2invD.Name = "ConM2D";
            Rank2inv = Rank2invA + Rank2invB + Rank2invC + Rank2invD;
            Rank2inv.Name = "M2";
            Rank2inv.SetAttrs("Width2,PointDot,ColorRed");

            Rank1invA = IF(ma2 > ma3 & ma3 > ma4 & ma4 > ma1, -1.0, 0);
            Rank1invA.Name = "ConM1A";
            Rank1invB = IF(ma4 > ma1 & ma1 > ma2 & ma2 > ma3, -1.0, 0);
            Rank1invB.Name = "ConM1B";
            Rank1inv = Rank1invA + Rank1invB;
            Rank1inv.Name = "M1";
            Rank1inv.SetAttrs("Width2,PointDot,ColorRed");

            // Single per-bar score from -5 to 5. It is 0 for ties and for the two unscored
            // mirrored orderings.
            Total = Rank5 + Rank4 + Rank3 + Rank2 + Rank1 + Rank5inv + Rank4inv + Rank3inv + Rank2inv + Rank1inv;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            // Five-bar high fractal: REF(H, 2) must strictly exceed the highs on either side of
            // it.
            F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1.0);
            F1.Name = "F1";
            F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 2.0);
            F2.Name = "F2";

            bought = CROSS(H, F1);
            bought.Name = "a";
            sold = CROSS(F2, L);
            sold.Name = "b";


            // Long requires the bought signal to be more recent than sold and the ordering score
            // to be positive. Equal counts leave it false.
            Long = (BARSSINCE(bought) < BARSSINCE(sold) & Total > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            

            Short = (BARSSINCE(bought) > BARSSINCE(sold) & Total < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

     

            FL = FILLRGN(Long > 0, 0, Long);
            FL.SetAttrs("Brush#50008000");
            FS = FILLRGN(Short > 0, 0, Short);
            FS.SetAttrs("Brush#50800000");

            // Compares Long with 0.5. The fills treat Long > 0 as true, and 0.5 sits above the
            // false value 0. Event therefore marks the bar where the long condition switches on,
            // rather than every bar on which it holds.
            Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            // Long and Short themselves are not output here, only the two fills and Event.
            return new FormulaPackage(new FormulaData[] { FL, FS, Event }, "");
        }

        /// <summary>
        /// Display title of this variant.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
