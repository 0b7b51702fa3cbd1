/*
 * Builds a composite detrended oscillator from the close minus its WMA over 5, 13 and 21 bars,
 * weighted toward the longer periods. It then adds an MA of the composite over SIG bars as a
 * signal, upper and lower zones from the composite's 30-bar MA and STD, a zero line, and fills of
 * the composite against zero and against the signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DeTrended_Osc_Wilders : FormulaBase {
		public double SIG;

		public HK_DeTrended_Osc_Wilders() {
			this.AddParam("Sig", "3", "2", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData osc5 = this.C - WMA(this.C, 5d);
			osc5.Name = "A1";
			osc5.SetAttrs("Width2,ColorGreen");
			FormulaData osc13 = this.C - WMA(this.C, 13d);
			osc13.Name = "A2";
			osc13.SetAttrs("Width2,ColorRed");
			FormulaData osc21 = this.C - WMA(this.C, 21d);
			osc21.Name = "A3";
			osc21.SetAttrs("Width2,ColorBlue");
			// The weights 1, 2 and 3 sum to 6, so the result is a weighted mean; osc5 0.6, osc13
			// 0.3 and osc21 0.1 give (0.6 + 0.6 + 0.3) / 6 = 0.25.
			FormulaData composite = (osc5 + 2d * osc13 + 3d * osc21) / 6d;
			composite.Name = "A4";
			composite.SetAttrs("width2,ColorBlack");
			FormulaData signal = MA(composite, SIG);
			signal.Name = "Signal";
			signal.SetAttrs("Width2,ColorBlue");
			// The zones sit 1.3185 times the composite's 30-bar STD above and below its 30-bar MA.
			FormulaData upperZone = MA(composite, 30d) + 1.3185 * STD(composite, 30d);
			upperZone.Name = "UZ";
			upperZone.SetAttrs("Width2,ColorViolet");
			FormulaData lowerZone = MA(composite, 30d) - 1.3185 * STD(composite, 30d);
			lowerZone.Name = "LZ";
			lowerZone.SetAttrs("Width2,ColorViolet");
			// A constant series, so that zero can be styled and returned alongside the other
			// lines.
			FormulaData zeroLine = 0d;
			zeroLine.SetAttrs("ColorBlack");
			FormulaData positiveFill = this.FILLRGN((0d < composite), 0d, composite);
			positiveFill.SetAttrs("Brush#33008000");
			FormulaData negativeFill = this.FILLRGN((0d > composite), 0d, composite);
			negativeFill.SetAttrs("Brush#33800000");
			FormulaData aboveSignalFill = this.FILLRGN((composite > signal), composite, signal);
			aboveSignalFill.SetAttrs("Brush#66008000");
			FormulaData belowSignalFill = this.FILLRGN((composite < signal), composite, signal);
			belowSignalFill.SetAttrs("Brush#66800000");
			return new FormulaPackage(new FormulaData[]{composite, signal, upperZone, lowerZone, zeroLine, positiveFill, negativeFill, aboveSignalFill, belowSignalFill});
		}

		public override string LongName {
			get {
				return "Osc";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}


  }
