/*
 * Builds two stochastic lines from the same double-smoothed momentum ratio Calc6 that AH_ERGO
 * computes, then shades crossovers and the zones above 80 and below 20. Calc6 is scaled to 0–100
 * within its last LB bars to give K, and within its last WLB bars to give WK. Each is then
 * smoothed by an ST1-bar moving average and again by an ST2-bar one. Only the smoothed pairs D/DS
 * and WD/WDS, the 20/50/80 lines and the fills are returned.
 */
namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	///<summary>
	///The default binding is as follows:
	///Local Variables: LassoLocalVars[][[String]]
	///Parameters: LassoParams[][[AH_ERGO_Slow_Stoch_Painted_D_W]]
	///</summary>
	[UserCategory("HK")]
	public class AH_ERGO_Slow_Stoch_Painted_D_W : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double LB;
		public double WLB;
		public double ST1;
		public double ST2;
		
		public AH_ERGO_Slow_Stoch_Painted_D_W()
		{
			this.AddParam("N1", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N2", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N3", "13", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N4", "13", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("LB", "10", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("WLB", "50", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("ST1", "3", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("ST2", "3", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; //<br>This is overriden implementation of the Run(DP) function
	//INPUT:
	//N1(25,0,100);
	//N2(25,0,100);
	//N3(13,0,100);
	//N4(13,0,100);
	//LB(10,0,100);
	//WLB(50,0,100);
	//ST1(3,0,100);
	//ST2(3,0,100);

	FormulaData Calc1 = WMA(CLOSE-REF(CLOSE,1),N1);
	Calc1.Name="Calc1";

	FormulaData Calc2 = WMA(Calc1,N2);
	Calc2.Name="Calc2";

	FormulaData Calc3 = WMA(ABS(CLOSE-REF(CLOSE,1)),N3);
	Calc3.Name="Calc3";

	FormulaData Calc4 = WMA(Calc3,N4);
	Calc4.Name="Calc4";

	FormulaData Calc5 = Calc2*100;
	Calc5.Name="Calc5";

	FormulaData Calc6 = IF(Calc4==0,0,Calc5/Calc4);
	Calc6.Name="Calc6";
	Calc6.SetAttrs("width2,ColorBlue");

	// Places Calc6 within its LB-bar low–high range; with LLV 10, HHV 30 and Calc6 25, K =
	// (25-10)/(30-10)*100 = 75.
	FormulaData K = (Calc6-LLV(Calc6,LB))/(HHV(Calc6,LB)-LLV(Calc6,LB))*100;
	K.Name="K";
	K.SetAttrs("Width2,ColorBlue");

	FormulaData D = MA(K,ST1);
	D.Name="D";
	D.SetAttrs("Width2,ColorGreen");

	FormulaData DS = MA(D,ST2);
	DS.Name="DS";
	DS.SetAttrs("Width2,ColorBlack");

	// The Weekly Formula Settings

	FormulaData WK = (Calc6-LLV(Calc6,WLB))/(HHV(Calc6,WLB)-LLV(Calc6,WLB))*100;
	WK.Name="WK";
	WK.SetAttrs("Width2,ColorBlue");

	FormulaData WD = MA(WK,ST1);
	WD.Name="WD";
	WD.SetAttrs("Width2,ColorBlue");

	// The weekly pair reuses ST1 and ST2, so changing either one alters both the daily and the
	// weekly smoothing.
	FormulaData WDS = MA(WD,ST2);
	WDS.Name="WDS";
	WDS.SetAttrs("Width2,ColorRed");

	// --- Graph Settings ---

	FormulaData EightyLine = 80;
	EightyLine.Name="EightyLine";
	EightyLine.SetAttrs("Width2,ColorRed");

	FormulaData FiftyLine = 50;
	FiftyLine.Name="FiftyLine";
	FiftyLine.SetAttrs("ColorBlack");

	FormulaData twentyLine = 20;
	twentyLine.Name="twentyLine";
	twentyLine.SetAttrs("Width2,ColorGreen");

	// ----------- Daily -----------

	FormulaData DMx = MAX(D,DS);
	DMx.Name="DMx";

	FormulaData DMn = MIN(D,DS);
	DMn.Name="DMn";

	// ---------- Weekly ---------

	FormulaData WMx = MAX(WD,WDS);
	WMx.Name="WMx";

	FormulaData WMn = MIN(WD,WDS);
	WMn.Name="WMn";

	SETHLINE(20,50,80);

	// Both tests are strict, so a bar where D equals DS gets neither the bull nor the bear fill.
	FormulaData Hold1Bull = FILLRGN(D > DS, D, DS);
	Hold1Bull.SetAttrs("Brush#300000FF");

	FormulaData Hold1Bear = FILLRGN(D < DS, DS, D);
	Hold1Bear.SetAttrs("Brush#30FF0000");

	// While DS is above 80, this shades between 80 and the lower of D and DS. Dbelow shades
	// between 20 and the higher of the two while DS is below 20. DMn and DMx feed only these
	// fills.
	FormulaData Dabove = FILLRGN(DS > 80, DMn, 80);
	Dabove.SetAttrs("Brush#50FFA500");

	FormulaData Dbelow = FILLRGN(DS < 20, 20, DMx);
	Dbelow.SetAttrs("Brush#7000FF00");

	FormulaData HoldBull = FILLRGN(WD > WDS, WD, WDS);
	HoldBull.SetAttrs("Brush#800000FF");

	FormulaData HoldBear = FILLRGN(WD < WDS, WDS, WD);
	HoldBear.SetAttrs("Brush#80FF0000");

	// The weekly zones test WDS against the same 80 and 20 levels and use the same brushes as the
	// daily zones.
	FormulaData Wabove = FILLRGN(WDS > 80, WMn, 80);
	Wabove.SetAttrs("Brush#50FFA500");

	FormulaData Wbelow = FILLRGN(WDS < 20, 20, WMx);
	Wbelow.SetAttrs("Brush#7000FF00");
	SETTEXTVISIBLE(D,false);
	SETTEXTVISIBLE(DS,false);
	
	SETTEXTVISIBLE(WD,false);
	SETTEXTVISIBLE(WDS,false);
	SETTEXTVISIBLE(twentyLine,false);
	SETTEXTVISIBLE(FiftyLine,false);
	SETTEXTVISIBLE(EightyLine,false);
			return new FormulaPackage(new FormulaData[]{D,DS,WD,WDS,EightyLine,FiftyLine,twentyLine,Hold1Bull,Hold1Bear,Dabove,Dbelow,HoldBull,HoldBear,Wabove,Wbelow}, "");
		}
		public override string LongName
		{
			get
			{
				return "osc";
			}
		}
		public override string Description
		{
			get
			{
				return @"Calc1:=WMA(Close - Ref(Close,1),N1);";
			}
		}
	}
}
