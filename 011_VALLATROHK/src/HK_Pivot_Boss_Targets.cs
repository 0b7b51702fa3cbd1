/*
 * Derives pivot levels from the LB bars before the current one: PP, the midpoint BP and the target
 * TP, plus quarter steps between PH and PL that are shown as four shaded bands. The quarter levels
 * and PC are not returned themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_Pivot_Boss_Targets : FormulaBase
	{

		public double LB;

		public HK_Pivot_Boss_Targets()
		{
			AddParam("LB", "5", "0", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			// PH and PL exclude the current bar and cover the LB bars before it. PC is the close
			// of the last bar in that window.
			FormulaData PH = HHV(REF(H,1),LB);
			PH.Name = "PH";
			PH.SetAttrs("Width2,ColorBlack");
			
			FormulaData PL = LLV(REF(L,1),LB);
			PL.Name = "PL";
			PL.SetAttrs("Width2,ColorBlack");
			
			FormulaData PC = REF(C,1);
			PC.Name = "PC";
			PC.SetAttrs("Width2,ColorBlue");
			
			// With PH 110, PL 100 and PC 108, PP is 106 and BP is 105. TP is twice PP minus BP,
			// which is 107.
			FormulaData PP = (PH + PL + PC) / 3;
			PP.Name = "PP";
			PP.SetAttrs("Width2,ColorCyan");

			FormulaData BP = (PH + PL) / 2;
			BP.Name = "BP";
			BP.SetAttrs("Width2,ColorBlack");

			FormulaData TP = PP + (PP - BP);
			TP.Name = "TP";
			TP.SetAttrs("Width2,ColorRed");
			
			// R100 reduces to PL and S100 to PH, and the R levels mirror the S levels: with the
			// same PH and PL, R75 and S25 are both 102.5.
			FormulaData R100 = PH - (PH - PL);
			R100.Name = "R100";
			
			FormulaData R75 = PH - (PH - PL) * 0.75;
			R75.Name = "R75";
			
			FormulaData R50 = PH - (PH - PL) * 0.5;
			R50.Name = "R50";
			
			FormulaData R25 = PH - (PH - PL) * 0.25;
			R25.Name = "R25";
			
			FormulaData S25 = PL + (PH - PL) * 0.25;
			S25.Name = "S25";
			
			FormulaData S50 = PL + (PH - PL) * 0.5;
			S50.Name = "S50";
			
			FormulaData S75 = PL + (PH - PL) * 0.75;
			S75.Name = "S75";
			
			FormulaData S100 = PL + (PH - PL);
			S100.Name = "S100";

			// The constant 1 leaves each band unconditional. The R-named fills span the upper half
			// from S50 to S100, and the S-named fills span the lower half from R50 to R100.
			FormulaData R15 = FILLRGN(1,S50,S75);
			R15.SetAttrs("ExtendLR,Brush#15008000");
			
			FormulaData R40 = FILLRGN(1,S75,S100);
			R40.SetAttrs("ExtendLR,Brush#40008000");
			
			FormulaData S15 = FILLRGN(1,R50,R75);
			S15.SetAttrs("ExtendLR,Brush#15800000");
			
			FormulaData S40 = FILLRGN(1,R75,R100);
			S40.SetAttrs("ExtendLR,Brush#40800000");

			return new FormulaPackage(new FormulaData[] { PH, PL, PP, BP, TP, R15, R40, S15, S40 }, string.Empty);

		}

		public override string LongName
		{
			get { return "Plot on Price"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
