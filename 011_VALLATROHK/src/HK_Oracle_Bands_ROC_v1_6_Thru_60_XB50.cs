/*
 * Computes the ten-offset momentum score and marks the bars where it falls through 50. Run sets
 * the data provider and compares the close with closes 6 to 60 bars back in steps of 6. From these
 * it builds 0/1 flags, a 0 to 100 total and a 3-bar average, and returns only the downward cross
 * as its event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v1_6_Thru_60_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Needed before the series below, which read bars through this provider.
			this.DataProvider = DP;
			// Percent change against the close 6 bars back: 95 against 100 gives -5, which later
			// sets its flag to 0.
			var roc5 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100;
			roc5.Name = "ROC5";
			var roc10 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100;
			roc10.Name = "ROC10";
			var roc15 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100;
			roc15.Name = "ROC15";
			var roc20 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;
			roc20.Name = "ROC20";
			var roc25 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;
			roc25.Name = "ROC25";
			var roc30 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100;
			roc30.Name = "ROC30";
			var roc35 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
			roc35.Name = "ROC35";
			var roc40 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;
			roc40.Name = "ROC40";
			var roc45 = (CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54) * 100;
			roc45.Name = "ROC45";
			var roc50 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100;
			roc50.Name = "ROC50";
			// 1 for a zero or positive change, 0 for a fall.
			var a5 = IF(roc5 >= 0, 1, 0);
			a5.Name = "A5";
			var a10 = IF(roc10 >= 0, 1, 0);
			a10.Name = "A10";
			var a15 = IF(roc15 >= 0, 1, 0);
			a15.Name = "A15";
			var a20 = IF(roc20 >= 0, 1, 0);
			a20.Name = "A20";
			var a25 = IF(roc25 >= 0, 1, 0);
			a25.Name = "A25";
			var a30 = IF(roc30 >= 0, 1, 0);
			a30.Name = "A30";
			var a35 = IF(roc35 >= 0, 1, 0);
			a35.Name = "A35";
			var a40 = IF(roc40 >= 0, 1, 0);
			a40.Name = "A40";
			var a45 = IF(roc45 >= 0, 1, 0);
			a45.Name = "A45";
			var a50 = IF(roc50 >= 0, 1, 0);
			a50.Name = "A50";
			// Counts rising spans and scales by 10; three set gives 30.
			var total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			var totalAverage = MA(total, 3);
			totalAverage.Name = "TotalA";
			totalAverage.SetAttrs("Width2,ColorRed");
			// Fires when the total drops through 50, for example from 60 to 40. This mirrors the
			// rising test in the XA50 formula.
			var signal = CROSSBELOW(total, 50);
			signal.Name = "Event";
			// Red, where the rising event formulas draw green.
			signal.SetAttrs("ColorRed");
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{signal}, "");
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
