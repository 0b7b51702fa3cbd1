//FML HK 3 Chaikin Money Flow XBn225 WKLY V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Chaikin Money Flow XBn225导出事件WKLY
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_Chaikin_Money_Flow_XBn225_WKLY : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider is stored on the base before the FML call reads from it.
      DataProvider = DP;
      FormulaData Event;

      // Evaluates the named formula with the '#Week1' suffix and relabels the result Event. The
      // signal logic lives entirely in the referenced formula.
      Event = FML("HK.HK_3_Chaikin_Money_Flow_XBn225#Week1");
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
