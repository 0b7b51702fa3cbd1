/*
 * Builds a long or short state from a normalized CCI crossing its own 9-bar EMA, and returns both
 * states and their shaded fills.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 
using JalveVel.Edge;

namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_PS_CCI_MA_Crossover : FormulaBase{
		public double N;
		public HK_PS_CCI_MA_Crossover() : base() {
			AddParam("N","34","3","100","",0);}
		public override FormulaPackage Run(IDataProvider DP){
			this.DataProvider = DP;
				FormulaData A1 = FML(DP,"CCI(N)[CCI]");A1.Name ="A1";
				// The 13-bar sum of CCI(N) is divided by the 13-bar sum of the CCI's 200-bar
				// high-minus-low range, which scales the CCI by its recent span.
				FormulaData ratio = SUM(A1,13)/SUM(HHV(A1,200)-LLV(A1,200),13);ratio.Name ="var1";
				FormulaData crossUp =  CROSS(ratio, EMA(ratio,9));crossUp.Name ="a";
				FormulaData crossDown = CROSS(EMA(ratio,9),ratio);crossDown.Name ="b";
				// Long holds when the latest upward cross is nearer than the latest downward one.
				// Example: up 2 bars ago and down 9 bars ago give Long = 1 and Short = 0.
				FormulaData Long = BARSSINCE(crossUp) < BARSSINCE(crossDown);Long.Name ="Long";Long.SetAttrs("ColorGreen");
				FormulaData Short = BARSSINCE(crossUp) > BARSSINCE(crossDown);Short.Name ="Short";Short.SetAttrs("ColorRed");
				FormulaData LongFILL=FILLRGN(Long>(FormulaData)0,0,Long);LongFILL.SetAttrs("Brush#50008000");
				FormulaData ShortFILL=FILLRGN(Short>(FormulaData)0,0,Short);ShortFILL.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[]{Long,Short,LongFILL,ShortFILL});}
		public override string LongName{ get {return "System";}}
		public override string Description{ get {return "";}}
}}
