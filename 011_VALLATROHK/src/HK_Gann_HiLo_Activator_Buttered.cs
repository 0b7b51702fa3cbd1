namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	///<summary>
	///The default binding is as follows:
	///Local Variables: LassoLocalVars[][[String]]
	///Parameters: LassoParams[][[HK_Gann_HiLo_Activator_Buttered]]
	///</summary>
	[UserCategory("HK")]
	public class HK_Gann_HiLo_Activator_Buttered : FormulaBase
	{
		public double LB1;
		public double LB2;
		
		/// <summary>
		/// Registers the two band lookbacks with the platform; Lb1 defaults to 10 (range 2 to 100),
		/// LB2 to 15 (range 4 to 200).
		/// </summary>
		public HK_Gann_HiLo_Activator_Buttered()
		{
			this.AddParam("Lb1", "10", "2", "100", "", FormulaParamType.Integer);
			this.AddParam("LB2", "15", "4", "200", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; //<br>This is overriden implementation of the Run(DP) function
	//INPUT:
	//LB1(10,2,100);	{Faster band lookback length}
	//LB2(15,4,200);	{Slower band lookback length}
	// following are used to generate the band signals:
	FormulaData Con1 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH,LB1),1),1, 0);
	// Con1 is 1 when the close beats the previous bar's smoothed high. The one-bar REF keeps the
	// current bar out of the band it is tested against.
	Con1.Name="Con1";

	FormulaData Con2 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW,LB1),1),1, 0);
	Con2.Name="Con2";

	FormulaData Con3 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH,LB2),1),1, 0);
	Con3.Name="Con3";

	FormulaData Con4 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW,LB2),1),1, 0);
	Con4.Name="Con4";

	// this part is used to produce fixed :
	FormulaData Result1 = BARSSINCE(Con1 == 1) < BARSSINCE(Con2 == 1);
	Result1.Name="Result1";

	// Gann Hi Lo Band
	FormulaData Result2 = BARSSINCE(Con3 == 1) < BARSSINCE(Con4 == 1);
	Result2.Name="Result2";

	// The activator switches sides. After an up-break it trails the smoothed low, otherwise it
	// sits on the smoothed high, both lagged one bar like the tests.
	FormulaData HiLoAct1 = IF(Result1 == 1,REF(BUTTERWORTHFILTER_2POLE(LOW,LB1),1),REF(BUTTERWORTHFILTER_2POLE(HIGH,LB1),1));
	HiLoAct1.Name="HiLoAct1";
	HiLoAct1.SetAttrs("Width2,ColorBlack");

	FormulaData HiLoAct2 = IF(Result2 == 1,REF(BUTTERWORTHFILTER_2POLE(LOW,LB2),1),REF(BUTTERWORTHFILTER_2POLE(HIGH,LB2),1));
	HiLoAct2.Name="HiLoAct2";
	HiLoAct2.SetAttrs("Width2,ColorBlack");

	// Green shading where the fast activator is above the slow one, red where it is below. Equal
	// bars get neither fill.
	FormulaData HolderTop = FILLRGN(HiLoAct1 > HiLoAct2,HiLoAct1, HiLoAct2);
	HolderTop.SetAttrs("Brush#66008000");

	FormulaData HolderBottom = FILLRGN(HiLoAct1 < HiLoAct2,HiLoAct1, HiLoAct2);
	HolderBottom.SetAttrs("Brush#66800000");
			return new FormulaPackage(new FormulaData[]{HiLoAct1,HiLoAct2,HolderTop,HolderBottom}, "");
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
				return @"";
			}
		}
	}
}
