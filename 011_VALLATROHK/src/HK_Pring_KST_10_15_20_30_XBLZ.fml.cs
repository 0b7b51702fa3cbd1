/*
 * Builds a KST line from a weighted sum of four smoothed series on the bar data, sets a 34-bar
 * band around it, and derives sign-and-direction flags. Run assigns DataProvider before any series
 * is built. Only the Event series goes into the returned package; it is true on bars where the
 * lower band LZ crosses above KST.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_Pring_KST_10_15_20_30_XBLZ : FormulaBase
	{
        public override string LongName  => "Event";
        public override string Description  =>"";

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider =  DP;
            
            // The weights 1+2+3+4 sum to 10, so X17/10 is a weighted average. If every smoothed
            // term were 2, X17 is 20 and KST is 2.
            var X17 = EMA(ROR(C,10),10)*1+EMA(ROR(C,15),10)*2+EMA(ROR(C,20),15)*3+EMA(ROR(C,30),20)*4;
            var X18 = X17/10; X18.Name="KST"; 
            var X19 = MA(X18,34) + 1.3185*STD(X18,34); X19.Name="UZ"; X19.SetAttrs("width2,ColorViolet");
            var X20 = MA(X18,34) - 1.3185*STD(X18,34); X20.Name="LZ"; X20.SetAttrs("width2,ColorViolet");
            var V21 = X18 >= 0; V21.Name="Con1";
            var V22 = X18 < 0; V22.Name="Con2";
            var V26 = X18 > REF(X18,1); V26.Name="Con3";
            var V27 = X18 < REF(X18,1); V27.Name="Con4";

            var X23 = IF((V21&(V26)),1,0); X23.Name = "BullRise"; X23.SetAttrs("ColorLime");
            var X24 = IF((V21&(V27)),1,0); X24.Name = "BullFall"; X24.SetAttrs("ColorGreen");
            var X25 = IF((V22&(V27)),1,0); X25.Name = "BearFall"; X25.SetAttrs("ColorRed");
            var X28 = IF((V22&(V26)),1,0);  X28.Name = "BearRise";  X28.SetAttrs("ColorDarkRed");
            var X29 = MA(X18,2); X29.Name="Signal";  X29.SetAttrs("ColorBlue");


            // LZ is the first argument, so the event marks KST dropping through its lower band,
            // not climbing back out of it.
            var Returns=CROSS(X20,X18); Returns.Name="Event" ;
            
            return new FormulaPackage(new FormulaData[]{Returns,},"");
        }
    }
 }
