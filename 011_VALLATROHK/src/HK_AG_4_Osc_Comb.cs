/*
 * Combines four weighted EMA gaps of a selectable price into one smoothed oscillator B and colours
 * B by sign and direction. It also plots a 5-bar signal line with shading between the two, a zero
 * line, and a band around B's 34-bar mean. The price choice and all eight EMA periods come from
 * parameters registered in the constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AG_4_Osc_Comb : FormulaBase
    {
        public double TYPE1;
        public double X1;
        public double X2;
        public double X3;
        public double X4;
        public double Y1;
        public double Y2;
        public double Y3;
        public double Y4;
        public HK_AG_4_Osc_Comb()
        {
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
            this.AddParam("X1", "5", "2", "200", "", FormulaParamType.Double);
            this.AddParam("X2", "5", "2", "200", "", FormulaParamType.Double);
            this.AddParam("X3", "10", "2", "400", "", FormulaParamType.Double);
            this.AddParam("X4", "25", "2", "300", "", FormulaParamType.Double);
            this.AddParam("Y1", "17", "3", "300", "", FormulaParamType.Double);
            this.AddParam("Y2", "35", "3", "300", "", FormulaParamType.Double);
            this.AddParam("Y3", "70", "3", "500", "", FormulaParamType.Double);
            this.AddParam("Y4", "85", "3", "600", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The nested IF maps TYPE1 values 1 to 7 onto open, high, low, close, (O+C)/2, (H+L)/2
            // and (H+L+C)/3. Any other value, including 8 or a fractional one such as 5.5, falls
            // through to the four-price average.
            FormulaData price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); price.Name = "Price";
            // The gaps are weighted 1 to 4, and those weights add up to 10, which is why B divides
            // their sum by 10.
            FormulaData A1 = (EMA(price, X1) - EMA(price, Y1)) * 1; A1.Name = "A1";
            FormulaData A2 = (EMA(price, X2) - EMA(price, Y2)) * 2; A2.Name = "A2";
            FormulaData A3 = (EMA(price, X3) - EMA(price, Y3)) * 3; A3.Name = "A3";
            FormulaData A4 = (EMA(price, X4) - EMA(price, Y4)) * 4; A4.Name = "A4";
            // With raw gaps of 1 each, B starts at (1+2+3+4)/10 = 1 and is then smoothed by three
            // stacked 2-bar averages.
            FormulaData B = MA(MA(MA((A1 + A2 + A3 + A4) / 10, 2), 2), 2); B.Name = "B";
            FormulaData Signal = MA(B, 5); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            // Bull segments are drawn at the larger of B and Signal and bear segments at the
            // smaller, so each sits on the outer edge of the B-to-Signal shading.
            FormulaData MXD = MAX(B, Signal); MXD.Name = "MXD";
            FormulaData MND = MIN(B, Signal); MND.Name = "MND";
            FormulaData con1 = B >= 0; con1.Name = "Con1";
            FormulaData con2 = B < 0; con2.Name = "Con2";
            // A bar where B equals its previous value meets neither con3 nor con4 and gets no
            // segment.
            FormulaData con3 = B > REF(B, 1); con3.Name = "Con3";
            FormulaData con4 = B < REF(B, 1); con4.Name = "Con4";
            FormulaData bullRise = IF(con1 & con3, MXD, double.NaN); bullRise.Name = "BullRise"; bullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData bullFall = IF(con1 & con4, MXD, double.NaN); bullFall.Name = "BullFall"; bullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData bearFall = IF(con2 & con4, MND, double.NaN); bearFall.Name = "BearFall"; bearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData bearRise = IF(con2 & con3, MND, double.NaN); bearRise.Name = "BearRise"; bearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            FormulaData zone1 = FILLRGN(1, bullRise, 0); zone1.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData zone2 = FILLRGN(1, bullFall, 0); zone2.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData zone3 = FILLRGN(1, bearFall, 0); zone3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData zone4 = FILLRGN(1, bearRise, 0); zone4.SetAttrs("ExtendLR,Brush#50FF0000");
            // Shades between B and Signal with one brush where B is above and another where it is
            // below; bars where they are equal meet neither condition.
            FormulaData Colorup = FILLRGN((B > Signal), B, Signal); Colorup.SetAttrs("Brush#850000FF");
            FormulaData Colordn = FILLRGN((B < Signal), B, Signal); Colordn.SetAttrs("Brush#85FF0000");
            // B itself is not returned, so it shows only through the coloured segments and fills.
            return new FormulaPackage(new FormulaData[] { Signal, bullRise, bullFall, bearFall, bearRise, ZeroLine, UpperZone, LowerZone, zone1, zone2, zone3, zone4, Colorup, Colordn }, "");
        }

        public override string LongName => "Osc";
        public override string Description => "";
    }
}
