/*
 * Computes a long/short switch indicator from two inputs: four smoothings of the bar's average
 * price, and a ten-bar high/low breakout level. Run averages the open, high, low and close, sends
 * it through chains of six EMAs of lengths 3, 5, 8 and 13, and blends the last four stages of each
 * chain with fixed weights. The order of the four blended lines is turned into a score from +5 to
 * -5. Long or Short is set only when that score agrees in sign with the newer breakout cross. Only
 * those two series and three fill regions are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_10_Day_Range_Switch_w_Tilson : FormulaBase
	{
		public HK_PS_10_Day_Range_Switch_w_Tilson()
		{
		}

		#region FormulaBase Methods
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData A1 = (O + H + L + C) / 4;
			A1.Name = "A1";
			// Each EMA smooths the one before it, so e6 has passed through six length-3 EMAs. The
			// 5, 8 and 13 chains below repeat this pattern.
			FormulaData e1 = EMA(A1, 3);
			e1.Name = "e1";
			FormulaData e2 = EMA(e1, 3);
			e2.Name = "e2";
			FormulaData e3 = EMA(e2, 3);
			e3.Name = "e3";
			FormulaData e4 = EMA(e3, 3);
			e4.Name = "e4";
			FormulaData e5 = EMA(e4, 3);
			e5.Name = "e5";
			FormulaData e6 = EMA(e5, 3);
			e6.Name = "e6";
			FormulaData e1A = EMA(A1, 5);
			e1A.Name = "e1a";
			FormulaData e2A = EMA(e1A, 5);
			e2A.Name = "e2a";
			FormulaData e3A = EMA(e2A, 5);
			e3A.Name = "e3a";
			FormulaData e4A = EMA(e3A, 5);
			e4A.Name = "e4a";
			FormulaData e5A = EMA(e4A, 5);
			e5A.Name = "e5a";
			FormulaData e6A = EMA(e5A, 5);
			e6A.Name = "e6a";
			FormulaData e1B = EMA(A1, 8);
			e1B.Name = "e1b";
			FormulaData e2B = EMA(e1B, 8);
			e2B.Name = "e2b";
			FormulaData e3B = EMA(e2B, 8);
			e3B.Name = "e3b";
			FormulaData e4B = EMA(e3B, 8);
			e4B.Name = "e4b";
			FormulaData e5B = EMA(e4B, 8);
			e5B.Name = "e5b";
			FormulaData e6B = EMA(e5B, 8);
			e6B.Name = "e6b";
			FormulaData e1C = EMA(A1, 13);
			e1C.Name = "e1c";
			FormulaData e2C = EMA(e1C, 13);
			e2C.Name = "e2c";
			FormulaData e3C = EMA(e2C, 13);
			e3C.Name = "e3c";  
			FormulaData e4C = EMA(e3C, 13);
			e4C.Name = "e4c";
			FormulaData e5C = EMA(e4C, 13);
			e5C.Name = "e5c";
			FormulaData e6C = EMA(e5C, 13);
			e6C.Name = "e6c";
			// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032 = 1.0). A flat price series therefore comes back unchanged.
			FormulaData c1 = -0.236029032;
			c1.Name = "c1";
			FormulaData c2 = 1.853859096;
			c2.Name = "c2";
			FormulaData c3 = -4.853631096;
			c3.Name = "c3";
			FormulaData c4 = 4.235801032;
			c4.Name = "c4";
			// Each T line blends stages 3 to 6 of one chain, so a longer EMA length gives a slower
			// line.
			FormulaData T13 = c1*e6C+c2*e5C+c3*e4C+c4*e3C;
			T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
			FormulaData T8 = c1*e6B+c2*e5B+c3*e4B+c4*e3B;
			T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
			FormulaData T5 = c1*e6A+c2*e5A+c3*e4A+c4*e3A;
			T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
			FormulaData T3 = c1*e6+c2*e5+c3*e4+c4*e3;
			T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
			// SMA1 to SMA4 stand for T3, T5, T8 and T13, fastest to slowest, in the rank tests
			// below.
			FormulaData SMA1 = T3.Clone();
			SMA1.Name = "SMA1";
			FormulaData SMA2 = T5.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = T8.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = T13.Clone();
			SMA4.Name = "SMA4";
			// Every test requires a strict full ordering of the four lines, so at most one term
			// below is nonzero on a bar. A tie between any two lines makes every term 0.
			FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
			P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A+Con4B+Con4C;
			P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
			P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
			P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A+Con1B;
			P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			// The M terms mirror the P terms. M5 is the fully reversed order, with the slowest
			// line on top.
			FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
			M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A+ConM4B+ConM4C;
			M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
			M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
			M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A+ConM1B;
			M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// TD is the score of the single matching order. The orders T5>T13>T3>T8 and
			// T8>T3>T13>T5 match no term and score 0, the same as a tie.
			FormulaData TD = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			TD.Name = "TD"; TD.SetAttrs("ColorBlack");
			// The ten-bar window covers the current bar and the nine before it. If the close is
			// above the previous bar's ten-bar highest high, D17 takes the current ten-bar lowest
			// low. Otherwise it takes the ten-bar highest high. For example, if the prior window's
			// high is 110 and the close is 112, D17 becomes the window low rather than about 110.
			FormulaData D17 = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))));
			D17.Name = "D17";
			// D18 mirrors D17: a close below the previous ten-bar lowest low switches it to the
			// highest high.
			FormulaData D18 = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))));
			D18.Name = "D18";
			FormulaData A10 = CROSS(C,D17);
			A10.Name = "A10";
			// B10 marks D18 crossing above the close, that is, the close dropping below D18.
			FormulaData B10 = CROSS(D18,C);
			B10.Name = "B10";
			// Long needs the up-cross to be more recent than the down-cross, and TD above 0. For
			// example, an up-cross 2 bars ago, a down-cross 7 bars ago and TD = 4 give Long. Equal
			// bar counts leave both Long and Short false.
			FormulaData Long = BARSSINCE(A10)<BARSSINCE(B10) & TD>0;
			Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(A10)>BARSSINCE(B10) & TD<0;
			Short.Name = "Short"; Short.SetAttrs("ColorRed");
			// These fill from 0 to the Long or Short value while that signal is set.
			FormulaData FG1 = FILLRGN(Long > 0, 0, Long);
			FG1.SetAttrs("Brush#50008000");
			FormulaData FG2 = FILLRGN(Short > 0, 0, Short);
			FG2.SetAttrs("Brush#50800000");
			// FG3 shades a band from 0 to 1 on bars where neither signal is set.
			FormulaData FG3 = FILLRGN(Long == 0 & Short == 0, 0, 1);
			FG3.SetAttrs("Brush#501E90FF");
			
			// The T lines, the score terms, TD and the breakout levels are intermediates. Only
			// these five series are handed back.
			return new FormulaPackage(new FormulaData[] { Long, Short, FG1, FG2, FG3 }, "");
		}

        public override string LongName
        {
            get
            {
                // The long name is the fixed text "System".
                return "System";
            }
        }

		public override string Description
		{
            get
            {
                // The description is an empty string.
                return "";
            }
		}
		#endregion
	}
}
