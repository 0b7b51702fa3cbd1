/*
 * Plots one stick series: each bar's volume scaled by where the close sits in the bar's range,
 * taken relative to the close.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_Daily_Volume_Index : FormulaBase {

        public HK_Daily_Volume_Index() {
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			// Equals (2C − L − H) / C × V; with C 10, L 8, H 11 and V 1000 it gives (0.2 − 0.1) ×
			// 1000 = 100.
			FormulaData index = ((this.C - this.L)/this.C  - (this.H - this.C) / this.C ) * this.V;
			index.Name = "A";
			index.SetAttrs("ColorStick");
			return new FormulaPackage(new FormulaData[]{index});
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
