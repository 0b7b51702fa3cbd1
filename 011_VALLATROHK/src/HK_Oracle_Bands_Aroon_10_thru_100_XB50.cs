/*
 * Counts how many of ten Aroon indicators, periods 10 to 100, have UP at or above DOWN, scales
 * that count to 0–100, and signals when the score falls through 50. Run builds its series top to
 * bottom: constant band levels spaced 10 apart, then one 0-or-1 flag per period, then their sum
 * Total, and finally Event from Total crossing below the fixed level. Every later series depends
 * on earlier ones, so the order must hold. Event is the only series returned, and LongName gives
 * it its label.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Grouped under the HK user category. The class holds no state between Run calls.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Aroon_10_thru_100_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Aroon_10_thru_100_XB50()
		{
		}
		#region Formula Members

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is derived, since every FML, MA and CROSSBELOW call below runs
			// through this formula after it.
			this.DataProvider = DP;

			JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData)11;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData)0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData)110;
			highest.Name = "highest";
			// The band spacing works out to (110 − 0) / 11 = 10.
			JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band is 10 below the previous one, so band1 = 100, band5 = 60, band6 = 50, down
			// to band11 = 0.
			JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// A5 scores 1 when the 10-period Aroon UP value is at or above DOWN and 0 otherwise,
			// so equal values count as up. Nine more flags follow for periods 20 to 100, each
			// named with half its period.
			JalveVel.Edge.Scripting.FormulaData A5 = IF((FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A10 = IF((FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A15 = IF((FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A20 = IF((FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A20.Name = "A20";
			JalveVel.Edge.Scripting.FormulaData A25 = IF((FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A25.Name = "A25";
			JalveVel.Edge.Scripting.FormulaData A30 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A30.Name = "A30";
			JalveVel.Edge.Scripting.FormulaData A35 = IF((FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A35.Name = "A35";
			JalveVel.Edge.Scripting.FormulaData A40 = IF((FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A40.Name = "A40";
			JalveVel.Edge.Scripting.FormulaData A45 = IF((FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A45.Name = "A45";
			JalveVel.Edge.Scripting.FormulaData A50 = IF((FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]")) >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
			A50.Name = "A50";
			// Each up flag adds 10, so Total is a multiple of 10 within 0 to 100. For example, six
			// up periods and four down give 60.
			JalveVel.Edge.Scripting.FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) +
				A30) + A35) + A40) + A45) + A50) * (JalveVel.Edge.Scripting.FormulaData)10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event marks bars where Total drops through 50, the midpoint of its scale and the
			// value of band6. Because Total moves in steps of 10, a fall from 60 or higher is what
			// carries it down past that level.
			JalveVel.Edge.Scripting.FormulaData Event = CROSSBELOW(Total, (JalveVel.Edge.Scripting.FormulaData)50);
			Event.Name = "Event";
			// Drawn red, marking the falling signal.
			Event.SetAttrs("Width2,ColorRed");

			// The package carries Event alone, so it is the only series the caller gets.
			return (new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
				Event
				},
				""));
		}


		#endregion


		#region Properties
		
		/// <summary>
		/// Uses the same label as the returned series.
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


		#endregion

	}

}
