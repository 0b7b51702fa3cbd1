/*
 * Yields the BearRise event by calling that class's formula through FML with a WEEK1 suffix, so
 * the event logic itself lives only in that class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_BearRise_WKLY : FormulaBase
	{
        public HK_HA_AG_5_17_5_Osc_BearRise_WKLY() {}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

			FormulaData Event=FML("HK.HK_HA_AG_5_17_5_Osc_BearRise#WEEK1");
			Event.Name="Event";

			return new FormulaPackage(output:new FormulaData[]{
				Event}, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
