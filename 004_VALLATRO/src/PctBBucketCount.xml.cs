/*
 * Computes %B on every bar with a fixed 20-bar mean and 2 deviations, and sorts each value into
 * one of twelve buckets. For each bucket, it counts how many of the last LENGTH bars fell there.
 * It then returns a weighted difference between the high and low bucket counts as sticks. Buckets
 * b1 and b12 catch closes outside the bands, and b2 to b11 cover 0 to 1 in steps of .1.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [PanePlacement(Overlay = false)]
    public class PctBBucketCount : FormulaBase
    {	    
	    public double LENGTH;

	    public PctBBucketCount() : base()
	    {
	        // LENGTH sets only the counting window. The band length of 20 and the width of 2 are
	        // fixed.
	        AddParam("LENGTH", "252", "1", "10000", "", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        FormulaData MID =  MA(CLOSE,20);MID.Name = "MID";
	        FormulaData UPPER =  MID+2*STDP(CLOSE,20);UPPER.Name = "UPPER";
	        FormulaData LOWER =  MID-2*STDP(CLOSE,20);LOWER.Name = "LOWER";
	        FormulaData B= (C-LOWER)/(UPPER-LOWER); B.Name = "B";
	        // Each bucket excludes its lower edge and includes its upper edge, so every finite B
	        // falls in exactly one bucket. B of exactly .1, for example, lands in b2.
	        FormulaData b1= B<=0; b1.Name = "b1";
	        FormulaData b2= B>0 & B<=.1; b2.Name = "b2";
	        FormulaData b3= B>.1 & B<=.2; b3.Name = "b3";
	        FormulaData b4= B>.2 & B<=.3; b4.Name = "b4";
	        FormulaData b5= B>.3 & B<=.4; b5.Name = "b5";
	        FormulaData b6= B>.4 & B<=.5; b6.Name = "b6";
	        FormulaData b7= B>.5 & B<=.6; b7.Name = "b7";
	        FormulaData b8= B>.6 & B<=.7; b8.Name = "b8";
	        FormulaData b9= B>.7 & B<=.8; b9.Name = "b9";
	        FormulaData b10= B>.8 & B<=.9; b10.Name = "b10";
	        FormulaData b11= B>.9 & B<=1; b11.Name = "b11";
	        FormulaData b12= B>1; b12.Name = "b12";
	        FormulaData c1= SUM(b1,LENGTH); c1.Name = "c1";
	        FormulaData c2= SUM(b2,LENGTH); c2.Name = "c2";
	        FormulaData c3= SUM(b3,LENGTH); c3.Name = "c3";
	        FormulaData c4= SUM(b4,LENGTH); c4.Name = "c4";
	        FormulaData c5= SUM(b5,LENGTH); c5.Name = "c5";
	        FormulaData c6= SUM(b6,LENGTH); c6.Name = "c6";
	        FormulaData c7= SUM(b7,LENGTH); c7.Name = "c7";
	        FormulaData c8= SUM(b8,LENGTH); c8.Name = "c8";
	        FormulaData c9= SUM(b9,LENGTH); c9.Name = "c9";
	        FormulaData c10= SUM(b10,LENGTH); c10.Name = "c10";
	        FormulaData c11= SUM(b11,LENGTH); c11.Name = "c11";
	        FormulaData c12= SUM(b12,LENGTH); c12.Name = "c12";
	        // Above-band counts weigh 2, b11 weighs 1.5 and b10 weighs 1, and b1, b2 and b3 are
	        // subtracted with the same weights. Buckets b4 to b9 are counted but carry no weight.
	        // With 10 bars above the band and 4 below, those buckets alone give 20 - 8 = 12.
	        FormulaData total= ((c12*2)+(c11*1.5+c10))-((c1*2)+(c2*1.5+c3)); total.Name = "total"; total.SetAttrs(" COLORSTICK");
	        return new FormulaPackage(new FormulaData[]
                    {
                        total
                    },"");
	    }
	
	    public override String LongName {get{ return "%B Bucket Count"; }}
	    public override String Description {get{ return "";}}
    }
}
