/*
 * Plots three weighted moving averages of the midpoint price, each shifted back a fixed number of
 * bars, and shades between neighbouring lines by which one is above. It matches the modified CBL
 * formula without the 21-bar black line and its blue-to-black fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_Chaos_Balance_Lines_Profitunity_OC2_Painted : FormulaBase
	{
		override public string LongName {get{ return "CBL" ;}}
		override public string Description {get{ return "" ;}}

		public HK_HA_Chaos_Balance_Lines_Profitunity_OC2_Painted()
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
			// The blue line is the 13-bar weighted average taken 8 bars back; red uses 8 and 5,
			// and green uses 5 and 3.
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
			// The fills pair green with red and red with blue, one fill for each direction of the
			// comparison. On bars where a pair is equal, that pair gets no fill.
			FormulaData FillGreenUP1 = FILLRGN( ChaosGreenBL > ChaosRedBL,ChaosGreenBL,ChaosRedBL );
			FillGreenUP1.SetAttrs("Brush#3000FF00");
			FormulaData FillGreenDN1 = FILLRGN( ChaosGreenBL < ChaosRedBL,ChaosGreenBL,ChaosRedBL );
			FillGreenDN1.SetAttrs("Brush#50008000");
			FormulaData FillRedUP1 = FILLRGN( ChaosRedBL > ChaosBlueBL,ChaosRedBL,ChaosBlueBL );
			FillRedUP1.SetAttrs("Brush#30FA8072");
			FormulaData FillRedDN1 = FILLRGN( ChaosRedBL < ChaosBlueBL,ChaosRedBL,ChaosBlueBL );
			FillRedDN1.SetAttrs("Brush#50FF0000");
			return new FormulaPackage(new FormulaData[] { ChaosBlueBL,ChaosRedBL,ChaosGreenBL,FillGreenUP1,FillGreenDN1,FillRedUP1,FillRedDN1 });
		}
		#endregion
	}
}
