/*
 * Combines four symbols' close series into the difference of two products divided by one million,
 * and smooths it with MA over N1 into MT. MT is then averaged again over N2 and N3. Fill bands
 * shade MT against its short average and both lines against the long one, and the three lines and
 * four bands are returned together.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge; 
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Nasdaq_Market_Thrust: FormulaBase
    {
		public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
		/// <summary>
		/// The constructor registers three integer lengths with defaults 21, 4 and 34, plus four
		/// text symbols; Run reads them through N1 to N3 and SYM1 to SYM4.
		/// </summary>
		public HK_Nasdaq_Market_Thrust()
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
// Example: AA 2000, AV 900, AD 1000, AX 600 give (1800000 - 600000) / 1000000 = 1.2 before MA.
FormulaData MT =HK_Nasdaq_Market_Thrust.MA((AA*AV-AD*AX)/1000000.0,N1);MT.Name = "MT";
MT.SetAttrs("width2,ColorBlack");
FormulaData AMT =HK_Nasdaq_Market_Thrust.MA(MT,N2);AMT.Name = "AMT";
AMT.SetAttrs("width2,ColorBlue");
FormulaData AMT2 =HK_Nasdaq_Market_Thrust.MA(MT,N3);AMT2.Name = "AMT2";
AMT2.SetAttrs("Width2,ColorRed");
FormulaData xcolor1 =FILLRGN(MT>AMT,MT,AMT);xcolor1.SetAttrs("Brush#5000FFFF");
FormulaData xcolor2 =FILLRGN(MT<AMT,AMT,MT);xcolor2.SetAttrs("Brush#504169E1");
FormulaData MaxX=HK_Nasdaq_Market_Thrust.MAX(MT,AMT);MaxX.Name = "MaxX";
FormulaData MinX=HK_Nasdaq_Market_Thrust.MIN(MT,AMT);MinX.Name = "MinX";
// This band appears only where the lower of MT and AMT is above AMT2, and the next one only where
// the upper of them is below it.
FormulaData xcolor3 =FILLRGN(MinX>AMT2,MinX,AMT2);xcolor3.SetAttrs("Brush#4098FB98");
FormulaData xcolor4 =FILLRGN(MaxX<AMT2,MaxX,AMT2);xcolor4.SetAttrs("Brush#20FF0000");
SETTEXTVISIBLE(MT,false);
SETTEXTVISIBLE(AMT,false);
SETTEXTVISIBLE(AMT2,false);

return new FormulaPackage(new FormulaData[]{MT,AMT,AMT2,xcolor1,xcolor2,xcolor3,xcolor4},"");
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
