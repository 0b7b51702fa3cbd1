/*
 * Scores each bar by how four simple moving averages of the bar's mean price (open, high, low and
 * close divided by four) are ordered. It then gates that score with a regime taken from a
 * double-smoothed EMA of the close. Run builds every series in one pass: the rank feeds Total, the
 * EMA chain feeds a and b, and both meet in Long and Short. Long and Short are drawn as filled
 * regions, and Event marks the bar where Long switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_DeTrended_EMA_w_4MA_Rank_Long : FormulaBase
    {
		/// <summary>
		/// Run reads these periods, but nothing in this class assigns them; the constructor
		/// registers each one by the same name through AddParam. N sets every EMA in the trend
		/// chain, and N1 to N4 set the four averages.
		/// </summary>
		public double N;
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_PS_DeTrended_EMA_w_4MA_Rank_Long()
		{
			this.AddParam("N", "55", "2", "100", "", FormulaParamType.Integer);
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
			this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
			this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
			this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any of the O, H, L, C or CLOSE series below are read.
			this.DataProvider = DP;
			FormulaData price = (this.O + this.H + this.L + this.C) / 4;
			price.Name = "Price";
			FormulaData sma1 = FormulaBase.MA(price, this.N1);
			sma1.Name = "SMA1";
			FormulaData sma2 = FormulaBase.MA(price, this.N2);
			sma2.Name = "SMA2";
			FormulaData sma3 = FormulaBase.MA(price, this.N3);
			sma3.Name = "SMA3";
			FormulaData sma4 = FormulaBase.MA(price, this.N4);
			sma4.Name = "SMA4";
			// Each condition names one strict ordering of the averages, largest first, scored from
			// +5 (SMA1>SMA2>SMA3>SMA4) down to -5 (the reverse). For example, SMA1 to SMA4 of 110,
			// 108, 105 and 100 give P5 = 5. Because the orderings are strict, at most one
			// condition holds on a bar.
			FormulaData P5 = FormulaBase.IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = FormulaBase.IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = FormulaBase.IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = FormulaBase.IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4, 4, 0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = FormulaBase.IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = FormulaBase.IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2, 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = FormulaBase.IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3, 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = FormulaBase.IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4, 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = FormulaBase.IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4, 2, 0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = FormulaBase.IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2, 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = FormulaBase.IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4, 1, 0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = FormulaBase.IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = FormulaBase.IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = FormulaBase.IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = FormulaBase.IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = FormulaBase.IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = FormulaBase.IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = FormulaBase.IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = FormulaBase.IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = FormulaBase.IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = FormulaBase.IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = FormulaBase.IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total lies in -5..5. Of the 24 orderings, 22 are scored; 2>4>1>3, 3>1>4>2 and any
			// tie leave it at 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// Var3 is 2·EMA minus the EMA of that EMA; the same step is applied to Var3 to give
			// Var4, so Var4 lags Var3.
			FormulaData Var1 = FormulaBase.EMA(this.CLOSE, this.N);
			Var1.Name = "Var1";
			FormulaData Var2 = FormulaBase.EMA(Var1, this.N);
			Var2.Name = "Var2";
			FormulaData Var3 = Var1 - Var2 + Var1;
			Var3.Name = "Var3";
			Var1 = FormulaBase.EMA(Var3, this.N);
			Var1.Name = "Var1";
			Var2 = FormulaBase.EMA(Var1, this.N);
			Var2.Name = "Var2";
			FormulaData Var4 = Var1 - Var2 + Var1;
			Var4.Name = "Var4";
			// Var3 = 105.5 over Var4 = 100 gives 1.055, which sets a. A ratio under 0.95 with Var3
			// below Var4 sets b, and ratios in between set neither.
			FormulaData Var5 = Var3 / Var4;
			Var5.Name = "Var5";
			FormulaData a = Var3 > Var4 & Var5 > 1.05;
			a.Name = "a";
			FormulaData b = Var3 < Var4 & Var5 < 0.95;
			b.Name = "b";
			FormulaData Long;
			FormulaData Short;
			// Long needs the latest a to be newer than the latest b (3 bars against 10 gives 3 <
			// 10) and a positive rank. Short is the mirror, and a Total of 0 keeps both off.
			Long = (FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b)) & Total > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			Short = (FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b)) & Total < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData _RGN1 = this.FILLRGN(Long > 0, 0, Long);
			_RGN1.SetAttrs("Brush#50008000");
			FormulaData _RGN2 = this.FILLRGN(Short > 0, 0, Short);
			_RGN2.SetAttrs("Brush#50800000");
			// Long is on or off, so crossing above 0.5 picks the single bar where it turns on.
			FormulaData Event = FormulaBase.CROSS(Long, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]
			{
				_RGN1,
				_RGN2,
				Event
			}, "");
		}
	}
}
