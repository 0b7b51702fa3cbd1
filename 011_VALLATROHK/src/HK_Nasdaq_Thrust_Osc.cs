/*
 * Computes a bounded thrust percentage from four symbols' close series and smooths it with MA over
 * N1 into TO, then draws MA lines over N2 and N3 on top. Four fill bands mark where TO sits above
 * or below ATO, and where both sit on one side of ATO2. All seven series are returned in one
 * package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge; 
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Nasdaq_Thrust_Osc: FormulaBase
    {
		public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
		public HK_Nasdaq_Thrust_Osc()
        {
			this.AddParam("N1", "21", "0", "200", "",FormulaParamType.Integer);
            this.AddParam("N2", "4", "0", "100", "",FormulaParamType.Integer);
            this.AddParam("N3", "34", "0", "200", "",FormulaParamType.Integer);
            this.AddParam("Sym1", "$ADVQ", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym2", "$DECQ", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym3", "$AVVQ", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym4", "$DVCQ", "", "", "", FormulaParamType.TextBox);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
            FormulaData AA=this.FML(this.SYM1, "C");AA.Name="AA";
FormulaData AD=this.FML(this.SYM2, "C");AD.Name="AD";
FormulaData AV=this.FML(this.SYM3, "C");AV.Name="AV";
FormulaData AX=this.FML(this.SYM4, "C");AX.Name="AX";
// The numerator and denominator use the same two products, so with non-negative inputs and a
// positive sum the value stays between -100 and 100; AA*AV 1800000 and AD*AX 600000 give 1200000 /
// 2400000 * 100 = 50.
FormulaData TO =HK_Nasdaq_Thrust_Osc.MA((AA*AV-AD*AX)/(AA*AV+AD*AX)*100.0,N1);TO.Name = "TO";
TO.SetAttrs("width2,ColorBlack");
FormulaData ATO =HK_Nasdaq_Thrust_Osc.MA(TO,N2);ATO.Name = "ATO";
ATO.SetAttrs("width2,ColorBlue");
FormulaData ATO2 =HK_Nasdaq_Thrust_Osc.MA(TO,N3);ATO2.Name = "ATO2";
ATO2.SetAttrs("Width2,ColorRed");
FormulaData xcolor1 =FILLRGN(TO>ATO,TO,ATO);xcolor1.SetAttrs("Brush#5000FFFF");
FormulaData xcolor2 =FILLRGN(TO<ATO,ATO,TO);xcolor2.SetAttrs("Brush#504169E1");
FormulaData MaxX=HK_Nasdaq_Thrust_Osc.MAX(TO,ATO);MaxX.Name = "MaxX";
FormulaData MinX=HK_Nasdaq_Thrust_Osc.MIN(TO,ATO);MinX.Name = "MinX";
FormulaData xcolor3 =FILLRGN(MinX>ATO2,MinX,ATO2);xcolor3.SetAttrs("Brush#4098FB98");
FormulaData xcolor4 =FILLRGN(MaxX<ATO2,MaxX,ATO2);xcolor4.SetAttrs("Brush#20FF0000");
// SETTEXTVISIBLE is called with false for the three lines only, not for the four fill bands.
SETTEXTVISIBLE(TO,false);
SETTEXTVISIBLE(ATO,false);
SETTEXTVISIBLE(ATO2,false);

return new FormulaPackage(new FormulaData[]{TO,ATO,ATO2,xcolor1,xcolor2,xcolor3,xcolor4},"");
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
