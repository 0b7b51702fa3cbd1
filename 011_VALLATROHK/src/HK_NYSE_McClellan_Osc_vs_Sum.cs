/*
 * Draws two lines from two symbols' close series. The first is the normalized net difference
 * passed through EMAs of lengths 13 and 39, and the second is that same EMA difference fed to SUM
 * with no length argument. Both EMA lengths are literal constants.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge; 
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_NYSE_McClellan_Osc_vs_Sum: FormulaBase
    {
		public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
		public HK_NYSE_McClellan_Osc_vs_Sum()
        {
			this.AddParam("N1", "4", "2", "200", "",FormulaParamType.Integer);
            this.AddParam("N2", "34", "4", "300", "",FormulaParamType.Integer);
            this.AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.TextBox);
            this.AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.TextBox);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
            FormulaData AA=this.FML(this.SYM1, "C");AA.Name="AA";
FormulaData AD=this.FML(this.SYM2, "C");AD.Name="AD";
FormulaData RANA =(AA-AD)/(AA+AD);RANA.Name = "RANA";
FormulaData MCO =HK_NYSE_McClellan_Osc_vs_Sum.EMA(RANA,13)-HK_NYSE_McClellan_Osc_vs_Sum.EMA(RANA,39);MCO.Name = "MCO";
MCO.SetAttrs("Width2,ColorBlue");
// The EMA difference is recomputed here rather than reusing MCO, so both expressions must change
// together to keep MCS the SUM of the plotted MCO.
FormulaData MCS =HK_NYSE_McClellan_Osc_vs_Sum.SUM(HK_NYSE_McClellan_Osc_vs_Sum.EMA(RANA,13)-HK_NYSE_McClellan_Osc_vs_Sum.EMA(RANA,39));MCS.Name = "MCS";
MCS.SetAttrs("Width2,ColorBlack");

// Only the two lines are returned, with no fill bands.
return new FormulaPackage(new FormulaData[]{MCO,MCS},"");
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
