/*
 * Computes a breadth score of how many of ten moving averages of the close, with periods 9 through
 * 90 in steps of 9, sit at or below the current close. It then flags the bars where that score
 * crosses above its own 3-bar average. Each period gives a percent bias series, and each bias
 * becomes a 0/1 flag. The ten flags are summed and scaled to the range 0 to 100. Eleven fixed
 * reference levels are also built, and only the Event series goes into the returned package.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_9_Thru_90_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Bias_9_Thru_90_LANDANIX() : base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This must come first, because every series below reads CLOSE through the provider
			// set here.
			base.DataProvider = DP;
			// Bias is the percent gap between the close and its 9-bar moving average: a close of
			// 105 over an average of 100 gives (105 - 100) / 100 * 100 = 5. The lines that follow
			// repeat this with periods 18, 27 and so on up to 90.
			JalveVel.Edge.Scripting.FormulaData A5 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 9)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 9)) * 100);
			A5.Name = "BIAS5";
			JalveVel.Edge.Scripting.FormulaData A10 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 18)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 18)) * 100);
			A10.Name = "BIAS10";
			JalveVel.Edge.Scripting.FormulaData A15 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 27)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 27)) * 100);
			A15.Name = "BIAS15";
			JalveVel.Edge.Scripting.FormulaData A20 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 36)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 36)) * 100);
			A20.Name = "BIAS20";
			JalveVel.Edge.Scripting.FormulaData A25 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 45)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 45)) * 100);
			A25.Name = "BIAS25";
			JalveVel.Edge.Scripting.FormulaData A30 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 54)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 54)) * 100);
			A30.Name = "BIAS30";
			JalveVel.Edge.Scripting.FormulaData A35 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 63)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 63)) * 100);
			A35.Name = "BIAS35";
			JalveVel.Edge.Scripting.FormulaData A40 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 72)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 72)) * 100);
			A40.Name = "BIAS40";
			JalveVel.Edge.Scripting.FormulaData A45 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 81)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 81)) * 100);
			A45.Name = "BIAS45";
			JalveVel.Edge.Scripting.FormulaData A50 = (((base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 90)) / JalveVel.Edge.Scripting.FormulaBase.MA(base.CLOSE, 90)) * 100);
			A50.Name = "BIAS50";
			// The band levels come from constants, not from price: BandWidth = (110 - 0) / 11 =
			// 10. This makes band1 through band11 step down from 100 to 0 in tens, which matches
			// every value total can take.
			JalveVel.Edge.Scripting.FormulaData width = 11;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = 0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = (110);
			highest.Name = "highest";
			JalveVel.Edge.Scripting.FormulaData BandWidth = ((highest - lowest) / width);
			BandWidth.Name = "BandWidth";
			// Each band is derived from the one before it, so changing width, lowest or highest
			// shifts all eleven levels together.
			JalveVel.Edge.Scripting.FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// A bias of exactly zero counts as 1, so a close equal to its average scores the same
			// as a close above it. Each flag is 0 or 1 on every bar.
			JalveVel.Edge.Scripting.FormulaData A5A = JalveVel.Edge.Scripting.FormulaBase.IF((A5 >= 0), 1, 0);
			A5A.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A10A = JalveVel.Edge.Scripting.FormulaBase.IF((A10 >= 0), 1, 0);
			A10A.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A15A = JalveVel.Edge.Scripting.FormulaBase.IF((A15 >= 0), 1, 0);
			A15A.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A20A = JalveVel.Edge.Scripting.FormulaBase.IF((A20 >= 0), 1, 0);
			A20A.Name = "A20";
			JalveVel.Edge.Scripting.FormulaData A25A = JalveVel.Edge.Scripting.FormulaBase.IF((A25 >= 0), 1, 0);
			A25A.Name = "A25";
			JalveVel.Edge.Scripting.FormulaData A30A = JalveVel.Edge.Scripting.FormulaBase.IF((A30 >= 0), 1, 0);
			A30A.Name = "A30";
			JalveVel.Edge.Scripting.FormulaData A35A = JalveVel.Edge.Scripting.FormulaBase.IF((A35 >= 0), 1, 0);
			A35A.Name = "A35";
			JalveVel.Edge.Scripting.FormulaData A40A = JalveVel.Edge.Scripting.FormulaBase.IF((A40 >= 0), 1, 0);
			A40A.Name = "A40";
			JalveVel.Edge.Scripting.FormulaData A45A = JalveVel.Edge.Scripting.FormulaBase.IF((A45 >= 0), 1, 0);
			A45A.Name = "A45";
			JalveVel.Edge.Scripting.FormulaData A50A = JalveVel.Edge.Scripting.FormulaBase.IF((A50 >= 0), 1, 0);
			A50A.Name = "A50";
			// Ten 0/1 flags times 10 keep total between 0 and 100 in steps of 10. For example, a
			// close at or above six of the ten averages gives 60.
			JalveVel.Edge.Scripting.FormulaData total = ((A5A + A10A + A15A + A20A + A25A + A30A + A35A + A40A + A45A + A50A) * 10);
			total.Name = "Total";
			total.SetAttrs("width2,ColorBlack");
			// This 3-bar moving average of total is the signal line for the cross below; totals of
			// 40, 40 and 70 give 50.
			JalveVel.Edge.Scripting.FormulaData totalA = JalveVel.Edge.Scripting.FormulaBase.MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// Event marks the bars where total moves from at or below totalA to above it, so it
			// fires when the breadth score turns up through its own short average.
			JalveVel.Edge.Scripting.FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSSABOVE(total, totalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
		}

		/// <summary>
		/// This returns the same text given to the output series as its name.
		/// </summary>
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
