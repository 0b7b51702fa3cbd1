/*
 * Smooths the midpoint of open and close with eight 2-pole Butterworth filters of periods N1 to
 * N8. Each filter is coloured by whether it rose or fell from the previous bar, and the gaps
 * between neighbouring filters are shaded in two groups. The N8 filter, Butt8, also anchors four
 * pairs of bands set at multiples of an averaged 10-bar ATR, with shaded strips between
 * consecutive bands. Every series is built once in Run and returned together in a single array.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8_MA_Buttered_w_ATR_Bands : FormulaBase
    {
        //INPUT PARAMS
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// N5 to N8 form the second group, which is drawn in blue/red rather than cyan/magenta. N8
        /// also sets the averaging length of the ATR that scales the bands.
        /// </summary>
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public HK_8_MA_Buttered_w_ATR_Bands()
        {
            AddParam("N1", "3", "0", "300", "", FormulaParamType.Integer);
            AddParam("N2", "5", "0", "300", "", FormulaParamType.Integer);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
            AddParam("N4", "10", "0", "300", "", FormulaParamType.Integer);

            AddParam("N5", "15", "0", "300", "", FormulaParamType.Integer);
            AddParam("N6", "25", "0", "300", "", FormulaParamType.Integer);
            AddParam("N7", "40", "0", "300", "", FormulaParamType.Integer);
            AddParam("N8", "50", "0", "300", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // All eight filters take the same input, (OPEN + CLOSE) / 2, so they differ only in
            // period. For each filter, the Up series keeps the value when it is at or above the
            // previous bar's value, and the Dn series keeps it when below; both are NaN otherwise.
            // A flat bar therefore counts as Up.
            DataProvider = DP;

            //BUTTERWORTH FILTER, 2 POLE
            //POSITIVE=CYAN  /  NEGITIVE=MAGENTA
            //##############################################


            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
			Butt1.Name = "Butt1";
			Butt1.SetAttrs("Width2,ColorBlue");
			FormulaData B1Up = IF(Butt1 >= REF(Butt1, 1), Butt1, double.NaN);
			B1Up.Name = "B1Up";
			B1Up.SetAttrs("ColorCyan,partline,Width2");
			FormulaData B1Dn = IF(Butt1 < REF(Butt1, 1), Butt1, double.NaN);
			B1Dn.Name = "B1Dn";
			B1Dn.SetAttrs("ColorMagenta,partline,Width2");

			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
			Butt2.Name = "Butt2";
			Butt2.SetAttrs("Width2,ColorBlue");
			FormulaData B2Up = IF(Butt2 >= REF(Butt2, 1), Butt2, double.NaN);
			B2Up.Name = "B2Up";
			B2Up.SetAttrs("ColorCyan,partline,Width2");
			FormulaData B2Dn = IF(Butt2 < REF(Butt2, 1), Butt2, double.NaN);
			B2Dn.Name = "B2Dn";
			B2Dn.SetAttrs("ColorMagenta,partline,Width2");
			
			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);
			Butt3.Name = "Butt3";
			Butt3.SetAttrs("Width2,ColorBlue");
			FormulaData B3Up = IF(Butt3 >= REF(Butt3, 1), Butt3, double.NaN);
			B3Up.Name = "B3Up";
			B3Up.SetAttrs("ColorCyan,partline,Width2");
			FormulaData B3Dn = IF(Butt3 < REF(Butt3, 1), Butt3, double.NaN);
			B3Dn.Name = "B3Dn";
			B3Dn.SetAttrs("ColorMagenta,partline,Width2");
			
			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);
			Butt4.Name = "Butt4";
			Butt4.SetAttrs("Width2,ColorBlue");
			FormulaData B4Up = IF(Butt4 >= REF(Butt4, 1), Butt4, double.NaN);
			B4Up.Name = "B4Up";
			B4Up.SetAttrs("ColorCyan,partline,Width2");
			FormulaData B4Dn = IF(Butt4 < REF(Butt4, 1), Butt4, double.NaN);
			B4Dn.Name = "B4Dn";
			B4Dn.SetAttrs("ColorMagenta,partline,Width2");
			
			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);
			Butt5.Name = "Butt5";
			// Butt5 to Butt8 switch to a red base line with blue Up and red Dn colours, which
			// marks the second group.
			Butt5.SetAttrs("Width2,ColorRed");
			FormulaData B5Up = IF(Butt5 >= REF(Butt5, 1), Butt5, double.NaN);
			B5Up.Name = "B5Up";
			B5Up.SetAttrs("ColorBlue,partline,Width2");
			FormulaData B5Dn = IF(Butt5 < REF(Butt5, 1), Butt5, double.NaN);
			B5Dn.Name = "B5Dn";
			B5Dn.SetAttrs("ColorRed,partline,Width2");
			
			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);
			Butt6.Name = "Butt6";
			Butt6.SetAttrs("Width2,ColorRed");
			FormulaData B6Up = IF(Butt6 >= REF(Butt6, 1), Butt6, double.NaN);
			B6Up.Name = "B6Up";
			B6Up.SetAttrs("ColorBlue,partline,Width2");
			FormulaData B6Dn = IF(Butt6 < REF(Butt6, 1), Butt6, double.NaN);
			B6Dn.Name = "B6Dn";
			B6Dn.SetAttrs("ColorRed,partline,Width2");
			
			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);
			Butt7.Name = "Butt7";
			Butt7.SetAttrs("Width2,ColorRed");
			FormulaData B7Up = IF(Butt7 >= REF(Butt7, 1), Butt7, double.NaN);
			B7Up.Name = "B7Up";
			B7Up.SetAttrs("ColorBlue,partline,Width2");
			FormulaData B7Dn = IF(Butt7 < REF(Butt7, 1), Butt7, double.NaN);
			B7Dn.Name = "B7Dn";
			B7Dn.SetAttrs("ColorRed,partline,Width2");
			
			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);
			Butt8.Name = "Butt8";
			Butt8.SetAttrs("Width2,ColorRed");
			FormulaData B8Up = IF(Butt8 >= REF(Butt8, 1), Butt8, double.NaN);
			B8Up.Name = "B8Up";
			B8Up.SetAttrs("ColorBlue,partline,Width2");
			FormulaData B8Dn = IF(Butt8 < REF(Butt8, 1), Butt8, double.NaN);
			B8Dn.Name = "B8Dn";
			B8Dn.SetAttrs("ColorRed,partline,Width2");
			//FILL CONDITIONS
			FormulaData f1a = FILLRGN(Butt1 > Butt2, Butt1, Butt2);
			// Each neighbouring pair gets two fills with opposite conditions and swapped edges, so
			// the higher filter is always passed first. On a bar where the two filters are equal,
			// neither condition holds and nothing is filled. The pairs are 1-2, 2-3 and 3-4 in
			// cyan/magenta, and 5-6, 6-7 and 7-8 in blue/red. Butt4 and Butt5 are never paired.
			f1a.SetAttrs("Brush#5000FFFF");
            FormulaData f2a = FILLRGN(Butt1 < Butt2, Butt2, Butt1);
			f2a.SetAttrs("Brush#50FF00FF");
			FormulaData f5a = FILLRGN(Butt5 > Butt6, Butt5, Butt6);
			f5a.SetAttrs("Brush#500000FF");
            FormulaData f6a = FILLRGN(Butt5 < Butt6, Butt6, Butt5);
			f6a.SetAttrs("Brush#50FF0000");
			
			FormulaData f1b = FILLRGN(Butt2 > Butt3, Butt2, Butt3);
			f1b.SetAttrs("Brush#5000FFFF");
            FormulaData f2b = FILLRGN(Butt2 < Butt3, Butt3, Butt2);
			f2b.SetAttrs("Brush#50FF00FF");
			FormulaData f5b = FILLRGN(Butt6 > Butt7, Butt6, Butt7);
			f5b.SetAttrs("Brush#500000FF");
            FormulaData f6b = FILLRGN(Butt6 < Butt7, Butt7, Butt6);
			f6b.SetAttrs("Brush#50FF0000");
			
			FormulaData f1c = FILLRGN(Butt3 > Butt4, Butt3, Butt4);
			f1c.SetAttrs("Brush#5000FFFF");
            FormulaData f2c = FILLRGN(Butt3 < Butt4, Butt4, Butt3);
			f2c.SetAttrs("Brush#50FF00FF");
			FormulaData f5c = FILLRGN(Butt7 > Butt8, Butt7, Butt8);
			f5c.SetAttrs("Brush#500000FF");
            FormulaData f6c = FILLRGN(Butt7 < Butt8, Butt8, Butt7);
			f6c.SetAttrs("Brush#50FF0000");
			//##############################################
			//ATR BANDS
			FormulaData Base = Butt8.Clone();
			Base.Name = "Base";
			
			// The ATR uses a fixed 10-bar period regardless of the parameters, and the factor 1
			// leaves it unchanged. TR then averages it over N8 bars, so with the default of 50 the
			// band width reacts slowly.
			FormulaData A = (1 * ATR(10));
			A.Name = "A";
			FormulaData TR = MA(A, N8);
			TR.Name = "TR";
			
			// Multipliers of 1.618, 2.618, 4.25 and 6.85 are applied on both sides, so each upper
			// band mirrors a lower band. For example, a Base of 100 and a TR of 2 give UB1
			// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, with LB1 96.764 running down to LB4
			// 86.3.
			FormulaData UB4 = Base + (6.85 * TR);
			UB4.Name = "UB4";
			UB4.SetAttrs("colorViolet");
			SETTEXTVISIBLE(false);
			FormulaData UB3 = Base + (4.25 * TR);
			UB3.Name = "UB3";
			UB3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData UB2 = Base + (2.618 * TR);
			UB2.Name = "UB2";
			UB2.SetAttrs("ColorViolet");
			SETTEXTVISIBLE(false);
			FormulaData UB1 = Base + (1.618 * TR);
			UB1.Name = "UB1";
			UB1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			
			// Cen repeats Base and is not in outputs; it serves only as the inner edge of the
			// first upper and lower fills.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(false);
			
			FormulaData LB1 = Base - (1.618 * TR);
			LB1.Name = "LB1";
			LB1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData LB2 = Base - (2.618 * TR);
			LB2.Name = "LB2";
			LB2.SetAttrs("ColorViolet");
			SETTEXTVISIBLE(false);
			FormulaData LB3 = Base - (4.25 * TR);
			LB3.Name = "LB3";
			LB3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			FormulaData LB4 = Base - (6.85 * TR);
			LB4.Name = "LB4";
			LB4.SetAttrs("ColorViolet");
			SETTEXTVISIBLE(false);
			
			// Each fill covers one strip between consecutive levels and passes the strip's inner
			// edge as its own condition. The upper and lower strips at the same distance share a
			// brush, so the shading is symmetric around Cen.
			FormulaData PlotUp1 = FILLRGN(Cen, Cen, UB1);
			PlotUp1.Name = "PlotUp1";
			PlotUp1.SetAttrs("ExtendLR,Brush#1598FB98");
			FormulaData PlotUp2 = FILLRGN(UB1, UB1, UB2);
			PlotUp2.Name = "PlotUp2";
			PlotUp2.SetAttrs("ExtendLR,Brush#20FA8072");
			FormulaData PlotUp3 = FILLRGN(UB2, UB2, UB3);
			PlotUp3.Name = "PlotUp3";
			PlotUp3.SetAttrs("ExtendLR,Brush#15EEE8AA");
			FormulaData PlotUp4 = FILLRGN(UB3, UB3, UB4);
			PlotUp4.Name = "PlotUp4";
			PlotUp4.SetAttrs("ExtendLR,Brush#2587CEFA");
			
			FormulaData PlotDn1 = FILLRGN(Cen, Cen, LB1);
			PlotDn1.Name = "PlotDn1";
			PlotDn1.SetAttrs("ExtendLR,Brush#1598FB98");
			FormulaData PlotDn2 = FILLRGN(LB1, LB1, LB2);
			PlotDn2.Name = "PlotDn2";
			PlotDn2.SetAttrs("ExtendLR,Brush#20FA8072");
			FormulaData PlotDn3 = FILLRGN(LB2, LB2, LB3);
			PlotDn3.Name = "PlotDn3";
			PlotDn3.SetAttrs("ExtendLR,Brush#15EEE8AA");
			FormulaData PlotDn4 = FILLRGN(LB3, LB3, LB4);
			PlotDn4.Name = "PlotDn4";
			PlotDn4.SetAttrs("ExtendLR,Brush#2587CEFA");

			//##############################################
			
			
			
            FormulaData[] outputs = new FormulaData[]{
				B1Up,B1Dn,		B2Up,B2Dn,		B3Up,B3Dn,		Butt4,B4Up,B4Dn,
				B5Up,B5Dn,		B6Up,B6Dn,		B7Up,B7Dn,		B8Up,B8Dn,
				f1a,f2a,f5a,f6a,	f1b,f2b,f5b,f6b,	f1c,f2c,f5c,f6c,
				UB4,UB3,UB2,UB1,
				LB1,LB2,LB3,LB4,
				PlotUp1,PlotUp2,PlotUp3,PlotUp4,
				PlotDn1,PlotDn2,PlotDn3,PlotDn4,
			};
            // Butt4 is the only filter returned as a full line in addition to its Up/Dn pair. The
            // other seven filters, Base, Cen, A and TR feed the fills and bands without being
            // returned themselves.
            return new FormulaPackage(outputs, "");
        }

        public override string LongName { get { return "MA"; } }
        public override string Description { get { return ""; } }
    }

}
