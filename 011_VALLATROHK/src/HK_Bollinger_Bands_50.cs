/*
 * Builds an MA(CLOSE, N) middle line and four bands at plus and minus P1 and P2 times STDP(CLOSE,
 * N), then splits each of these five lines into a rising and a falling series. Each split series
 * holds the line's value on bars that pass its test and NaN on all others, so a pair draws one
 * line in two styles. Only the ten split series are returned, as up and down pairs.
 */
using JalveVel.Edge;
using VALLATRO;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula for Bollinger Bands
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Bollinger_Bands_50 : FormulaBase
	{
		/// <summary>
		/// Window length that Run passes to both MA and STDP.
		/// </summary>
		public double N;
		/// <summary>
		/// Multiplier of STDP for the inner bands HL and LL; P2 does the same for HL2 and LL2.
		/// </summary>
		public double P1;
		public double P2;

		public HK_Bollinger_Bands_50()
		{
			AddParam("N", "50", "20", "100", "");
			AddParam("P1", "1", "1", "100", "");
			AddParam("P2", "2", "2", "100", "");
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData HL = (MID + P1 * STDP(CLOSE, N));
			HL.Name = "HL";
			HL.SetAttrs("Color#8080c0");
			FormulaData LL = (MID - P1 * STDP(CLOSE, N));
			LL.Name = "LL";
			LL.SetAttrs("Color#8080c0");
			FormulaData HL2 = (MID + P2 * STDP(CLOSE, N));
			HL2.Name = "HL2";
			HL2.SetAttrs("Color#8080c0");
			FormulaData LL2 = (MID - P2 * STDP(CLOSE, N));
			LL2.Name = "LL2";
			LL2.SetAttrs("Color#8080c0");

			// REF(MID, 1) is MID one bar back, and >= puts flat bars in the rising series: MID 10
			// after 10 goes to Midup, while 9.5 after 10 goes to Middn.
			FormulaData Midup = IF(MID >= REF(MID, 1), MID, double.NaN);
			Midup.Name = "Midup";
			Midup.SetAttrs("ColorBlue,partline,width2");
			FormulaData Middn = IF(MID < REF(MID, 1), MID, double.NaN);
			Middn.Name = "Middn";
			Middn.SetAttrs("ColorRed,partline,width2");

			// The four band lines repeat the MID split, with orange for rising and dark red for
			// falling.
			FormulaData HLup = IF(HL >= REF(HL, 1), HL, double.NaN);
			HLup.Name = "HLup";
			HLup.SetAttrs("ColorOrange,partline,width2");
			FormulaData HLdn = IF(HL < REF(HL, 1), HL, double.NaN);
			HLdn.Name = "HLdn";
			HLdn.SetAttrs("ColorDarkRed,partline,width2");
			FormulaData HL2up = IF(HL2 >= REF(HL2, 1), HL2, double.NaN);
			HL2up.Name = "HL2up";
			HL2up.SetAttrs("ColorOrange,partline,width2");
			FormulaData HL2dn = IF(HL2 < REF(HL2, 1), HL2, double.NaN);
			HL2dn.Name = "HL2dn";
			HL2dn.SetAttrs("ColorDarkRed,partline,width2");
			FormulaData LLup = IF(LL>= REF(LL, 1), LL, double.NaN);
			LLup.Name = "LLup";
			LLup.SetAttrs("ColorOrange,partline,width2");
			FormulaData LLdn = IF(LL < REF(LL, 1), LL, double.NaN);
			LLdn.Name = "LLdn";
			LLdn.SetAttrs("ColorDarkRed,partline,width2");
			FormulaData LL2up = IF(LL2 >= REF(LL2, 1), LL2, double.NaN);
			LL2up.Name = "LL2up";
			LL2up.SetAttrs("ColorOrange,partline,width2");
			FormulaData LL2dn = IF(LL2 < REF(LL2, 1), LL2, double.NaN);
			LL2dn.Name = "LL2dn";
			LL2dn.SetAttrs("ColorDarkRed,partline,width2");

			// MID, HL, LL, HL2 and LL2 are not passed in the package; each appears only through
			// its split pair.
			return new FormulaPackage(new FormulaData[] {Midup,Middn,HLup,HLdn,HL2up,HL2dn,LLup,LLdn,LL2up,LL2dn},"");
		}

		public override string LongName
		{
			get
			{
				return "";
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
