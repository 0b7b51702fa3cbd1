/*
 * Scores how four simple moving averages of the bar's (O+H+L+C)/4 price are stacked. It then pairs
 * that score with the direction of a smoothed, weighted blend of six close-price EMA spreads to
 * flag long and short bars. Run builds every series in one pass: twenty-two mutually exclusive
 * ordering tests sum into TotalScore, the EMA blend becomes OST, and the two meet only in Long and
 * Short. The public period fields are read by Run, so they must hold their values before it is
 * called. Only Long, Short and two shaded regions are returned.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_w_Guppy_MMA : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_Guppy_MMA() : base()
        {
            // Parameter names match the public fields N1 to N4 that Run passes to MA, so keep them
            // in step when renaming either.
            AddParam("N1", "5", "2", "200", "", 0);
            AddParam("N2", "20", "4", "250", "", 0);
            AddParam("N3", "60", "8", "300", "", 0);
            AddParam("N4", "120", "10", "350", "", 0);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any price series or function below is used.
            DataProvider = DP;

            // Averages open, high, low and close for each bar, so 10, 12, 9 and 11 give 10.5. All
            // four moving averages run on this value rather than on close.
            JalveVel.Edge.Scripting.FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            JalveVel.Edge.Scripting.FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            JalveVel.Edge.Scripting.FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            JalveVel.Edge.Scripting.FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            JalveVel.Edge.Scripting.FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Every test uses strict >, so each of the 24 possible orderings of SMA1 to SMA4
            // matches at most one test. A bar where two averages are equal matches none and scores
            // 0. The full fast-over-slow stack SMA1>SMA2>SMA3>SMA4 gets the top score of 5.
            JalveVel.Edge.Scripting.FormulaData Condition1A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            Condition1A.Name = "P5";
            Condition1A.SetAttrs("Width2,PointDot,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData Condition2A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Condition2A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData Condition2B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Condition2B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData Condition2C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Condition2C.Name = "Con4C";

            // The three +4 orderings cannot hold together, so this sum is 4 or 0 and never 8 or
            // 12. The same holds for the other grouped sums below.
            JalveVel.Edge.Scripting.FormulaData Condition2 = Condition2A + Condition2B + Condition2C;
            Condition2.Name = "P4";
            Condition2.SetAttrs("Width2,PointDot,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData Condition3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            Condition3.Name = "P3";
            Condition3.SetAttrs("Width2,PointDot,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData Condition4A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Condition4A.Name = "Con2A";
            JalveVel.Edge.Scripting.FormulaData Condition4B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Condition4B.Name = "Con2B";
            JalveVel.Edge.Scripting.FormulaData Condition4C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Condition4C.Name = "Con2C";
            JalveVel.Edge.Scripting.FormulaData Condition4D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Condition4D.Name = "Con2D";

            JalveVel.Edge.Scripting.FormulaData Condition4 = Condition4A + Condition4B + Condition4C + Condition4D;
            Condition4.Name = "P2";
            Condition4.SetAttrs("Width2,PointDot,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData Condition5A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Condition5A.Name = "Con1A";
            JalveVel.Edge.Scripting.FormulaData Condition5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Condition5B.Name = "Con1B";

            JalveVel.Edge.Scripting.FormulaData Condition5 = Condition5A + Condition5B;
            Condition5.Name = "P1";
            Condition5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative test is the exact reverse of a positive one; this one is P5 read
            // backwards. Turning the whole stack upside down therefore flips the sign of the
            // score.
            JalveVel.Edge.Scripting.FormulaData Condition1B = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            Condition1B.Name = "M5";
            Condition1B.SetAttrs("Width2,PointDot,ColorRed");

            JalveVel.Edge.Scripting.FormulaData Condition6A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            Condition6A.Name = "ConM4A";
            JalveVel.Edge.Scripting.FormulaData Condition6B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            Condition6B.Name = "ConM4B";
            JalveVel.Edge.Scripting.FormulaData Condition6C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            Condition6C.Name = "ConM4C";

            JalveVel.Edge.Scripting.FormulaData Condition6 = Condition6A + Condition6B + Condition6C;
            Condition6.Name = "M4";
            Condition6.SetAttrs("Width2,PointDot,ColorRed");

            JalveVel.Edge.Scripting.FormulaData Condition7 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            Condition7.Name = "M3";
            Condition7.SetAttrs("Width2,PointDot,ColorRed");

            JalveVel.Edge.Scripting.FormulaData Condition8A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            Condition8A.Name = "ConM2A";
            JalveVel.Edge.Scripting.FormulaData Condition8B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            Condition8B.Name = "ConM2B";
            JalveVel.Edge.Scripting.FormulaData Condition8C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            Condition8C.Name = "ConM2C";
            JalveVel.Edge.Scripting.FormulaData Condition8D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            Condition8D.Name = "ConM2D";

            JalveVel.Edge.Scripting.FormulaData Condition8 = Condition8A + Condition8B + Condition8C + Condition8D;
            Condition8.Name = "M2";
            Condition8.SetAttrs("Width2,PointDot,ColorRed");

            JalveVel.Edge.Scripting.FormulaData Condition9A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            Condition9A.Name = "ConM1A";
            JalveVel.Edge.Scripting.FormulaData Condition9B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            Condition9B.Name = "ConM1B";

            JalveVel.Edge.Scripting.FormulaData Condition9 = Condition9A + Condition9B;
            Condition9.Name = "M1";
            Condition9.SetAttrs("Width2,PointDot,ColorRed");

            // At most one test fires per bar, so the total equals that test's value, somewhere
            // from -5 to 5. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no
            // test, so they give 0, as ties do.
            JalveVel.Edge.Scripting.FormulaData TotalScore = Condition1A + Condition2 + Condition3 + Condition4 + Condition5 + Condition1B + Condition6 + Condition7 + Condition8 + Condition9;
            TotalScore.Name = "Total";
            TotalScore.SetAttrs("ColorBlack");

            // Six short-minus-long EMA spreads of close, with both periods growing from 3/30 up to
            // 15/60.
            JalveVel.Edge.Scripting.FormulaData temp1 = EMA(CLOSE, 3) - EMA(CLOSE, 30);
            temp1.Name = "OS1";
            JalveVel.Edge.Scripting.FormulaData temp2 = EMA(CLOSE, 5) - EMA(CLOSE, 35);
            temp2.Name = "OS2";
            JalveVel.Edge.Scripting.FormulaData temp3 = EMA(CLOSE, 8) - EMA(CLOSE, 40);
            temp3.Name = "OS3";
            JalveVel.Edge.Scripting.FormulaData temp4 = EMA(CLOSE, 10) - EMA(CLOSE, 45);
            temp4.Name = "OS4";
            JalveVel.Edge.Scripting.FormulaData temp5 = EMA(CLOSE, 12) - EMA(CLOSE, 50);
            temp5.Name = "OS5";
            JalveVel.Edge.Scripting.FormulaData temp6 = EMA(CLOSE, 15) - EMA(CLOSE, 60);
            temp6.Name = "OS6";

            // The weights 1 to 6 sum to 21, so this is a weighted mean of the spreads that leans
            // toward the slower pairs. If every spread were 2, the result would be 2. Two 2-bar
            // moving averages then smooth it into OST.
            JalveVel.Edge.Scripting.FormulaData ttmp = (temp1 + temp2 * 2 + temp3 * 3 + temp4 * 4 + temp5 * 5 + temp6 * 6)/21;
            JalveVel.Edge.Scripting.FormulaData OST = MA(MA(ttmp, 2), 2);
            OST.Name="OST";

            JalveVel.Edge.Scripting.FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";
            JalveVel.Edge.Scripting.FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";
            // Compared with the previous bar. When OST is unchanged, both Con3 and Con4 are false.
            JalveVel.Edge.Scripting.FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            JalveVel.Edge.Scripting.FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
	
            // The four states split OST by sign (Con1/Con2) and by direction (Con3/Con4).
            JalveVel.Edge.Scripting.FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            JalveVel.Edge.Scripting.FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            JalveVel.Edge.Scripting.FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");	

	
            // C# binds & tighter than |, so this reads (score > 0 and BullRise) or (score > 0 and
            // BearRise). BullRise and BearRise together cover every bar where OST rose, whatever
            // its sign. Long is therefore TotalScore > 0 on a bar where OST is above its previous
            // value.
            JalveVel.Edge.Scripting.FormulaData Long = TotalScore > 0 & BullRise == 1 | TotalScore > 0 & BearRise == 1;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Mirrors Long: a negative score on a bar where OST fell below its previous value.
            JalveVel.Edge.Scripting.FormulaData Short = TotalScore < 0 & BullFall == 1 | TotalScore < 0 & BearFall == 1;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between 0 and 1 on bars where Long is positive. Dn below passes the two
            // bounds in the other order.
            JalveVel.Edge.Scripting.FormulaData Up = FILLRGN(Long > 0, 0, 1);
            Up.Name = "PlotUp";
            Up.SetAttrs("ExtendLR,Brush#80006400");

            JalveVel.Edge.Scripting.FormulaData Dn = FILLRGN(Short > 0, 1, 0);
            Dn.Name = "PlotDn";
            Dn.SetAttrs("ExtendLR,Brush#908B008B");

            // Only these four series leave Run; the other named series stay inside it.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Long, Short, Up, Dn }, "");
        }

        public override string LongName
        {
            get
            {
                return "Rank";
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
