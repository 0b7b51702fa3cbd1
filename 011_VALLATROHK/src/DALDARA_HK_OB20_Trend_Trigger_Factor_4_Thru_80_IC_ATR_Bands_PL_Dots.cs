using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#nullable disable


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        

public double BBN;
public double P1;
public double P2;
public double TENKANPERIOD;
public double KIJUNPERIOD;
public double CHIKOU_PLT;
public double DALDARA;



public DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_ATR_Bands_PL_Dots()
{
	  // The bounds are min and max as strings. P1 and P2 do not appear in Run. DALDARA runs from 0 to
	  // 23, and 0 leaves every bar series empty.
	  this.AddParam("BBN","60","10","100","",FormulaParamType.Integer);
	  this.AddParam("P1","1",".8","3","",FormulaParamType.Integer);
	  this.AddParam("P2","2","1.8","4","",FormulaParamType.Integer);
	  this.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Integer);
	  this.AddParam("KijunPeriod","26","0","100","",FormulaParamType.Integer);
	  this.AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Integer);
	  this.AddParam("DALDARA","2","0","23","",FormulaParamType.Integer);
}

public override FormulaPackage Run(IDataProvider DP)
{
	this.DataProvider=DP;

	// MID is shifted back one bar so the current bar's price does not feed the centre line. It is
	// named and styled but left out of the returned package.
	var t01=(REF(MA((H+L+C)/3, BBN), 1));
	t01.Name="MID";
	t01.SetAttrs("Width3,ColorBlue");
	var t02=(MA(t01, 60));
	t02.Name="Base";
	var t03=((1) * ATR(10));
	t03.Name="A";
	var t04=(MA(t03, 60));
	t04.Name="TR";
	// The bands sit at fixed multiples of the 60-bar mean of ATR(10) around Base, mirrored above
	// and below. For example, with Base=100 and TR=2, UB1 is 103.236 and LB4 is 86.3.
	var t05=((t02 + (6.85 * t04)));
	t05.Name="UB4";
	t05.SetAttrs("width2,colorGray");
	SETTEXTVISIBLE(t05, false);
	var t06=((t02 + (4.25 * t04)));
	t06.Name="UB3";
	t06.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(t06, false);
	var t07=((t02 + (2.618 * t04)));
	t07.Name="UB2";
	t07.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(t07, false);
	var t08=((t02 + (1.618 * t04)));
	t08.Name="UB1";
	t08.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(t08, false);
	// Cen is cloned rather than reused because the clone gets its own name and style without
	// renaming Base.
	var t09=(t02.Clone());
	t09.Name="Cen";
	t09.SetAttrs("Width3,ColorBlue");
	SETTEXTVISIBLE(t09, false);
	var t10=((t02 - (1.618 * t04)));
	t10.Name="LB1";
	t10.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(t10, false);
	var t11=((t02 - (2.618 * t04)));
	t11.Name="LB2";
	t11.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(t11, false);
	var t12=((t02 - (4.25 * t04)));
	t12.Name="LB3";
	t12.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(t12, false);
	var t13=((t02 - (6.85 * t04)));
	t13.Name="LB4";
	t13.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(t13, false);
	var t14=((((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD))) / 2));
	t14.Name="Tenkan";
	t14.SetAttrs("ColorCyan");
	var t15=((((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD))) / 2));
	t15.Name="Kijun";
	t15.SetAttrs("ColorMagenta");
	// Chikou is hidden unless Chikou_Plt is 1. The negative REF reads the close KijunPeriod bars
	// ahead, so the latest bars have no value.
	var t16=((IF((CHIKOU_PLT == 0), double.NaN, (REF(C, -KIJUNPERIOD)))));
	t16.Name="Chikou";
	t16.SetAttrs("ColorBlack");
	var t17=(MIN(t14, t15));
	t17.Name="MnTK";
	var t18=(MAX(t14, t15));
	t18.Name="MxTK";
	var t19=(t14 >= t15);
	t19.Name="BLTK";
	var t20=(t14 < t15);
	t20.Name="BRTK";
	// Both Senkou lines are shifted forward by KijunPeriod bars. SenkouB uses twice KijunPeriod
	// for its high and low range, which is 52 bars at the default of 26.
	var t21=((REF(((t14 + t15) / 2), KIJUNPERIOD)));
	t21.Name="SenkouA";
	t21.SetAttrs("colorBlue");
	var t22=((REF(((HHV(H, (2 * KIJUNPERIOD))) + (LLV(L, (2 * KIJUNPERIOD)))) / 2, KIJUNPERIOD)));
	t22.Name="SenkouB";
	t22.SetAttrs("Colorred");
	var t23=(MIN(t21, t22));
	t23.Name="MnSAB";
	var t24=(MAX(t21, t22));
	t24.Name="MxSAB";
	var t25=(t21 >= t22);
	t25.Name="BLSAB";
	var t26=(t21 < t22);
	t26.Name="BRSAB";
	// The bullish fill is drawn only where the whole Tenkan/Kijun band sits above the
	// SenkouA/SenkouB band. The fill at line 122 is its bearish mirror.
	var t27=(FILLRGN((t17 > t24), t17, t24));
	t27.SetAttrs("Brush#307FFF00");
	var t28=(FILLRGN((t18 < t23), t18, t23));
	t28.SetAttrs("Brush#30F4A460");
	var t29=(FILLRGN((t21 > t22), t21, t22));
	t29.SetAttrs("Brush#300000FF");
	// Both cloud fills pass the same top and bottom order. Only the condition picks which colour
	// shows, so swapping the arguments would shade the wrong region.
	var t30=(FILLRGN((t22 > t21), t21, t22));
	t30.SetAttrs("Brush#30FF0000");
	var t31=(FILLRGN((t14 > t15), t14, t15));
	t31.SetAttrs("Brush#3500FFFF");
	var t32=(FILLRGN((t15 > t14), t14, t15));
	t32.SetAttrs("Brush#30FF00FF");
	SETTEXTVISIBLE(t14, false);
	SETTEXTVISIBLE(t15, false);
	SETTEXTVISIBLE(t16, false);
	SETTEXTVISIBLE(t21, false);
	SETTEXTVISIBLE(t22, false);
	// DD and WD are the 3-bar and 15-bar typical-price means as of the previous bar. DD1 is DD
	// shifted back one more bar, so DD against DD1 compares consecutive smoothed values.
	var t33=((REF(MA(((H + L + C) / 3), 3), 1)));
	t33.Name="DD";
	t33.SetAttrs("Width2,ColorDarkGreen");
	var t34=((REF(t33, 1)));
	t34.Name="DD1";
	t34.SetAttrs("Width2,ColorDarkGreen");
	var t35=((REF(MA(((H + L + C) / 3), 15), 1)));
	t35.Name="WD";
	t35.SetAttrs("Width3,ColorRed");
	// PLmx and PLmn are the band limits used by DALDARA 22.
	var t36=(MAX(t33, t34));
	t36.Name="PLmx";
	var t37=(MIN(t33, t34));
	t37.Name="PLmn";
	SETTEXTVISIBLE(t33, false);
	SETTEXTVISIBLE(t34, false);
	SETTEXTVISIBLE(t35, false);
	var t38=(FILLRGN((t33 > t34), t33, t34));
	t38.SetAttrs("Brush#5000FF00");
	var t39=(FILLRGN((t33 < t34), t33, t34));
	t39.SetAttrs("Brush#80008000");
	var t40=((HHV(H, 4)) - (REF(LLV(L, 4), 4)));
	t40.Name="Bp1";
	var t41=((REF(HHV(H, 4), 4)) - (LLV(L, 4)));
	t41.Name="Sp1";
	// Trend trigger factor over 4 bars. Bp is the recent high minus the low of the 4 bars before
	// that, and Sp is the earlier high minus the recent low. The difference is scaled by their
	// mean, so for example Bp=6 and Sp=2 gives (4/4)*100=100. The result runs from -200 to 200
	// when both are positive. When Bp+Sp is 0 the division gives NaN or infinity. The blocks that
	// follow repeat this with lookbacks of 8 through 80 in steps of 4.
	var t42=(((t40 - t41)) / ((0.5 * ((t40 + t41)))) * 100);
	t42.Name="Ttf1";
	var t43=((HHV(H, 8)) - (REF(LLV(L, 8), 8)));
	t43.Name="Bp2";
	var t44=((REF(HHV(H, 8), 8)) - (LLV(L, 8)));
	t44.Name="Sp2";
	var t45=(((t43 - t44)) / ((0.5 * ((t43 + t44)))) * 100);
	t45.Name="Ttf2";
	var t46=((HHV(H, 12)) - (REF(LLV(L, 12), 12)));
	t46.Name="Bp3";
	var t47=((REF(HHV(H, 12), 12)) - (LLV(L, 12)));
	t47.Name="Sp3";
	var t48=(((t46 - t47)) / ((0.5 * ((t46 + t47)))) * 100);
	t48.Name="Ttf3";
	var t49=((HHV(H, 16)) - (REF(LLV(L, 16), 16)));
	t49.Name="Bp4";
	var t50=((REF(HHV(H, 16), 16)) - (LLV(L, 16)));
	t50.Name="Sp4";
	var t51=(((t49 - t50)) / ((0.5 * ((t49 + t50)))) * 100);
	t51.Name="Ttf4";
	var t52=((HHV(H, 20)) - (REF(LLV(L, 20), 20)));
	t52.Name="bp5";
	var t53=((REF(HHV(H, 20), 20)) - (LLV(L, 20)));
	t53.Name="sp5";
	var t54=(((t52 - t53)) / ((0.5 * ((t52 + t53)))) * 100);
	t54.Name="ttf5";
	var t55=((HHV(H, 24)) - (REF(LLV(L, 24), 24)));
	t55.Name="bp6";
	var t56=((REF(HHV(H, 24), 24)) - (LLV(L, 24)));
	t56.Name="sp6";
	var t57=(((t55 - t56)) / ((0.5 * ((t55 + t56)))) * 100);
	t57.Name="ttf6";
	var t58=((HHV(H, 28)) - (REF(LLV(L, 28), 28)));
	t58.Name="bp7";
	var t59=((REF(HHV(H, 28), 28)) - (LLV(L, 28)));
	t59.Name="sp7";
	var t60=(((t58 - t59)) / ((0.5 * ((t58 + t59)))) * 100);
	t60.Name="ttf7";
	var t61=((HHV(H, 32)) - (REF(LLV(L, 32), 32)));
	t61.Name="bp8";
	var t62=((REF(HHV(H, 32), 32)) - (LLV(L, 32)));
	t62.Name="sp8";
	var t63=(((t61 - t62)) / ((0.5 * ((t61 + t62)))) * 100);
	t63.Name="ttf8";
	var t64=((HHV(H, 36)) - (REF(LLV(L, 36), 36)));
	t64.Name="bp9";
	var t65=((REF(HHV(H, 36), 36)) - (LLV(L, 36)));
	t65.Name="sp9";
	var t66=(((t64 - t65)) / ((0.5 * ((t64 + t65)))) * 100);
	t66.Name="ttf9";
	var t67=((HHV(H, 40)) - (REF(LLV(L, 40), 40)));
	t67.Name="bp10";
	var t68=((REF(HHV(H, 40), 40)) - (LLV(L, 40)));
	t68.Name="sp10";
	var t69=(((t67 - t68)) / ((0.5 * ((t67 + t68)))) * 100);
	t69.Name="ttf10";
	var t70=((HHV(H, 44)) - (REF(LLV(L, 44), 44)));
	t70.Name="Bp11";
	var t71=((REF(HHV(H, 44), 44)) - (LLV(L, 44)));
	t71.Name="Sp11";
	var t72=(((t70 - t71)) / ((0.5 * ((t70 + t71)))) * 100);
	t72.Name="Ttf11";
	var t73=((HHV(H, 48)) - (REF(LLV(L, 48), 48)));
	t73.Name="Bp12";
	var t74=((REF(HHV(H, 48), 48)) - (LLV(L, 48)));
	t74.Name="Sp12";
	var t75=(((t73 - t74)) / ((0.5 * ((t73 + t74)))) * 100);
	t75.Name="Ttf12";
	var t76=((HHV(H, 52)) - (REF(LLV(L, 52), 52)));
	t76.Name="Bp13";
	var t77=((REF(HHV(H, 52), 52)) - (LLV(L, 52)));
	t77.Name="Sp13";
	var t78=(((t76 - t77)) / ((0.5 * ((t76 + t77)))) * 100);
	t78.Name="Ttf13";
	var t79=((HHV(H, 56)) - (REF(LLV(L, 56), 56)));
	t79.Name="Bp14";
	var t80=((REF(HHV(H, 56), 56)) - (LLV(L, 56)));
	t80.Name="Sp14";
	var t81=(((t79 - t80)) / ((0.5 * ((t79 + t80)))) * 100);
	t81.Name="Ttf14";
	var t82=((HHV(H, 60)) - (REF(LLV(L, 60), 60)));
	t82.Name="Bp15";
	var t83=((REF(HHV(H, 60), 60)) - (LLV(L, 60)));
	t83.Name="Sp15";
	var t84=(((t82 - t83)) / ((0.5 * ((t82 + t83)))) * 100);
	t84.Name="Ttf15";
	var t85=((HHV(H, 64)) - (REF(LLV(L, 64), 64)));
	t85.Name="Bp16";
	var t86=((REF(HHV(H, 64), 64)) - (LLV(L, 64)));
	t86.Name="Sp16";
	var t87=(((t85 - t86)) / ((0.5 * ((t85 + t86)))) * 100);
	t87.Name="Ttf16";
	var t88=((HHV(H, 68)) - (REF(LLV(L, 68), 68)));
	t88.Name="Bp17";
	var t89=((REF(HHV(H, 68), 68)) - (LLV(L, 68)));
	t89.Name="Sp17";
	var t90=(((t88 - t89)) / ((0.5 * ((t88 + t89)))) * 100);
	t90.Name="Ttf17";
	var t91=((HHV(H, 72)) - (REF(LLV(L, 72), 72)));
	t91.Name="Bp18";
	var t92=((REF(HHV(H, 72), 72)) - (LLV(L, 72)));
	t92.Name="Sp18";
	var t93=(((t91 - t92)) / ((0.5 * ((t91 + t92)))) * 100);
	t93.Name="Ttf18";
	var t94=((HHV(H, 76)) - (REF(LLV(L, 76), 76)));
	t94.Name="Bp19";
	var t95=((REF(HHV(H, 76), 76)) - (LLV(L, 76)));
	t95.Name="Sp19";
	var t96=(((t94 - t95)) / ((0.5 * ((t94 + t95)))) * 100);
	t96.Name="Ttf19";
	var t97=((HHV(H, 80)) - (REF(LLV(L, 80), 80)));
	t97.Name="Bp20";
	var t98=((REF(HHV(H, 80), 80)) - (LLV(L, 80)));
	t98.Name="Sp20";
	var t99=(((t97 - t98)) / ((0.5 * ((t97 + t98)))) * 100);
	t99.Name="Ttf20";
	// Each flag is 1 when its factor is at or above 0 and 0 otherwise, and a NaN factor yields 0.
	// Adding all 20 flags gives Total, a value from 0 to 20.
	var t100=((IF((t42 >= 0), 1, 0)));
	t100.Name="A1";
	var t101=((IF((t45 >= 0), 1, 0)));
	t101.Name="A2";
	var t102=((IF((t48 >= 0), 1, 0)));
	t102.Name="A3";
	var t103=((IF((t51 >= 0), 1, 0)));
	t103.Name="A4";
	var t104=((IF((t54 >= 0), 1, 0)));
	t104.Name="A5";
	var t105=((IF((t57 >= 0), 1, 0)));
	t105.Name="A6";
	var t106=((IF((t60 >= 0), 1, 0)));
	t106.Name="A7";
	var t107=((IF((t63 >= 0), 1, 0)));
	t107.Name="A8";
	var t108=((IF((t66 >= 0), 1, 0)));
	t108.Name="A9";
	var t109=((IF((t69 >= 0), 1, 0)));
	t109.Name="A10";
	var t110=((IF((t72 >= 0), 1, 0)));
	t110.Name="A11";
	var t111=((IF((t75 >= 0), 1, 0)));
	t111.Name="A12";
	var t112=((IF((t78 >= 0), 1, 0)));
	t112.Name="A13";
	var t113=((IF((t81 >= 0), 1, 0)));
	t113.Name="A14";
	var t114=((IF((t84 >= 0), 1, 0)));
	t114.Name="A15";
	var t115=((IF((t87 >= 0), 1, 0)));
	t115.Name="A16";
	var t116=((IF((t90 >= 0), 1, 0)));
	t116.Name="A17";
	var t117=((IF((t93 >= 0), 1, 0)));
	t117.Name="A18";
	var t118=((IF((t96 >= 0), 1, 0)));
	t118.Name="A19";
	var t119=((IF((t99 >= 0), 1, 0)));
	t119.Name="A20";
	// Total only reaches its full range after about 160 bars, since Ttf20 needs 80 bars of history
	// plus an 80-bar shift. Before that the longer flags come out as 0.
	var t120=((t100 + t101 + t102 + t103 + t104 + t105 + t106 + t107 + t108 + t109 + t110 + t111 + t112 + t113 + t114 + t115 + t116 + t117 + t118 + t119));
	t120.Name="Total";
	t120.SetAttrs("Width3,ColorBlack");
	var t121=(MA(t120, 5));
	t121.Name="TotalA";
	t121.SetAttrs("Width3,ColorRed");
	var t122=((CLOSE >= REF(CLOSE, 1)));
	t122.Name="Closeup";
	var t123=((CLOSE < REF(CLOSE, 1)));
	t123.Name="CloseDn";
	// Bars for an up close (close at or above the prior close) when the selected signal is
	// bearish. DALDARA 1 means Total fell from the prior bar, and DALDARA 2 to 21 mean the matching flag
	// A1 to A20 is 0. Only one branch can match for a given DALDARA, so the nesting order does not
	// matter. For DALDARA 0, 22 or 23 the series is NaN throughout and draws nothing.
	var t124=((IF((DALDARA == 1) & (t120 < REF(t120, 1)) & t122, STOCK, (IF((DALDARA == 2) & (t100 == 0) & t122, STOCK, (IF((DALDARA == 3) & (t101 == 0) & t122, STOCK, (IF((DALDARA == 4) & (t102 == 0) & t122, STOCK, (IF((DALDARA == 5) & (t103 == 0) & t122, STOCK, (IF((DALDARA == 6) & (t104 == 0) & t122, STOCK, (IF((DALDARA == 7) & (t105 == 0) & t122, STOCK, (IF((DALDARA == 8) & (t106 == 0) & t122, STOCK, (IF((DALDARA == 9) & (t107 == 0) & t122, STOCK, (IF((DALDARA == 10) & (t108 == 0) & t122, STOCK, (IF((DALDARA == 11) & (t109 == 0) & t122, STOCK, (IF((DALDARA == 12) & (t110 == 0) & t122, STOCK, (IF((DALDARA == 13) & (t111 == 0) & t122, STOCK, (IF((DALDARA == 14) & (t112 == 0) & t122, STOCK, (IF((DALDARA == 15) & (t113 == 0) & t122, STOCK, (IF((DALDARA == 16) & (t114 == 0) & t122, STOCK, (IF((DALDARA == 17) & (t115 == 0) & t122, STOCK, (IF((DALDARA == 18) & (t116 == 0) & t122, STOCK, (IF((DALDARA == 19) & (t117 == 0) & t122, STOCK, (IF((DALDARA == 20) & (t118 == 0) & t122, STOCK, (IF((DALDARA == 21) & (t119 == 0) & t122, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	t124.Name="AA1";
	t124.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	// This mirrors AA1 but for down closes. Closeup and CloseDn split every bar with a prior
	// close, so each bar is drawn by at most one of AA1 and AA2.
	var t125=((IF((DALDARA == 1) & (t120 < REF(t120, 1)) & t123, STOCK, (IF((DALDARA == 2) & (t100 == 0) & t123, STOCK, (IF((DALDARA == 3) & (t101 == 0) & t123, STOCK, (IF((DALDARA == 4) & (t102 == 0) & t123, STOCK, (IF((DALDARA == 5) & (t103 == 0) & t123, STOCK, (IF((DALDARA == 6) & (t104 == 0) & t123, STOCK, (IF((DALDARA == 7) & (t105 == 0) & t123, STOCK, (IF((DALDARA == 8) & (t106 == 0) & t123, STOCK, (IF((DALDARA == 9) & (t107 == 0) & t123, STOCK, (IF((DALDARA == 10) & (t108 == 0) & t123, STOCK, (IF((DALDARA == 11) & (t109 == 0) & t123, STOCK, (IF((DALDARA == 12) & (t110 == 0) & t123, STOCK, (IF((DALDARA == 13) & (t111 == 0) & t123, STOCK, (IF((DALDARA == 14) & (t112 == 0) & t123, STOCK, (IF((DALDARA == 15) & (t113 == 0) & t123, STOCK, (IF((DALDARA == 16) & (t114 == 0) & t123, STOCK, (IF((DALDARA == 17) & (t115 == 0) & t123, STOCK, (IF((DALDARA == 18) & (t116 == 0) & t123, STOCK, (IF((DALDARA == 19) & (t117 == 0) & t123, STOCK, (IF((DALDARA == 20) & (t118 == 0) & t123, STOCK, (IF((DALDARA == 21) & (t119 == 0) & t123, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	t125.Name="AA2";
	t125.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	// This is the bullish counterpart of AA1: DALDARA 1 means Total held or rose, and DALDARA 2 to 21 mean
	// the chosen flag is 1. AA1 through AA4 together cover every bar for DALDARA 1 to 21, one series
	// per bar.
	var t126=((IF((DALDARA == 1) & (t120 >= REF(t120, 1)) & t122, STOCK, (IF((DALDARA == 2) & (t100 == 1) & t122, STOCK, (IF((DALDARA == 3) & (t101 == 1) & t122, STOCK, (IF((DALDARA == 4) & (t102 == 1) & t122, STOCK, (IF((DALDARA == 5) & (t103 == 1) & t122, STOCK, (IF((DALDARA == 6) & (t104 == 1) & t122, STOCK, (IF((DALDARA == 7) & (t105 == 1) & t122, STOCK, (IF((DALDARA == 8) & (t106 == 1) & t122, STOCK, (IF((DALDARA == 9) & (t107 == 1) & t122, STOCK, (IF((DALDARA == 10) & (t108 == 1) & t122, STOCK, (IF((DALDARA == 11) & (t109 == 1) & t122, STOCK, (IF((DALDARA == 12) & (t110 == 1) & t122, STOCK, (IF((DALDARA == 13) & (t111 == 1) & t122, STOCK, (IF((DALDARA == 14) & (t112 == 1) & t122, STOCK, (IF((DALDARA == 15) & (t113 == 1) & t122, STOCK, (IF((DALDARA == 16) & (t114 == 1) & t122, STOCK, (IF((DALDARA == 17) & (t115 == 1) & t122, STOCK, (IF((DALDARA == 18) & (t116 == 1) & t122, STOCK, (IF((DALDARA == 19) & (t117 == 1) & t122, STOCK, (IF((DALDARA == 20) & (t118 == 1) & t122, STOCK, (IF((DALDARA == 21) & (t119 == 1) & t122, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	t126.Name="AA3";
	t126.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var t127=((IF((DALDARA == 1) & (t120 >= REF(t120, 1)) & t123, STOCK, (IF((DALDARA == 2) & (t100 == 1) & t123, STOCK, (IF((DALDARA == 3) & (t101 == 1) & t123, STOCK, (IF((DALDARA == 4) & (t102 == 1) & t123, STOCK, (IF((DALDARA == 5) & (t103 == 1) & t123, STOCK, (IF((DALDARA == 6) & (t104 == 1) & t123, STOCK, (IF((DALDARA == 7) & (t105 == 1) & t123, STOCK, (IF((DALDARA == 8) & (t106 == 1) & t123, STOCK, (IF((DALDARA == 9) & (t107 == 1) & t123, STOCK, (IF((DALDARA == 10) & (t108 == 1) & t123, STOCK, (IF((DALDARA == 11) & (t109 == 1) & t123, STOCK, (IF((DALDARA == 12) & (t110 == 1) & t123, STOCK, (IF((DALDARA == 13) & (t111 == 1) & t123, STOCK, (IF((DALDARA == 14) & (t112 == 1) & t123, STOCK, (IF((DALDARA == 15) & (t113 == 1) & t123, STOCK, (IF((DALDARA == 16) & (t114 == 1) & t123, STOCK, (IF((DALDARA == 17) & (t115 == 1) & t123, STOCK, (IF((DALDARA == 18) & (t116 == 1) & t123, STOCK, (IF((DALDARA == 19) & (t117 == 1) & t123, STOCK, (IF((DALDARA == 20) & (t118 == 1) & t123, STOCK, (IF((DALDARA == 21) & (t119 == 1) & t123, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	t127.Name="AA4";
	t127.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// DALDARA 22 colours bars against the band between DD and DD1. Below PLmn is red, at or above PLmx
	// is blue, and between them (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
	var t128=((IF((DALDARA == 22) & (CLOSE < t37) & t122, STOCK, double.NaN)));
	t128.Name="AA5";
	t128.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var t129=((IF((DALDARA == 22) & (CLOSE < t37) & t123, STOCK, double.NaN)));
	t129.Name="AA6";
	t129.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var t130=((IF((DALDARA == 22) & (CLOSE >= t36) & t122, STOCK, double.NaN)));
	t130.Name="AA7";
	t130.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var t131=((IF((DALDARA == 22) & (CLOSE >= t36) & t123, STOCK, double.NaN)));
	t131.Name="AA8";
	t131.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var t132=((IF((DALDARA == 22) & (CLOSE >= t37) & (CLOSE < t36) & t122, STOCK, double.NaN)));
	t132.Name="AA9";
	t132.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var t133=((IF((DALDARA == 22) & (CLOSE >= t37) & (CLOSE < t36) & t123, STOCK, double.NaN)));
	t133.Name="AA10";
	t133.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// DALDARA 23 applies the same three-way colouring against MnTK and MxTK, the band between Tenkan
	// and Kijun, with the same rule when the close equals MnTK.
	var t134=((IF((DALDARA == 23) & (CLOSE < t17) & t122, STOCK, double.NaN)));
	t134.Name="AA11";
	t134.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var t135=((IF((DALDARA == 23) & (CLOSE < t17) & t123, STOCK, double.NaN)));
	t135.Name="AA12";
	t135.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var t136=((IF((DALDARA == 23) & (CLOSE >= t18) & t122, STOCK, double.NaN)));
	t136.Name="AA13";
	t136.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var t137=((IF((DALDARA == 23) & (CLOSE >= t18) & t123, STOCK, double.NaN)));
	t137.Name="AA14";
	t137.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var t138=((IF((DALDARA == 23) & (CLOSE >= t17) & (CLOSE < t18) & t122, STOCK, double.NaN)));
	t138.Name="AA15";
	t138.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var t139=((IF((DALDARA == 23) & (CLOSE >= t17) & (CLOSE < t18) & t123, STOCK, double.NaN)));
	t139.Name="AA16";
	t139.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	SETTEXTVISIBLE(t124, false);
	SETTEXTVISIBLE(t125, false);
	SETTEXTVISIBLE(t126, false);
	SETTEXTVISIBLE(t127, false);
	SETTEXTVISIBLE(t128, false);
	SETTEXTVISIBLE(t129, false);
	SETTEXTVISIBLE(t130, false);
	SETTEXTVISIBLE(t131, false);
	SETTEXTVISIBLE(t132, false);
	SETTEXTVISIBLE(t133, false);
	SETTEXTVISIBLE(t134, false);
	SETTEXTVISIBLE(t135, false);
	SETTEXTVISIBLE(t136, false);
	SETTEXTVISIBLE(t137, false);
	SETTEXTVISIBLE(t138, false);
	SETTEXTVISIBLE(t139, false);


	// The order of this array sets the output series list. Intermediate series such as Base, TR,
	// the Ttf and flag lines, and Total are computed but not returned.
	return new FormulaPackage(new FormulaData[] {			t05,
t06,
t07,
t08,
t09,
t10,
t11,
t12,
t13,
t14,
t15,
t16,
t21,
t22,
t27,
t28,
t29,
t30,
t31,
t32,
t33,
t34,
t35,
t38,
t39,
t124,
t125,
t126,
t127,
t128,
t129,
t130,
t131,
t132,
t133,
t134,
t135,
t136,
t137,
t138,
t139 }, "");
}

		public override  string LongName
		{ 
			get
			{return "Clouds";}
		}

		public override  string Description
		{ 
			get
			{return "";}
		}
	}
}
