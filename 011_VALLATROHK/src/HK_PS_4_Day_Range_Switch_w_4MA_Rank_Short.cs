/*
 * Scores the bar-by-bar ordering of four moving averages of the OHLC mean price, and combines that
 * score with a four-bar range breakout to mark short entries. Run builds the averages and turns
 * each strict ordering of them into a signed rank from +5 to -5. It sums those ranks into Total
 * and derives breakout levels D1 and D2, whose crosses with the close set the current direction. A
 * bar is Long when the latest upward cross is more recent than the latest downward one and Total
 * is positive, and Short in the mirrored case. Only the two shaded regime bands and the Event
 * series are returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_4MA_Rank_Short : FormulaBase
    {
		/// <summary>
		/// Run uses N1 to N4 as the periods of SMA1 to SMA4 respectively.
		/// </summary>
		public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_4_Day_Range_Switch_w_4MA_Rank_Short()
            : base()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.General);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.General);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.General);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.General);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

			// Each bar's price is the mean of open, high, low and close, and all four averages are
			// taken of this series.
			FormulaData 价格 = (O + H + L + C) / 4;
            价格.Name = "Price";
			
            FormulaData SMA1 = MA(价格, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(价格, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(价格, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(价格, N4);
            SMA4.Name = "SMA4";


            // Every condition uses strict comparisons, so it is true for one ordering of the four
            // averages only, and any tie gives 0. Since orderings exclude each other, at most one
            // rank series is non-zero on a bar.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";

            // Three orderings earn +4, and only one can hold, so the sum is 4 or 0.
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


            // M5 is the fully reversed order of P5.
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


            // Total lies in -5..+5. For example, SMA2 > SMA1 > SMA4 > SMA3 sets only P3, so Total
            // is 3. Of the 24 possible orderings, 22 are scored; the other two, and any tie, leave
            // Total at 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
			Total.SetAttrs("ColorBlack");


            // If the close beats the highest high of the four bars before this one, D1 drops to
            // the lowest low of this bar and the three before it; otherwise D1 is the high two
            // bars back. Example: the prior four highs peak at 110 and the close is 111, so D1
            // becomes the four-bar low.
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), REF(H, 2));
            D1.Name = "D1";

            // Mirror of D1: a close under the prior four-bar low lifts D2 to the four-bar high,
            // else D2 is the low two bars back.
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), REF(L, 2));
            D2.Name = "D2";


            // a marks the close crossing up through D1, and b marks the close crossing down
            // through D2.
            FormulaData a = CROSS(C, D1);
            a.Name = "a";

            FormulaData b = CROSS(D2, C);
            b.Name = "b";

            // When both crosses fall on the same bar, the counts are equal, so neither Long nor
            // Short holds.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (Total > 0);
            Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (Total < 0);
            Short.Name = "Short";
			Short.SetAttrs("ColorRed");

            // Long is 0 or 1, so this shades a band from 0 to 1 on Long bars.
            FormulaData FillGreen = FILLRGN((Long > 0), 0, Long);
			FillGreen.SetAttrs("Brush#50008000");
			

            FormulaData Fillred = FILLRGN((Short > 0), 0, Short);
			Fillred.SetAttrs("Brush#50800000");

            // Short crossing 0.5 picks the bar where it turns from 0 to 1, the first bar of each
            // short regime, and it does not repeat while the regime lasts.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";


            return new FormulaPackage(new[] { FillGreen, Fillred, Event }, "");

        }

        #region Properties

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
}
