/*
 * Reports where the 2-period Signal and KST meet, with Signal passed first to CROSS, as the single
 * output series Event. KST is a 1-to-5 weighted blend of EMA of ROR terms over periods 3 to 15.
 * The band and the zero and slope flags are built from KST as well. Run binds the data provider
 * before any series is derived.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_6_9_12_15_XBS : FormulaBase
    {
        public HK_Pring_KST_3_6_9_12_15_XBS()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP;

            FormulaData KST = ((EMA(ROR(C, 3), 3)*1+EMA(ROR(C, 6), 6)*2+
                        EMA(ROR(C, 9), 9)*3+EMA(ROR(C, 12), 12)*4+EMA(ROR(C, 15), 15)*5)/15);
            KST.Name = "KST";

            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            
            FormulaData AboveZero = KST >= 0;
            AboveZero.Name = "Con1";

            FormulaData BelowZero = KST < 0;
            BelowZero.Name = "Con2";

            FormulaData Rising = KST > REF(KST, 1);
            Rising.Name = "Con3";

            FormulaData Falling = KST < REF(KST, 1);
            // Falling is a strict comparison like Rising, so a flat step from REF(KST, 1) sets
            // neither.
            Falling.Name = "Con4";

            // AboveZero and BelowZero never both hold, and neither do Rising and Falling, so at
            // most one of the four IF flags is 1 at any point.
            FormulaData BullRise = IF(AboveZero & Rising, 1, 0);
            BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");

            FormulaData BullFall = IF(AboveZero & Falling, 1, 0);
            BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");

            FormulaData BearFall = IF(BelowZero & Falling, 1, 0);
            BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");

            FormulaData BearRise = IF(BelowZero & Rising, 1, 0);
            BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

            // These are the same inputs as LANDANIX, passed in the opposite order.
            FormulaData Event = CROSS(Signal, KST);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

		public override string LongName {
			get {
				return "Event";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
