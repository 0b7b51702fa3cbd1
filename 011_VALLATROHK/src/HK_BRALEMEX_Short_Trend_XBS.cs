/*
 * Builds a short-term momentum oscillator from closing prices and returns only a crossover event
 * series. Run binds the data provider, then derives a normalised momentum line and smooths it. It
 * adds a signal average and 34-bar bands, and finally marks bars where the oscillator crosses
 * below its signal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Short_Trend_XBS : FormulaBase
	{
		public double FN;
		public double LINE1;
		public double LINE2;
		public double SIG;
		public double SIGN;
		public double SN;

		public HK_BRALEMEX_Short_Trend_XBS()
		{
			AddParam("FN", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("Line1", "2", "0", "100", "", FormulaParamType.Integer);
			AddParam("Line2", "-2", "-100", "0", "", FormulaParamType.Integer);
			AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("SigN", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("SN", "5", "0", "200", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Net close change over FN bars: with FN 3, a close of 105 against 100 three bars back
			// gives 5.
			FormulaData diff = C - REF(C, this.FN);
			diff.Name = "A";
			FormulaData diff2 = MA(ABS(C - REF(C, 1d)), this.SN);
			diff2.Name = "A1";
			// Dividing by the SN-bar average absolute one-bar move scales momentum by recent bar
			// size, so 5 over an average move of 2 gives 2.5; the EMA over SIGN then smooths that
			// ratio.
			FormulaData temp = EMA(diff / diff2, this.SIGN);
			temp.Name = "B";
			temp.SetAttrs("Width2,ColorBlack");
			FormulaData signal = MA(temp, this.SIG);
			signal.Name = "Signal";
			signal.SetAttrs("Width2,ColorBlue");
			FormulaData highline = (MA(temp, 34d) + ((FormulaData)1.3185d * STD(temp, 34d)));
			highline.Name = "UZ";
			highline.SetAttrs("Width2,ColorViolet");
			FormulaData lowline = (MA(temp, 34d) - ((FormulaData)1.3185d * STD(temp, 34d)));
			lowline.Name = "LZ";
			lowline.SetAttrs("Width2,ColorViolet");
			// This event series is the only one placed in the returned package, so the signal and
			// band lines shape it but are not themselves output.
			FormulaData evt = CROSSBELOW(temp, signal);
			evt.Name = "Event";
			evt.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[]
			{
				evt
			}, "");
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
	}
}
