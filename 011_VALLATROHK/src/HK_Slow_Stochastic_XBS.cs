/*
 * Computes the K, D and DS slow stochastic chain and returns only an event series marking the bars
 * where D crosses below DS. K is the close's position in the LB-bar range times 100. D averages K
 * over N1 bars, and DS averages D over N2 bars, so DS lags D.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Slow_Stochastic_XBS : FormulaBase
	{

        public double LB;
        public double N1;
        public double N2;
        public HK_Slow_Stochastic_XBS()
		{
			AddParam("LB", "10", "0", "500", "", FormulaParamType.FormulaDefault);
			AddParam("N1", "3", "0", "100", "", FormulaParamType.FormulaDefault);
			AddParam("N2", "3", "0", "100", "", FormulaParamType.FormulaDefault);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData Fd1 = (CLOSE - LLV(LOW, this.LB)) /
				(HHV(H, this.LB) - LLV(LOW, this.LB)) * 100;
			Fd1.Name = "K";
			Fd1.SetAttrs("Width2,ColorBlue");

			FormulaData Fd2 = MA(Fd1, this.N1);
			Fd2.Name = "D";
			Fd2.SetAttrs("Width2,ColorGreen");
			FormulaData Fd3 = MA(Fd2, this.N2);
			Fd3.Name = "DS";
			Fd3.SetAttrs("Width2,ColorBlack");

			// This is the mirror of a D-over-DS crossover. The argument order makes D the series
			// that must end up beneath DS.
			FormulaData Fd4 = CROSSBELOW(Fd2, Fd3);
			Fd4.Name = "Event";
			Fd4.SetAttrs("Width2,ColorBrown");


			return new FormulaPackage(new FormulaData[] { Fd4 }, "");


		}

		public override string LongName
		{
			get {return "Event";}
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
