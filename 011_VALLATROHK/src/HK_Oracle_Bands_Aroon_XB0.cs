/*
 * Builds the same Aroon oscillator over period N. It returns only the CROSS of zero against that
 * oscillator, as one series named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_XB0:FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

			FormulaData Osc=FML("Aroon(N)[UP]")-FML("Aroon(N)[DOWN]");
			Osc.Name="Osc";

			// Zero comes first here, the reverse of XA0's CROSS(Osc,0), so this marks the other
			// direction of the same zero crossing.
			FormulaData Event=CROSS(0,Osc); 
			Event.Name="Event"; 

return new FormulaPackage(new FormulaData[]{Event},"");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
		
        public double N;
	    public HK_Oracle_Bands_Aroon_XB0()
        {
            AddParam("N","3","3","100","",FormulaParamType.INTEGER);
		}
	}
}
