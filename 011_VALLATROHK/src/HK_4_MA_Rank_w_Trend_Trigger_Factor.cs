/*
 * Scores how four simple moving averages of the (O+H+L+C)/4 price are stacked. It pairs that score
 * with the direction of a trend-trigger oscillator built from X-bar high and low ranges to flag
 * long and short bars. Run computes everything in one pass: twenty-two mutually exclusive ordering
 * tests sum into TotalScore, and the range oscillator gives OST. Long and Short each need a signed
 * score and OST moving the matching way. The scoring block is the same as in
 * HK_4_MA_Rank_w_Guppy_MMA; only OST differs.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_w_Trend_Trigger_Factor : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double X;

        public HK_4_MA_Rank_w_Trend_Trigger_Factor() : base()
        {
            // Names match the public fields N1 to N4 and X that Run reads. X sets both the window
            // length for highs and lows and the shift between the two windows.
            AddParam("N1", "5", "2", "200", "", 0);
            AddParam("N2", "20", "4", "250", "", 0);
            AddParam("N3", "60", "8", "300", "", 0);
            AddParam("N4", "120", "10", "350", "", 0);
            AddParam("X", "15", "5", "200", "", 0);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any price series or function below is used.
            DataProvider = DP;

            // Per-bar mean of open, high, low and close, so 20, 22, 19 and 21 average to 20.5.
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

            // Strict > is used throughout, so each ordering of SMA1 to SMA4 matches at most one
            // test. Any tie between two averages matches none and scores 0.
            JalveVel.Edge.Scripting.FormulaData Condition1A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            Condition1A.Name = "P5";
            Condition1A.SetAttrs("Width2,PointDot,ColorGreen");

            JalveVel.Edge.Scripting.FormulaData Condition2A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Condition2A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData Condition2B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Condition2B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData Condition2C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Condition2C.Name = "Con4C";

            // Its three orderings cannot hold together, so P4 is 4 or 0. P2, P1, M4, M2 and M1
            // behave the same way.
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

            // Each negative test is the reverse ordering of a positive one; this M5 is P5 read
            // backwards. An inverted stack therefore gets the opposite score.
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

            // Equals the single matching value, somewhere from -5 to 5. SMA2>SMA4>SMA1>SMA3 and
            // its reverse SMA3>SMA1>SMA4>SMA2 have no test and score 0.
            JalveVel.Edge.Scripting.FormulaData TotalScore = Condition1A + Condition2 + Condition3 + Condition4 + Condition5 + Condition1B + Condition6 + Condition7 + Condition8 + Condition9;
            TotalScore.Name = "Total";
            TotalScore.SetAttrs("ColorBlack");
	 
	
            // Highest high of the latest X bars minus the lowest low of the X bars before them. A2
            // below crosses the two windows the other way.
            JalveVel.Edge.Scripting.FormulaData A1 = HHV(H, X) - REF(LLV(L, X), X);
            A1.Name = "bp";
            JalveVel.Edge.Scripting.FormulaData A2 = REF(HHV(H, X), X) - LLV(L, X);
            A2.Name = "sp";

            // A1 minus A2 equals the rise in the highest high plus the rise in the lowest low
            // between the two windows. That difference is scaled by the mean of A1 and A2 into a
            // percentage. Example: a current high of 110 and an earlier low of 90 give A1 = 20. An
            // earlier high of 105 and a current low of 95 give A2 = 10. OST is then 10 / 15 * 100
            // ≈ 66.7.
            JalveVel.Edge.Scripting.FormulaData OST = (A1 - A2)/(0.5 *(A1 + A2) ) * 100;
            OST.Name = "OST";
            OST.SetAttrs("Colorstick");
	
            JalveVel.Edge.Scripting.FormulaData Con1 = OST>=0;
            Con1.Name = "Con1";
            JalveVel.Edge.Scripting.FormulaData Con2 = OST<0;
            Con2.Name = "Con2";
            // Measured against the previous bar. An unchanged OST sets neither Con3 nor Con4, so
            // that bar gives neither Long nor Short.
            JalveVel.Edge.Scripting.FormulaData Con3 = OST>REF(OST,1);
            Con3.Name = "Con3";
            JalveVel.Edge.Scripting.FormulaData Con4 = OST<REF(OST,1);
            Con4.Name = "Con4";
	
            // The four states split OST by sign (Con1/Con2) and by direction (Con3/Con4).
            JalveVel.Edge.Scripting.FormulaData BullRise    = IF(Con1 & Con3   , 1,0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime" );

            JalveVel.Edge.Scripting.FormulaData BullFall    = IF(Con1 & Con4   , 1,0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
	
            JalveVel.Edge.Scripting.FormulaData BearFall    = IF(Con2 & Con4   , 1,0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed"  );
	
            JalveVel.Edge.Scripting.FormulaData BearRise    = IF(Con2 & Con3   , 1,0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed"  );	
	
	
            // & binds tighter than |, and BullRise or BearRise together mean OST rose. Long is
            // thus TotalScore > 0 on a bar where OST exceeds its previous value.
            JalveVel.Edge.Scripting.FormulaData Long  = TotalScore > 0 & BullRise==1 | TotalScore > 0 & BearRise==1;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen" );
	
            // Mirrors Long: a negative score while OST falls below its previous value.
            JalveVel.Edge.Scripting.FormulaData Short = TotalScore < 0 & BullFall==1 | TotalScore < 0 & BearFall==1;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed"  );	
	
            // Shades between 0 and 1 on bars where Long is positive. Dn below gives the bounds in
            // reverse order.
            JalveVel.Edge.Scripting.FormulaData Up = FILLRGN(Long>0,0,1);
            Up.Name = "PlotUp";
            Up.SetAttrs("ExtendLR,Brush#80006400");
	
            JalveVel.Edge.Scripting.FormulaData Dn = FILLRGN(Short>0,1,0);
            Dn.Name = "PlotDn";
            Dn.SetAttrs("ExtendLR,Brush#908B008B");	

	
            // Only these four series are returned; the intermediate series stay inside Run.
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
