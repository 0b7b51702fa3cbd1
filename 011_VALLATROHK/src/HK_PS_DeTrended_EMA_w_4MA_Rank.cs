/*
 * Scores the ordering of four simple averages of the bar's mean price on a scale from 5 to -5,
 * then uses the sign of that score as the trend filter for the double-EMA break signal. Each
 * scored strict ordering of SMA1 to SMA4 has its own condition. The twenty-two conditions are
 * grouped by score, and reversing an ordering negates its score. Total sums all groups. Long and
 * Short combine the latest break with the sign of Total and are returned with their shaded bands.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
	[UserCategory("HK")]
	public class HK_PS_DeTrended_EMA_w_4MA_Rank : FormulaBase
    {
		public double N;
		 public double N1;
		 public double N2;
		 public double N3;
		 public double N4;
		 /// <summary>
		 /// N is the EMA length, and N1 to N4 are the four averaging windows. Nothing here keeps N1
		 /// &lt; N2 &lt; N3 &lt; N4, so the scores follow the SMA indices, not the window lengths.
		 /// </summary>
		 public HK_PS_DeTrended_EMA_w_4MA_Rank()
        {
           			AddParam("N", "55", "2", "100", "", FormulaParamType.General);
					AddParam("N1", "5", "2", "200", "", FormulaParamType.General);
					AddParam("N2", "20", "4", "250", "", FormulaParamType.General);
					AddParam("N3", "60", "8", "300", "", FormulaParamType.General);
					AddParam("N4", "120", "16", "350", "", FormulaParamType.General);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            {
                // Mean of open, high, low and close: 10, 12, 9 and 11 give 42 / 4 = 10.5.
                FormulaData Price;
                Price = (
                (((O + H) + L) + C) / 4.0
                );
                Price.Name="Price";
                FormulaData SMA1;
                SMA1 = (
                MA(Price, N1)
                );
                SMA1.Name="SMA1";
                FormulaData SMA2;
                SMA2 = (
                MA(Price, N2)
                );
                SMA2.Name="SMA2";
                FormulaData SMA3;
                SMA3 = (
                MA(Price, N3)
                );
                SMA3.Name="SMA3";
                FormulaData SMA4;
                SMA4 = (
                MA(Price, N4)
                );
                SMA4.Name="SMA4";
                // The fully ordered case, SMA1 > SMA2 > SMA3 > SMA4, is the only ordering that
                // scores 5. Every condition in this section is a strict chain, so a tie anywhere
                // in the chain fails it.
                FormulaData P5;
                P5 = (
                IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)), 5.0, 0.0)
                );
                P5.Name="P5";
                P5.SetAttrs("Width2,PointDot,ColorGreen");
                // Each of the three orderings scoring 4 is one adjacent swap away from the top
                // order: SMA3 and SMA4 swapped, then SMA2 and SMA3, then SMA1 and SMA2.
                FormulaData Con4A;
                Con4A = (
                IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)), 4.0, 0.0)
                );
                Con4A.Name="Con4A";
                FormulaData Con4B;
                Con4B = (
                IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)), 4.0, 0.0)
                );
                Con4B.Name="Con4B";
                FormulaData Con4C;
                Con4C = (
                IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)), 4.0, 0.0)
                );
                Con4C.Name="Con4C";
                // These three conditions test different orderings, so at most one is true and P4
                // is either 4 or 0, never 8 or 12.
                FormulaData P4;
                P4 = (
                ((Con4A + Con4B) + Con4C)
                );
                P4.Name="P4";
                P4.SetAttrs("Width2,PointDot,ColorGreen");
                // Scores 3 when both the first pair and the last pair of the top order are
                // swapped: SMA2 > SMA1 > SMA4 > SMA3.
                FormulaData P3;
                P3 = (
                IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)), 3.0, 0.0)
                );
                P3.Name="P3";
                P3.SetAttrs("Width2,PointDot,ColorGreen");
                // Four further orderings score 2. Like every group here, they are mutually
                // exclusive, so P2 below is 2 or 0.
                FormulaData Con2A;
                Con2A = (
                IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)), 2.0, 0.0)
                );
                Con2A.Name="Con2A";
                FormulaData Con2B;
                Con2B = (
                IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)), 2.0, 0.0)
                );
                Con2B.Name="Con2B";
                FormulaData Con2C;
                Con2C = (
                IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)), 2.0, 0.0)
                );
                Con2C.Name="Con2C";
                FormulaData Con2D;
                Con2D = (
                IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)), 2.0, 0.0)
                );
                Con2D.Name="Con2D";
                FormulaData P2;
                P2 = (
                (((Con2A + Con2B) + Con2C) + Con2D)
                );
                P2.Name="P2";
                P2.SetAttrs("Width2,PointDot,ColorGreen");
                // SMA1 > SMA4 > SMA3 > SMA2 and SMA3 > SMA2 > SMA1 > SMA4 each score 1, so P1 is 1
                // or 0.
                FormulaData Con1A;
                Con1A = (
                IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)), 1.0, 0.0)
                );
                Con1A.Name="Con1A";
                FormulaData Con1B;
                Con1B = (
                IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)), 1.0, 0.0)
                );
                Con1B.Name="Con1B";
                FormulaData P1;
                P1 = (
                (Con1A + Con1B)
                );
                P1.Name="P1";
                P1.SetAttrs("Width2,PointDot,ColorGreen");
                // The negative side mirrors the positive one. Each ordering below is the exact
                // reverse of an ordering scored above and takes the negated score; SMA4 > SMA3 >
                // SMA2 > SMA1 reverses the top order and scores -5.
                FormulaData M5;
                M5 = (
                IF((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)), -5.0, 0.0)
                );
                M5.Name="M5";
                M5.SetAttrs("Width2,PointDot,ColorRed");
                // These are the reverses of the three orderings scoring 4. For example, SMA3 >
                // SMA4 > SMA2 > SMA1 reverses SMA1 > SMA2 > SMA4 > SMA3.
                FormulaData ConM4A;
                ConM4A = (
                IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)), -4.0, 0.0)
                );
                ConM4A.Name="ConM4A";
                FormulaData ConM4B;
                ConM4B = (
                IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)), -4.0, 0.0)
                );
                ConM4B.Name="ConM4B";
                FormulaData ConM4C;
                ConM4C = (
                IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)), -4.0, 0.0)
                );
                ConM4C.Name="ConM4C";
                FormulaData M4;
                M4 = (
                ((ConM4A + ConM4B) + ConM4C)
                );
                M4.Name="M4";
                M4.SetAttrs("Width2,PointDot,ColorRed");
                // Reverse of the ordering scoring 3, so it scores -3.
                FormulaData M3;
                M3 = (
                IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)), -3.0, 0.0)
                );
                M3.Name="M3";
                M3.SetAttrs("Width2,PointDot,ColorRed");
                // These are the reverses of the four orderings scoring 2, in the same order as
                // Con2A to Con2D.
                FormulaData ConM2A;
                ConM2A = (
                IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)), -2.0, 0.0)
                );
                ConM2A.Name="ConM2A";
                FormulaData ConM2B;
                ConM2B = (
                IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)), -2.0, 0.0)
                );
                ConM2B.Name="ConM2B";
                FormulaData ConM2C;
                ConM2C = (
                IF((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)), -2.0, 0.0)
                );
                ConM2C.Name="ConM2C";
                FormulaData ConM2D;
                ConM2D = (
                IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)), -2.0, 0.0)
                );
                ConM2D.Name="ConM2D";
                FormulaData M2;
                M2 = (
                (((ConM2A + ConM2B) + ConM2C) + ConM2D)
                );
                M2.Name="M2";
                M2.SetAttrs("Width2,PointDot,ColorRed");
                // These are the reverses of the two orderings scoring 1.
                FormulaData ConM1A;
                ConM1A = (
                IF((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)), -1.0, 0.0)
                );
                ConM1A.Name="ConM1A";
                FormulaData ConM1B;
                ConM1B = (
                IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)), -1.0, 0.0)
                );
                ConM1B.Name="ConM1B";
                FormulaData M1;
                M1 = (
                (ConM1A + ConM1B)
                );
                M1.Name="M1";
                M1.SetAttrs("Width2,PointDot,ColorRed");
                // On any bar, at most one of the 22 conditions holds, so Total is exactly that one
                // score. Total is 0 when two averages tie, and also for SMA2 > SMA4 > SMA1 > SMA3
                // and its reverse, which no condition tests. With averages 12, 11, 10 and 9 from
                // SMA1 to SMA4, only P5 is true and Total is 5.
                FormulaData Total;
                Total = (
                (((((((((P5 + P4) + P3) + P2) + P1) + M5) + M4) + M3) + M2) + M1)
                );
                Total.Name="Total";
                Total.SetAttrs("ColorBlack");
                // The EMA break signal from here on does not depend on the score above; only Long
                // and Short combine the two.
                FormulaData Var1;
                Var1 = (
                EMA(CLOSE, N)
                );
                Var1.Name="Var1";
                FormulaData Var2;
                Var2 = (
                EMA(Var1, N)
                );
                Var2.Name="Var2";
                // Var3 = 2*Var1 - Var2, so Var1 100 and Var2 98 give 102. It must be taken before
                // Var1 and Var2 are overwritten by the second pass below.
                FormulaData Var3;
                Var3 = (
                Var1 - Var2 + Var1
                );
                Var3.Name="Var3";
                Var1 = (
                EMA(Var3, N)
                );
                Var1.Name="Var1";
                Var2 = (
                EMA(Var1, N)
                );
                Var2.Name="Var2";
                FormulaData Var4;
                // The same double-EMA construction applied to Var3 gives Var4.
                Var4 = (
                Var1 - Var2 + Var1
                );
                Var4.Name="Var4";
                FormulaData Var5;
                // Var3 106 against Var4 100 gives 1.06, which makes a true. A ratio of 0.94 with
                // Var3 below Var4 makes b true, and anything from 0.95 to 1.05 fires neither.
                Var5 = (
                Var3 / Var4
                );
                Var5.Name="Var5";
                FormulaData a;
                a = (
                (Var3 > Var4) & (Var5 > 1.05)
                );
                a.Name="a";
                FormulaData b;
                b = (
                (Var3 < Var4) & (Var5 < 0.95)
                );
                b.Name="b";
                // Long needs the latest a to be nearer than the latest b and a positive Total.
                // Short needs the latest b nearer than the latest a and a negative Total. Because
                // Total cannot be both positive and negative, Long and Short are never set
                // together. A Total of 0 blocks both.
                FormulaData Long;
                Long = (
                (BARSSINCE(a) < BARSSINCE(b)) & (Total > 0.0)
                );
                Long.Name="Long";
                Long.SetAttrs("ColorGreen");
                FormulaData Short;
                Short = (
                (BARSSINCE(a) > BARSSINCE(b)) & (Total < 0.0)
                );
                Short.Name="Short";
                Short.SetAttrs("ColorRed");
                // Each fill shades from 0 up to its flag on the bars where that flag is set,
                // giving separate bands for Long and Short.
                FormulaData __FILLRGN_0;
                __FILLRGN_0 = (
                FILLRGN((Long > 0.0), 0.0, Long)
                );
                __FILLRGN_0.SetAttrs("Brush#50008000");
                FormulaData __FILLRGN_1;
                __FILLRGN_1 = (
                FILLRGN((Short > 0.0), 0.0, Short)
                );
                __FILLRGN_1.SetAttrs("Brush#50800000");
                return new  FormulaPackage(new FormulaData[] {Long, 
Short, 
__FILLRGN_0, 
__FILLRGN_1}, "");
            }
        }

		 /// <summary>
		 /// Named System, as in the 105CC formula that returns the same four outputs.
		 /// </summary>
		 public override string LongName
        {
            get
            {
                return "System";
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
