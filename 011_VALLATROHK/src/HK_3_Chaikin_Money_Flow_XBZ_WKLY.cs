//FML HK 3 Chaikin Money Flow XBZ WKLY V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Chaikin Money Flow XBZ导出事件WKLY
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_Chaikin_Money_Flow_XBZ_WKLY : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData Event;

      // The daily XBZ formula evaluated on weekly bars through the "#Week1" suffix.
      Event = FML("HK.HK_3_Chaikin_Money_Flow_XBZ#Week1");
      Event.Name = "Event";
      return new FormulaPackage(new FormulaData[] { Event },"");
    }
    public override string LongName
    {
      // The output name is the same as in the daily formula.
      get { return "Event"; }
    }
    public override string Description
    {
      get { return ""; }
    }
  }
}
