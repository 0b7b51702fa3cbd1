/*
 * Turns the same -5..+5 Hull-average stacking score into a single series that is true on bars
 * where the score rose. The price, four averages, scores and Total are computed exactly as in the
 * Rank formula, with the same parameters and defaults. Only the Event series derived from Total is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_HullMA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// Period fields filled from the same-named parameters; the defaults rise from the shortest
        /// (N1) to the longest (N4).
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_HullMA_Rank_Long()
        {
            // Default, minimum and maximum per period, e.g. N4 defaults to 120 within 10..350.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Mean of open, high, low and close, the input to all four averages.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = HULLMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price, N4);
            SMA4.Name = "SMA4";
            // Strict ordering tests as in the Rank formula; any tie makes every condition false
            // and Total 0 for that bar.
            FormulaData P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Negative levels mirror the positive ones; the two orderings SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2 have no condition and score 0.
            FormulaData M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Exactly one condition can hold on a bar, so Total is that condition's score in
            // -5..5, or 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // BARSSINCE counts bars back to the latest bar where its condition held, 0 on that bar
            // itself. On a bar where Total rose (say 2 to 4), the right side is 0 and the left
            // side is at least 1, so Event is true. On a bar where it fell or stayed flat, the
            // left side is 0 and 0 > x is false. In effect it marks each bar where Total is above
            // its previous value.
            FormulaData Event = BARSSINCE(Total <= REF(Total, 1)) > BARSSINCE(Total > REF(Total, 1));
            Event.Name = "Event";
            Event.SetAttrs("colorGreen");
            // Only Event is returned; Total and the score series are intermediate here.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string LongName
        {
            get
            {
                // Display name shown for this formula.
                return "Event";
            }
        }
    }
}
