namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	///<summary>
	///The default binding is as follows:
	///Local Variables: LassoLocalVars[][[String]]
	///Parameters: LassoParams[][[DALDARA_AH_ERGO]]
	///</summary>
	[UserCategory("HK")]
	public class DALDARA_AH_ERGO : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double DALDARA;
		
		/// <summary>
		/// DALDARA is an on/off switch for the bar colouring. Any value other than 1 turns every AA
		/// series into NaN, so no bars are painted.
		/// </summary>
		public DALDARA_AH_ERGO()
		{
			this.AddParam("N1", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N2", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N3", "13", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N4", "13", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("DALDARA", "1", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; //<br>This is overriden implementation of the Run(DP) function
	//INPUT:
	//N1(25,0,100);
	//N2(25,0,100);
	//N3(13,0,100);
	//N4(13,0,100);

	// Noise Filter +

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

	// Guards a flat stretch where the absolute-change smoothing is zero. Calc6 is forced to 0
	// there instead of dividing by zero.
	FormulaData Calc6 = IF(Calc4==0,0,Calc5/Calc4);
	Calc6.Name="Calc6";
	Calc6.SetAttrs("width2,ColorBlue");

	FormulaData Calc7 = EMA(Calc6,2);
	Calc7.Name="Calc7";
	Calc7.SetAttrs("width2,ColorRed");

	// Noise Filter -


	FormulaData Closeup = CLOSE>=REF(CLOSE,1);
	Closeup.Name="Closeup";

	FormulaData CloseDn = CLOSE<REF(CLOSE,1);
	CloseDn.Name="CloseDn";

	// The four AA series split each bar by two tests: signal above or below the oscillator, and
	// close up or down. Ties go to the Calc6>=Calc7 (blue) and Closeup (hollow) sides, so every
	// bar falls in exactly one series.
	FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & Calc7>Calc6 & Closeup, STOCK, double.NaN);
	AA1.Name="AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & Calc7>Calc6 & CloseDn, STOCK, double.NaN);
	AA2.Name="AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & Calc6>=Calc7 & Closeup, STOCK, double.NaN);
	AA3.Name="AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & Calc6>=Calc7 & CloseDn, STOCK, double.NaN);
	AA4.Name="AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	SETTEXTVISIBLE(AA1,false);
	SETTEXTVISIBLE(AA2,false);
	SETTEXTVISIBLE(AA3,false);
	SETTEXTVISIBLE(AA4,false);
			return new FormulaPackage(new FormulaData[]{AA1,AA2,AA3,AA4}, "");
		}
		public override string LongName
		{
			get
			{
				return "Price";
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
