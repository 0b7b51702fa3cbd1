/*
 * Builds a trading-state indicator from bar prices. Four smoothed lines of each bar's average
 * price, each made from six chained EMAs with periods 3, 5, 8 and 13, are ranked against each
 * other to give a trend score from -5 to 5. Separately, a double-EMA of the close and a second
 * double-EMA of that result are compared to raise up and down signals. Run chains these steps in
 * order. It returns Long and Short flags, each needing the latest signal and the score's sign to
 * agree, plus shaded fills under them.
 */
using System;
using System.Drawing;

using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_DeTrended_EMA_w_Tilson : FormulaBase
	{



		public double N;
		public HK_PS_DeTrended_EMA_w_Tilson()
			: base()
		{
			// Registers the Double parameter N that sets the period of the double-EMA steps in
			// Run.
			AddParam("N", "55", "2", "100", "", FormulaParamType.Double);
		}


      
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so the price series read below come from DP.
			base.DataProvider = DP;
			// The average of open, high, low and close on each bar feeds all four smoothing
			// cascades.
			FormulaData a1 = (O+H+L+C)/4;
			a1.Name = "A1";
			// Each cascade runs six EMAs of one period in series; only stages three to six are
			// used in the weighted sums below.
			FormulaData e1 = EMA(a1,3);
			e1.Name = "e1";
			FormulaData e2 = EMA(e1,3);
			e2.Name = "e2";
			FormulaData e3 = EMA(e2,3);
			e3.Name = "e3";
			FormulaData e4 = EMA(e3,3);
			e4.Name = "e4";
			FormulaData e5 = EMA(e4,3);
			e5.Name = "e5";
			FormulaData e6 = EMA(e5,3);
			e6.Name = "e6";
			FormulaData e1a = EMA(a1,5);
			e1a.Name = "e1a";
			FormulaData e2a = EMA(e1a,5);
			e2a.Name = "e2a";
			FormulaData e3a = EMA(e2a,5);
			e3a.Name = "e3a";
			FormulaData e4a = EMA(e3a,5);
			e4a.Name = "e4a";
			FormulaData e5a = EMA(e4a,5);
			e5a.Name = "e5a";
			FormulaData e6a = EMA(e5a,5);
			e6a.Name = "e6a";
			FormulaData e1b = EMA(a1,8);
			e1b.Name = "e1b";
			FormulaData e2b = EMA(e1b,8);
			e2b.Name = "e2b";
			FormulaData e3b = EMA(e2b,8);
			e3b.Name = "e3b";
			FormulaData e4b = EMA(e3b,8);
			e4b.Name = "e4b";
			FormulaData e5b = EMA(e4b,8);
			e5b.Name = "e5b";
			FormulaData e6b = EMA(e5b,8);
			e6b.Name = "e6b";
			FormulaData e1c = EMA(a1,13);
			e1c.Name = "e1c";
			FormulaData e2c = EMA(e1c,13);
			e2c.Name = "e2c";
			FormulaData e3c = EMA(e2c,13);
			e3c.Name = "e3c";
			FormulaData e4c = EMA(e3c,13);
			e4c.Name = "e4c";
			FormulaData e5c = EMA(e4c,13);
			e5c.Name = "e5c";
			FormulaData e6c = EMA(e5c,13);
			e6c.Name = "e6c";
			// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032 = 1), so a flat price series yields a T line equal to that price.
			FormulaData c1 = -0.236029032;
			c1.Name = "c1";
			FormulaData c2 = 1.853859096;
			c2.Name = "c2";
			FormulaData c3 = -4.853631096;
			c3.Name = "c3";
			FormulaData c4 = 4.235801032;
			c4.Name = "c4";
			// Periods 13, 8, 5 and 3 give T13, T8, T5 and T3, from slowest to fastest.
			FormulaData t13 = c1*e6c+c2*e5c+c3*e4c+c4*e3c;
			t13.Name = "T13";
			t13.SetAttrs("Width2,ColorBlue");
			FormulaData t8 = c1*e6b+c2*e5b+c3*e4b+c4*e3b;
			t8.Name = "T8";
			t8.SetAttrs("Width2,ColorCyan");
			FormulaData t5 = c1*e6a+c2*e5a+c3*e4a+c4*e3a;
			t5.Name = "T5";
			t5.SetAttrs("Width2,ColorRed");
			FormulaData t3 = c1*e6+c2*e5+c3*e4+c4*e3;
			t3.Name = "T3";
			t3.SetAttrs("Width2,ColorGreen");
			// These copies are ranked below: SMA1 is the fastest line and SMA4 the slowest.
			FormulaData sma1 = t3.Clone();
			sma1.Name = "SMA1";
			FormulaData sma2 = t5.Clone();
			sma2.Name = "SMA2";
			FormulaData sma3 = t8.Clone();
			sma3.Name = "SMA3";
			FormulaData sma4 = t13.Clone();
			sma4.Name = "SMA4";
			// Each condition is one strict ordering of the four lines, so at most one fires per
			// bar. Fast fully stacked over slow scores 5 and the reverse scores -5. Orderings in
			// between score in between; for example, SMA2>SMA1>SMA3>SMA4 gives 4.
			FormulaData p5 = IF(sma1>sma2 & sma2>sma3 & sma3>sma4,5,0);
			p5.Name = "P5";
			p5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con4A = IF(sma1>sma2 & sma2>sma4 & sma4>sma3,4,0);
			con4A.Name = "Con4A";
			FormulaData con4B = IF(sma1>sma3 & sma3>sma2 & sma2>sma4,4,0);
			con4B.Name = "Con4B";
			FormulaData con4C = IF(sma2>sma1 & sma1>sma3 & sma3>sma4,4,0);
			con4C.Name = "Con4C";
			FormulaData p4 = con4A+con4B+con4C;
			p4.Name = "P4";
			p4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData p3 = IF(sma2>sma1 & sma1>sma4 & sma4>sma3,3,0);
			p3.Name = "P3";
			p3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con2A = IF(sma1>sma3 & sma3>sma4 & sma4>sma2,2,0);
			con2A.Name = "Con2A";
			FormulaData con2B = IF(sma1>sma4 & sma4>sma2 & sma2>sma3,2,0);
			con2B.Name = "Con2B";
			FormulaData con2C = IF(sma2>sma3 & sma3>sma1 & sma1>sma4,2,0);
			con2C.Name = "Con2C";
			FormulaData con2D = IF(sma3>sma1 & sma1>sma2 & sma2>sma4,2,0);
			con2D.Name = "Con2D";
			FormulaData p2 = con2A+con2B+con2C+con2D;
			p2.Name = "P2";
			p2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con1A = IF(sma1>sma4 & sma4>sma3 & sma3>sma2,1,0);
			con1A.Name = "Con1A";
			FormulaData con1B = IF(sma3>sma2 & sma2>sma1 & sma1>sma4,1,0);
			con1B.Name = "Con1B";
			FormulaData p1 = con1A+con1B;
			p1.Name = "P1";
			p1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData m5 = IF(sma4>sma3 & sma3>sma2 & sma2>sma1,-5,0);
			m5.Name = "M5";
			m5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM4A = IF(sma3>sma4 & sma4>sma2 & sma2>sma1,-4,0);
			conM4A.Name = "ConM4A";
			FormulaData conM4B = IF(sma4>sma2 & sma2>sma3 & sma3>sma1,-4,0);
			conM4B.Name = "ConM4B";
			FormulaData conM4C = IF(sma4>sma3 & sma3>sma1 & sma1>sma2,-4,0);
			conM4C.Name = "ConM4C";
			FormulaData m4 = conM4A+conM4B+conM4C;
			m4.Name = "M4";
			m4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData m3 = IF(sma3>sma4 & sma4>sma1 & sma1>sma2,-3,0);
			m3.Name = "M3";
			m3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM2A = IF(sma2>sma4 & sma4>sma3 & sma3>sma1,-2,0);
			conM2A.Name = "ConM2A";
			FormulaData conM2B = IF(sma3>sma2 & sma2>sma4 & sma4>sma1,-2,0);
			conM2B.Name = "ConM2B";
			FormulaData conM2C = IF(sma4>sma1 & sma1>sma3 & sma3>sma2,-2,0);
			conM2C.Name = "ConM2C";
			FormulaData conM2D = IF(sma4>sma2 & sma2>sma1 & sma1>sma3,-2,0);
			conM2D.Name = "ConM2D";
			FormulaData m2 = conM2A+conM2B+conM2C+conM2D;
			m2.Name = "M2";
			m2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM1A = IF(sma2>sma3 & sma3>sma4 & sma4>sma1,-1,0);
			conM1A.Name = "ConM1A";
			FormulaData conM1B = IF(sma4>sma1 & sma1>sma2 & sma2>sma3,-1,0);
			conM1B.Name = "ConM1B";
			FormulaData m1 = conM1A+conM1B;
			m1.Name = "M1";
			m1.SetAttrs("Width2,PointDot,ColorRed");
			// Of the 24 orderings, 22 are scored. SMA2>SMA4>SMA1>SMA3, SMA3>SMA1>SMA4>SMA2 and any
			// tie leave TD at 0.
			FormulaData td = p5+p4+p3+p2+p1+m5+m4+m3+m2+m1;
			td.Name = "TD";
			td.SetAttrs("ColorBlack");
			// Var3 is twice the EMA of close minus the EMA of that EMA, both with period N.
			FormulaData var1 = EMA(CLOSE,N);
			var1.Name = "Var1";
			FormulaData var2 = EMA(var1,N);
			var2.Name = "Var2";
			FormulaData var3 = var1-var2+var1;
			var3.Name = "Var3";
			// Reusing var1 and var2 leaves Var3 unchanged, since it already holds its own series.
			// Var4 applies the same double-EMA step to Var3.
			var1 = EMA(var3,N);
			var1.Name = "Var1";
			var2 = EMA(var1,N);
			var2.Name = "Var2";
			FormulaData var4 = var1-var2+var1;
			var4.Name = "Var4";
			FormulaData var5 = var3/var4;
			var5.Name = "Var5";
			// A signal needs Var3 more than 5% away from Var4. Var3 of 106 against Var4 of 100
			// gives a ratio of 1.06, an up signal; 94 against 100 gives 0.94, a down signal.
			FormulaData upSignal = var3>var4 & var5>1.05;
			upSignal.Name = "a";
			FormulaData downSignal = var3<var4 & var5<0.95;
			downSignal.Name = "b";
			// Long compares the BARSSINCE counts of the two signals, needing the up count to be
			// smaller, and also needs a positive TD. Short mirrors this with a negative TD, and
			// equal counts give neither.
			FormulaData isLong = BARSSINCE(upSignal)<BARSSINCE(downSignal) & td>0;
			isLong.Name = "Long";
			isLong.SetAttrs("ColorGreen");
			FormulaData isShort = BARSSINCE(upSignal)>BARSSINCE(downSignal) & td<0;
			isShort.Name = "Short";
			isShort.SetAttrs("ColorRed");
			// Shades between zero and each flag series wherever the flag is above zero.
			FormulaData longFill = FILLRGN(isLong>0,0,isLong);
			longFill.SetAttrs("Brush#50008000");
			FormulaData shortFill = FILLRGN(isShort>0,0,isShort);
			shortFill.SetAttrs("Brush#50800000");
			// Only the two flags and their fills are returned to the chart.
			FormulaData[] results = new FormulaData[] {isLong,isShort,longFill,shortFill};
			return new FormulaPackage(results,"");
		}
		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
}
