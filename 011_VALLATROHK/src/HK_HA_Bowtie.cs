/*
 * Flags bars where the fast simple moving average of the midpoint price crosses both a slow and a
 * medium exponential average. All three periods are public fields registered as parameters in the
 * constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_Bowtie : FormulaBase
	{
		override public string LongName {get{ return "Bowtie" ;}}
		override public string Description {get{ return "" ;}}

		/// <summary>
		/// The fields are read as averaging periods in Run. FASTPERIOD feeds the simple MA on both
		/// crosses.
		/// </summary>
		public double FASTPERIOD;
		public double MEDIUMPERIOD;
		public double SLOWPERIOD;
		public HK_HA_Bowtie()
		{
			AddParam("FastPeriod","10","0","100","",FormulaParamType.PARAM_NUMBER);
			AddParam("MediumPeriod","20","0","100","",FormulaParamType.PARAM_NUMBER);
			AddParam("SlowPeriod","30","0","100","",FormulaParamType.PARAM_NUMBER);
		}
		#region IFormula Members
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData HC = STOCKHEIKINASHI;
			var _HC = HC;
			_HC.Name = "HC";
			FormulaData HO = HC["O"];
			var _HO = HO;
			_HO.Name = "HO";
			var _HH = HC["H"];
			_HH.Name = "HH";
			var _HL = HC["L"];
			_HL.Name = "HL";
			FormulaData Price = ( HO + HC ) / 2;
			var _Price = Price;
			_Price.Name = "Price";
			FormulaData Cond1 = CROSS( EMA( Price,SLOWPERIOD ),MA( Price,FASTPERIOD ) );
			var _Cond1 = Cond1;
			_Cond1.Name = "Cond1";
			FormulaData Cond2 = CROSS( EMA( Price,MEDIUMPERIOD ),MA( Price,FASTPERIOD ) );
			var _Cond2 = Cond2;
			_Cond2.Name = "Cond2";
			// Event holds only on bars where both CROSS results hold together, not when the two
			// crosses fall on different bars.
			FormulaData Event = Cond1 & Cond2;
			var _Event = Event;
			_Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event });
		}
		#endregion
	}
}
