/*
 * Scales each one-bar close change by recent log-return volatility, then nets these spikes over N2
 * bars into an oscillator. The oscillator is shaded green above zero and red below. Run sets the
 * data provider first, because every series reads from it.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Aggression_Torsanex : FormulaBase
	{
		public double N1;
		public double N2;
		public double RB;

		public Aggression_Torsanex()
		{
			AddParam("N1", "20", "2", "100", "");
			AddParam("N2", "13", "2", "100", "");
			AddParam("RB", "1", "0", "20", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// The log returns stop at the previous close, so the current bar's change never feeds
			// the volatility that scales it.
			var closeLog = LOG(REF(CLOSE, 1) / REF(CLOSE, 2));
			closeLog.Name = "closeLog";
			// The factor sqrt(N1/(N1-1)) rescales the deviation, for example by about 1.026 when
			// N1 is 20.
			var SD = STD(closeLog, N1) * SQRT(N1 / (N1 - 1));
			SD.Name = "SD";
			var x = SD * REF(CLOSE, 1);
			x.Name = "x";
			// With SD 0.01 and a previous close of 100, x is 1, so a close of 102 gives a spike of
			// 2.
			var spike = (CLOSE - REF(CLOSE, 1)) / x;
			spike.Name = "spike";
			spike.SetAttrs("ColorStick");

			var y = IF(spike > 0, spike, 0);
			y.Name = "y";
			var up = SUM(y, N2);
			up.Name = "up";
			var z = IF(spike <= 0, spike, 0);
			z.Name = "z";
			var dn = SUM(ABS(z), N2);
			dn.Name = "dn";

			// Because y and z split each spike by sign, up minus dn equals the N2-bar sum of
			// spikes, which is then divided by 3.
			var SO = (up - dn) / 3;
			SO.Name = "SO";
			SO.SetAttrs("Width2,ColorBlue");

			var FillSO1 = FILLRGN(SO > 0, SO , 0);
			FillSO1.SetAttrs("Brush#5000FF00");
			var FillSO2 = FILLRGN(SO < 0, SO , 0);
			FillSO2.SetAttrs("Brush#50FF0000");

			return new FormulaPackage(new FormulaData[] { spike, SO, FillSO1, FillSO2 }, "");
		}

		public override String LongName { get { return "Osc"; } }

		public override String Description
		{
			get
			{
				return
				 "closeLog:= log(Ref(close,1) / Ref(close,2));\nSD:= stdev(closeLog, length) * Sqrt(N1/ (N1 - 1));\n x:= SDev * Ref(Close,1);\n spike:= (close - Ref(close,1)) / x;\n\n y: = if (spike > 0,spike,0);\nup: = sum(y, N2);\nz: = if (spike <= 0 , spike, 0;\ndn: = sum(AbsValue(z),N2);\n\nspikeOsc:  (up - dn)/3,Width2,ColorBlue;\nSpikeOscR: Ref(SpikeOsc,RB),Width2,ColorRed;\n\n";
			}
		}

	}
}
