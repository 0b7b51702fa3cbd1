/*
 * Flags bars where the N-bar moving average of on-balance volume and OBV itself cross, using CROSS
 * with the average as the first argument; Event is the only series returned.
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
    public class HK_Oracle_Bands_OBV_XBMA : FormulaBase
	{
		#region Params

		/// <summary>
		/// param0
		/// </summary>
		public double N;
		#endregion

		#region Constructors
		public HK_Oracle_Bands_OBV_XBMA()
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
			// Each bar adds its volume on an up close, subtracts it on a down close and adds 0
			// when unchanged, summed by SUM(...,0).
			FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1),VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)),0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");
			
			FormulaData MOsc = MA(OBV, N);
			MOsc.Name = "MOsc";

			// Argument order is the only difference from XAMA.
			FormulaData Event = CROSS(MOsc, OBV);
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
