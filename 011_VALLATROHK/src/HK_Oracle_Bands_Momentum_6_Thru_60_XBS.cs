/*
 * Four chart formulas score trend breadth from ten closing-price momentum readings and emit a
 * single event series when that score crosses a line. Each Run takes price data from the provider
 * it is given. It subtracts from each close the close 6 to 60 bars back (first class) or 7 to 70
 * bars back (the other three), turns each difference into 1 when it is zero or positive, and sums
 * and scales the ones into a 0 to 100 score. The classes differ only in lookback step and in which
 * crossing becomes the returned "Event" series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Fires when the breadth score drops below its own 3-bar average, with lookbacks stepping by 6
	/// bars.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_6_Thru_60_XBS : FormulaBase
	{

		public HK_Oracle_Bands_Momentum_6_Thru_60_XBS() :base()
		{
		}
		/// <summary>
		/// Builds every series from scratch on each call, so nothing carries over between runs.
		/// Only the crossing series is packaged and returned.
		/// </summary>
		public override FormulaPackage Run ( IDataProvider DP )
		{
			// Stores the provider before any price series is built, so CLOSE and the derived
			// series below come from this call's data.
			DataProvider = DP;
			// The suffix is not the lookback. MTM5 compares with 6 bars back, and each next one
			// steps 6 more, up to MTM50 at 60 bars.
			FormulaData MTM5 = CLOSE - REF(CLOSE, 6);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 12);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 18);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 24);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 30);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 36);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 42);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 48);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 54);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 60);
			MTM50.Name = "MTM50";
			// A flat reading counts as up, since the test is >= 0. A close equal to the close 6
			// bars earlier still adds 1.
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";
			// The ten flags sum to 0..10, and multiplying by 10 gives 0..100 in steps of 10. For
			// example, 7 non-negative momenta give TOTAL = 70.
			FormulaData TOTAL = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of the score. Scores of 80, 70 and 40 on the last three bars
			// give TOTALA = 63.33 on the bar scoring 40.
			FormulaData TOTALA = MA(TOTAL, 3);
			TOTALA.Name = "TotalA";
			TOTALA.SetAttrs("Width2,ColorRed");
			// Marks bars where TOTAL moves from above its average to below it. In the example
			// above, the drop to 40 under 63.33 after sitting at or above the average would
			// qualify.
			FormulaData XBS = CROSSBELOW(TOTAL,TOTALA);
			XBS.Name = "Event";
			XBS.SetAttrs("ColorRed");
			// The package holds this one series under the name "Event", with an empty second
			// argument.
			return new FormulaPackage(new FormulaData[]{XBS, }, "");
		}
		/// <summary>
		/// All four classes report the same long name, so the class name is what tells them apart.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		/// <summary>
		/// Left empty in every class here.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
	/// <summary>
	/// Fires when the breadth score rises through the fixed midpoint of 50, using lookbacks that
	/// step by 7 bars.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_7_Thru_70_XA50 : FormulaBase
	{

		public HK_Oracle_Bands_Momentum_7_Thru_70_XA50() :base()
		{
		}
		public override FormulaPackage Run ( IDataProvider DP )
		{
			DataProvider = DP;
			// Same structure as the first class but on a 7-bar step, so MTM50 here reaches back 70
			// bars. A chart needs at least that much history before every flag can compare real
			// prices.
			FormulaData MTM5 = CLOSE - REF(CLOSE, 7);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 14);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 21);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 28);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 35);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 42);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 49);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 56);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 63);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 70);
			MTM50.Name = "MTM50";
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";
			FormulaData TOTAL = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width2,ColorBlack");
			FormulaData TOTALA = MA(TOTAL, 3);
			TOTALA.Name = "TotalA";
			TOTALA.SetAttrs("Width2,ColorRed");
			// The threshold is a constant, not the moving average. Because TOTAL moves in steps of
			// 10, a cross from 40 or below to 60 or above, or a move onto 50 itself, depends on
			// how CROSSABOVE treats equality. TOTALA is computed but plays no part in this event.
			FormulaData XA50 = CROSSABOVE(TOTAL,50);
			XA50.Name = "Event";
			XA50.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]{XA50, }, "");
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
	/// <summary>
	/// Fires when the 7-step breadth score rises above its own 3-bar average. It mirrors the first
	/// class's downward cross, but with the longer lookbacks.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_7_Thru_70_LANDANIX : FormulaBase
	{

		public HK_Oracle_Bands_Momentum_7_Thru_70_LANDANIX() :base()
		{
		}
		public override FormulaPackage Run ( IDataProvider DP )
		{
			DataProvider = DP;
			FormulaData MTM5 = CLOSE - REF(CLOSE, 7);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 14);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 21);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 28);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 35);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 42);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 49);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 56);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 63);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 70);
			MTM50.Name = "MTM50";
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";
			FormulaData TOTAL = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width2,ColorBlack");
			FormulaData TOTALA = MA(TOTAL, 3);
			TOTALA.Name = "TotalA";
			TOTALA.SetAttrs("Width2,ColorRed");
			// An upward cross of TOTAL over TOTALA. Scores of 30, 30 and 70 give an average of
			// 43.33, so a bar scoring 70 after sitting at or below the average qualifies.
			FormulaData LANDANIX = CROSSABOVE(TOTAL,TOTALA);
			LANDANIX.Name = "Event";
			LANDANIX.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]{LANDANIX, }, "");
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
	/// <summary>
	/// Fires when the 7-step breadth score falls through the fixed level of 50, the downward
	/// counterpart of the XA50 class.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_7_Thru_70_XB50 : FormulaBase
	{

		public HK_Oracle_Bands_Momentum_7_Thru_70_XB50() :base()
		{
		}
		public override FormulaPackage Run ( IDataProvider DP )
		{
			DataProvider = DP;
			FormulaData MTM5 = CLOSE - REF(CLOSE, 7);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 14);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 21);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 28);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 35);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 42);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 49);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 56);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 63);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 70);
			MTM50.Name = "MTM50";
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";
			FormulaData TOTAL = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width2,ColorBlack");
			FormulaData TOTALA = MA(TOTAL, 3);
			TOTALA.Name = "TotalA";
			TOTALA.SetAttrs("Width2,ColorRed");
			// Compares against the constant 50 only. A drop from 60 to 40 passes the level in one
			// bar, while landing exactly on 50 depends on CROSSBELOW's handling of equal values.
			FormulaData XB50 = CROSSBELOW(TOTAL,50);
			XB50.Name = "Event";
			XB50.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[]{XB50, }, "");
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
