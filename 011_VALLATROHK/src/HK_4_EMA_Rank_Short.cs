/*
 * Scores how four exponential averages of the bar's mean price are ordered, and flags bars where
 * that score drops. Run sets the data provider, builds four EMA series with periods N1 to N4, and
 * maps each strict ordering of them to a value from -5 to 5. The Total series compares each bar
 * with the previous one, and only the resulting Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_Short : FormulaBase
    {
        /// <summary>
        /// Run uses N1 to N4 as the four EMA periods. The constructor registers a parameter under
        /// each of these names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_EMA_Rank_Short()
        {
            // The numeric strings are passed to AddParam in the order shown. The second one (5,
            // 20, 60, 120) gives the usual fast-to-slow spacing.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.General);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.General);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.General);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.General);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, since O, H, L and C below read from DataProvider.
            DataProvider = DP;

            // Mean of open, high, low and close. For example, 10, 12, 8 and 10 give 10.
            FormulaData Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";
            // Despite the SMA names, each series is an EMA of Price. SMA1 is the fastest with the
            // default periods.
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";

            // Comparisons are strict, so any tie between two averages makes every condition false
            // and scores the bar 0. Example: SMA1=10, SMA2=9, SMA3=8, SMA4=7 gives P5=5.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Each condition pins down one full ordering of the four averages, so at most one Con
            // term is nonzero per bar. Their sum is therefore 4 or 0, never 8.
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative terms mirror the positive ones, since reversing an ordering negates its
            // score. For example, 4>3>2>1 gives -5 and 1>2>3>4 gives 5.
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // 22 of the 24 orderings are scored, so Total lies in -5 to 5. The orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no term and give 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // BARSSINCE counts bars since its condition last held. When both comparisons are
            // defined, exactly one holds on each bar, so one count is 0. Event is therefore true
            // only on bars where Total fell. Example: Total 3 then 2 gives BARSSINCE(<)=0 and
            // BARSSINCE(>=)≥1, so Event is true.
            FormulaData Event = BARSSINCE(Total >= REF(Total, 1)) > BARSSINCE(Total < REF(Total, 1));
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event goes into the package, so the other series stay internal to this
            // calculation.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// The display name matches the returned series' name.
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

}
