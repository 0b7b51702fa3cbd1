/*
 * Computes the same normalised momentum oscillator as HK_BRALEMEX_Short_Trend_XBS, but fires its
 * event when the oscillator crosses below its upper band. The close change over FN bars is divided
 * by the SN-bar mean absolute one-bar move and smoothed with an EMA. Bands sit 1.3185 standard
 * deviations either side of a 34-bar average, and only the event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Short_Trend_XBUZ : FormulaBase
	{
		public double FN;
		public double LINE1;
		public double LINE2;
		public double SIG;
		public double SIGN;
		public double SN;

		public HK_BRALEMEX_Short_Trend_XBUZ()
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
			FormulaData diff = C - REF(C, this.FN);
			diff.Name = "A";
			// Average of absolute close-to-close changes over SN bars, the scale that makes the
			// ratio below comparable across price levels.
			FormulaData diff2 = MA(ABS(C - REF(C, 1d)), this.SN);
			diff2.Name = "A1";
			FormulaData temp = EMA(diff / diff2, this.SIGN);
			temp.Name = "B";
			temp.SetAttrs("Width2,ColorBlack");
			FormulaData signal = MA(temp, this.SIG);
			signal.Name = "Signal";
			signal.SetAttrs("Width2,ColorBlue");
			// Upper band is the 34-bar mean of the oscillator plus 1.3185 times its 34-bar
			// standard deviation: with mean 0.4 and deviation 1 it sits at 1.7185.
			FormulaData highline = (MA(temp, 34d) + ((FormulaData)1.3185d * STD(temp, 34d)));
			highline.Name = "UZ";
			highline.SetAttrs("Width2,ColorViolet");
			FormulaData lowline = (MA(temp, 34d) - ((FormulaData)1.3185d * STD(temp, 34d)));
			lowline.Name = "LZ";
			lowline.SetAttrs("Width2,ColorViolet");
			// Marks bars where the oscillator drops back under the upper band after being at or
			// above it.
			FormulaData evt = CROSSBELOW(temp, highline);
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
