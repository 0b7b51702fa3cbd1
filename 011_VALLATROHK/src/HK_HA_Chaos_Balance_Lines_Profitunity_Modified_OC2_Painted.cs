/*
 * Plots four weighted moving averages of the midpoint price, each shifted back by a fixed number
 * of bars, and shades between neighbouring lines. Colour depends on which line of each pair is
 * above. The lines are built slowest first, and the fills pair green with red, red with blue, and
 * blue with black. The package lists the four lines before the six fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_Chaos_Balance_Lines_Profitunity_Modified_OC2_Painted : FormulaBase
	{
		override public string LongName {get{ return "CBL" ;}}
		override public string Description {get{ return "" ;}}

		public HK_HA_Chaos_Balance_Lines_Profitunity_Modified_OC2_Painted()
		{
		}
		#region IFormula Members
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData HC = STOCKHEIKINASHI;
			var _HC = HC;
			_HC.Name = "HC";
			FormulaData HO = HC["O"];
			var _HO = HO;
			_HO.Name = "HO";
			var _HH = HC["H"];
			_HH.Name = "HH";
			var _HL = HC["L"];
			_HL.Name = "HL";
			FormulaData Price = ( HO + HC ) / 2;
			var _Price = Price;
			_Price.Name = "Price";
			// REF shifts the 21-bar weighted average back 13 bars, so the value shown on a bar is
			// the average as of 13 bars earlier. The other lines use 13/8, 8/5 and 5/3.
			FormulaData ChaosBlackBL = REF( WMA( Price,21 ),13 );
			var _ChaosBlackBL = ChaosBlackBL;
			_ChaosBlackBL.Name = "ChaosBlackBL";
			_ChaosBlackBL.SetAttrs("Width2,ColorBlack");
			FormulaData ChaosBlueBL = REF( WMA( Price,13 ),8 );
			var _ChaosBlueBL = ChaosBlueBL;
			_ChaosBlueBL.Name = "ChaosBlueBL";
			_ChaosBlueBL.SetAttrs("Width2,ColorBlue");
			FormulaData ChaosRedBL = REF( WMA( Price,8 ),5 );
			var _ChaosRedBL = ChaosRedBL;
			_ChaosRedBL.Name = "ChaosRedBL";
			_ChaosRedBL.SetAttrs("Width2,ColorRed");
			FormulaData ChaosGreenBL = REF( WMA( Price,5 ),3 );
			var _ChaosGreenBL = ChaosGreenBL;
			_ChaosGreenBL.Name = "ChaosGreenBL";
			_ChaosGreenBL.SetAttrs("Width2,ColorGreen");
			// Each pair gets one fill for each direction of the comparison, so the two fills of a
			// pair never hold on the same bar. On bars where the lines are equal, neither fill
			// holds. With green 10.5 and red 10.2, only FillGreenUP1 holds.
			FormulaData FillGreenUP1 = FILLRGN( ChaosGreenBL > ChaosRedBL,ChaosGreenBL,ChaosRedBL );
			FillGreenUP1.SetAttrs("Brush#3000FF00");
			FormulaData FillGreenDN1 = FILLRGN( ChaosGreenBL < ChaosRedBL,ChaosGreenBL,ChaosRedBL );
			FillGreenDN1.SetAttrs("Brush#50008000");
			FormulaData FillRedUP1 = FILLRGN( ChaosRedBL > ChaosBlueBL,ChaosRedBL,ChaosBlueBL );
			FillRedUP1.SetAttrs("Brush#30FA8072");
			FormulaData FillRedDN1 = FILLRGN( ChaosRedBL < ChaosBlueBL,ChaosRedBL,ChaosBlueBL );
			FillRedDN1.SetAttrs("Brush#50FF0000");
			FormulaData FillBlueUP1 = FILLRGN( ChaosBlueBL > ChaosBlackBL,ChaosBlueBL,ChaosBlackBL );
			FillBlueUP1.SetAttrs("Brush#2000FFFF");
			FormulaData FillBlueDN1 = FILLRGN( ChaosBlueBL < ChaosBlackBL,ChaosBlueBL,ChaosBlackBL );
			FillBlueDN1.SetAttrs("Brush#504169E1");
			return new FormulaPackage(new FormulaData[] { ChaosBlackBL,ChaosBlueBL,ChaosRedBL,ChaosGreenBL,FillGreenUP1,FillGreenDN1,FillRedUP1,FillRedDN1,FillBlueUP1,FillBlueDN1 });
		}
		#endregion
	}
}
