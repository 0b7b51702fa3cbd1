/*
 * Computes a momentum oscillator from bar-to-bar close changes and returns its lines with shaded
 * regions. The change and its absolute value are each smoothed twice by WMA, and their ratio times
 * 100 becomes Calc6. Calc7 is a 2-bar EMA of Calc6. UZ and LZ form a band 1.3185 standard
 * deviations either side of a 34-bar average of Calc6.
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
	///Parameters: LassoParams[][[AH_ERGO]]
	///</summary>
	[UserCategory("HK")]
	public class AH_ERGO : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public AH_ERGO()
		{
			this.AddParam("N1", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N2", "25", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N3", "13", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N4", "13", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; //<br>This is overriden implementation of the Run(DP) function
	//INPUT:
	//N1(25,0,100);
	//N2(25,0,100);
	//N3(13,0,100);
	//N4(13,0,100);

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

	// Calc4 is zero when the smoothed absolute changes are zero, so the ratio is forced to 0
	// instead of dividing by zero; otherwise Calc2 0.5 and Calc4 2 give 50/2 = 25.
	FormulaData Calc6 = IF(Calc4==0,0,Calc5/Calc4);
	Calc6.Name="Calc6";
	Calc6.SetAttrs("width2,ColorBlue");

	FormulaData Calc7 = EMA(Calc6,2);
	Calc7.Name="Calc7";
	Calc7.SetAttrs("width2,ColorRed");

	// fill regions:1bull 2bear
    FormulaData H1 = FILLRGN(Calc6 >= Calc7, Calc6, Calc7);
	H1.SetAttrs("ExtendLR,Brush#800000FF");

    FormulaData H2 = FILLRGN(Calc7 > Calc6, Calc7, Calc6);
	H2.SetAttrs("ExtendLR,Brush#80FF0000");

	// end fill regions

	FormulaData Mx = MAX(Calc6,Calc7);
	Mx.Name="Mx";

	FormulaData Mn = MIN(Calc6,Calc7);
	Mn.Name="Mn";

	// Fill Above and below zero line

	FormulaData Above = FILLRGN(Mn >= 0,Mn,0);
	Above.SetAttrs("ExtendLR,Brush#200000FF");

	FormulaData Below = FILLRGN(Mx < 0,0,Mx);
	Below.SetAttrs("ExtendLR,Brush#20FF0000");

	FormulaData UZ = MA(Calc6,34)+1.3185*STD(Calc6,34);
	UZ.Name="UZ";
	UZ.SetAttrs("width2,ColorBlack");

	FormulaData LZ = MA(Calc6,34)-1.3185*STD(Calc6,34); // LZ represents the Lower Zone
	LZ.Name="LZ";
	LZ.SetAttrs("width2,ColorBlack");
	SETTEXTVISIBLE(Calc6,false);
	SETTEXTVISIBLE(Calc7,false);
	
	SETTEXTVISIBLE(UZ,false);
	SETTEXTVISIBLE(LZ,false);
			return new FormulaPackage(new FormulaData[]{Calc6,Calc7,H1,H2,Above,Below,UZ,LZ}, "");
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
