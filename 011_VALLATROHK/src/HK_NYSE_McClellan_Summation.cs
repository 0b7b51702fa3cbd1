/*
 * Feeds the normalized net difference of two symbols' close series through EMAs of lengths 19 and
 * 39. The difference of those EMAs goes to SUM with no length argument, and the result is plotted
 * as the main line. MA lines over N1 and N2 are drawn on top, and four fill bands compare the main
 * line with each average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_NYSE_McClellan_Summation: FormulaBase
    {
		public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
		public HK_NYSE_McClellan_Summation()
        {
			this.AddParam("N1", "4", "2", "200", "", FormulaParamType.Integer);
            this.AddParam("N2", "34", "4", "300", "", FormulaParamType.Integer);
            this.AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym2", "$DECN", "", "", "",FormulaParamType.TextBox);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
            FormulaData AA=this.FML(this.SYM1, "C");AA.Name="AA";
FormulaData AD=this.FML(this.SYM2, "C");AD.Name="AD";
// For non-negative inputs each bar falls between -1 and 1; AA 1800 and AD 1200 give 600 / 3000 =
// 0.2.
FormulaData RANA =(AA-AD)/(AA+AD);RANA.Name = "RANA";
// The EMA difference is wrapped in SUM before any averaging, so ADLA and ADLA2 average the summed
// line rather than the raw difference.
FormulaData ADL =HK_NYSE_McClellan_Summation.SUM(HK_NYSE_McClellan_Summation.EMA(RANA,19)-HK_NYSE_McClellan_Summation.EMA(RANA,39));ADL.Name = "ADL";
ADL.SetAttrs("Width2,ColorBlack");
FormulaData ADLA =HK_NYSE_McClellan_Summation.MA(ADL,N1);ADLA.Name = "ADLA";
ADLA.SetAttrs("width2,ColorBlue");
FormulaData ADLA2 =HK_NYSE_McClellan_Summation.MA(ADL,N2);ADLA2.Name = "ADLA2";
ADLA2.SetAttrs("Width2,ColorRed");
// xcolor1 shades where ADL is above ADLA and xcolor2 where it is below; each call passes the upper
// line first.
FormulaData xcolor1 =FILLRGN(ADL>ADLA,ADL,ADLA);xcolor1.SetAttrs("Brush#5000FFFF");
FormulaData xcolor2 =FILLRGN(ADL<ADLA,ADLA,ADL);xcolor2.SetAttrs("Brush#504169E1");
FormulaData MaxX=HK_NYSE_McClellan_Summation.MAX(ADL,ADLA);MaxX.Name = "MaxX";
FormulaData MinX=HK_NYSE_McClellan_Summation.MIN(ADL,ADLA);MinX.Name = "MinX";
FormulaData xcolor3 =FILLRGN(MinX>ADLA2,MinX,ADLA2);xcolor3.SetAttrs("Brush#4098FB98");
FormulaData xcolor4 =FILLRGN(MaxX<ADLA2,MaxX,ADLA2);xcolor4.SetAttrs("Brush#20FF0000");
SETTEXTVISIBLE(ADL,false);
SETTEXTVISIBLE(ADLA,false);
SETTEXTVISIBLE(ADLA2,false);

return new FormulaPackage(new FormulaData[]{ADL,ADLA,ADLA2,xcolor1,xcolor2,xcolor3,xcolor4},"");
		}
		public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
		public override string Description
        {
            get
            {
                return "";
            }
        }
	}
}
