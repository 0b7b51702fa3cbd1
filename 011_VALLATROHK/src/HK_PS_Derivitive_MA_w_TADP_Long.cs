/*
 * Computes the same trend score and Long and Short states as the System formula, but outputs only
 * the two fills plus an Event series marking the bar where Long switches on.
 */
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

[UserCategory("HK")]
public class HK_PS_Derivitive_MA_w_TADP_Long : FormulaBase
{
    public double N = 0;
    public double N2 = 0;
    public HK_PS_Derivitive_MA_w_TADP_Long() 
    {
        AddParam("N", "28", "2", "100", "", FormulaParamType.Integer);
        AddParam("N2", "5", "2", "100", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        //======================================巴菲特趋势主公式
        //取出每日的均线价格
      
        var ML1 = MA(CLOSE,50);ML1.Name="ML1";
        var ML2 = MA(CLOSE,200);ML2.Name="ML2";
    
        var RecP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE>ML1,1,0); RecP.Name="RecP";   RecP.SetAttrs("ColorLightGreen");
        var WarnP =IF(ML1>ML2 & CLOSE>ML2 & CLOSE<ML1,-1,0);   WarnP.Name="WarnP";    WarnP.SetAttrs("ColorOrange");
        var AcumP =IF(ML1<ML2 & CLOSE>ML2 & CLOSE>ML1,2,0);  AcumP.Name="AcumP";      AcumP.SetAttrs("ColorGreen");
        var DispP =IF(ML1>ML2 & CLOSE<ML2 & CLOSE<ML1,-2,0);   DispP.Name="DispP";     DispP.SetAttrs("ColorRed");
        var BullP =IF(ML1>ML2 & CLOSE>ML2 & CLOSE>ML1,3,0);  BullP.Name="BullP";      BullP.SetAttrs("ColorDarkGreen");
        var BearP =IF(ML1<ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0);  BearP.Name="BearP";   BearP.SetAttrs("ColorDarkRed");
        var td = RecP+WarnP+AcumP+DispP+BullP+BearP;      td.Name="TD";

        var tai = (HHV(MA(C,N), N2)-LLV(MA(C,N),N2))/C*100; tai.Name="tai";

        // True when the prior bar's average is the lowest of the last four, so the current bar's
        // average is no lower than it; an exact equality of doubles decides this.
        var maTrough=REF(MA(C,N),1)==LLV(MA(C,N),4); maTrough.Name="a";
        // True only on the bar where tai falls below 4 after being at or above 4 on the bar
        // before.
        var taiDrop= tai<4 & REF(tai,1)>=4; taiDrop.Name="b";
        // Long needs the trough to be more recent than the drop and a positive score; when both
        // events fall on the same bar, neither Long nor Short holds.
        var Long = (BARSSINCE(maTrough) < BARSSINCE(taiDrop)) & (td>0);  Long.Name="Long";    Long.SetAttrs("ColorGreen");
        var Short = (BARSSINCE(maTrough) >BARSSINCE(taiDrop)) & (td< 0);   Short.Name="Short"; Short.SetAttrs("ColorRed");

        var F1 = FILLRGN(Long>0,0,Long);   F1.SetAttrs("Brush#50008000");
        var F2 = FILLRGN(Short>0,0,Short);    F2.SetAttrs("Brush#50800000");
        // Long is 0 or 1, so crossing 0.5 flags just the bar where it turns on.
        var F3 = CROSS(Long,0.5) ; F3.Name="Event";
        return new FormulaPackage(new FormulaData[]
        {   F1,
            F2,
            F3,
        }, "");
    }
    public override string LongName => "Event";

    public override string Description => "";
}
