/*
 * Computes the same normalized-CCI crossover state as HK_PS_CCI_MA_Crossover and returns the bar
 * where the short state begins, along with both fills.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 
using JalveVel.Edge;

namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_PS_CCI_MA_Crossover_Short : FormulaBase{
		public double N;
		public HK_PS_CCI_MA_Crossover_Short() : base() {
			AddParam("N","34","3","100","",0);}
		public override FormulaPackage Run(IDataProvider DP){
			this.DataProvider = DP;
				FormulaData A1 = FML(DP,"CCI(N)[CCI]");A1.Name ="A1";
				// The 13-bar sum of CCI(N) is divided by the 13-bar sum of its 200-bar
				// high-minus-low range.
				FormulaData ratio = SUM(A1,13)/SUM(HHV(A1,200)-LLV(A1,200),13);ratio.Name ="var1";
				FormulaData crossUp =  CROSS(ratio, EMA(ratio,9));crossUp.Name ="a";
				FormulaData crossDown = CROSS(EMA(ratio,9),ratio);crossDown.Name ="b";
				FormulaData Long = BARSSINCE(crossUp) < BARSSINCE(crossDown);Long.Name ="Long";Long.SetAttrs("ColorGreen");
				// Short holds while the latest downward cross is more recent than the latest
				// upward cross.
				FormulaData Short = BARSSINCE(crossUp) > BARSSINCE(crossDown);Short.Name ="Short";Short.SetAttrs("ColorRed");
				FormulaData LongFILL=FILLRGN(Long>(FormulaData)0,0,Long);LongFILL.SetAttrs("Brush#50008000");
				FormulaData ShortFILL=FILLRGN(Short>(FormulaData)0,0,Short);ShortFILL.SetAttrs("Brush#50800000");
			// Short is 0 or 1, so crossing 0.5 fires on the bar where Short turns from 0 to 1,
			// which is the bar of a downward cross that follows an upward one.
			FormulaData Event=CROSS(Short,.5);Event.Name="Event";
			return new FormulaPackage(new FormulaData[]{LongFILL,ShortFILL,Event});}
		public override string LongName{ get {return "Event";}}
		public override string Description{ get {return "";}}
}}
