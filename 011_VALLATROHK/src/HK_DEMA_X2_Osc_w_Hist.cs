/*
 * Builds an oscillator from the fast (N1) and slow (N2) double-smoothed midpoint averages: their
 * difference, an MA of that difference over SN bars, and a histogram of the difference minus that
 * signal. The fills shade three things: the histogram against zero, the difference against its
 * signal, and the band where both lines lie on the same side of both the histogram and zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_X2_Osc_w_Hist : FormulaBase {
		public double N1;
		public double N2;
		public double SN;

		public HK_DEMA_X2_Osc_w_Hist() {
			this.AddParam("N1", "3", "0", "100", "");
			this.AddParam("N2", "9", "0", "100", "");
			this.AddParam("SN", "3", "0", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData ma1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N1);
			ma1.Name = "MA1";
			FormulaData ma2 = EMA(ma1, this.N1);
			ma2.Name = "MA2";
			FormulaData mab1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N2);
			mab1.Name = "MAB1";
			FormulaData mab2 = EMA(mab1, this.N2);
			mab2.Name = "MAB2";
			FormulaData dif = (ma2 - mab2) * 100d / 100d;
			dif.Name = "Dif";
			dif.SetAttrs("Width2,ColorBlue");
			FormulaData signalLine = MA(dif, SN);
			signalLine.Name = "SL";
			signalLine.SetAttrs("Width2,ColorRed");
			// Positive while dif is above its signal; dif 2 and SL 1.5 give 0.5.
			FormulaData hist = dif - signalLine;
			hist.Name = "Hist";
			hist.SetAttrs("Width2,ColorBlack");
			FormulaData histUp = this.FILLRGN((hist > 0d), hist, 0d);
			histUp.SetAttrs("Brush#FF696969");
			FormulaData histDown = this.FILLRGN((0d > hist), 0d, hist);
			histDown.SetAttrs("Brush#FF696969");
			FormulaData difUp = this.FILLRGN((dif > signalLine), dif, signalLine);
			difUp.SetAttrs("Brush#900000FF");
			FormulaData difDown = this.FILLRGN((signalLine > dif), signalLine, dif);
			difDown.SetAttrs("Brush#90FF0000");
			// Shades from MAX(hist, 0) up to MIN(dif, SL), but only while both lines lie above
			// both; with dif 2, SL 1.5 and hist 0.5 the band runs from 0.5 to 1.5.
			FormulaData agreeUp = this.FILLRGN((MIN(new FormulaData[]{dif, signalLine}) > MAX(new FormulaData[]{hist, 0d})), MIN(new FormulaData[]{dif, signalLine}), MAX(new FormulaData[]{hist, 0d}));
			agreeUp.SetAttrs("Brush#5000FF00");
			// This is the mirror case below: it shades from MAX(dif, SL) up to MIN(hist, 0) when
			// both lines are under both.
			FormulaData agreeDown = this.FILLRGN((MIN(new FormulaData[]{hist, 0d}) > MAX(new FormulaData[]{dif, signalLine})), MIN(new FormulaData[]{hist, 0d}), MAX(new FormulaData[]{dif, signalLine}));
			agreeDown.SetAttrs("Brush#50FF0000");
			return new FormulaPackage(new FormulaData[]{dif, signalLine, hist, histUp, histDown, difUp, difDown, agreeUp, agreeDown});
		}

		public override string LongName {
			get {
				return "MA's";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}


  }
