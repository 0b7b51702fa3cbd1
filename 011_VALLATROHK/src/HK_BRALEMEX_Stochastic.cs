/*
 * Draws a stochastic-style oscillator centred on 50, with a signal average, fixed 80, 50 and 20
 * reference lines, 34-bar bands and shaded regions. Run binds the data provider, computes a raw
 * price ratio and rescales it. It then builds every line and fill from that one rescaled series
 * and returns all eleven series in drawing order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Stochastic : FormulaBase
	{
		public double N;
		public double SIG;

		public HK_BRALEMEX_Stochastic()
		{
			AddParam("N", "14", "0", "100", "", FormulaParamType.Integer);
			AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The numerator uses the single low N-1 bars back, not the lowest low of the window,
			// while the denominator below is the full N-bar high-low range.
			FormulaData diff = C - REF(L, this.N - 1d);
			diff.Name = "A";
			FormulaData diff2 = (HHV(H, this.N) - LLV(L, this.N));
			diff2.Name = "A1";
			// Maps the ratio r to (100r + 100) / 2, so r of -1, 0 and 1 land on 0, 50 and 100, and
			// r = 0.4 gives 70.
			FormulaData temp = ((diff / diff2 * (FormulaData)100d + (FormulaData)100d) / (FormulaData)2d);
			temp.Name = "B";
			temp.SetAttrs("Width2,ColorBlack");
			FormulaData signal = MA(temp, this.SIG);
			signal.Name = "Signal";
			signal.SetAttrs("Width2,ColorBlue");
			FormulaData eightyline = (FormulaData)80d;
			eightyline.Name = "EightyLine";
			eightyline.SetAttrs("ColorRed");
			FormulaData fiftyline = (FormulaData)50d;
			fiftyline.Name = "FiftyLine";
			fiftyline.SetAttrs("ColorBlack");
			FormulaData twentyline = (FormulaData)20d;
			twentyline.Name = "twentyLine";
			twentyline.SetAttrs("ColorGreen");
			FormulaData highline = (MA(temp, 34d) + ((FormulaData)1.3185d * STD(temp, 34d)));
			highline.Name = "UpperZone";
			highline.SetAttrs("Width2,ColorViolet");
			FormulaData lowline = (MA(temp, 34d) - ((FormulaData)1.3185d * STD(temp, 34d)));
			lowline.Name = "LowerZone";
			lowline.SetAttrs("Width2,ColorViolet");
			// While the oscillator is at or above 50, shades between 50 and the lower of
			// oscillator and signal; the red fill below mirrors this with the higher of the two
			// when it is under 50.
			FormulaData greenfill = FILLRGN((temp >= (FormulaData)50d), MIN(new FormulaData[]
			{
				temp,
				signal
			}), (FormulaData)50d);
			greenfill.SetAttrs("ExtendLR,Brush#33008000");
			FormulaData redfill = FILLRGN((temp < (FormulaData)50d), MAX(new FormulaData[]
			{
				temp,
				signal
			}), (FormulaData)50d);
			redfill.SetAttrs("ExtendLR,Brush#33800000");
			// These two fills shade the gap between oscillator and signal, one while the
			// oscillator is above the signal and one while it is below; bars where they are equal
			// get neither.
			FormulaData darkgreenfill = FILLRGN((temp > signal), temp, signal);
			darkgreenfill.SetAttrs("Brush#66008000");
			FormulaData darkredfill = FILLRGN((temp < signal), temp, signal);
			darkredfill.SetAttrs("Brush#66800000");
			return new FormulaPackage(new FormulaData[]
			{
				temp,
				signal,
				eightyline,
				fiftyline,
				twentyline,
				highline,
				lowline,
				greenfill,
				redfill,
				darkgreenfill,
				darkredfill
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "OSC";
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
