/*
 * Ranks the ordering of four moving averages of the bar's mean price into a score from -5 to 5,
 * then gates var1 slope signals by that score's sign. Each strict ordering of SMA1..SMA4 matches
 * at most one IF, so Total equals that single score. N1 sets the var1 average length, and N2..N5
 * set the four price averages. Run returns Long, Short and their shaded regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Division_System_w_4MA_Rank : FormulaBase
	{
		public double N;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;

		public HK_PS_Division_System_w_4MA_Rank():base()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N1", "13", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N3", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N4", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N5", "120", "16", "350", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Price averages O, H, L and C, so every SMA smooths this average rather than the
			// close alone.
			FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
			FormulaData SMA1 = MA(Price,N2); SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price,N3); SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price,N4); SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price,N5); SMA4.Name = "SMA4";
			// A fully ordered stack, with SMA1 above SMA2 above SMA3 above SMA4, scores 5. Every
			// other positive pattern breaks that order in some place.
			FormulaData P5 = IF((SMA1>SMA2) & (SMA2>SMA3) & (SMA3>SMA4),5,0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF((SMA1>SMA2) & (SMA2>SMA4) & (SMA4>SMA3),4,0); Con4A.Name = "Con4A";
			FormulaData Con4B = IF((SMA1>SMA3) & (SMA3>SMA2) & (SMA2>SMA4),4,0); Con4B.Name = "Con4B";
			FormulaData Con4C = IF((SMA2>SMA1) & (SMA1>SMA3) & (SMA3>SMA4),4,0); Con4C.Name = "Con4C";
			// The Con terms use distinct strict orderings, so at most one is nonzero on a bar and
			// the sum is 4 or 0.
			FormulaData P4 = Con4A+Con4B+Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF((SMA2>SMA1) & (SMA1>SMA4) & (SMA4>SMA3),3,0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF((SMA1>SMA3) & (SMA3>SMA4) & (SMA4>SMA2),2,0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF((SMA1>SMA4) & (SMA4>SMA2) & (SMA2>SMA3),2,0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF((SMA2>SMA3) & (SMA3>SMA1) & (SMA1>SMA4),2,0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF((SMA3>SMA1) & (SMA1>SMA2) & (SMA2>SMA4),2,0); Con2D.Name = "Con2D";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF((SMA1>SMA4) & (SMA4>SMA3) & (SMA3>SMA2),1,0); Con1A.Name = "Con1A";
			FormulaData Con1B = IF((SMA3>SMA2) & (SMA2>SMA1) & (SMA1>SMA4),1,0); Con1B.Name = "Con1B";
			FormulaData P1 = Con1A+Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			// Each negative score is the exact reverse of the matching positive ordering. For
			// example, M5 reverses P5 and ConM4A reverses Con4A.
			FormulaData M5 = IF((SMA4>SMA3) & (SMA3>SMA2) & (SMA2>SMA1),-5,0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF((SMA3>SMA4) & (SMA4>SMA2) & (SMA2>SMA1),-4,0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF((SMA4>SMA2) & (SMA2>SMA3) & (SMA3>SMA1),-4,0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF((SMA4>SMA3) & (SMA3>SMA1) & (SMA1>SMA2),-4,0); ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A+ConM4B+ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF((SMA3>SMA4) & (SMA4>SMA1) & (SMA1>SMA2),-3,0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF((SMA2>SMA4) & (SMA4>SMA3) & (SMA3>SMA1),-2,0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF((SMA3>SMA2) & (SMA2>SMA4) & (SMA4>SMA1),-2,0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF((SMA4>SMA1) & (SMA1>SMA3) & (SMA3>SMA2),-2,0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF((SMA4>SMA2) & (SMA2>SMA1) & (SMA1>SMA3),-2,0); ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF((SMA2>SMA3) & (SMA3>SMA4) & (SMA4>SMA1),-1,0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF((SMA4>SMA1) & (SMA1>SMA2) & (SMA2>SMA3),-1,0); ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A+ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// Because every comparison is strict, any tie between two SMAs matches no condition
			// and leaves Total at 0. An ordering listed nowhere also gives 0. For example, if SMA2
			// > SMA1 > SMA4 > SMA3, only P3 fires and Total is 3.
			FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
			// Here var1's own average uses N1, not N2, because N2 already sets SMA1's length.
			FormulaData var1 = SLOPELR(C, N) / C; var1.Name = "var1";
			FormulaData a = (var1 > MA(var1, N1)); a.Name = "a";
			FormulaData b = (var1 < MA(var1, N1)); b.Name = "b";
			// Long needs var1's above-average condition to be more recent than the below-average
			// one, and Total to be positive. When the BARSSINCE values are equal or Total is 0,
			// Long and Short are both 0.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (Total > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (Total < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData bBuy = FILLRGN(Long > 0, 0, Long);bBuy.SetAttrs("Brush#50008000");
			FormulaData bSell = FILLRGN(Short > 0, 0, Short);bSell.SetAttrs("Brush#50800000");
			// Long and Short are returned alongside their shaded regions, and no Event series is
			// produced.
			return new FormulaPackage(new FormulaData[] { Long, Short, bBuy, bSell }, "");
		}

		public override string LongName
		{
			get {return "System";}
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
