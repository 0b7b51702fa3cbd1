/*
 * Builds an index from three close series: AA plus half of AU, over the sum of all three, as a
 * percentage. That percentage is smoothed by MA over N1 and then lowered by 50 so it centers on
 * zero. Two more MA lines over N2 and N3 are drawn on top, and four fill bands compare the lines.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_NYSE_Velocity_Index : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public HK_NYSE_Velocity_Index()
        {
            // N1 defaults to 10 here, within registered bounds of 0 and 200.
            this.AddParam("N1", "10", "0", "200", "", FormulaParamType.Integer);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.Integer);
            this.AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym3", "$UNCN", "", "", "", FormulaParamType.TextBox);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
            FormulaData AA=this.FML(this.SYM1, "C");AA.Name="AA";
FormulaData AD=this.FML(this.SYM2, "C");AD.Name="AD";
FormulaData AU=this.FML(this.SYM3, "C");AU.Name="AU";
// When AA equals AD, the ratio is exactly 50 whatever AU is, so a window of such bars gives ADL 0.
// Example: AA 1500, AD 1000, AU 500 give (250 + 1500) / 3000 * 100 ≈ 58.33, and minus 50 ≈ 8.33.
// For non-negative inputs ADL lies between -50 and 50.
FormulaData ADL =(HK_NYSE_Velocity_Index.MA((AU/2+AA)/(AA+AD+AU)*100.0,N1)-50.0);ADL.Name = "ADL";
ADL.SetAttrs("Width2,ColorBlack");
FormulaData ADLA =HK_NYSE_Velocity_Index.MA(ADL,N2);ADLA.Name = "ADLA";
ADLA.SetAttrs("width2,ColorBlue");
FormulaData ADLA2 =HK_NYSE_Velocity_Index.MA(ADL,N3);ADLA2.Name = "ADLA2";
ADLA2.SetAttrs("Width2,ColorRed");
FormulaData xcolor1 =FILLRGN(ADL>ADLA,ADL,ADLA);xcolor1.SetAttrs("Brush#5000FFFF");
FormulaData xcolor2 =FILLRGN(ADL<ADLA,ADLA,ADL);xcolor2.SetAttrs("Brush#504169E1");
FormulaData MaxX=HK_NYSE_Velocity_Index.MAX(ADL,ADLA);MaxX.Name = "MaxX";
FormulaData MinX=HK_NYSE_Velocity_Index.MIN(ADL,ADLA);MinX.Name = "MinX";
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
