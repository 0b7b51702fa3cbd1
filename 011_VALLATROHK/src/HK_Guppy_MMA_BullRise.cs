/*
 * Computes the same weighted, smoothed oscillator of closing-price EMA spreads as its sibling
 * indicators and returns a single Event series. That series flags the bar where OST, at or above
 * zero, begins rising. The four state flags come from OST's sign and its direction against the
 * prior bar. Event is taken from the BullRise flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_MMA_BullRise : FormulaBase
    {
        public double N;   

        public HK_Guppy_MMA_BullRise()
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
            // Dividing by 21, the sum of the weights 1 to 6, keeps OST on the same scale as a
            // single spread. If OS1 to OS6 were all -3, the sum would be -63 and the mean -3.
            FormulaData OST =  MA( MA( (OS1 + OS2*2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2); OST.Name = "OST";
            // COND1 uses >= 0, so an OST of exactly zero counts as bullish, and COND1 and COND2
            // never hold together.
            FormulaData COND1 = OST >= 0 ; COND1.Name = "Con1";
            FormulaData COND2 = OST < 0; COND2.Name = "Con2";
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
            // The flag is 0 or 1, so the 0.5 threshold makes Event fire once, on the bar where OST
            // first becomes both non-negative and rising after not being so.
            FormulaData Event = CROSS(BullRise ,0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event},
																    "");

        }

        public override string LongName { get { return "Event"; } }
		public override string Description { get { return "" ; } }
	}
   
}
