/*
 * Scores how four moving averages of the open-close midpoint are ordered, and uses the sign of
 * that score to choose between two sets of volatility stop bands. Each ordering condition is a
 * strict ranking of all four averages, and the matching scores are summed into Total. Total above
 * zero selects bands hung below recent highs, while zero or below selects bands above recent lows.
 * The bands come from a 20-bar average and standard deviation of the two-bar range. The returned
 * package holds six band lines and ten shaded zones, five for each sign.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_Dev_Stop()
        {
            AddParam("N1", "3", "2", "200", "");
            AddParam("N2", "5", "4", "250", "");
            AddParam("N3", "8", "8", "300", "");
            AddParam("N4", "10", "16", "350", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var Price = (O + C) / d(2);
            Price.Name = "Price";
            var SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Each condition ranks all four averages strictly, so any tie between two of them
            // fails every condition. The 22 conditions are distinct orderings, so at most one
            // holds on a bar, and Total is a single score between -5 and 5.
            var P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), d(5), d(0));
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), d(4), d(0));
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), d(4), d(0));
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), d(4), d(0));
            Con4C.Name = "Con4C";
            // P4 can only be 0 or 4, because its three orderings exclude each other; the same
            // holds for the other summed groups.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), d(3), d(0));
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), d(2), d(0));
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), d(2), d(0));
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), d(2), d(0));
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), d(2), d(0));
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), d(1), d(0));
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), d(1), d(0));
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative condition is the exact reverse of a positive one with the same
            // magnitude: M5 reverses P5, and ConM4A (SMA3>SMA4>SMA2>SMA1) reverses Con4A.
            var M5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), d(-5), d(0));
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), d(-4), d(0));
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), d(-4), d(0));
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), d(-4), d(0));
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), d(-3), d(0));
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), d(-2), d(0));
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), d(-2), d(0));
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), d(-2), d(0));
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), d(-2), d(0));
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), d(-1), d(0));
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), d(-1), d(0));
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Two orderings, SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, match no condition, so
            // they score 0 just as ties do.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorStick,ColorBlack");
            // Uses the range over the last two bars, highest high minus lowest low, with its
            // average and spread each taken over 20 bars.
            var AVTR = MA(HHV(H, d(2)) - LLV(L, d(2)), d(20));
            AVTR.Name = "AVTR";
            var SD = STD(HHV(H, d(2)) - LLV(L, d(2)), d(20));
            SD.Name = "SD";
            // A Total of exactly 0 takes the LLV branch, the same as a negative score. For Total
            // above 0 with H 100, AVTR 2 and SD 0.5, the input is 100-2-2 = 96 before the 20-bar
            // HHV.
            var Val6 = IF((Total > d(0)), HHV(H - AVTR - d(4) * SD, d(20)), LLV(L + AVTR + d(4) * SD, d(20)));
            Val6.Name = "Val6";
            var Val5 = IF((Total > d(0)), HHV(H - AVTR - d(3) * SD, d(20)), LLV(L + AVTR + d(3) * SD, d(20)));
            Val5.Name = "Val5";
            var Val4 = IF((Total > d(0)), HHV(H - AVTR - d(2) * SD, d(20)), LLV(L + AVTR + d(2) * SD, d(20)));
            Val4.Name = "Val4";
            var Val3 = IF((Total > d(0)), HHV(H - AVTR - SD, d(20)), LLV(L + AVTR + SD, d(20)));
            Val3.Name = "Val3";
            var Val2 = IF((Total > d(0)), HHV(H - AVTR, d(20)), LLV(L + AVTR, d(20)));
            Val2.Name = "Val2";
            // Val1 is the closest band to price, AVTR minus one SD away; each later band up to
            // Val6 adds one more SD of distance.
            var Val1 = IF((Total > d(0)), HHV(H - AVTR + SD, d(20)), LLV(L + AVTR - SD, d(20)));
            Val1.Name = "Val1";
            // These zones fill between neighbouring bands only on bars with Total above 0, and the
            // set below uses Total under 0. A bar with Total at 0 therefore shows no zone, even
            // though the bands still plot.
            var ZoneG = FILLRGN((Total > d(0)), Val1, Val2);
            ZoneG.SetAttrs("ExtendLR,Brush#1500FFFF");
            var ZoneD = FILLRGN((Total > d(0)), Val2, Val3);
            ZoneD.SetAttrs("ExtendLR,Brush#30C0C0C0");
            var Zone0 = FILLRGN((Total > d(0)), Val3, Val4);
            Zone0.SetAttrs("ExtendLR,Brush#20FFFF00");
            var ZoneH = FILLRGN((Total > d(0)), Val4, Val5);
            ZoneH.SetAttrs("ExtendLR,Brush#30ADFF2F");
            var ZoneP = FILLRGN((Total > d(0)), Val5, Val6);
            ZoneP.SetAttrs("ExtendLR,Brush#15FF0000");
            // Fills the same band pairs as the first set, drawn for Total below 0 with their own
            // brushes.
            var ZoneP2 = FILLRGN((Total < d(0)), Val1, Val2);
            ZoneP2.SetAttrs("ExtendLR,Brush#5000FFFF");
            var ZoneD2 = FILLRGN((Total < d(0)), Val2, Val3);
            ZoneD2.SetAttrs("ExtendLR,Brush#65C0C0C0");
            var Zone02 = FILLRGN((Total < d(0)), Val3, Val4);
            Zone02.SetAttrs("ExtendLR,Brush#55FFFF00");
            var ZoneH2 = FILLRGN((Total < d(0)), Val4, Val5);
            ZoneH2.SetAttrs("ExtendLR,Brush#65ADFF2F");
            var ZoneG2 = FILLRGN((Total < d(0)), Val5, Val6);
            ZoneG2.SetAttrs("ExtendLR,Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] {Val6, Val5, Val4, Val3, Val2, Val1, ZoneG, ZoneD, Zone0, ZoneH, ZoneP, ZoneP2, ZoneD2, Zone02, ZoneH2, ZoneG2});
        }

        public override string LongName
        {
            get
            {
                return @"DevStop";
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
