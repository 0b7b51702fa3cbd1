/*
 * Measures each bar's one-step change in the midpoint price in units of its rolling standard
 * deviation, and splits that value into four coloured histogram series by sign and direction. Run
 * derives Price and oneSD, then B. It builds a 5-bar signal line, the four conditional series and
 * bands at 1.3185 standard deviations around B's 34-bar mean, and fills each histogram series
 * toward zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AugenStdDev : FormulaBase
	{
		override public string LongName {get{ return "OSC" ;}}
		override public string Description {get{ return "" ;}}

		/// <summary>
		/// LENGTH is the window for STD in oneSD. Nothing in this class assigns it, so its value
		/// comes from outside Run.
		/// </summary>
		public double LENGTH;
		public HK_HA_AugenStdDev()
		{
			AddParam("Length","20","2","100","",FormulaParamType.PARAM_NUMBER);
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
			FormulaData oneSD = STD( Price,LENGTH );
			var _oneSD = oneSD;
			_oneSD.Name = "oneSD";
			// B is the one-bar price change divided by oneSD. A move from 100 to 101 with oneSD
			// 0.5 gives B = 2.
			FormulaData B = ( Price - REF( Price,1 ) ) / oneSD;
			var _B = B;
			_B.Name = "B";
			FormulaData Signal = MA( B,5 );
			var _Signal = Signal;
			_Signal.Name = "Signal";
			_Signal.SetAttrs("ColorBlue");
			FormulaData Con1 = B >= 0;
			var _Con1 = Con1;
			_Con1.Name = "Con1";
			FormulaData Con2 = B < 0;
			var _Con2 = Con2;
			_Con2.Name = "Con2";
			// When B equals its previous value, neither Con3 nor Con4 holds, so all four histogram
			// series are 0 on that bar.
			FormulaData Con3 = B > REF( B,1 );
			var _Con3 = Con3;
			_Con3.Name = "Con3";
			FormulaData Con4 = B < REF( B,1 );
			var _Con4 = Con4;
			_Con4.Name = "Con4";
			// Con1 and Con2 split on sign and Con3 and Con4 split on direction, so at most one of
			// the four series carries B on a bar. For example, B -0.3 after -0.6 lands only in
			// BearRise.
			FormulaData BullRise = IF( Con1 & Con3,B,0 );
			var _BullRise = BullRise;
			_BullRise.Name = "BullRise";
			_BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF( Con1 & Con4,B,0 );
			var _BullFall = BullFall;
			_BullFall.Name = "BullFall";
			_BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF( Con2 & Con4,B,0 );
			var _BearFall = BearFall;
			_BearFall.Name = "BearFall";
			_BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF( Con2 & Con3,B,0 );
			var _BearRise = BearRise;
			_BearRise.Name = "BearRise";
			_BearRise.SetAttrs("ColorDarkRed");
			FormulaData ZeroLine = 0;
			var _ZeroLine = ZeroLine;
			_ZeroLine.Name = "ZeroLine";
			_ZeroLine.SetAttrs("ColorBlack");
			// With a 34-bar mean of B of 0.1 and a standard deviation of 1, UpperZone is 1.4185
			// and LowerZone is -1.2185.
			FormulaData UpperZone = MA( B,34 ) + 1.3185 * STD( B,34 );
			var _UpperZone = UpperZone;
			_UpperZone.Name = "UpperZone";
			_UpperZone.SetAttrs("Width2,ColorViolet");
			FormulaData LowerZone = MA( B,34 ) - 1.3185 * STD( B,34 );
			var _LowerZone = LowerZone;
			_LowerZone.Name = "LowerZone";
			_LowerZone.SetAttrs("Width2,ColorViolet");
			// Each fill passes the constant 1 as its first argument, with the histogram series and
			// zero as its edges.
			FormulaData PlotUp = FILLRGN( 1,BullRise,0 );
			PlotUp.SetAttrs("ExtendLR,Brush#5000FF00");
			FormulaData PlotMidUp = FILLRGN( 1,BullFall,0 );
			PlotMidUp.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData PlotMidDn = FILLRGN( 1,BearRise,0 );
			PlotMidDn.SetAttrs("ExtendLR,Brush#508B0000");
			FormulaData PlotDn = FILLRGN( 1,BearFall,0 );
			PlotDn.SetAttrs("ExtendLR,Brush#50FF0000");
			return new FormulaPackage(new FormulaData[] { Signal,BullRise,BullFall,BearFall,BearRise,ZeroLine,UpperZone,LowerZone,PlotUp,PlotMidUp,PlotMidDn,PlotDn });
		}
		#endregion
	}
}
