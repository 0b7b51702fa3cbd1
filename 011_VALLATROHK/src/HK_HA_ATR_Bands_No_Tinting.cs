/*
 * Computes the same nine bands as HK_HA_ATR_Bands and returns only the lines, with no fills. The
 * bands sit around a 60-bar average of the HO and HC midpoint, offset by multiples of a 60-bar
 * average of 1.3 times ATR(10).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_ATR_Bands_No_Tinting : FormulaBase
	{
		override public string LongName {get{ return "Bands" ;}}
		override public string Description {get{ return "" ;}}

		public HK_HA_ATR_Bands_No_Tinting()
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
			FormulaData Base = MA( Price,60 );
			var _Base = Base;
			_Base.Name = "Base";
			FormulaData A = 1.3 * ATR( 10 );
			var _A = A;
			_A.Name = "A";
			// Every band is Base plus or minus a multiple of TR. For example, Base 100 and TR 2
			// give UB1 103.236, UB4 113.7, LB1 96.764 and LB4 86.3.
			FormulaData TR = MA( A,60 );
			var _TR = TR;
			_TR.Name = "TR";
			FormulaData UB4 = Base + 6.85 * TR;
			var _UB4 = UB4;
			_UB4.Name = "UB4";
			_UB4.SetAttrs("crossdot,colorViolet");
			SETTEXTVISIBLE(false);
			FormulaData UB3 = Base + 4.25 * TR;
			var _UB3 = UB3;
			_UB3.Name = "UB3";
			_UB3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData UB2 = Base + 2.618 * TR;
			var _UB2 = UB2;
			_UB2.Name = "UB2";
			_UB2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			FormulaData UB1 = Base + 1.618 * TR;
			var _UB1 = UB1;
			_UB1.Name = "UB1";
			_UB1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			// Cen is the object Clone returns for Base, so its name and width attributes are set
			// there and not on Base itself.
			FormulaData Cen = Base.Clone();
			var _Cen = Cen;
			_Cen.Name = "Cen";
			_Cen.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(false);
			FormulaData LB1 = Base - 1.618 * TR;
			var _LB1 = LB1;
			_LB1.Name = "LB1";
			_LB1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData LB2 = Base - 2.618 * TR;
			var _LB2 = LB2;
			_LB2.Name = "LB2";
			_LB2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			FormulaData LB3 = Base - 4.25 * TR;
			var _LB3 = LB3;
			_LB3.Name = "LB3";
			_LB3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData LB4 = Base - 6.85 * TR;
			var _LB4 = LB4;
			_LB4.Name = "LB4";
			_LB4.SetAttrs("Crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			// The order runs from the outermost upper band through Cen to the outermost lower
			// band.
			return new FormulaPackage(new FormulaData[] { UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4 });
		}
		#endregion
	}
}
