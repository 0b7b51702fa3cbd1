/*
 * Expresses each bar's close-to-close change as a multiple of the recent standard deviation of the
 * close. That value is then split into four coloured series by its sign and by whether it rose or
 * fell, and each series is shaded against zero. Run also returns a 5-bar signal line, a zero line,
 * and bands around a 34-bar mean of the same value.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class AugenStdDev : FormulaBase
    {
        //INPUT PARAMS
        public double LENGTH;

        public AugenStdDev()
        {
            AddParam("Length", "20", "2", "100", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //FORMULAS 
            //###################################################
            FormulaData oneSD = STD(C, LENGTH);
			oneSD.Name = "oneSD";
			// If the close rises from 100 to 102 while the LENGTH-bar deviation is 4, B is 0.5. A
			// run of flat closes makes oneSD zero, which puts a zero divisor here.
			FormulaData B = (C - REF(C, 1)) / oneSD;
			B.Name = "B";
			FormulaData Signal = MA(B, 5);
			Signal.Name = "Signal";
			Signal.SetAttrs("ColorBlue");

            // Con1 counts a B of exactly 0 as bullish. When B equals its previous value, neither
            // Con3 nor Con4 holds, so all four coloured series are NaN on that bar.
            FormulaData Con1 = (B >= 0);
			Con1.Name = "Con1";
			FormulaData Con2 = (B < 0);
			Con2.Name = "Con2";
			FormulaData Con3 = (B > REF(B, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (B < REF(B, 1));
			Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, B, double.NaN);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("partline,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, B, double.NaN);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("partline,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, B, double.NaN);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("partline,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, B, double.NaN);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("partline,ColorDarkRed");

            FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");
			// Both zones use the same 34-bar mean and deviation of B, so they sit symmetrically
			// around MA(B, 34).
			FormulaData UpperZone = MA(B, 34) + (1.3185 * STD(B, 34));
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("Width2,ColorBlack");
			FormulaData LowerZone = MA(B, 34) - (1.3185 * STD(B, 34));
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("Width2,ColorBlack");

            //FILL CONDITIONS
			FormulaData f1a = FILLRGN(1, BullRise, 0);
			// Each fill passes a constant 1 as its condition and spans from its series to 0. They
			// are returned in the order f1a, f1b, f1d, f1c.
			f1a.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData f1b = FILLRGN(1, BullFall, 0);
			f1b.SetAttrs("ExtendLR,Brush#60006400");
			FormulaData f1d = FILLRGN(1, BearRise, 0);
			f1d.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData f1c = FILLRGN(1, BearFall, 0);
			f1c.SetAttrs("ExtendLR,Brush#60FF0000");
            //###################################################
            FormulaData[] outputs = new FormulaData[]{
				Signal,BullRise,BullFall,BearFall,BearRise,ZeroLine,
				UpperZone,LowerZone,
				f1a,f1b,f1d,f1c,
            };

            return new FormulaPackage(outputs, "");
        }

        public override string LongName { get { return "OSC"; } }
        public override string Description { get { return ""; } }
    }

}
