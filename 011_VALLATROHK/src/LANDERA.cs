/*
 * Defines two chart formulas that score how four moving averages of each bar's mean price are
 * ordered, and flag the bar where a chosen score is first reached. Each Run averages open, high,
 * low and close, takes moving averages over the periods N1 to N4, and tests 22 of the 24 strict
 * orderings of the four averages, each carrying a fixed score from 5 to -5. The orderings are
 * strict and all distinct, so at most one test holds on a bar and their sum Total is that
 * ordering's score, or 0. The two classes differ only in the Event condition drawn from Total,
 * which is the single series each returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_4_MA_Rank_Rising
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_4_MA_Rank_Rising_5 : FormulaBase
    {
        /// <summary>
        /// Period lengths used by MA below; they carry the same names as the parameters registered
        /// in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_Rising_5()
        {
            // Registers the four period parameters; the defaults give increasingly longer windows,
            // so SMA1 is the fastest average and SMA4 the slowest.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Peroid);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Peroid);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Peroid);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Peroid);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series is read, so that O, H, L and C below come from this
            // provider.
            base.DataProvider = DP;
            // Mean of the bar's four prices, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData Price = (O+H+L+C)/4;
            Price.Name="Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Scores 5 only when the averages are strictly ordered fastest to slowest; any tie
            // between two averages fails every test in this method.
            FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 , 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Each Con series matches one other strict ordering, read left to right from highest
            // to lowest; Con4A is SMA1, SMA2, SMA4, SMA3.
            FormulaData Con4A= IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 , 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B= IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 , 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C= IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 , 4, 0);
            Con4C.Name = "Con4C";
            // Adding the branches is safe because at most one of them can be true on a bar, so P4
            // is 4 or 0.
            FormulaData P4 = Con4A+Con4B+Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 , 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A= IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 , 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B= IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 , 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C= IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 , 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D= IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 , 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A= IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 , 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B= IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 , 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A+Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones: each M ordering is the reverse of a P
            // ordering with the same magnitude, e.g. M5 reverses P5.
            FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1 , -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A= IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 , -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B= IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 , -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C= IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 , -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A+ConM4B+ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 , -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A= IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 , -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B= IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 , -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C= IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 , -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D= IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 , -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A= IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 , -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B= IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 , -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A+ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no test and, like ties,
            // give Total 0. Example: SMA1=12, SMA2=11, SMA3=13, SMA4=10 matches only Con4B, so
            // Total is 4.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // True on a bar where the full fast-to-slow ordering holds while the bar before scored
            // less; 5 is the highest possible score, so this fires only on the first bar of a run
            // of 5s, e.g. Total going 4, 5, 5 fires on the middle bar only.
            FormulaData Event = Total==5 & REF(Total,1)<5;
            Event.Name = "Event";
            // Only Event is returned; the other named series exist just to build it.
            return new FormulaPackage(new FormulaData[] {Event },"");
        }

        /// <summary>
        /// Same name as the returned series.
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
            get { return ""; }
        }
    }



    /// <summary>
    /// 5日 20日 60日 120日 MA上升
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_4_MA_Rank_Rising_M1 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers the same four periods as the first class.
        /// </summary>
        public HK_4_MA_Rank_Rising_M1()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Peroid);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Peroid);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Peroid);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Peroid);
        }

        /// <summary>
        /// Identical scoring to the first class; only the Event rule at the end differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData Price = (O+H+L+C)/4;
            Price.Name="Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 , 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A= IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 , 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B= IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 , 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C= IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 , 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A+Con4B+Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 , 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A= IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 , 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B= IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 , 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C= IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 , 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D= IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 , 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A= IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 , 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B= IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 , 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A+Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1 , -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A= IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 , -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B= IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 , -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C= IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 , -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A+ConM4B+ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 , -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A= IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 , -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B= IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 , -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C= IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 , -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D= IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 , -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A= IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 , -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B= IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 , -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A+ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Ranges from -5 to 5, with -1 reached only by SMA2>SMA3>SMA4>SMA1 or
            // SMA4>SMA1>SMA2>SMA3.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Fires when the score rises to -1 from a more negative value on the previous bar,
            // e.g. Total going -4, -1 fires, while 0, -1 or -1, -1 does not.
            FormulaData Event = Total==-1 & REF(Total,1)<-1;
            Event.Name = "Event";
            // As above, Event is the only series handed back.
            return new FormulaPackage(new FormulaData[] {Event },"");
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
            get { return ""; }
        }
    }
}
