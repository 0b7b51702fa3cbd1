/*
 * Draws nine bands around a 60-bar average of a midpoint price, spaced by multiples of a smoothed,
 * scaled ATR, and shades the gap between each pair of neighbouring bands. Run builds Price from
 * the STOCKHEIKINASHI series and its O sub-series. It then builds Base and TR, and sets each upper
 * and lower band to Base plus or minus a fixed multiple of TR. The package lists the nine lines
 * first, from the outermost upper band down, and then the eight fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_ATR_Bands : FormulaBase
	{
		override public string LongName {get{ return "Bands" ;}}
		override public string Description {get{ return "" ;}}

		public HK_HA_ATR_Bands()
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
			// Price is the midpoint of HO and HC on each bar; with HO 10 and HC 12 it is 11.
			FormulaData Price = ( HO + HC ) / 2;
			var _Price = Price;
			_Price.Name = "Price";
			FormulaData Base = MA( Price,60 );
			var _Base = Base;
			_Base.Name = "Base";
			// ATR takes no series argument, so A is not built from Price. It is scaled by 1.3 and
			// then averaged over 60 bars to give TR, the unit every band offset is measured in.
			FormulaData A = 1.3 * ATR( 10 );
			var _A = A;
			_A.Name = "A";
			FormulaData TR = MA( A,60 );
			var _TR = TR;
			_TR.Name = "TR";
			// The offsets are symmetric. With Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236,
			// 108.5 and 113.7, and LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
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
			// Cen holds what Clone returns for Base rather than Base itself, so its name and line
			// attributes are set on that returned object.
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
			// Each fill passes the inner band twice, once as its first argument and once as an
			// edge, with the next band outward as the other edge. Up and down fills at the same
			// distance from Cen use the same brush.
			FormulaData PlotUp1 = FILLRGN( Cen,Cen,UB1 );
			var _PlotUp1 = PlotUp1;
			_PlotUp1.Name = "PlotUp1";
			_PlotUp1.SetAttrs("ExtendLR,Brush#3098FB98");
			FormulaData PlotUp2 = FILLRGN( UB1,UB1,UB2 );
			var _PlotUp2 = PlotUp2;
			_PlotUp2.Name = "PlotUp2";
			_PlotUp2.SetAttrs("ExtendLR,Brush#30FA8072");
			FormulaData PlotUp3 = FILLRGN( UB2,UB2,UB3 );
			var _PlotUp3 = PlotUp3;
			_PlotUp3.Name = "PlotUp3";
			_PlotUp3.SetAttrs("ExtendLR,Brush#30EEE8AA");
			FormulaData PlotUp4 = FILLRGN( UB3,UB3,UB4 );
			var _PlotUp4 = PlotUp4;
			_PlotUp4.Name = "PlotUp4";
			_PlotUp4.SetAttrs("ExtendLR,Brush#3087CEFA");
			FormulaData PlotDn1 = FILLRGN( Cen,Cen,LB1 );
			var _PlotDn1 = PlotDn1;
			_PlotDn1.Name = "PlotDn1";
			_PlotDn1.SetAttrs("ExtendLR,Brush#3098FB98");
			FormulaData PlotDn2 = FILLRGN( LB1,LB1,LB2 );
			var _PlotDn2 = PlotDn2;
			_PlotDn2.Name = "PlotDn2";
			_PlotDn2.SetAttrs("ExtendLR,Brush#30FA8072");
			FormulaData PlotDn3 = FILLRGN( LB2,LB2,LB3 );
			var _PlotDn3 = PlotDn3;
			_PlotDn3.Name = "PlotDn3";
			_PlotDn3.SetAttrs("ExtendLR,Brush#30EEE8AA");
			FormulaData PlotDn4 = FILLRGN( LB3,LB3,LB4 );
			var _PlotDn4 = PlotDn4;
			_PlotDn4.Name = "PlotDn4";
			_PlotDn4.SetAttrs("ExtendLR,Brush#3087CEFA");
			return new FormulaPackage(new FormulaData[] { UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,PlotUp1,PlotUp2,PlotUp3,PlotUp4,PlotDn1,PlotDn2,PlotDn3,PlotDn4 });
		}
		#endregion
	}
}
