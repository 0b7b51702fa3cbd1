/*
 * Plots the average of two weighted closing-price series, taken from the symbols in SYM1 and SYM2,
 * against its EMA over AN bars with a reference line at 1. Shaded regions show whether the average
 * is above or below its EMA. Two more regions mark where both lines sit on the same side of 1. MX1
 * and MN1 exist only to drive those last two fills and are not returned themselves.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Spread_Bear_A_Bull : FormulaBase
	{
		public string SYM1="";
		public string SYM2="";
        public double AN;
        public double WEIGHT1;
        public double WEIGHT2;
        public HK_Spread_Bear_A_Bull()
		{
            AddParam("AN", "5", "2", "100", "", FormulaParamType.FormulaDefault);
            AddParam("Sym1", "TQQQ", "", "", "", FormulaParamType.FormulaString);
            AddParam("Sym2", "SQQQ", "", "", "", FormulaParamType.FormulaString);
            AddParam("Weight1", "1", "0", "100", "", FormulaParamType.FormulaDefault);
            AddParam("Weight2", "1", "0", "100", "", FormulaParamType.FormulaDefault);
            
        }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; 

            // FML fetches the "C" series of the symbol named in SYM1, and scaling by WEIGHT1 lets
            // the two legs be balanced before averaging.
            FormulaData Bull = FML(this.SYM1,"C") * this.WEIGHT1;
            Bull.Name = "Bull";

            FormulaData Bear = FML(this.SYM2, "C") * this.WEIGHT2;
            Bear.Name = "Bear";

            // With closes of 50 and 30 at weight 1, A is (30+50)/2 = 40, so against the level 1
            // this line compares a price average rather than a ratio.
            FormulaData A = (Bear + Bull) / 2;
            A.Name = "A";
            A.SetAttrs("Width2,ColorBlue");

            FormulaData AA = EMA(A, this.AN);
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorRed");

            FormulaData Z = 1;
            Z.Name = "Z";
            Z.SetAttrs("ColorBlack");

            // MX1 and MN1 are per-bar maximum and minimum of A and AA, so MN1 > 1 means both lines
            // are above 1 and MX1 < 1 means both are below.
            FormulaData MX1 = MAX(new FormulaData[] { A, AA });
            MX1.Name = "MX1";

            FormulaData MN1 = MIN(new FormulaData[] { A, AA });
            MN1.Name = "MN1";

            FormulaData FILLRGN1 = FILLRGN((A > AA),A, AA);
            FILLRGN1.SetAttrs("Brush#650000FF");

            FormulaData FILLRGN2 = FILLRGN((A < AA), A, AA);
            FILLRGN2.SetAttrs("Brush#65FF0000");

            // FILLRGN3 shades between the lower line and 1 only when both lines clear 1, for
            // example A 1.2 and AA 1.1. FILLRGN4 does the opposite below 1. Bars where A and AA
            // straddle 1 get neither.
            FormulaData FILLRGN3 = FILLRGN((MN1 > 1), MN1, 1);
            FILLRGN3.SetAttrs("Brush#3000BFFF");

            FormulaData FILLRGN4 = FILLRGN((MX1 < 1), MX1, 1);
            FILLRGN4.SetAttrs("Brush#30FFB6C1");


			return new FormulaPackage(new FormulaData[] { A, AA,Z , FILLRGN1 ,FILLRGN2, FILLRGN3, FILLRGN4}, "");

           
		}

		public override string LongName
		{
			get {return "Osc";}
		}

		public override string Description
		{
			get {return "";}
		}
    }
}
