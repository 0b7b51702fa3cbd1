/*
 * Classifies each bar against the previous bar's high and low. It plots fixed codes on separate
 * lanes: 2 for a close above the prior high, 1 for a close back inside the range after the bar
 * pushed beyond it, -1 for an inside bar, and -2 for a close below the prior low. It shades each
 * lane from zero while its code holds.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Leg_Up_Leg_Down : FormulaBase
	{
		public HK_Leg_Up_Leg_Down()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数

			// 公共参数

			// 变量设置
			//62#: LU:IF(C>REF(H,1),2,0),Width2,ColorGreen;
			FormulaData f62 = IF((C > REF(H , ((1)))) , ((2)) , ((0)));
			f62.Name = "LU";
			f62.SetAttrs("Width2,ColorGreen");

			//65#: In:IF(C<REF(H,1) AND C>REF(L,1) AND (H>REF(H,1) OR L<REF(L,1)),1,0),Width2,ColorBlue;
			FormulaData f65 = IF(((C < REF(H , ((1)))) & (C > REF(L , ((1)))) & ((H > REF(H , ((1)))) | (L < REF(L , ((1)))))) , ((1)) , ((0)));
			f65.Name = "In";
			f65.SetAttrs("Width2,ColorBlue");

			//68#: LD:IF(C<REF(L,1),-2,0),Width2,ColorRed;
			FormulaData f68 = IF((C < REF(L , ((1)))) , ((-2)) , ((0)));
			f68.Name = "LD";
			f68.SetAttrs("Width2,ColorRed");

			//71#: B:IF(H<REF(H,1) AND L>REF(L,1),-1,0),Width2,ColorBlue;
			FormulaData f71 = IF((H < REF(H , ((1)))) & (L > REF(L , ((1)))) , ((-1)) , ((0)));
			f71.Name = "B";
			f71.SetAttrs("Width2,ColorBlue");

			//84#: FILLRGN(LU=2,LU,0),Brush#5000FF00;
			FormulaData f84 = FILLRGN((f62 == ((2))) , f62 , ((0)));
			f84.SetAttrs("Brush#5000FF00");

			//86#: FILLRGN(In=1,In,0),Brush#5000FFFF;
			FormulaData f86 = FILLRGN((f65 == ((1))) , f65 , ((0)));
			f86.SetAttrs("Brush#5000FFFF");

			//88#: FILLRGN(LD=-2,LD,0),Brush#508B0000;
			FormulaData f88 = FILLRGN((f68 == ((-2))) , f68 , ((0)));
			f88.SetAttrs("Brush#508B0000");

			//90#: FILLRGN(B=-1,B,0),Brush#5000FFFF;
			FormulaData f90 = FILLRGN((f71 == ((-1))) , f71 , ((0)));
			f90.SetAttrs("Brush#5000FFFF");

			return new FormulaPackage(new FormulaData[]{f62,f65,f68,f71,f84,f86,f88,f90});
		}

		public override string LongName { get { return "Osc"; } }
		public override string Description { get { return ""; } }
	}
}
