/*
 * Computes the 15-to-75 KST and its state flags, then reports an Event when a BearFall state
 * begins directly after a bull state. Run assigns DataProvider first. Only that Event series is
 * packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_Pring_KST_15_30_45_60_75_BearFall_XB0 : FormulaBase
	{
        public override string LongName  => "Event";
        public override string Description  =>"";

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider =  DP;
            var X17 = ( EMA(ROR(C,15),15)*1 + EMA(ROR(C,30),30)*2 + EMA(ROR(C,45),45)*3 + EMA(ROR(C,60),60)*4 + EMA(ROR(C,75),75)*5);
            var X18 = X17/ 15; X18.Name="KST"; 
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
            // The extra term requires the previous bar to be BullRise or BullFall, meaning KST was
            // at or above zero and had moved. The event therefore marks a falling KST that has
            // just gone below zero. A flat previous bar blocks it.
            var Insensitive_Event = CROSS(X25,0.5)&(REF(X24,1)>0|REF(X23,1)>0);
            var Returns=Insensitive_Event; Returns.Name="Event" ;
            
            return new FormulaPackage(new FormulaData[]{Returns,},"");
        }
    }
 }
