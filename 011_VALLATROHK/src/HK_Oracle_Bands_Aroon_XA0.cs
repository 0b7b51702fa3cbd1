/*
 * Builds an Aroon oscillator, up minus down over period N. It returns only the CROSS of that
 * oscillator against zero, as one series named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_XA0:FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

			FormulaData Osc=FML("Aroon(N)[UP]")-FML("Aroon(N)[DOWN]");
			Osc.Name="Osc";

			// Osc comes first and zero second. XB0 passes them the other way round, so the two
			// formulas mark opposite crossing directions.
			FormulaData Event=CROSS(Osc,0); 
			Event.Name="Event"; 

return new FormulaPackage(new FormulaData[]{Event},"");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
		
        public double N;
	    public HK_Oracle_Bands_Aroon_XA0()
        {
            AddParam("N","3","3","100","",FormulaParamType.INTEGER);
		}
	}
}
