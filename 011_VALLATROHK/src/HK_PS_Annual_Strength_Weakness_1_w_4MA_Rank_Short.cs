/*
 * Marks short entries using the same ranking of four moving averages and the same rate-of-change
 * side test as the long variant. It scores each strict ordering of the averages, then flags Short
 * where the score is negative and Falling was seen more recently than Rising. Long is flagged the
 * mirror way. It returns shading for both states and an Event series that fires on the bar Short
 * switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_4MA_Rank_Short : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, used by Run under the names registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Annual_Strength_Weakness_1_w_4MA_Rank_Short()
        {
            // The four parameter registrations; their second arguments, 5, 20, 60 and 120,
            // increase from N1 to N4.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.NotSet);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.NotSet);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.NotSet);
            AddParam("N4", "120", "0", "350", "", FormulaParamType.NotSet);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come before the O, H, L and C reads below, which draw on this provider.
            DataProvider = DP;

            // The mean of the four bar prices feeds all four averages.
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

            // Every IF here checks one strict order of the averages, largest first, and yields its
            // score or 0; for instance SMA1 = 50, SMA2 = 49, SMA3 = 48, SMA4 = 47 gives P5 = 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";

            // The orderings inside each group exclude one another, so their sum is just the group
            // score on a matching bar and 0 otherwise.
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

            // M5 to M1 are the negated counterparts; the fully reversed order SMA4 > SMA3 > SMA2 >
            // SMA1 scores -5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0, 0.0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one term is nonzero, so Total ranges over -5 to 5. The orderings SMA2 > SMA4
            // > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 have no score, and ties fail every
            // strict test. Such bars give Total 0 and trigger neither side.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Sums RORPCT over four back-to-back 63-bar windows, with REF offsets of 0, 63, 126
            // and 189 bars; Rising and Falling read only whether the sum is above or below zero.
            FormulaData AnnualRoc = RORPCT(C, 63.0) + RORPCT(REF(C, 63.0), 63.0) + RORPCT(REF(C, 126.0), 63.0) + RORPCT(REF(C, 189.0), 63.0);
            AnnualRoc.Name = "var1";
            FormulaData Rising = AnnualRoc > 0.0;
            Rising.Name = "a";
            FormulaData Falling = AnnualRoc < 0.0;
            Falling.Name = "b";
            FormulaData Long = BARSSINCE(Rising) < BARSSINCE(Falling) & Total > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs Falling to be the more recent of the two conditions by BARSSINCE, and a
            // negative ordering score. A bar where the sum is exactly 0 changes neither side.
            FormulaData Short = BARSSINCE(Rising) > BARSSINCE(Falling) & Total < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Each FILLRGN shades between 0 and its flag on the bars where that flag is set.
            FormulaData LongShade = FILLRGN(Long > 0.0, 0.0, Long);
            LongShade.SetAttrs("Brush#50008000");
            FormulaData ShortShade = FILLRGN(Short > 0.0, 0.0, Short);
            ShortShade.SetAttrs("Brush#50800000");

            // Short takes only 0 or 1, so crossing 0.5 fires once, on the bar Short becomes true.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            // Only the two shades and Event are returned; Long and Short feed them but are not
            // output directly.
            return new FormulaPackage(new FormulaData[] { LongShade, ShortShade, Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
