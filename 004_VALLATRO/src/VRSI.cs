/// <summary>
/// Volume Relative Strength Index - Wilder's RSI applied to volume
/// </summary>
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	/// <summary>
	/// Runs the inherited RSI on the V series with length N and returns that single result in a
	/// sub-pane.
	/// </summary>
	[PanePlacement(Overlay=false)]
	[UserCategory("Momentum Indicators")]
	public class VRSI: FormulaBase
	{
		/// <summary>
		/// RSI length; default 6, bounds 1 to 100.
		/// </summary>
		public double	N;

		public VRSI()
		{
            AddParam("N",   "6",   "1", "100", "");
		}
		
		public override FormulaPackage	Run(IDataProvider DP)
		{
			DataProvider=DP;
		
			PANE("SUB");
			
			// No Name or attributes are set on this series.
			FormulaData VRSI=RSI(V,N);
		
			return  new FormulaPackage(new FormulaData[]{VRSI}, "");
		}
		public override string LongName
        {
            get
            {
                return "Volume Relative Strength Index";
            }
        }
        public override string Description
        {
            get
            {
                return "Wilder's RSI applied to volume";
            }

        }
	}
}
