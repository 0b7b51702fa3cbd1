/*
 * Counts how many of ten close-versus-open average pairs, with lengths 3 through 30 in steps of 3,
 * have the close average at or above the open average. It scales that count to 0–100 as Total and
 * marks bars where Total crosses above its own 3-bar average. Only Event is returned.
 */
#define _DEBUG
#region Using declarations

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_3_Thru_30_LANDANIX : FormulaBase
	{
		#region Constructors
		public HK_Oracle_Bands_OC_v2_3_Thru_30_LANDANIX()
		{
		}
		#endregion

		#region Run
		/// <summary>
		/// Calculates data series of this formula using the specified data source.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			#region Run body 
			
			// Each flag is 1 when the average close over its length is at or above the average
			// open, ties included, and 0 otherwise.
			FormulaData A5 =  IF(MA(C,3) >= MA(O,3),1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MA(C,6) >= MA(O,6),1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MA(C,9) >= MA(O,9),1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MA(C,12) >= MA(O,12),1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MA(C,15) >= MA(O,15),1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MA(C,18) >= MA(O,18),1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MA(C,21) >= MA(O,21),1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MA(C,24) >= MA(O,24),1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MA(C,27) >= MA(O,27),1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MA(C,30) >= MA(O,30),1, 0);
			A50.Name = "A50";

			// For example, 4 of 10 flags set gives 40, and the score always moves in steps of 10.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");


			// XA50 and XB50 compare Total with a fixed 50 instead of TotalA.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			FormulaData res = Event;

			#endregion
		    return new FormulaPackage(new [] { res }, "");
		}

		public  override string LongName
		{
			get { return "Event"; }
		}

		public  override string Description
		{
			get { return ""; }
		}
		#endregion
	}
}
