/*
 * Marks long and short regimes from turning points of bear power (low minus a 13-bar EMA of close)
 * and bull power (high minus that EMA). A bear-power trough higher than the one before starts a
 * long when it is newer than the last bull peak. A bull-power peak lower than the previous one
 * starts a short when it is newer than the last bear trough.
 */
using VALLATRO.HK;
using JalveVel.Edge;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4: FormulaBase
	{
		public double N;
		public HK_PS_Bull_Power_Bear_Power_4()
		{
			AddParam("N","5","2","100","",FormulaParamType.NUMBER);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The turn sits on the previous bar, which must be below both neighbours for bear1 and
			// above both for bull1.
			FormulaData bear1= (L - EMA(C, (13))) > (  REF(L - EMA(C, (13)) , 1)) & REF(L - EMA(C, (13)) , 1) < ( REF(L - EMA(C, (13)) , 2)) ;bear1.Name="bear1";
			FormulaData bull1= (H - EMA(C, (13))) < (  REF(H - EMA(C, (13)) , 1)) & REF(H - EMA(C, (13)) , 1) > ( REF(H - EMA(C, (13)) , 2)) ;bull1.Name="bull1";
			// Holding the previous-bar value lets VALUEWHEN pick the level at the trough or peak
			// itself.
			FormulaData Val1= REF(L - EMA(C, (13)) , 1) ;Val1.Name="Val1";
			FormulaData Val2= REF(H - EMA(C, (13)) , 1) ;Val2.Name="Val2";
			FormulaData A= VALUEWHEN((Val1), (bear1), 1) > VALUEWHEN((Val1), (bear1), 2) & BARSSINCE((bear1)) < BARSSINCE((bull1)) ;A.Name="A";
			FormulaData B= VALUEWHEN((Val2), (bull1), 1) < VALUEWHEN((Val2), (bull1), 2) & BARSSINCE((bear1)) > BARSSINCE((bull1)) ;B.Name="B";
			// A bar where neither A nor B has yet occurred, or where their counts are equal, sets
			// neither flag.
			FormulaData Long= BARSSINCE((A)) < BARSSINCE((B)) ;Long.Name="Long";Long.SetAttrs("ColorGreen");
			FormulaData Short= BARSSINCE((A)) > BARSSINCE((B)) ;Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData LongRGN= FILLRGN((Long > 0), (0), Long);LongRGN.SetAttrs("Brush#50008000");
			FormulaData ShortRGN= FILLRGN((Short > 0), (0), Short);ShortRGN.SetAttrs("Brush#50800000");
			return new FormulaPackage( new FormulaData[]{Long,Short,LongRGN,ShortRGN},"");
		}
		public override string LongName{get{return "System";}}
		public override string Description { get { return ""; } }
	}
}
