/*
 * Builds a chart formula that marks a long, short or neutral state by combining two inputs: a rank
 * of how four moving averages of the bar's average price are ordered, and a seven-bar channel
 * breakout trigger. Run derives the price and averages, scores their ordering into Total, builds
 * the trigger lines D11 and D12 and their crosses, then joins trigger recency with the sign of
 * Total. Only Long, Short and three shaded regions are returned; every other series only feeds
 * them. Run reads the period fields N1 to N4, which the constructor registers as integer
 * parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_7_Day_Range_Switch_w_4MA_Rank : FormulaBase 
	{
		/// <summary>
		/// Periods for SMA1 to SMA4, read in Run; they match the parameter names registered in the
		/// constructor.
		/// </summary>
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		public double N4 = 0;
		
		 public HK_PS_7_Day_Range_Switch_w_4MA_Rank()
		 {
            AddParam("N1", "5", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "20", "3", "100", "", FormulaParamType.Int);
            AddParam("N3", "60", "4", "100", "", FormulaParamType.Int);
            AddParam("N4", "120", "5", "200", "", FormulaParamType.Int);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider  = DP;
			FormulaData Price;
			FormulaData SMA1;
			FormulaData SMA2;
			FormulaData SMA3;
			FormulaData SMA4;
			FormulaData P5;
			FormulaData Con4A;
			FormulaData Con4B;
			FormulaData Con4C;
			FormulaData P4;
			FormulaData P3;
			FormulaData Con2A;
			FormulaData Con2B;
			FormulaData Con2C;
			FormulaData Con2D;
			FormulaData P2;
			FormulaData Con1A;
			FormulaData Con1B;
			FormulaData P1;
			FormulaData M5;
			FormulaData ConM4A;
			FormulaData ConM4B;
			FormulaData ConM4C;
			FormulaData M4;
			FormulaData M3;
			FormulaData ConM2A;
			FormulaData ConM2B;
			FormulaData ConM2C;
			FormulaData ConM2D;
			FormulaData M2;
			FormulaData ConM1A;
			FormulaData ConM1B;
			FormulaData M1;
			FormulaData Total;
			FormulaData D11;
			FormulaData D12;
			FormulaData A7;
			FormulaData B7;
			FormulaData Long;
			FormulaData Short;
			FormulaData Col1;
			FormulaData Col2;
			FormulaData Col3;
			// Each bar's price is the mean of open, high, low and close, so all four averages
			// smooth the same series.
			Price = (O + H + L+ C) / 4;
			Price.Name = "Price";
			SMA1 = MA(Price,N1);
			SMA1.Name = "SMA1";
			SMA2 = MA(Price,N2);
			SMA2.Name = "SMA2";
			SMA3 = MA(Price,N3);
			SMA3.Name = "SMA3";
			SMA4 = MA(Price,N4);
			SMA4.Name = "SMA4";
			// Each condition is a strict ordering of all four averages, so at most one fires on a
			// bar and ties score 0. Twenty-two of the 24 orderings are scored: from fully rising
			// (1>2>3>4, +5) down to fully falling (4>3>2>1, -5). The orderings 2>4>1>3 and 3>1>4>2
			// are not listed and give 0. For example, SMA2 > SMA1 > SMA4 > SMA3 makes P3 = 3.
			P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
			Con4A.Name = "Con4A";
			Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
			Con4B.Name = "Con4B";
			Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
			Con4C.Name = "Con4C";
			P4 = Con4A+Con4B+Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
			Con2A.Name = "Con2A";
			Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
			Con2B.Name = "Con2B";
			Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
			Con2C.Name = "Con2C";
			Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
			Con2D.Name = "Con2D";
			P2 = Con2A+Con2B+Con2C+Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
			Con1A.Name = "Con1A";
			Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
			Con1B.Name = "Con1B";
			P1 = Con1A+Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
			ConM4A.Name = "ConM4A";
			ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
			ConM4B.Name = "ConM4B";
			ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
			ConM4C.Name = "ConM4C";
			M4 = ConM4A+ConM4B+ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
			ConM2A.Name = "ConM2A";
			ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
			ConM2B.Name = "ConM2B";
			ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
			ConM2C.Name = "ConM2C";
			ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
			ConM2D.Name = "ConM2D";
			M2 = ConM2A+ConM2B+ConM2C+ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
			ConM1A.Name = "ConM1A";
			ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
			ConM1B.Name = "ConM1B";
			M1 = ConM1A+ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Since only one term can be nonzero, Total is a single rank from -5 to 5.
			Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// The inner MAX chain is the highest high of this bar and the six before it. If the
			// close beats the previous bar's seven-bar high, D11 switches to the seven-bar low;
			// otherwise it stays at the seven-bar high. For example, a prior high of 50 and a
			// close of 51 drop D11 to a low such as 44.
			D11 = IF(C>REF(MAX(H,(MAX(REF(H,1),MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5),REF(H,6)))))))),1),MIN(L,(MIN(REF(L,1),MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5),REF(L,6)))))))),MAX(H,(MAX(REF(H,1),MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5),REF(H,6)))))))));
			D11.Name = "D11";
			// Mirror of D11: a close under the previous bar's seven-bar low lifts D12 to the
			// seven-bar high; otherwise D12 is the seven-bar low.
			D12 = IF(C<REF(MIN(L,(MIN(REF(L,1),MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5),REF(L,6)))))))),1),MAX(H,(MAX(REF(H,1),MAX(REF(H,2), MAX(REF(H,3), MAX(REF(H,4), MAX(REF(H,5),REF(H,6)))))))),MIN(L,(MIN(REF(L,1),MIN(REF(L,2), MIN(REF(L,3), MIN(REF(L,4), MIN(REF(L,5),REF(L,6)))))))));
			D12.Name = "D12";
			// A7 marks the close crossing up through D11, and B7 marks the close crossing down
			// through D12.
			A7 = CROSS(C,D11);
			A7.Name = "A7";
			B7 = CROSS(D12,C);
			B7.Name = "B7";
			// Long holds when the latest up-cross is more recent than the latest down-cross and
			// the rank is positive. A positive trigger with a zero or negative rank gives neither
			// state.
			Long = BARSSINCE(A7)<BARSSINCE(B7) & Total > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			Short = BARSSINCE(A7)>BARSSINCE(B7) & Total < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// These regions shade the Long and Short spans. Col3 shades from 0 to 1 wherever
			// neither state holds.
			Col1 = FILLRGN(Long>0,0,Long);
			Col1.SetAttrs("Brush#50008000");
			Col2 = FILLRGN(Short>0,0,Short);
			Col2.SetAttrs("Brush#50800000");
			Col3 = FILLRGN(Long==0 & Short==0,0,1);
			Col3.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new FormulaData[]
			{
				Long,
				Short,
				Col1,
				Col2,
				Col3,
			}, "");
		}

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
