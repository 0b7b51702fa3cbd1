/*
 * Flags the first bar of each bearish run. A bar is bearish when its close is below the 34-bar EMA
 * of lows and below the lower of T1 and T2. These are the same blended EMA-chain curves used by
 * the long formulas. Only the one-bar event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]

	public class HK_Raghee_Horner_Grab_Candles_w_Tilson_Short_Entry :  FormulaBase
	{
        /// <summary>
        /// Period for the EMA chain behind T1; N2 drives the chain behind T2.
        /// </summary>
        public double N1;
        public double N2;

		public HK_Raghee_Horner_Grab_Candles_w_Tilson_Short_Entry()
		{
            AddParam("N1", "3", "0", "100", "");   // Manual
            AddParam("N2", "4", "0", "100", "");   // Manual
		}

		public override string LongName{get{return "Event";}}
		public override string Description{get{return ""; }}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; 
			FormulaData AV1 = (O+C)/2; AV1.Name = "A1";
			FormulaData E1 = EMA(AV1, N1); E1.Name = "e1";
			FormulaData E2= EMA(E1, N1); E2.Name = "e2";
			FormulaData E3= EMA(E2, N1); E3.Name ="e3";
			FormulaData E4= EMA(E3, N1); E4.Name = "e4";
			FormulaData E5= EMA(E4, N1); E5.Name = "e5";
			FormulaData E6= EMA(E5, N1); E6.Name = "e6";
			FormulaData E1A= EMA(AV1, N2); E1A.Name = "e1a";
			FormulaData E2A= EMA(E1A, N2); E2A.Name = "e2a";
			FormulaData E3A= EMA(E2A, N2); E3A.Name = "e3a";
			FormulaData E4A= EMA(E3A, N2); E4A.Name = "e4a";
			FormulaData E5A= EMA(E4A, N2); E5A.Name = "e5a";
			FormulaData E6A= EMA(E5A, N2); E6A.Name = "e6a";
			FormulaData C1= new FormulaData(-0.236029032); C1.Name = "c1";
			FormulaData C2= new FormulaData(1.853859096); C2.Name = "c2";
			FormulaData C3= new FormulaData(-4.853631096); C3.Name = "c3";
			FormulaData C4= new FormulaData(4.235801032); C4.Name = "c4";
			// The four weights sum to 1, so a flat input yields the same flat curve.
			FormulaData T2= C1*E6A+C2*E5A+C3*E4A+C4*E3A; T2.Name = "T2"; T2.SetAttrs("Width2,ColorDARKBLUE");
			FormulaData T1= C1*E6+C2*E5+C3*E4+C4*E3; T1.Name = "T1"; T1.SetAttrs("Width2,ColorTEAL");
			FormulaData HB= EMA(HIGH, 34); HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen");
			FormulaData CB= EMA(CLOSE, 34); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
			FormulaData LB= EMA(LOW, 34); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");
			FormulaData Bullish= IF(C>HB&C>MAX(T1,T2), 1, 0); Bullish.Name = "Bullish"; Bullish.SetAttrs("width2,ColorGreen");
			// With LB at 99, T1 at 98 and T2 at 100, a close of 97 gives 1, but a close of 98.5
			// gives 0 because it is not below T1.
			FormulaData Bearish= IF(C<LB&C<MIN(T1,T2), 1, 0); Bearish.Name = "Bearish"; Bearish.SetAttrs("width2,ColorRed");
			FormulaData Neutral= IF(Bullish==0&Bearish==0, 1, 0); Neutral.Name = "Neutral"; Neutral.SetAttrs("width2,ColorBlue");
			// C# evaluates each == before the &. For Bearish 0,1,1,0,1 the Event is 0,1,0,0,1, so
			// it marks only the first bar of each bearish run.
			FormulaData Event= (Bearish==1&REF(Bearish, 1)==0); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
			
			return new FormulaPackage(new[]{Event},"");
		}
	}

}
