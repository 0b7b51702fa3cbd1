/*
 * Flags bars where on-balance volume and its N-bar moving average cross, using CROSS with OBV as
 * the first argument and the average second; Event is the only series returned.
 */
#define _DEBUG
#region Using declarations

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

#endregion
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_XAMA : FormulaBase
	{
		#region Params

		/// <summary>
		/// param0
		/// </summary>
		public double N;
		#endregion

		#region Constructors
		public HK_Oracle_Bands_OBV_XAMA()
		{
			AddParam("N","3","3","100","",FormulaParamType.Double);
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
			// Signed volume per bar is +VOL on an up close, -VOL on a down close and 0 if
			// unchanged, summed by SUM(...,0).
			FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1),VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)),0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");
			
			FormulaData MOsc = MA(OBV, N);
			MOsc.Name = "MOsc";

			// XBMA passes the same two series in the opposite order.
			FormulaData Event = CROSS(OBV,MOsc);
			Event.Name = "Event";

			FormulaData result = Event;

			#endregion

			return new FormulaPackage(
				new FormulaData[] { result }, "");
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
