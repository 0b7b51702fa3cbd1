/*
 * Draws the same eight split filtered lines and neighbour fills as the plain variant, then adds a
 * band built around the slowest line, Butt8. The band's half-width is P times the population
 * standard deviation of CLOSE over N8 bars. The band is cut at 30%, 50% and 70% of its height, and
 * three fills cover it from top to bottom. The bands depend on Butt8, so they must be built after
 * it, and they are appended after the first twenty-eight outputs in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This class is grouped with the plain variant under "HK" and has the same LongName, "MA".
    /// </summary>
    [UserCategory("HK")]
    public class HK_8_MA_Buttered_w_Bollinger_Bands : FormulaBase
    {
        /// <summary>
        /// N8 serves both as the slowest filter period and as the window for the band's standard
        /// deviation, so changing it moves the centre line and the band width together.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// P multiplies the standard deviation; its bounds are "0" and "100", and at 0 the band
        /// collapses onto Butt8.
        /// </summary>
        public double P;

        public HK_8_MA_Buttered_w_Bollinger_Bands() : base()
        {
            this.AddParam("N1", "3", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N2", "5", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N4", "10", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N5", "15", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N6", "25", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N7", "40", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N8", "50", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("P", "2", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before OPEN and CLOSE are read, both for the filters and for
            // STDP(CLOSE, N8) further down.
            this.DataProvider = DP;
            // Each line filters the bar midpoint with its own period; the Up/Dn split keeps rising
            // or flat values in Up and falling values in Dn, and sends a tie to Up because of >=.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);Butt1.Name="Butt1";			Butt1.SetAttrs("Width2,ColorBlue");
            FormulaData B1Up = (IF((Butt1 >= REF(Butt1, 1)), Butt1, double.NaN) );B1Up.Name="B1Up";			B1Up.SetAttrs("ColorCyan,partline,Width2");
            FormulaData B1Dn = (IF((Butt1 < REF(Butt1, 1)), Butt1, double.NaN) );B1Dn.Name="B1Dn";			B1Dn.SetAttrs("ColorMagenta,partline,Width2");
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);Butt2.Name="Butt2";			Butt2.SetAttrs("Width2,ColorBlue");
            FormulaData B2Up = (IF((Butt2 >= REF(Butt2, 1)), Butt2, double.NaN) );B2Up.Name="B2Up";			B2Up.SetAttrs("ColorCyan,partline,Width2");
            FormulaData B2Dn = (IF((Butt2 < REF(Butt2, 1)), Butt2, double.NaN) );B2Dn.Name="B2Dn";			B2Dn.SetAttrs("ColorMagenta,partline,Width2");
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);Butt3.Name="Butt3";			Butt3.SetAttrs("Width2,ColorBlue");
            FormulaData B3Up = (IF((Butt3 >= REF(Butt3, 1)), Butt3, double.NaN) );B3Up.Name="B3Up";			B3Up.SetAttrs("ColorCyan,partline,Width2");
            FormulaData B3Dn = (IF((Butt3 < REF(Butt3, 1)), Butt3, double.NaN) );B3Dn.Name="B3Dn";			B3Dn.SetAttrs("ColorMagenta,partline,Width2");
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);Butt4.Name="Butt4";			Butt4.SetAttrs("Width2,ColorBlue");
            FormulaData B4Up = (IF((Butt4 >= REF(Butt4, 1)), Butt4, double.NaN) );B4Up.Name="B4Up";			B4Up.SetAttrs("ColorCyan,partline,Width2");
            FormulaData B4Dn = (IF((Butt4 < REF(Butt4, 1)), Butt4, double.NaN) );B4Dn.Name="B4Dn";			B4Dn.SetAttrs("ColorMagenta,partline,Width2");
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);Butt5.Name="Butt5";			Butt5.SetAttrs("Width2,ColorRed");
            FormulaData B5Up = (IF((Butt5 >= REF(Butt5, 1)), Butt5, double.NaN) );B5Up.Name="B5Up";			B5Up.SetAttrs("ColorBlue,partline,Width2");
            FormulaData B5Dn = (IF((Butt5 < REF(Butt5, 1)), Butt5, double.NaN) );B5Dn.Name="B5Dn";			B5Dn.SetAttrs("ColorRed,partline,Width2");
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);Butt6.Name="Butt6";			Butt6.SetAttrs("Width2,ColorRed");
            FormulaData B6Up = (IF((Butt6 >= REF(Butt6, 1)), Butt6, double.NaN) );B6Up.Name="B6Up";			B6Up.SetAttrs("ColorBlue,partline,Width2");
            FormulaData B6Dn = (IF((Butt6 < REF(Butt6, 1)), Butt6, double.NaN) );B6Dn.Name="B6Dn";			B6Dn.SetAttrs("ColorRed,partline,Width2");
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);Butt7.Name="Butt7";			Butt7.SetAttrs("Width2,ColorRed");
            FormulaData B7Up = (IF((Butt7 >= REF(Butt7, 1)), Butt7, double.NaN) );B7Up.Name="B7Up";			B7Up.SetAttrs("ColorBlue,partline,Width2");
            FormulaData B7Dn = (IF((Butt7 < REF(Butt7, 1)), Butt7, double.NaN) );B7Dn.Name="B7Dn";			B7Dn.SetAttrs("ColorRed,partline,Width2");
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);Butt8.Name="Butt8";			Butt8.SetAttrs("Width2,ColorRed");
            FormulaData B8Up = (IF((Butt8 >= REF(Butt8, 1)), Butt8, double.NaN) );B8Up.Name="B8Up";			B8Up.SetAttrs("ColorBlue,partline,Width2");
            FormulaData B8Dn = (IF((Butt8 < REF(Butt8, 1)), Butt8, double.NaN) );B8Dn.Name="B8Dn";			B8Dn.SetAttrs("ColorRed,partline,Width2");
            // Fills pair neighbouring lines within each group (1–2, 2–3, 3–4 and 5–6, 6–7, 7–8)
            // using strict comparisons, so bars where a pair is equal stay unshaded.
            FormulaData FILL1 = FILLRGN((Butt1 > Butt2), Butt1, Butt2);FILL1.SetAttrs("Brush#5000FFFF");
            FormulaData FILL2 = FILLRGN((Butt1 < Butt2), Butt2, Butt1);FILL2.SetAttrs("Brush#50FF00FF");
            FormulaData FILL3 = FILLRGN((Butt5 > Butt6), Butt5, Butt6);FILL3.SetAttrs("Brush#500000FF");
            FormulaData FILL4 = FILLRGN((Butt5 < Butt6), Butt6, Butt5);FILL4.SetAttrs("Brush#50FF0000");
            FormulaData FILL5 = FILLRGN((Butt2 > Butt3), Butt2, Butt3);FILL5.SetAttrs("Brush#5000FFFF");
            FormulaData FILL6 = FILLRGN((Butt2 < Butt3), Butt3, Butt2);FILL6.SetAttrs("Brush#50FF00FF");
            FormulaData FILL7 = FILLRGN((Butt6 > Butt7), Butt6, Butt7);FILL7.SetAttrs("Brush#500000FF");
            FormulaData FILL8 = FILLRGN((Butt6 < Butt7), Butt7, Butt6);FILL8.SetAttrs("Brush#50FF0000");
            FormulaData FILL9 = FILLRGN((Butt3 > Butt4), Butt3, Butt4);FILL9.SetAttrs("Brush#5000FFFF");
            FormulaData FILL10 = FILLRGN((Butt3 < Butt4), Butt4, Butt3);FILL10.SetAttrs("Brush#50FF00FF");
            FormulaData FILL11 = FILLRGN((Butt7 > Butt8), Butt7, Butt8);FILL11.SetAttrs("Brush#500000FF");
            FormulaData FILL12 = FILLRGN((Butt7 < Butt8), Butt8, Butt7);FILL12.SetAttrs("Brush#50FF0000");

            // Labels are hidden for every split piece, matching the plain variant.
            SETTEXTVISIBLE(B1Up, false);
            SETTEXTVISIBLE(B1Dn, false);
            SETTEXTVISIBLE(B2Up, false);
            SETTEXTVISIBLE(B2Dn, false);
            SETTEXTVISIBLE(B3Up, false);
            SETTEXTVISIBLE(B3Dn, false);
            SETTEXTVISIBLE(B4Up, false);
            SETTEXTVISIBLE(B4Dn, false);
            SETTEXTVISIBLE(B5Up, false);
            SETTEXTVISIBLE(B5Dn, false);
            SETTEXTVISIBLE(B6Up, false);
            SETTEXTVISIBLE(B6Dn, false);
            SETTEXTVISIBLE(B7Up, false);
            SETTEXTVISIBLE(B7Dn, false);
            SETTEXTVISIBLE(B8Up, false);
            SETTEXTVISIBLE(B8Dn, false);
            // MID is a clone, so giving it the name "MID" does not rename Butt8 itself.
            FormulaData MID = Butt8.Clone();MID.Name="MID";
            // The band is centred on the filtered midpoint, but its spread is measured on raw
            // CLOSE. With MID = 100, P = 2 and a standard deviation of 1.5, HH = 103 and LL = 97.
            FormulaData HH = MID + P*STDP(CLOSE, N8);HH.Name="HH";			HH.SetAttrs("width2,colorBlack");
            FormulaData LL = MID - P*STDP(CLOSE, N8);LL.Name="LL";			LL.SetAttrs("width2,colorBlack");
            // Height equals 2 * P times the standard deviation, so it is never negative; in the
            // example above it is 6.
            FormulaData Height = HH-LL;Height.Name="Height";
            // A3, A5 and A7 sit at 30%, 50% and 70% of the way up from LL. In the example they
            // come to 98.8, 100 and 101.2, and A5 equals MID itself.
            FormulaData A3 = LL + Height * 3 / 10;A3.Name="A3";A3.SetAttrs("Width2,ColorGreen");
            FormulaData A5 = LL + Height * 5 / 10;A5.Name="A5";A5.SetAttrs("Width3,ColorGreen");
            FormulaData A7 = LL + Height * 7 / 10;A7.Name="A7";A7.SetAttrs("Width2,ColorGreen");
            // A constant condition of 1 makes each fill apply on every bar. The three fills
            // together cover the band with no gaps: HH to A7, A7 to A3, and A3 to LL.
            FormulaData FILL13 = FILLRGN(1, HH, A7);FILL13.SetAttrs("ExtendLR,Brush#4090EE90");
            FormulaData FILL14 = FILLRGN(1, A7, A3);FILL14.SetAttrs("ExtendLR,Brush#20FFFF00");
            FormulaData FILL15 = FILLRGN(1, A3, LL);FILL15.SetAttrs("ExtendLR,Brush#40F08080");
            // Labels are hidden for the band edges and the three inner levels.
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A7, false);

            // HH, LL and the three band fills are added after the same twenty-eight outputs as the
            // plain variant; A3, A5, A7, MID and Height are not in the array.
            return new FormulaPackage(new FormulaData[] { B1Up, B1Dn, B2Up, B2Dn, B3Up, B3Dn, B4Up, B4Dn, B5Up, B5Dn, B6Up, B6Dn, B7Up, B7Dn, B8Up, B8Dn, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, FILL7, FILL8, FILL9, FILL10, FILL11, FILL12, HH, LL, FILL13, FILL14, FILL15 }, "");
        }
        public override string LongName { get { return "MA"; } }
        public override string Description { get { return ""; } }
    }
}
