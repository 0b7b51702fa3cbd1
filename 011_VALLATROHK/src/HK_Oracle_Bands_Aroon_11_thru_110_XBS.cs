/*
 * Scores trend agreement across ten Aroon lookbacks, from 11 to 110 bars in steps of 11, and flags
 * bars where the score crosses below its own 3-bar moving average. Each lookback gives a 0-or-1
 * vote, and the votes are summed and scaled to 0–100. Eleven fixed levels spaced 10 apart are also
 * derived from the width, lowest and highest constants. The returned package holds only the Event
 * series.
 */
#region AUTO
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Aroon_11_thru_110_XBS: FormulaBase
	{	
		public HK_Oracle_Bands_Aroon_11_thru_110_XBS()
		{	
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData width = 11.0; width.Name = "width";
			FormulaData lowest = 0.0; lowest.Name = "lowest";
			FormulaData highest = 110.0; highest.Name = "highest";
			// BandWidth = (110 - 0) / 11 = 10, giving band1 = 100 down to band11 = 0 in steps of
			// 10.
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
			// The vote is 1 when Aroon up is at least Aroon down, ties included, and 0 otherwise.
			// The nine lines after it use 22 through 110 bars.
			var A5 = IF(FML("Aroon(11)[UP]") - FML("Aroon(11)[DOWN]") >=0, 1, 0);
			A5.Name = "A5";
			var A10 = IF(FML("Aroon(22)[UP]") - FML("Aroon(22)[DOWN]") >=0, 1, 0);
			A10.Name = "A10";
			var A15 = IF(FML("Aroon(33)[UP]") - FML("Aroon(33)[DOWN]") >=0, 1, 0);
			A15.Name = "A15";
			var A20 = IF(FML("Aroon(44)[UP]") - FML("Aroon(44)[DOWN]") >=0, 1, 0);
			A20.Name = "A20";
			var A25 = IF(FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]") >=0, 1, 0);
			A25.Name = "A25";
			var A30 = IF(FML("Aroon(66)[UP]") - FML("Aroon(66)[DOWN]") >=0, 1, 0);
			A30.Name = "A30";
			var A35 = IF(FML("Aroon(77)[UP]") - FML("Aroon(77)[DOWN]") >=0, 1, 0);
			A35.Name = "A35";
			var A40 = IF(FML("Aroon(88)[UP]") - FML("Aroon(88)[DOWN]") >=0, 1, 0);
			A40.Name = "A40";
			var A45 = IF(FML("Aroon(99)[UP]") - FML("Aroon(99)[DOWN]") >=0, 1, 0);
			A45.Name = "A45";
			var A50 = IF(FML("Aroon(110)[UP]") - FML("Aroon(110)[DOWN]") >=0, 1, 0);
			A50.Name = "A50";
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// For scores of 60, 40 and 50 on three consecutive bars, TotalA is 50. A single vote
			// change moves Total by 10 but moves TotalA by about 3.3.
			var TotalA = MA(Total,3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Unlike the fixed-50 variant, this signal compares against a moving reference, so it
			// can fire at any score level when the score drops under its average.
			var Eventv0 = CROSSBELOW(Total,TotalA);
			Eventv0.Name = "Event";
			Eventv0.SetAttrs("Width2,ColorRed");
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
