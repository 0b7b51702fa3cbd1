/*
 * Draws a volatility stop as six stepped bands whose side depends on a trend score. The score
 * comes from ranking four weighted moving averages of the bar's mean price. A positive score puts
 * the bands below price, built from highs. Any other score puts them above price, built from lows.
 * Shaded regions fill the gaps between neighbouring bands.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Dev_Stop_w_Wilders_MA_Rank : FormulaBase
{
	/// <summary>
	/// Periods handed to WMA in Run, one per average; the four parameters added in the constructor
	/// carry the same names.
	/// </summary>
	public double N1, N2, N3, N4;

	/// <summary>
	/// The first values listed, 5, 20, 60, 120, rise with the index, so the top score needs the
	/// shorter averages above the longer ones.
	/// </summary>
	public HK_Dev_Stop_w_Wilders_MA_Rank()
	{
		AddParam("N1", "5", "2", "200");
		AddParam("N2", "20", "4", "250");
		AddParam("N3", "60", "8", "300");
		AddParam("N4", "120", "16", "350");
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		// Assigned before the price series are read in the lines below.
		DataProvider = DP;

		var Price = (O + H + L + C) / 4;
		Price.Name = "Price";

		var SMA1 = WMA(Price, N1);
		SMA1.Name = "SMA1";
		var SMA2 = WMA(Price, N2);
		SMA2.Name = "SMA2";
		var SMA3 = WMA(Price, N3);
		SMA3.Name = "SMA3";
		var SMA4 = WMA(Price, N4);
		SMA4.Name = "SMA4";

		// Each condition is one strict ordering of the four averages, and the orderings across the
		// P and M groups are all different. At most one fires per bar, so Total stays within -5 to
		// 5. Ties, or an ordering not listed, give 0.
		var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
		P5.Name = "P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");

		var Con4_A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
		Con4_A.Name = "Con4A";
		var Con4_B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
		Con4_B.Name = "Con4B";
		var Con4_C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
		Con4_C.Name = "Con4C";
		var P4 = Con4_A + Con4_B + Con4_C;
		P4.Name = "P4";
		P4.SetAttrs("Width2,PointDot,ColorGreen");

		var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
		P3.Name = "P3";
		P3.SetAttrs("Width2,PointDot,ColorGreen");

		var Con2_A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
		Con2_A.Name = "Con2A";
		var Con2_B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
		Con2_B.Name = "Con2B";
		var Con2_C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
		Con2_C.Name = "Con2C";
		var Con2_D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
		Con2_D.Name = "Con2D";
		var P2 = Con2_A + Con2_B + Con2_C + Con2_D;
		P2.Name = "P2";
		P2.SetAttrs("Width2,PointDot,ColorGreen");

		var Con1_A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
		Con1_A.Name = "Con1A";
		var Con1_B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
		Con1_B.Name = "Con1B";
		var P1 = Con1_A + Con1_B;
		P1.Name = "P1";
		P1.SetAttrs("Width2,PointDot,ColorGreen");

		var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
		M5.Name = "M5";
		M5.SetAttrs("Width2,PointDot,ColorRed");

		var ConM4_A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
		ConM4_A.Name = "ConM4A";
		var ConM4_B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
		ConM4_B.Name = "ConM4B";
		var ConM4_C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
		ConM4_C.Name = "ConM4C";
		var M4 = ConM4_A + ConM4_B + ConM4_C;
		M4.Name = "M4";
		M4.SetAttrs("Width2,PointDot,ColorRed");

		var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
		M3.Name = "M3";
		M3.SetAttrs("Width2,PointDot,ColorRed");

		var ConM2_A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
		ConM2_A.Name = "ConM2A";
		var ConM2_B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
		ConM2_B.Name = "ConM2B";
		var ConM2_C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
		ConM2_C.Name = "ConM2C";
		var ConM2_D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
		ConM2_D.Name = "ConM2D";
		var M2 = ConM2_A + ConM2_B + ConM2_C + ConM2_D;
		M2.Name = "M2";
		M2.SetAttrs("Width2,PointDot,ColorRed");

		var ConM1_A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
		ConM1_A.Name = "ConM1A";
		var ConM1_B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
		ConM1_B.Name = "ConM1B";
		var M1 = ConM1_A + ConM1_B;
		M1.Name = "M1";
		M1.SetAttrs("Width2,PointDot,ColorRed");

		// Example: with SMA2 > SMA1 > SMA3 > SMA4, only Con4_C is non-zero, so Total = 4 and the
		// bands go below price.
		var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
		Total.Name = "Total";
		Total.SetAttrs("ColorStick,ColorBlack");

		// AVTR is the 20-bar mean of the two-bar range; SD is that range's 20-bar standard
		// deviation.
		var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
		AVTR.Name = "AVTR";
		var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
		SD.Name = "SD";

		// Example: H = 105, AVTR = 3, SD = 1 gives a candidate of 105 - 3 - 4 = 98, and Val6 is
		// the highest candidate over 20 bars. Total of exactly 0 takes the upper branch, built
		// from lows.
		var Val6 = IF((Total > 0), HHV(H-AVTR-4*SD,20), LLV(L+AVTR+4*SD,20));
		Val6.Name = "Val6";
		Val6.SetAttrs("crossdot");

		var Val5 = IF((Total > 0), HHV(H-AVTR-3*SD,20), LLV(L+AVTR+3*SD,20));
		Val5.Name = "Val5";
		Val5.SetAttrs("crossdot");

		var Val4 = IF((Total > 0), HHV(H-AVTR-2*SD,20), LLV(L+AVTR+2*SD,20));
		Val4.Name = "Val4";
		Val4.SetAttrs("crossdot");


		var Val3 = IF((Total > 0), HHV(H-AVTR-SD,20), LLV(L+AVTR+SD,20));
		Val3.Name = "Val3";
		Val3.SetAttrs("crossdot");

		var Val2 = IF((Total > 0), HHV(H-AVTR,20), LLV(L+AVTR,20));
		Val2.Name = "Val2";
		Val2.SetAttrs("crossdot");

		// Val1 adds SD where the others subtract multiples of it, so at every bar its candidate is
		// nearest price. Since SD ≥ 0, the bands stay ordered Val1 to Val6, moving away from
		// price.
		var Val1 = IF((Total > 0), HHV(H-AVTR+SD,20), LLV(L+AVTR-SD,20));
		Val1.Name = "Val1";
		Val1.SetAttrs("crossdot");

		// Each fill spans two adjacent bands and shows only when Total > 0. The matching dn fills
		// need Total < 0, so a zero score draws no fill.
		var brush_up_1 = FILLRGN((Total > 0), Val1, Val2);
		brush_up_1.SetAttrs("ExtendLR,Brush#2500FFFF");

		var brush_up_2 = FILLRGN((Total > 0), Val2, Val3);
		brush_up_2.SetAttrs("ExtendLR,Brush#40C0C0C0");

		var brush_up_3 = FILLRGN((Total > 0), Val3, Val4);
		brush_up_3.SetAttrs("ExtendLR,Brush#30FFFF00");

		var brush_up_4 = FILLRGN((Total > 0), Val4, Val5);
		brush_up_4.SetAttrs("ExtendLR,Brush#40ADFF2F");

		var brush_up_5 = FILLRGN((Total > 0), Val5, Val6);
		brush_up_5.SetAttrs("ExtendLR,Brush#25FF0000");

		var brush_dn_1 = FILLRGN((Total < 0), Val1, Val2);
		brush_dn_1.SetAttrs("ExtendLR,Brush#4500FFFF");

		var brush_dn_2 = FILLRGN((Total < 0), Val2, Val3);
		brush_dn_2.SetAttrs("ExtendLR,Brush#60C0C0C0");

		var brush_dn_3 = FILLRGN((Total < 0), Val3, Val4);
		brush_dn_3.SetAttrs("ExtendLR,Brush#50FFFF00");

		var brush_dn_4 = FILLRGN((Total < 0), Val4, Val5);
		brush_dn_4.SetAttrs("ExtendLR,Brush#60ADFF2F");

		var brush_dn_5 = FILLRGN((Total < 0), Val5, Val6);
		brush_dn_5.SetAttrs("ExtendLR,Brush#45FF0000");

		// Only the six bands and ten fills are returned for drawing.
		return new FormulaPackage(new FormulaData[] { Val6, Val5, Val4, Val3, Val2, Val1, brush_up_1, brush_up_2, brush_up_3, brush_up_4, brush_up_5, brush_dn_1, brush_dn_2, brush_dn_3, brush_dn_4, brush_dn_5 }, "");
	}

	/// <summary>
	/// Name the platform shows for this formula.
	/// </summary>
	public override string LongName => "DevStop";

	public override string Description => "";
}
}
