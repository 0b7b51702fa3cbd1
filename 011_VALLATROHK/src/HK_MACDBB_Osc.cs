/*
 * Turns the MACD line into an oscillator of where it sits inside its own Bollinger bands, smooths
 * that into a signal line, and adds four shaded regions for the chart. Run builds each series from
 * closing prices in one pass and returns the oscillator, the signal and the fills together in one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_MACDBB_Osc : FormulaBase
	{
	    public double BBN;
		public double FASTN;
		public double SIGN;
		public double SLOWN;
		public HK_MACDBB_Osc() {
            // Registers the period parameters. Run reads them through BBN, FASTN, SIGN and SLOWN,
            // whose names match these except for letter case.
            this.AddParam("BBN", "20", "0", "100", "", FormulaParamType.Normal);
            this.AddParam("FastN", "12", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("SigN", "2", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("SlowN", "26", "0", "500", "", FormulaParamType.Normal);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{

			this.DataProvider = DP;
            FormulaData IN = EMA(CLOSE, FASTN) - EMA(CLOSE, SLOWN);
		    IN.Name = "IN";
            // Maps IN's place within SMA ± 2 standard deviations onto -50..50. At the SMA the
            // ratio is 2STD/4STD = 0.5, which gives 0. At SMA + 2STD the ratio is 1, which gives
            // 50. At SMA - 2STD it is 0, which gives -50.
            FormulaData BBOsc = (((IN + 2 * STD(IN, BBN) - SMA(IN, BBN)) / (4 * STD(IN, BBN))) * 100) - 50;
		    BBOsc.Name = "BBOsc";
            BBOsc.SetAttrs("Width2,ColorBlack");
            FormulaData BBSig = EMA(BBOsc, SIGN);
		    BBSig.Name = "BBSig";
            BBSig.SetAttrs("Width2,ColorBlue");
            FormulaData Osc_SigUp = FILLRGN(BBOsc > BBSig, BBOsc ,BBSig);
            Osc_SigUp.SetAttrs("Brush#FF0000FF");
            FormulaData Osc_SigDn = FILLRGN(BBOsc < BBSig, BBOsc, BBSig);
            Osc_SigDn.SetAttrs("Brush#FFFF0000");
            // The two zero fills shade from zero to the nearer of the two lines, and only while
            // both lines are on the same side of zero.
            FormulaData Osc_ZeroUp = FILLRGN((MIN(BBOsc, BBSig) >= 0), MIN(BBOsc, BBSig), 0);
            Osc_ZeroUp.SetAttrs("Brush#70008000");
            FormulaData Osc_ZeroDn = FILLRGN((MAX(BBOsc, BBSig) < 0), MAX(BBOsc, BBSig), 0);
            Osc_ZeroDn.SetAttrs("Brush#70800000");
			return new FormulaPackage(new FormulaData[]{BBOsc,BBSig,Osc_SigUp,Osc_SigDn,Osc_ZeroUp,Osc_ZeroDn,},"");
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
