namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	///<summary>
	///The default binding is as follows:
	///Local Variables: LassoLocalVars[][[String]]
	///Parameters: LassoParams[][[HK_Speedlines]]
	///</summary>
	[UserCategory("HK")]
	public class HK_Speedlines : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double DISPLACE;
		
		/// <summary>
		/// Default lookbacks rise from 3 to 100, giving three fast/slow pairs: (N1,N2), (N3,N4),
		/// (N5,N6). N5 and N6 accept 0 while N1 to N4 have minimums of 1 to 4.
		/// </summary>
		public HK_Speedlines()
		{
			this.AddParam("N1", "3", "1", "100", "", FormulaParamType.Integer);
			this.AddParam("N2", "5", "2", "100", "", FormulaParamType.Integer);
			this.AddParam("N3", "15", "3", "100", "", FormulaParamType.Integer);
			this.AddParam("N4", "25", "4", "100", "", FormulaParamType.Integer);
			this.AddParam("N5", "60", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("N6", "100", "0", "200", "", FormulaParamType.Integer);
			this.AddParam("Displace", "2", "0", "10", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; //<br>This is overriden implementation of the Run(DP) function
	//INPUT:N1(3,1,100);	{Faster line i.e. Short Term}
	//INPUT:N2(5,2,100);	{Mid Term}
	//INPUT:N3(15,3,100);	{Slower line i.e. Long Term}
	//INPUT:N4(25,4,100);	{ These 3 are used to produce the Speedlines }
	//INPUT:N5(60,0,100);	{ --- Speedlines for long-term }
	//INPUT:N6(100,0,200);	{ --- Speedlines for longer-term }
	//INPUT:Displace(2,0,10);	{ Displace more lines or less lines}

	FormulaData SL1 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N1),DISPLACE);
	SL1.Name="SL1";
	SL1.SetAttrs("width3,ColorCyan");

	FormulaData SL2 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N2),DISPLACE);
	SL2.Name="SL2";
	SL2.SetAttrs("width3,ColorMagenta");

	FormulaData SL3 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N3),DISPLACE);
	SL3.Name="SL3";
	SL3.SetAttrs("width3,ColorBlue");

	FormulaData SL4 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N4),DISPLACE);
	SL4.Name="SL4";
	SL4.SetAttrs("width3,ColorRed");

	FormulaData SL5 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N5),DISPLACE);
	SL5.Name="SL5";
	SL5.SetAttrs("width3,ColorBlue");

	FormulaData SL6 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N6),DISPLACE);
	SL6.Name="SL6";
	SL6.SetAttrs("width3,ColorRed");

	// Each pair gets a bull fill when its faster line is above and a bear fill when the slower
	// line is above. Both fills take the same two bounds, so only the condition and colour differ.
	// Equal lines get no fill.
	FormulaData HMA1Bull = FILLRGN(SL1>SL2,SL1,SL2);
	HMA1Bull.SetAttrs("Brush#8500FFFF");

	FormulaData HMA1Bear = FILLRGN(SL2>SL1,SL1,SL2);
	HMA1Bear.SetAttrs("Brush#85FF00FF");

	FormulaData HMA2Bull = FILLRGN(SL3 > SL4,SL3, SL4);
	HMA2Bull.SetAttrs("Brush#300000FF");

	FormulaData HMA2Bear = FILLRGN(SL4 > SL3,SL3, SL4);
	HMA2Bear.SetAttrs("Brush#30FF0000");

	FormulaData HMA3Bull = FILLRGN(SL5 > SL6,SL5, SL6);
	HMA3Bull.SetAttrs("Brush#600000FF");

	FormulaData HMA3Bear = FILLRGN(SL6 > SL5, SL5, SL6);
	HMA3Bear.SetAttrs("Brush#60FF0000");

	// find the Mx & Mn from the 3 sets of speedlines. i.e. special variables

	FormulaData SLMx = MAX(SL1,SL2);
	SLMx.Name="SLMx";

	FormulaData SLMn = MIN(SL1,SL2);
	SLMn.Name="SLMn";

	FormulaData SLMx2 = MAX(SL3,SL4);
	SLMx2.Name="SLMx2";

	FormulaData SLMn2 = MIN(SL3,SL4);
	SLMn2.Name="SLMn2";

	FormulaData SLMx3 = MAX(SL5,SL6);
	SLMx3.Name="SLMx3";

	FormulaData SLMn3 = MIN(SL5,SL6);
	SLMn3.Name="SLMn3";
	SETTEXTVISIBLE(SL1,false);
	SETTEXTVISIBLE(SL2,false);
	
	SETTEXTVISIBLE(SL3,false);
	SETTEXTVISIBLE(SL4,false);
	SETTEXTVISIBLE(SL5,false);
	SETTEXTVISIBLE(SL6,false);
			return new FormulaPackage(new FormulaData[]{SL1,SL2,SL3,SL4,SL5,SL6,HMA1Bull,HMA1Bear,HMA2Bull,HMA2Bear,HMA3Bull,HMA3Bear}, "");
		}
		public override string LongName
		{
			get
			{
				return "Ma's";
			}
		}
		public override string Description
		{
			get
			{
				return @"";
			}
		}
	}
}
