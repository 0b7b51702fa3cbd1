//FML HK 3 Chaikin Money Flow XB225 WKLY V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Chaikin Money Flow XB225导出事件WKLY
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_Chaikin_Money_Flow_XB225_WKLY : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider is stored on the base before the FML call below, which computes from it.
      DataProvider = DP;
      FormulaData Event;

      // Evaluates the named formula with the '#Week1' suffix and renames its result to Event. This
      // class adds no calculation of its own, so any change to the referenced formula shows up
      // here.
      Event = FML("HK.HK_3_Chaikin_Money_Flow_XB225#Week1");
      Event.Name = "Event";
      return new FormulaPackage(new FormulaData[] { Event },"");
    }
    public override string LongName
    {
      get { return "Event"; }
    }
    public override string Description
    {
      get { return ""; }
    }
  }
}
