/*
 * Five chart formulas each turn price data into a Long/Short state and shaded regions. Each Run
 * builds two condition series, a and b. It sets Long where a happened more recently than b, sets
 * Short in the opposite case, then fills the area under each 0/1 series. The conditions differ by
 * formula: a blended stochastic rising or falling, LRC against the moving average of the close, or
 * a price break of the latest five-bar high or low gated by a score of how four smoothed lines are
 * ordered. Three formulas also emit Event, the bar where Long or Short switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Blends five stochastic K lines into one oscillator and calls the state Long while it last
	/// rose and Short while it last fell.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Landis_Reversal:FormulaBase
	{		
		public HK_PS_Landis_Reversal()
		{
			
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, since the price series and FML
			// calls below work against it.
			this.DataProvider = DP;
		
			// The weights 0.05, 0.43, 0.26, 0.16 and 0.10 sum to 1.00, so Var1 is a weighted
			// average of the five K lines and stays on their scale, with most of the weight on the
			// longer settings.
			FormulaData Var1 = FML(DP, "FastSTO(8,3)[K]")*0.05 + 
				FML(DP, "FastSTO(89,21)[K]")*0.43 + 
				FML(DP, "FastSTO(55,13)[K]")*0.26 +
				FML(DP, "FastSTO(34,8)[K]")*0.16 + 
				FML(DP, "FastSTO(21,5)[K]")*0.10;
				Var1.Name = "Var1";
				
			// a is true on bars where Var1 is above its previous bar's value and b where it is
			// below; a flat bar sets neither.
			FormulaData a = Var1 > REF(Var1, 1);
			a.Name = "a";
			FormulaData b = Var1 < REF(Var1, 1);
			b.Name = "b";
			// Comparing bar counts picks whichever condition fired more recently: if a last held 2
			// bars ago and b 5 bars ago, 2 < 5 makes Long 1 and Short 0. When the two counts are
			// equal, both series are 0.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// The fill shades from 0 up to the 0/1 series on bars where it is positive, giving a
			// solid band for each state.
			FormulaData fillrgnLong = FILLRGN(Long > 0, 0, Long);
			fillrgnLong.SetAttrs("Brush#50008000");
			FormulaData fillrgnShort = FILLRGN(Short > 0, 0, Short);
			fillrgnShort.SetAttrs("Brush#50800000");
			
			return new FormulaPackage(new FormulaData[]{Long, Short, fillrgnLong, fillrgnShort}, "");
		}
		
		public override string LongName
		{
			get { return ("System"); }
		}

		public override string Description
		{
			get 
			{ 
				return ("");
			}
		}
	}
	
	/// <summary>
	/// Scores how four smoothed price lines are ordered and combines that score with breaks of
	/// five-bar highs and lows into a Short signal.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Fractal_Trading_System_2_w_Tilson_Short:FormulaBase
	{
		public double N;
		public double N2;
		
		public HK_PS_Fractal_Trading_System_2_w_Tilson_Short ()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// A1 averages the open, high, low and close of each bar, so every smoothing chain
			// below starts from the same price.
			FormulaData A1 = (O + H + L + C) / 4; A1.Name = "A1";
			
			// Each block applies EMA six times in a row at one length (3, 5, 8 or 13); only the
			// third to sixth passes feed the weighted sums below.
			FormulaData e1 = EMA(A1, 3.0); e1.Name = "e1";
			FormulaData e2 = EMA(e1, 3.0); e2.Name = "e2";
			FormulaData e3 = EMA(e2, 3.0); e3.Name = "e3";
			FormulaData e4 = EMA(e3, 3.0); e4.Name = "e4";
			FormulaData e5 = EMA(e4, 3.0); e5.Name = "e5";
			FormulaData e6 = EMA(e5, 3.0); e6.Name = "e6";
			
			FormulaData e1a = EMA(A1, 5); e1a.Name = "e1a";
			FormulaData e2a = EMA(e1a, 5); e2a.Name = "e2a";
			FormulaData e3a = EMA(e2a, 5); e3a.Name = "e3a";
			FormulaData e4a = EMA(e3a, 5); e4a.Name = "e4a";
			FormulaData e5a = EMA(e4a, 5); e5a.Name = "e5a";
			FormulaData e6a = EMA(e5a, 5); e6a.Name = "e6a";
			
			FormulaData e1b = EMA(A1, 8.0); e1b.Name = "e1b";
			FormulaData e2b = EMA(e1b, 8.0); e2b.Name = "e2b";
			FormulaData e3b = EMA(e2b, 8.0); e3b.Name = "e3b";
			FormulaData e4b = EMA(e3b, 8.0); e4b.Name = "e4b";
			FormulaData e5b = EMA(e4b, 8.0); e5b.Name = "e5b";
			FormulaData e6b = EMA(e5b, 8.0); e6b.Name = "e6b";
		
			FormulaData e1c = EMA(A1, 13.0); e1c.Name = "e1c";
			FormulaData e2c = EMA(e1c, 13.0); e2c.Name = "e2c";
			FormulaData e3c = EMA(e2c, 13.0); e3c.Name = "e3c";
			FormulaData e4c = EMA(e3c, 13.0); e4c.Name = "e4c";
			FormulaData e5c = EMA(e4c, 13.0); e5c.Name = "e5c";
			FormulaData e6c = EMA(e5c, 13.0); e6c.Name = "e6c";
	
			// These four fixed coefficients weight the sixth, fifth, fourth and third EMA passes
			// in the same way for every length. They sum to exactly 1.0, so a constant price comes
			// back unchanged.
			FormulaData c1 = -0.236029032; c1.Name = "c1";
			FormulaData c2 = 1.853859096; c2.Name = "c2";
			FormulaData c3 = -4.853631096; c3.Name = "c3";
			FormulaData c4 = 4.235801032; c4.Name = "c4";
			
			FormulaData T13 = c1*e6c + c2*e5c + c3*e4c + c4*e3c; T13.Name = "T13";
				T13.SetAttrs("Width2,ColorBlue");
			FormulaData T8 = c1*e6b + c2*e5b + c3*e4b + c4*e3b; T8.Name = "T8";
				T8.SetAttrs("Width2,ColorCyan");
			FormulaData T5 = c1*e6a + c2*e5a + c3*e4a + c4*e3a; T5.Name = "T5";
				T5.SetAttrs("Width2,ColorRed");
			FormulaData T3 = c1*e6 + c2*e5 + c3*e4 + c4*e3; T3.Name = "T3";
				T3.SetAttrs("Width2,ColorGreen");
			
			// The lines are cloned before renaming so that setting the SMA1 to SMA4 names does not
			// rename T3, T5, T8 and T13.
			FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
			FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
			FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
			FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";
			
			
			// Each IF tests one strict top-to-bottom ordering of SMA1 to SMA4 and yields its
			// points or 0. The 22 orderings scored below are all distinct, so at most one term is
			// nonzero on any bar. For example, SMA1>SMA2>SMA3>SMA4 gives P5 = 5 and the exact
			// reverse gives M5 = -5. Every negative ordering is the reverse of a positive one with
			// the opposite score.
			FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0);
			P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0); Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0); Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0); Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0); P3.Name = "P3";
				P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0); Con2D.Name = "Con2D";
			
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
				P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0); Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0); Con1B.Name = "Con1B";
			
			FormulaData P1 = Con1A + Con1B; P1.Name = "P1";
				P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0); M5.Name = "M5";
				M5.SetAttrs("Width2,PointDot,ColorRed");
				
			FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0); ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
				M4.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0); M3.Name = "M3";
				M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0); ConM2D.Name = "ConM2D";
			
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
				M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0); ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";
				M1.SetAttrs("Width2,PointDot,ColorRed");
			
			// TD therefore ranges from -5 to 5. It is 0 on bars with tied lines and on the two
			// orderings not listed, SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2.
			FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD";
			TD.SetAttrs("ColorBlack");
			
			
			// The condition holds when the high two bars back exceeds the highs of the two bars
			// before it and the two bars after it. That is a five-bar peak, confirmed only two
			// bars late. HH takes its value from REF(H, 2) through VALUEWHEN on that condition.
			FormulaData HH = VALUEWHEN(REF(H, 2),
				H<REF(H, 2) & REF(H, 1)<REF(H, 2) & REF(H, 3)<REF(H, 2) & REF(H, 4)<REF(H, 2), 1);
				HH.Name = "F1";
			
			// The mirror test finds a five-bar trough in the low two bars back and feeds LL the
			// same way.
			FormulaData LL = VALUEWHEN(REF(L, 2),
				L>REF(L, 2) & REF(L, 1)>REF(L, 2) & REF(L, 3)>REF(L, 2) & REF(L, 4)>REF(L, 2), 2);
				LL.Name = "F2";
			// a marks the bar where the high crosses above HH. b marks the bar where LL crosses
			// above the low, that is, where the low drops below LL.
			FormulaData a = CROSS(H, HH); a.Name = "a";
			FormulaData b = CROSS(LL, L); b.Name = "b";
			
			// Direction alone is not enough here: Long also needs a positive TD and Short a
			// negative one. With TD at 0, both are 0 whatever the bar counts say.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
			
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
			
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			
			FormulaData fillrgnLong = FILLRGN(Long > 0, 0, Long);
			fillrgnLong.SetAttrs("Brush#50008000");
			FormulaData fillrgnShort = FILLRGN(Short > 0, 0, Short);
			fillrgnShort.SetAttrs("Brush#50800000");
			
			// Short is 0 or 1, so crossing 0.5 marks only the bar where it turns from 0 to 1; only
			// the fills and this Event are returned.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{fillrgnLong, fillrgnShort, Event}, "");	
		}
		
		public override string LongName
		{
			get { return ("Event"); }
		}

		public override string Description
		{
			get 
			{ 
				return ("");
			}
		}
	}
	
	/// <summary>
	/// Compares LRC(C, N) with the N-bar moving average of the close and keeps the state of
	/// whichever side it last moved to.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Linear_Regression_Crossover : FormulaBase
	{
		public double N;
		
		public HK_PS_Linear_Regression_Crossover ()
		{
			AddParam("N", "21", "2", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// When the two values are equal, neither a nor b is true, so the bar counts keep
			// growing and the previous state carries on.
			FormulaData a = LRC(C, N) > MA(C, N); a.Name = "a";
			FormulaData b = LRC(C, N) < MA(C, N); b.Name = "b";
			
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData fillrgnLong = FILLRGN(Long > 0, 0, Long);
			fillrgnLong.SetAttrs("Brush#50008000");
			FormulaData fillrgnShort = FILLRGN(Short > 0, 0, Short);
			fillrgnShort.SetAttrs("Brush#50800000");
			
			return new FormulaPackage(new FormulaData[]{Long, Short, fillrgnLong, fillrgnShort}, "");
		}
		
		public override string LongName
		{
			get { return ("System"); }
		}

		public override string Description
		{
			get 
			{ 
				return ("");
			}
		}
	}
	
	/// <summary>
	/// Uses the same conditions as the crossover above but reports, as Event, the bar where the
	/// Long state begins.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Linear_Regression_Crossover_Long : FormulaBase
	{
		

		public double N;
		
		public HK_PS_Linear_Regression_Crossover_Long ()
		{
			AddParam("N", "21", "2", "100", "", FormulaParamType.Integer);
			
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData a = LRC(C, N) > MA(C, N); a.Name = "a";
			FormulaData b = LRC(C, N) < MA(C, N); b.Name = "b";
			
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
			 
			
			Long.Name = "Long";
			
			Long.SetAttrs("ColorGreen");
			
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
			
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData fillrgnLong = FILLRGN(Long > 0, 0, Long);
			fillrgnLong.SetAttrs("Brush#50008000");
			FormulaData fillrgnShort = FILLRGN(Short > 0, 0, Short);
			fillrgnShort.SetAttrs("Brush#50800000");
			
			// Long is 0 or 1, so CROSS at 0.5 fires once on each bar where Long switches on.
			FormulaData Event = CROSS(Long, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{fillrgnLong, fillrgnShort, Event}, "");
			
		}
		
		public override string LongName
		{
			get { return ("Event"); }
		}

		public override string Description
		{
			get 
			{ 
				return ("");
			}
		}
	}
	
	
	/// <summary>
	/// Uses the same conditions again, reporting the bar where the Short state begins.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Linear_Regression_Crossover_Short : FormulaBase
	{
		

		public double N;
		
		public HK_PS_Linear_Regression_Crossover_Short ()
		{
			AddParam("N", "21", "2", "100", "", FormulaParamType.Integer);
			
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData a = LRC(C, N) > MA(C, N); a.Name = "a";
			FormulaData b = LRC(C, N) < MA(C, N); b.Name = "b";
			
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
			 
			
			Long.Name = "Long";
			
			Long.SetAttrs("ColorGreen");
			
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
			
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData fillrgnLong = FILLRGN(Long > 0, 0, Long);
			fillrgnLong.SetAttrs("Brush#50008000");
			FormulaData fillrgnShort = FILLRGN(Short > 0, 0, Short);
			fillrgnShort.SetAttrs("Brush#50800000");
			
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{fillrgnLong, fillrgnShort, Event}, "");
			
		}
		
		public override string LongName
		{
			get { return ("Event"); }
		}

		public override string Description
		{
			get 
			{ 
				return ("");
			}
		}
	}
	
}
