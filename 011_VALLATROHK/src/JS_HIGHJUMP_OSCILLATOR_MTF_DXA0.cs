using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
 // INDICATORNAME:  JS HIGHJUMP OSCILLATOR MTF (1.5 Revised)
 //
 // Base on the "high jump indicator", and changed the way to detect the jump to make the 
 // indicator Oscillate between +-100
 //
 // JS Highjump Oscillator MTF (version 1.5.1) in IQ FEEL
 // Started on Sep 25, 2006
 // Revised on Mar 19, 2007 (V 1.5Revised)
 //
 //
 [UserCategory("HK")]
 public class JS_HIGHJUMP_OSCILLATOR_MTF_DXA0:FormulaBase
 {
	public double LOOKBACK;	
	public double MN1;
	public double MN2;
	public double MN3;
	public double MN4;
	public double MN5;
	public double MN6;
	public double MN7;
	public double MN8;
	public double THRESHOLD;

	public JS_HIGHJUMP_OSCILLATOR_MTF_DXA0()
	{
		// The defaults give four short averages (3 to 12 bars) and four longer ones (15 to 60
		// bars); the lookback sets how many bars the scaling range covers.
		AddParam("Lookback", "200", "0", "10000");
		AddParam("MN1", "3", "0", "1000");
		AddParam("MN2", "6", "0", "1000");
		AddParam("MN3", "9", "0", "1000");
		AddParam("MN4", "12", "0", "1000");
		AddParam("MN5", "15", "0", "1000");
		AddParam("MN6", "30", "0", "1000");
		AddParam("MN7", "45", "0", "1000");
		AddParam("MN8", "60", "0", "1000");
		AddParam("Threshold", "95", "0", "10000");

	}

	///<SUMMERY> ** Run() is the core function that you should implement according to your formula ** </SUMMERY>
	///<PARAM NAME="DP" TYPE="IDataProvider">All related data to get belong to this parameter </PARAM>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set DataProvider as per requirement basis.
		DataProvider = DP;


		//Multiple Moving Average
		FormulaData MA1=MA(C,MN1);
		MA1.Name="MA1";
		MA1.SetAttrs("norender");
		
		FormulaData MA2=MA(C,MN2);
		MA2.Name="MA2";
		MA2.SetAttrs("norender");
		
		FormulaData MA3=MA(C,MN3);
		MA3.Name="MA3";
		MA3.SetAttrs("norender");
		
		FormulaData MA4=MA(C,MN4);
		MA4.Name="MA4";
		MA4.SetAttrs("norender");
		
		FormulaData MA5=MA(C,MN5);
		MA5.Name="MB1";
		MA5.SetAttrs("norender");
		
		FormulaData MA6=MA(C,MN6);
		MA6.Name="MB2";
		MA6.SetAttrs("norender");
		
		FormulaData MA7=MA(C,MN7);
		MA7.Name="MB3";
		MA7.SetAttrs("norender");
		
		FormulaData MA8=MA(C,MN8);
		MA8.Name="MB4";
		MA8.SetAttrs("norender");

    	//Variation Factor
    	FormulaData HJ1 = (C-MA1)/MA1+(C-MA2)/MA2+(C-MA3)/MA3+(C-MA4)/MA4;
    	HJ1.Name="HJ1";
    	HJ1.SetAttrs( "norender");

    	// Same sum over the four longer averages, so this series follows the slower timeframe.
    	FormulaData HJ2 = (C-MA5)/MA5+(C-MA6)/MA6+(C-MA7)/MA7+(C-MA8)/MA8;
    	HJ2.Name="HJ2";
    	HJ2.SetAttrs( "norender");


    	//Calculate Max and Min high jump
    	FormulaData MAXHJ1 = HHV(HJ1,LOOKBACK);
    	MAXHJ1.Name="MAXHJ1";
    	MAXHJ1.SetAttrs("norender");

    	FormulaData MINHJ1 = LLV(HJ1,LOOKBACK);
    	MINHJ1.Name="MINHJ1";
    	MINHJ1.SetAttrs( "norender");

    	FormulaData MAXHJ2 = HHV(HJ2,LOOKBACK);
    	MAXHJ2.Name="MAXHJ2";
    	MAXHJ2.SetAttrs("norender");

    	FormulaData MINHJ2 = LLV(HJ2,LOOKBACK);
    	MINHJ2.Name="MINHJ2";
    	MINHJ2.SetAttrs( "norender");


		//Trigger formulaData
		FormulaData OSC1 = IF(HJ1 > 0, HJ1 / MAXHJ1 * 100, HJ1 / MINHJ1 * -100);
		OSC1.Name="OSC1";
		OSC1.SetAttrs("Width1,ColorGreen");

		FormulaData OSC2 = IF(HJ2 > 0, HJ2 / MAXHJ2 * 100, HJ2 / MINHJ2 * -100);
		OSC2.Name="OSC2";
		OSC2.SetAttrs("Width1,ColorBlue");

		// Flags bars where the short-term oscillator moves from at or below zero to above it; this
		// signal is green.
		FormulaData event1 = CROSSABOVE(OSC1,0);
		event1.Name="Event";
		event1.SetAttrs("Width2,ColorGreen");

		// Only the helper series and the event go into the package, and everything except the
		// event carries "norender", so the event is the only line drawn.
		FormulaData[] arr = new FormulaData[] { MA1, MA2, MA3, MA4, MA5, MA6, MA7, MA8, HJ1, HJ2, MAXHJ1,
			 MINHJ1, MAXHJ2, MINHJ2, event1 };
		return new FormulaPackage(arr);
			 
	}


	public override string LongName
	{
	 get
		{
		    // The returned name matches the event series' name.
		    return "Event";
		}
	}
	
	public override string Description
	{
	  get
		{
	    	return "";
		}
	}


 }
}
