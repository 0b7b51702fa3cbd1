/*
 * Derives trigger levels from the last six bars' highs and lows and flags where the close crosses
 * them. It then plots whichever direction crossed more recently as green Long6 or red Short6, with
 * shaded fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")] 
	public class HK_PS_6_Day_Range_Switch : FormulaBase
	{
		public HK_PS_6_Day_Range_Switch() : base() { }
		public override string LongName
		{
			get { return "System"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The nested MAX over H at lags 0 to 5 gives the six-bar high. If the close beats the
			// prior bar's value of it, D9 flips to the six-bar low.
			FormulaData D9 = IF(C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))),1), MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))), MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5))))))); D9.Name = "D9";
			FormulaData D10 = IF(C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))),1), MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))), MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5))))))); D10.Name = "D10";
			FormulaData A6 = CROSS(C, D9); A6.Name = "A6"; 
			FormulaData B6 = CROSS(D10, C); B6.Name = "B6"; 
			// Equal bar counts, such as both crossings on one bar, leave Long6 and Short6 both at
			// 0.
			FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6); Long6.Name = "Long6"; Long6.SetAttrs("ColorGreen"); 
			FormulaData Short6 = BARSSINCE(A6) > BARSSINCE(B6); Short6.Name = "Short6"; Short6.SetAttrs("ColorRed"); 
			FormulaData FILLRGN1 = FILLRGN((Long6 > 0), 0, Long6); FILLRGN1.SetAttrs("Brush#50008000"); 
			FormulaData FILLRGN2 = FILLRGN((Short6 > 0), 0, Short6); FILLRGN2.SetAttrs("Brush#50800000"); 
			return new FormulaPackage( new FormulaData[] { Long6, Short6, FILLRGN1, FILLRGN2 }, "" );
		}
	}
}
