/*
 * Gates the normalized-CCI crossover state with a trend filter built from the close's 105-bar
 * moving average. Long needs the close to have held above that average, and Short below it, on
 * each of the last 5 bars.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 
using JalveVel.Edge;

namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_PS_CCI_MA_Crossover_w_105CC : FormulaBase{
		public double N;
		public HK_PS_CCI_MA_Crossover_w_105CC() : base() {
			AddParam("N","34","3","100","",0);}
		public override FormulaPackage Run(IDataProvider DP){
			this.DataProvider = DP;
				// TD is -1 when the close was below its 105-bar average on all of the last 5 bars,
				// since a sum above 4 means 5 of 5. It is +1 when the close was above on all 5,
				// and 0 otherwise; the below test runs first.
				FormulaData TD = IF(SUM((C < MA(C,105)),5) > (FormulaData)(4),(- 1),IF(SUM((C > MA(C,105)),5) > (FormulaData)(4),1,0));TD.Name ="TD";TD.SetAttrs("colorstick");
				FormulaData A1 = FML(DP,"CCI(N)[CCI]");A1.Name ="A1";
				FormulaData ratio = SUM(A1,13)/SUM(HHV(A1,200)-LLV(A1,200),13);ratio.Name ="var1";
				FormulaData crossUp =  CROSS(ratio, EMA(ratio,9));crossUp.Name ="a";
				FormulaData crossDown = CROSS(EMA(ratio,9),ratio);crossDown.Name ="b";
				// When TD is 0, for example when the close crossed its average within the last 5
				// bars, both Long and Short are 0 whatever the crossover says.
				FormulaData Long = BARSSINCE(crossUp) < BARSSINCE(crossDown) & TD > (FormulaData)(0);Long.Name ="Long";Long.SetAttrs("ColorGreen");
				FormulaData Short = BARSSINCE(crossUp) > BARSSINCE(crossDown) & TD < (FormulaData)(0);Short.Name ="Short";Short.SetAttrs("ColorRed");
				FormulaData LongFILL=FILLRGN(Long>(FormulaData)0,0,Long);LongFILL.SetAttrs("Brush#50008000");
				FormulaData ShortFILL=FILLRGN(Short>(FormulaData)0,0,Short);ShortFILL.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[]{Long,Short,LongFILL,ShortFILL});}
		public override string LongName{ get {return "System";}}
		public override string Description{ get {return "";}}
}}
