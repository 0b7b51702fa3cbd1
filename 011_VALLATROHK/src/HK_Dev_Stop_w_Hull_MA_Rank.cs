using System.Drawing;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Dev_Stop_w_Hull_MA_Rank : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;		
		public HK_Dev_Stop_w_Hull_MA_Rank()
		{   
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
			AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{	
			DataProvider = DP;

			// Each bar's price is the mean of open, high, low and close, so a bar with O=10, H=12,
			// L=8, C=11 feeds 10.25 to all four Hull averages.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			FormulaData SMA1 = HULLMA(Price, N1); SMA1.Name = "SMA1";
			FormulaData SMA2 = HULLMA(Price, N2); SMA2.Name = "SMA2";
			FormulaData SMA3 = HULLMA(Price, N3); SMA3.Name = "SMA3";
			FormulaData SMA4 = HULLMA(Price, N4); SMA4.Name = "SMA4";
			// The conditions below score the strict order of the four averages, and each ordering
			// matches at most one of them. SMA1>SMA2>SMA3>SMA4 scores +5 and the exact reverse
			// scores -5. Each negative condition is a positive one with its order reversed and its
			// sign flipped.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";

			// The listed orders are disjoint, so this sum is 4 or 0 and never 8 or 12; P2, P1 and
			// the M sums behave the same way.
			FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");


			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";

			FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";

			FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");




			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";

			FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");


			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";

			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";

			FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");




			// Total is one score from -5 to 5 per bar. It is 0 when any two averages are equal,
			// because every test uses strict >. It is also 0 for the two unlisted orders,
			// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");

			// The two-bar range is the highest high of this bar and the previous one minus their
			// lowest low. AVTR is its 20-bar mean and SD its 20-bar standard deviation.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

			// While Total is positive, each band is the 20-bar highest of the high minus AVTR and
			// a multiple of SD, so it trails below price. Otherwise, including a Total of 0, it is
			// the 20-bar lowest of the low plus that offset, above price. With H=100, AVTR=2 and
			// SD=0.5, one bar gives 98.5 for Val1, 98 for Val2 and 96 for Val6.
			FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
			FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
			FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
			FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
			FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
			FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

			// These fills shade between neighbouring bands while Total is positive, and the next
			// set does the same while Total is negative. At a Total of 0 neither set paints,
			// though the bands still take the lowest-low branch.
			FormulaData RGN2 = FILLRGN(Total > 0, Val1, Val2); RGN2.SetAttrs("ExtendLR,Brush#2500FFFF");
			FormulaData RGN1 = FILLRGN(Total > 0, Val2, Val3); RGN1.SetAttrs("ExtendLR,Brush#40C0C0C0");
			FormulaData RGN0 = FILLRGN(Total > 0, Val3, Val4); RGN0.SetAttrs("ExtendLR,Brush#30FFFF00");
			FormulaData RGN1b = FILLRGN(Total > 0, Val4, Val5); RGN1b.SetAttrs("ExtendLR,Brush#40ADFF2F");
			FormulaData RGN2b = FILLRGN(Total > 0, Val5, Val6); RGN2b.SetAttrs("ExtendLR,Brush#25FF0000");

			FormulaData RGN2n = FILLRGN(Total < 0, Val1, Val2); RGN2n.SetAttrs("ExtendLR,Brush#4500FFFF");
			FormulaData RGN1n = FILLRGN(Total < 0, Val2, Val3); RGN1n.SetAttrs("ExtendLR,Brush#60C0C0C0");
			FormulaData RGN0n = FILLRGN(Total < 0, Val3, Val4); RGN0n.SetAttrs("ExtendLR,Brush#50FFFF00");
			FormulaData RGN1bn = FILLRGN(Total < 0, Val4, Val5); RGN1bn.SetAttrs("ExtendLR,Brush#60ADFF2F");
			FormulaData RGN2bn = FILLRGN(Total < 0, Val5, Val6); RGN2bn.SetAttrs("ExtendLR,Brush#45FF0000");
			// Only the six bands and ten fills are returned; the averages, score parts and Total
			// serve only to compute them.
			return new FormulaPackage(new FormulaData[] { Val6, Val5, Val4, Val3, Val2, Val1, RGN2, RGN1, RGN0, RGN1b, RGN2b, RGN2n, RGN1n, RGN0n, RGN1bn, RGN2bn }, "");
		}
        public override string LongName
        {
            get { return "DevStop"; }
        }
        public override string Description
        {
            get { return ""; }
        }
	}
}
