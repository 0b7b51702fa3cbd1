/*
 * Scores trend agreement across ten Aroon lookbacks, from 12 to 120 bars in steps of 12, and flags
 * bars where that score crosses above 50. Each lookback gives a 0-or-1 vote. The votes are summed
 * and scaled to 0–100, with a 3-bar average built alongside. The eleven fixed levels use the same
 * width 11 and highest 110 as the 11-bar variants. Only the Event series is returned.
 */
#region SAVE
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Aroon_12_thru_120_XA50: FormulaBase
	{	
		public HK_Oracle_Bands_Aroon_12_thru_120_XA50()
		{	
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData width = 11.0; width.Name = "width";
			FormulaData lowest = 0.0; lowest.Name = "lowest";
			FormulaData highest = 110.0; highest.Name = "highest";
			// BandWidth = 110 / 11 = 10, so band1 through band11 run from 100 down to 0.
			var BandWidth = (highest-  lowest) / width; BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The vote is 1 when Aroon up is at least Aroon down over 12 bars, ties included. The
			// following nine lines repeat this for 24 through 120 bars.
			var A5 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >=0, 1, 0);
			A5.Name = "A5";
			var A10 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >=0, 1, 0);
			A10.Name = "A10";
			var A15 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >=0, 1, 0);
			A15.Name = "A15";
			var A20 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >=0, 1, 0);
			A20.Name = "A20";
			var A25 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >=0, 1, 0);
			A25.Name = "A25";
			var A30 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >=0, 1, 0);
			A30.Name = "A30";
			var A35 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >=0, 1, 0);
			A35.Name = "A35";
			var A40 = IF(FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >=0, 1, 0);
			A40.Name = "A40";
			var A45 = IF(FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >=0, 1, 0);
			A45.Name = "A45";
			var A50 = IF(FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >=0, 1, 0);
			A50.Name = "A50";
			// Scaled vote count, from 0 to 100 in steps of 10. For example, four up-votes give 40.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Upward mirror of the below-50 variant: it compares the raw score with the constant
			// 50, and the series is tagged ColorGreen instead of ColorRed.
			var Eventv0 = CROSSABOVE(Total,50);
			Eventv0.Name = "Event";
			Eventv0.SetAttrs("Width2,ColorGreen");
			List<FormulaData> l = new List<FormulaData> { Eventv0};
			return new FormulaPackage(l.ToArray(), "");
		
		}

		
		/// <summary>
		/// Fixed display name, matching the Event series name.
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
#endregion
