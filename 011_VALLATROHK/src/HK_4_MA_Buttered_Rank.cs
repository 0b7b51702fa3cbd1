/*
 * Scores how four Butterworth-filtered lines of bar price are ordered on each bar, from +5 when
 * the fastest sits above each slower one down to -5 for the reverse, and plots that score with
 * shaded bands. Run averages each bar's price, filters it with periods N1 to N4, and shifts all
 * four lines back by LB bars. It then tests fixed strict rankings of the four lines, each test
 * giving its score or 0. The tests for one level are summed into that level, and all levels are
 * summed into Total. Each level also drives one fill band between 0 and its score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#pragma warning disable IDE1006 // 命名样式
#pragma warning disable 109


namespace VALLATRO.HK{
	
[UserCategory("HK")]
	public class HK_4_MA_Buttered_Rank : FormulaBase
	{
		/// <summary>
		/// Filter periods for the four lines. The ranking patterns treat sma1 to sma4 as built from
		/// N1 to N4 in that order, so the defaults 5, 20, 60 and 120 make sma1 the shortest period.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// Number of bars by which every filtered line is shifted back with REF; the default 0
		/// leaves the lines unshifted.
		/// </summary>
		public double LB;
		public HK_4_MA_Buttered_Rank()
		{
			// The default comes before the bounds, so N1 starts at 5 and may range from 2 to 200.
			base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
			base.AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
			base.AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
			base.AddParam("N4", "120", "10", "350", "", FormulaParamType.Normal);
			base.AddParam("LB", "0", "0", "100", "", FormulaParamType.Normal);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// Averages open, high, low and close for each bar; for example O=10, H=12, L=8 and
			// C=11 give 41/4 = 10.25.
			FormulaData price = (this.O + 
				this.H + 
				this.L + 
				this.C) / 
				(FormulaData)4d;
			price.Name = "Price";
			// All four lines share the same price input and LB shift, so only the period differs
			// between them.
			FormulaData sma1 = REF(BUTTERWORTHFILTER_2POLE(price, N1), LB);
			sma1.Name = "SMA1";
			FormulaData sma2 = REF(BUTTERWORTHFILTER_2POLE(price, N2), LB);
			sma2.Name = "SMA2";
			FormulaData sma3 = REF(BUTTERWORTHFILTER_2POLE(price, N3), LB);
			sma3.Name = "SMA3";
			FormulaData sma4 = REF(BUTTERWORTHFILTER_2POLE(price, N4), LB);
			sma4.Name = "SMA4";
			// Comparisons are strict, so a tie between any two lines fails every pattern and the
			// bar scores 0.
			FormulaData p5 = IF(sma1 > sma2 & 
				sma2 > sma3 & 
				sma3 > sma4, 
				(FormulaData)5d, 
				(FormulaData)0d);
			p5.Name = "P5";
			p5.SetAttrs("Width2,PointDot,ColorGreen");
			// Every pattern fixes a full ranking of the four lines, so at most one pattern is true
			// on a bar. Summing the patterns of a level therefore gives either that level or 0.
			FormulaData con4A = IF(sma1 > sma2 & 
				sma2 > sma4 & 
				sma4 > sma3, 
				(FormulaData)4d, 
				(FormulaData)0d);
			con4A.Name = "Con4A";
			FormulaData con4B = IF(sma1 > sma3 & 
				sma3 > sma2 & 
				sma2 > sma4, 
				(FormulaData)4d, 
				(FormulaData)0d);
			con4B.Name = "Con4B";
			FormulaData con4C = IF(sma2 > sma1 & 
				sma1 > sma3 & 
				sma3 > sma4, 
				(FormulaData)4d, 
				(FormulaData)0d);
			con4C.Name = "Con4C";
			FormulaData p4 = con4A + 
				con4B + 
				con4C;
			p4.Name = "P4";
			p4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData p3 = IF(sma2 > sma1 & 
				sma1 > sma4 & 
				sma4 > sma3, (FormulaData)3d, 
				(FormulaData)0d);
			p3.Name = "P3";
			p3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con2A = IF(sma1 > sma3 & 
				sma3 > sma4 & 
				sma4 > sma2, (FormulaData)2d, 
					(FormulaData)0d);
			con2A.Name = "Con2A";
			FormulaData con2B = IF(sma1 > sma4 & 
				sma4 > sma2 & 
				sma2 > sma3, (FormulaData)2d, 
				(FormulaData)0d);
			con2B.Name = "Con2B";
			FormulaData con2C = IF(sma2 > sma3 & 
				sma3 > sma1 & 
				sma1 > sma4, (FormulaData)2d, 
				(FormulaData)0d);
			con2C.Name = "Con2C";
			FormulaData con2D = IF(sma3 > sma1 & 
				sma1 > sma2 & 
				sma2 > sma4, (FormulaData)2d, 
				(FormulaData)0d);
			con2D.Name = "Con2D";
			FormulaData p2 = con2A + 
				con2B + 
				con2C + 
				con2D;
			p2.Name = "P2";
			p2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData con1A = IF(sma1 > sma4 & 
				sma4 > sma3 & 
				sma3 > sma2, (FormulaData)1d, 
				(FormulaData)0d);
			con1A.Name = "Con1A";
			FormulaData con1B = IF(sma3 > sma2 & 
				sma2 > sma1 & 
				sma1 > sma4, 
				(FormulaData)1d, 
				(FormulaData)0d);
			con1B.Name = "Con1B";
			FormulaData p1 = con1A + 
				con1B;
			p1.Name = "P1";
			p1.SetAttrs("Width2,PointDot,ColorGreen");
			// Each negative pattern is the exact reverse of a positive one with the opposite
			// score. For example 4>3>2>1 gives -5, mirroring 1>2>3>4 for +5.
			FormulaData m5 = IF(sma4 > sma3 & 
				sma3 > sma2 & 
				sma2 > sma1, (FormulaData)(-5d), 
				(FormulaData)0d);
			m5.Name = "M5";
			m5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM4A = IF(sma3 > sma4 & 
				sma4 > sma2 & 
				sma2 > sma1, (FormulaData)(-4d), 
				(FormulaData)0d);
			conM4A.Name = "ConM4A";
			FormulaData conM4B = IF(sma4 > sma2 & 
				sma2 > sma3 & 
				sma3 > sma1, (FormulaData)(-4d), 
				(FormulaData)0d);
			conM4B.Name = "ConM4B";
			FormulaData conM4C = IF(sma4 > sma3 & 
				sma3 > sma1 & 
				sma1 > sma2, (FormulaData)(-4d), 
				(FormulaData)0d);
			conM4C.Name = "ConM4C";
			FormulaData m4 = conM4A + 
				conM4B + 
				conM4C;
			m4.Name = "M4";
			m4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData m3 = IF(sma3 > sma4 & 
				sma4 > sma1 & 
				sma1 > sma2, (FormulaData)(-3d), 
				(FormulaData)0d);
			m3.Name = "M3";
			m3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM2A = IF(sma2 > sma4 & 
				sma4 > sma3 & 
				sma3 > sma1, (FormulaData)(-2d), 
				(FormulaData)0d);
			conM2A.Name = "ConM2A";
			FormulaData conM2B = IF(sma3 > sma2 & 
				sma2 > sma4 & 
				sma4 > sma1, (FormulaData)(-2d), 
				(FormulaData)0d);
			conM2B.Name = "ConM2B";
			FormulaData conM2C = IF(sma4 > sma1 & 
				sma1 > sma3 & 
				sma3 > sma2, (FormulaData)(-2d), 
				(FormulaData)0d);
			conM2C.Name = "ConM2C";
			FormulaData conM2D = IF(sma4 > sma2 & 
				sma2 > sma1 & 
				sma1 > sma3, (FormulaData)(-2d), 
				(FormulaData)0d);
			conM2D.Name = "ConM2D";
			FormulaData m2 = conM2A + 
				conM2B + 
				conM2C + 
				conM2D;
			m2.Name = "M2";
			m2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData conM1A = IF(sma2 > sma3 & 
				sma3 > sma4 & 
				sma4 > sma1, (FormulaData)(-1d), 
				(FormulaData)0d);
			conM1A.Name = "ConM1A";
			FormulaData conM1B = IF(sma4 > sma1 & 
				sma1 > sma2 & 
				sma2 > sma3, (FormulaData)(-1d), 
				(FormulaData)0d);
			conM1B.Name = "ConM1B";
			FormulaData m1 = conM1A + 
				conM1B;
			m1.Name = "M1";
			m1.SetAttrs("Width2,PointDot,ColorRed");
			// Only one pattern can fire per bar, so Total is a single value from -5 to 5. The
			// rankings 2>4>1>3 and 3>1>4>2 match no pattern and give 0, as ties do.
			FormulaData total = p5 + 
				p4 + 
				p3 + 
				p2 + 
				p1 + 
				m5 + 
				m4 + 
				m3 + 
				m2 + 
				m1;
			total.Name = "Total";
			total.SetAttrs("ColorBlack");
			// Fills the band from 0 up to 1 on bars where p1 is positive, so a bar shows one band
			// whose height equals its score. For example, a Total of 3 lights only PlotUp3,
			// spanning 0 to 3.
			FormulaData plotUp1 = this.FILLRGN(p1 > (FormulaData)0d, 
				(FormulaData)0d, 
				(FormulaData)1d);
			plotUp1.Name = "PlotUp1";
			plotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
			FormulaData plotUp2 = this.FILLRGN(p2 > (FormulaData)0d, 
				(FormulaData)0d, 
				(FormulaData)2d);
			plotUp2.Name = "PlotUp2";
			plotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
			FormulaData plotUp3 = this.FILLRGN(p3 > (FormulaData)0d, 
				(FormulaData)0d, 
				(FormulaData)3d);
			plotUp3.Name = "PlotUp3";
			plotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
			FormulaData plotUp4 = this.FILLRGN(p4 > (FormulaData)0d, 
				(FormulaData)0d, 
				(FormulaData)4d);
			plotUp4.Name = "PlotUp4";
			plotUp4.SetAttrs("ExtendLR,Brush#803CB371");
			FormulaData plotUp5 = this.FILLRGN(p5 > (FormulaData)0d, 
				(FormulaData)0d, 
				(FormulaData)5d);
			plotUp5.Name = "PlotUp5";
			plotUp5.SetAttrs("ExtendLR,Brush#80006400");
			// Downward bands run from the negative level up to 0 and test the level below zero,
			// mirroring the upward bands.
			FormulaData plotDn1 = this.FILLRGN(m1 < (FormulaData)0d, 
				(FormulaData)(-1d), 
				(FormulaData)0d);
			plotDn1.Name = "PlotDn1";
			plotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
			FormulaData plotDn2 = this.FILLRGN(m2 < (FormulaData)0d, 
				(FormulaData)(-2d), 
				(FormulaData)0d);
			plotDn2.Name = "PlotDn2";
			plotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");
			FormulaData plotDn3 = this.FILLRGN(m3 < (FormulaData)0d, 
				(FormulaData)(-3d), 
				(FormulaData)0d);
			plotDn3.Name = "PlotDn3";
			plotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
			FormulaData plotDn4 = this.FILLRGN(m4 < (FormulaData)0d, 
				(FormulaData)(-4d), 
				(FormulaData)0d);
			plotDn4.Name = "PlotDn4";
			plotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData plotDn5 = this.FILLRGN(m5 < (FormulaData)0d, 
				(FormulaData)(-5d), 
				(FormulaData)0d);
			plotDn5.Name = "PlotDn5";
			plotDn5.SetAttrs("ExtendLR,Brush#908B008B");
			// Only Total and the ten fills are returned; the level series feed them but are not
			// among the returned outputs.
			return new FormulaPackage(new FormulaData[]{total, plotUp1, plotUp2, plotUp3, plotUp4, plotUp5, plotDn1, plotDn2, plotDn3, plotDn4, plotDn5}, "");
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
