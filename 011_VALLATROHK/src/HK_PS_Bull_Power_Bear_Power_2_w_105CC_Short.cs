/*
 * Computes the same TD filter, slope events and Long/Short series as the combined system. It then
 * returns the two shaded regions plus an Event series that marks each entry into the short state.
 */
namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_PS_Bull_Power_Bear_Power_2_w_105CC_Short  : JalveVel.Edge.Scripting.FormulaBase
{
   public double N;
   public HK_PS_Bull_Power_Bear_Power_2_w_105CC_Short() : base()
   {
    base.AddParam("N","5","2","100","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
  }

   public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) 
   {
   base.DataProvider=DP;
   JalveVel.Edge.Scripting.FormulaData TD=IF(SUM((C<MA(C,105)),5)>4,-1,IF(SUM((C>MA(C,105)),5)>4,1,0)); TD.Name="TD"; TD.SetAttrs("colorstick");
   // Var1 flags bars where the N-bar regression slope of low minus the 13-bar EMA rose from the
   // previous bar. Var2 flags bars where the same slope taken on the high fell.
   JalveVel.Edge.Scripting.FormulaData Var1=SLOPELR((L-EMA(C,13)),N)>REF(SLOPELR((L-EMA(C,13)),N),1); Var1.Name="Var1";
   JalveVel.Edge.Scripting.FormulaData Var2=SLOPELR((H-EMA(C,13)),N)<REF(SLOPELR((H-EMA(C,13)),N),1); Var2.Name="Var2";
   JalveVel.Edge.Scripting.FormulaData a=(IF((BARSSINCE(Var1)<BARSSINCE(Var2)),1,0))==1; a.Name="a";
   JalveVel.Edge.Scripting.FormulaData b=(IF((BARSSINCE(Var1)<BARSSINCE(Var2)),1,0))==0; b.Name="b";
   JalveVel.Edge.Scripting.FormulaData Long=(BARSSINCE(a)<BARSSINCE(b)) & TD>0; Long.Name="Long"; Long.SetAttrs("ColorGreen");
   JalveVel.Edge.Scripting.FormulaData Short=(BARSSINCE(a)>BARSSINCE(b)) & TD<0; Short.Name="Short"; Short.SetAttrs("ColorRed");
   JalveVel.Edge.Scripting.FormulaData LFill=FILLRGN(Long>0,0,Long); LFill.SetAttrs("Brush#50008000");
   JalveVel.Edge.Scripting.FormulaData SFill=FILLRGN(Short>0,0,Short); SFill.SetAttrs("Brush#50800000");
   // Short takes only 0 or 1, so crossing 0.5 fires on the bar it turns from 0 to 1. For example,
   // a TD that drops to -1 while b already holds starts Short and fires Event on that bar.
   JalveVel.Edge.Scripting.FormulaData Event=CROSS(Short,0.5); Event.Name="Event";
    return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{LFill,SFill,Event},"");
}
	public override string LongName { get { return "Event"; } }
	public override string Description { get  { return "";} }
}

}
