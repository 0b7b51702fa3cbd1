/*
 * Builds a price-chart overlay from the typical price (H+L+C)/3. Three moving averages of 60, 15
 * and 3 bars are each shifted back one bar and paired with a copy one bar further back, so the
 * fill between each pair shows whether that average rose or fell. Max/min values of those pairs
 * drive extra fills where a shorter band lies wholly above or below a longer one. A 60-bar
 * high/low channel built from prior bars is split into eighths, with a filled band between each
 * pair of lines. Run returns a FormulaPackage holding only the series it lists.
 */
using System; using System.Collections;using System.Runtime.CompilerServices;
using JalveVel.Edge;using JalveVel.Edge.Scripting; using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK 
{
[UserCategory("HK")]
public class HK_PL_Dots_w_Donchain_Channel : FormulaBase
{
 
public override string LongName => "Plot on Price";

public override string Description => "";

public HK_PL_Dots_w_Donchain_Channel()
{
}
public override FormulaPackage Run(IDataProvider DP)
{
// DP is assigned to DataProvider before any series is built from H, L, C, HIGH or LOW.
DataProvider = DP;

// 移动平均线定义
FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
MD.Name = "MD";
MD.SetAttrs("width2,ColorBlue");
FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
WD.Name = "WD";
WD.SetAttrs("Width2,ColorBlue");
FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
DD.Name = "DD";
DD.SetAttrs("Width2,ColorBlue");
// DD1 is DD one bar earlier, so DD >= DD1 means the 3-bar average did not fall since the previous
// bar; WD1 and MD1 play the same role for the 15- and 60-bar averages.
FormulaData DD1 = REF(DD, 1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorOrange");
FormulaData WD1 = REF(WD, 1);
WD1.Name = "WD1";
WD1.SetAttrs("Width2,ColorOrange");
FormulaData MD1 = REF(MD, 1);
MD1.Name = "MD1";
MD1.SetAttrs("Width2,ColorOrange");

// 区域填充
FormulaData DDA = FILLRGN(DD >= DD1, DD, DD1);
DDA.SetAttrs("Brush#FF0000FF");
FormulaData DDB = FILLRGN(DD < DD1, DD, DD1);
DDB.SetAttrs("Brush#FFFF8C00");
FormulaData WDA = FILLRGN(WD >= WD1, WD, WD1);
WDA.SetAttrs("Brush#650000FF");
FormulaData WDB = FILLRGN(WD < WD1, WD, WD1);
WDB.SetAttrs("Brush#65FF8C00");
FormulaData MDA = FILLRGN(MD >= MD1, MD, MD1);
MDA.SetAttrs("Brush#300000FF");
FormulaData MDB = FILLRGN(MD < MD1, MD, MD1);
MDB.SetAttrs("Brush#30FF8C00");

// 文本可见性控制
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD1, false);
SETTEXTVISIBLE(MD1, false);

// 最大值和最小值计算
FormulaData MXDD = MAX(new[] { DD, DD1 });
MXDD.Name = "MXDD";
FormulaData MNDD = MIN(new[] { DD, DD1 });
MNDD.Name = "MNDD";
FormulaData MXWD = MAX(new[] { WD, WD1 });
MXWD.Name = "MXWD";
FormulaData MNWD = MIN(new[] { WD, WD1 });
MNWD.Name = "MNWD";
FormulaData MXMD = MAX(new[] { MD, MD1 });
MXMD.Name = "MXMD";
FormulaData MNMD = MIN(new[] { MD, MD1 });
MNMD.Name = "MNMD";

// 多重最大/最小值计算
FormulaData MX2DW = MAX(new[] { MXDD, MXWD });
MX2DW.Name = "MX2DW";
FormulaData MN2DW = MIN(new[] { MNDD, MNWD });
MN2DW.Name = "MN2DW";
MAX(new[] { MXWD, MXMD }).Name = "MX2WM";
MIN(new[] { MNWD, MNMD }).Name = "MN2WM";
MAX(new[] { MXDD, MAX(new[] { MXWD, MXMD }) }).Name = "MX3D";
MIN(new[] { MNDD, MIN(new[] { MNWD, MNMD }) }).Name = "MN3D";

// 区域填充
FormulaData MNMNMX = FILLRGN(MNDD >= MXWD, MNDD, MXWD);
MNMNMX.SetAttrs("Brush#200000FF");
// A fill appears only when one band lies entirely beyond another. For example, MNDD >= MXWD holds
// only when both 3-bar values sit at or above both 15-bar values.
FormulaData MNMXMX = FILLRGN(MXDD < MNWD, MXDD, MNWD);
MNMXMX.SetAttrs("Brush#50FF8C00");
FormulaData MX2DWM = FILLRGN(MX2DW < MNMD, MX2DW, MNMD);
MX2DWM.SetAttrs("Brush#60FF8C00");
FormulaData MIXMX = FILLRGN(MN2DW > MXMD, MN2DW, MXMD);
MIXMX.SetAttrs("Brush#250000FF");

// 高低点和八分线
FormulaData hh = HHV(REF(HIGH, 1), 60);
hh.Name = "hh";
hh.SetAttrs("Width2,ColorBlue");
FormulaData ll = LLV(REF(LOW, 1), 60);
ll.Name = "ll";
ll.SetAttrs("Width2,ColorBlue");
FormulaData phd = hh - ll;
phd.Name = "Height";
FormulaData aa = ll + phd * 0.125;
aa.Name = "A1";
aa.SetAttrs("Width2,ColorGold");
FormulaData bb = ll + phd * 0.25;
bb.Name = "A2";
bb.SetAttrs("Width2,ColorRed");
FormulaData cc = ll + phd * 0.375;
cc.Name = "A3";
cc.SetAttrs("Width2,ColorGreen");
FormulaData dd = ll + phd * 0.5;
dd.Name = "A4";
dd.SetAttrs("Width2,ColorBlue");
FormulaData ee = ll + phd * 0.625;
ee.Name = "A5";
ee.SetAttrs("Width2,ColorGreen");
FormulaData ff = ll + phd * 0.75;
ff.Name = "A6";
ff.SetAttrs("Width2,ColorRed");
FormulaData gg = ll + phd * 0.875;
gg.Name = "A7";
gg.SetAttrs("Width2,ColorGold");

// 八分线填充
FormulaData aw = FILLRGN(1, hh, gg);
aw.SetAttrs("ExtendLR,Brush#40FFD700");
FormulaData bw = FILLRGN(1, gg, ff);
bw.SetAttrs("ExtendLR,Brush#20FF0000");
FormulaData cw = FILLRGN(1, ff, ee);
cw.SetAttrs("ExtendLR,Brush#4598FB98");
FormulaData dw = FILLRGN(1, ee, dd);
dw.SetAttrs("ExtendLR,Brush#4000FFFF");
FormulaData ew = FILLRGN(1, dd, cc);
ew.SetAttrs("ExtendLR,Brush#4000FFFF");
FormulaData fw = FILLRGN(1, cc, bb);
fw.SetAttrs("ExtendLR,Brush#4598FB98");
FormulaData gh = FILLRGN(1, bb, aa);
gh.SetAttrs("ExtendLR,Brush#20FF0000");
FormulaData jk = FILLRGN(1, aa, ll);
jk.SetAttrs("ExtendLR,Brush#40FFD700");

// 八分线文本显示控制
SETTEXTVISIBLE(hh, false);
SETTEXTVISIBLE(ll, false);
SETTEXTVISIBLE(aa, false);
SETTEXTVISIBLE(bb, false);
SETTEXTVISIBLE(cc, false);
SETTEXTVISIBLE(dd, false);
SETTEXTVISIBLE(ee, false);
SETTEXTVISIBLE(ff, false);
SETTEXTVISIBLE(gg, false);

// Of the eighth lines, only dd (A4) is returned as a line; the others show only as edges of the
// fills.
return new FormulaPackage(new FormulaData[] { MD, WD, DD, DD1, WD1, MD1, DDA, DDB, WDA, WDB, MDA, MDB, MNMNMX, MNMXMX, MX2DWM, MIXMX, hh, ll, dd, aw, bw, cw, dw, ew, fw, gh, jk }, "");
}
}
}
