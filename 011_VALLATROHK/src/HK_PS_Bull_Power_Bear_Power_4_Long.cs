/*
 * Flags long and short regimes from bear-power troughs and bull-power peaks, each measured against
 * a 13-bar EMA of close. It outputs an event on the bar where the long regime begins, together
 * with the shaded long and short regions.
 */
using VALLATRO.HK;
using JalveVel.Edge;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_Long: FormulaBase
	{
		public double N;
		public HK_PS_Bull_Power_Bear_Power_4_Long()
		{
			AddParam("N","5","2","100","",FormulaParamType.NUMBER);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData bear1= (L - EMA(C, (13))) > (  REF(L - EMA(C, (13)) , 1)) & REF(L - EMA(C, (13)) , 1) < ( REF(L - EMA(C, (13)) , 2)) ;bear1.Name="bear1";
			FormulaData bull1= (H - EMA(C, (13))) < (  REF(H - EMA(C, (13)) , 1)) & REF(H - EMA(C, (13)) , 1) > ( REF(H - EMA(C, (13)) , 2)) ;bull1.Name="bull1";
			FormulaData Val1= REF(L - EMA(C, (13)) , 1) ;Val1.Name="Val1";
			FormulaData Val2= REF(H - EMA(C, (13)) , 1) ;Val2.Name="Val2";
			// A needs the latest bear trough, read one bar back through Val1, to be above the
			// trough before it, and that trough must be newer than the last bull peak. B is the
			// mirror test for a lower peak.
			FormulaData A= VALUEWHEN((Val1), (bear1), 1) > VALUEWHEN((Val1), (bear1), 2) & BARSSINCE((bear1)) < BARSSINCE((bull1)) ;A.Name="A";
			FormulaData B= VALUEWHEN((Val2), (bull1), 1) < VALUEWHEN((Val2), (bull1), 2) & BARSSINCE((bear1)) > BARSSINCE((bull1)) ;B.Name="B";
			// Long is set while A occurred more recently than B.
			FormulaData Long= BARSSINCE((A)) < BARSSINCE((B)) ;Long.Name="Long";Long.SetAttrs("ColorGreen");
			FormulaData Short= BARSSINCE((A)) > BARSSINCE((B)) ;Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData LongRGN= FILLRGN((Long > 0), (0), Long);LongRGN.SetAttrs("Brush#50008000");
			FormulaData ShortRGN= FILLRGN((Short > 0), (0), Short);ShortRGN.SetAttrs("Brush#50800000");
			// Long is 0 or 1, so crossing 0.5 fires on the first bar of each long stretch, the bar
			// where A becomes the more recent of the two.
			FormulaData Event= CROSS(Long, 0.5);Event.Name="Event";
			return new FormulaPackage( new FormulaData[]{LongRGN,ShortRGN,Event},"");
		}
		public override string LongName{get{return "Event";}}
		public override string Description { get { return ""; } }
	}
}
