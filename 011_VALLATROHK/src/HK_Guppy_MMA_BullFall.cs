/*
 * Turns closing prices into a smoothed oscillator, OST, and returns one series marking the bar
 * where OST, while at or above zero, starts to fall. Six fast-minus-slow EMA spreads of the close
 * are blended into OST. OST is then split into four 0/1 state flags by its sign and by its change
 * from the previous bar. Event is derived from the BullFall flag and is the only series placed in
 * the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_MMA_BullFall : FormulaBase
    {
        public double N;   

        public HK_Guppy_MMA_BullFall()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.INT);   
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData OS1 = EMA(CLOSE,3) - EMA(CLOSE,30); OS1.Name = "OS1";
            FormulaData OS2 = EMA(CLOSE,5) - EMA(CLOSE,35); OS2.Name = "OS2";
            FormulaData OS3 = EMA(CLOSE,8) - EMA(CLOSE,40); OS3.Name = "OS3";
            FormulaData OS4 = EMA(CLOSE,10) - EMA(CLOSE,45); OS4.Name = "OS4";
            FormulaData OS5 = EMA(CLOSE,12) - EMA(CLOSE,50); OS5.Name = "OS5";
            FormulaData OS6 = EMA(CLOSE,15) - EMA(CLOSE,60); OS6.Name = "OS6";
            // The weights 1 to 6 sum to 21, so this is a weighted mean that leans on the slower
            // spreads. For example, six spreads all equal to 2 give 42 / 21 = 2. Two 2-period
            // moving averages then smooth the result.
            FormulaData OST =  MA( MA( (OS1 + OS2*2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2); OST.Name = "OST";
            FormulaData COND1 = OST >= 0 ; COND1.Name = "Con1";
            FormulaData COND2 = OST < 0; COND2.Name = "Con2";
            // When OST equals its previous value, neither COND3 nor COND4 holds, so all four flags
            // read 0 on that flat bar.
            FormulaData COND3 = OST >  REF(OST,1); COND3.Name = "Con3";
            FormulaData COND4 = OST <  REF(OST,1); COND4.Name = "Con4";
            FormulaData BullRise = IF(COND1 & COND3,1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(COND1 & COND4,1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(COND2 & COND4,1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(COND2 & COND3,1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData OSTAvg = MA(OST,N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData UpperZone = MA(OST,34) +  1.3185 * STD(OST,34) ; UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("colorViolet");
            FormulaData LowerZone = MA(OST,34) - 1.3185 * STD(OST,34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("colorViolet");
            // BullFall only takes 0 or 1, so crossing 0.5 picks out the single bar where it turns
            // from 0 to 1, not the later bars where it stays 1.
            FormulaData Event = CROSS(BullFall ,0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event},
																    "");

        }

        public override string LongName { get { return "Event"; } }
		public override string Description { get { return "" ; } }
	}
   
}
