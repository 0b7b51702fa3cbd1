using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Both formula classes in this source report the same LongName, "MA", so they are told apart
    /// here by class name and by the shared "HK" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_8_MA_Buttered : FormulaBase
    {
        /// <summary>
        /// N1 to N8 share their names with the parameters registered in the constructor, and Run
        /// reads them as the filter periods; the defaults grow from 3 to 50, so Butt1 is the
        /// fastest line and Butt8 the slowest.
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
        /// Each parameter is registered as an Integer with bounds "0" and "300"; the period fields
        /// themselves are doubles and are passed as they are to the filter calls.
        /// </summary>
        public HK_8_MA_Buttered() : base()
        {
            this.AddParam("N1", "3", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N2", "5", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N4", "10", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N5", "15", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N6", "25", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N7", "40", "0", "300", "", FormulaParamType.Integer);
            this.AddParam("N8", "50", "0", "300", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be stored before the first series is built, because every OPEN and
            // CLOSE read below comes after this assignment.
            this.DataProvider = DP;
            // The filter input is the midpoint of each bar's open and close, not the close alone;
            // Name and SetAttrs only label and style the series.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);Butt1.Name="Butt1";			Butt1.SetAttrs("Width2,ColorBlue");
            // Up keeps the value where the line is flat or rising and NaN elsewhere, and Dn does
            // the reverse, so each bar lands in exactly one piece when both values are numbers.
            // For example, Butt1 = 10, 11, 10.5 gives Up 11 on bar two and Dn 10.5 on bar three; a
            // tie counts as Up because of >=.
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
            // Each line pair gets two fills with strict comparisons and the series order swapped,
            // so the shaded band is drawn from the higher line down to the lower one; where the
            // two lines are equal, neither fill applies.
            FormulaData FILL1 = FILLRGN((Butt1 > Butt2), Butt1, Butt2);FILL1.SetAttrs("Brush#5000FFFF");
            FormulaData FILL2 = FILLRGN((Butt1 < Butt2), Butt2, Butt1);FILL2.SetAttrs("Brush#50FF00FF");
            FormulaData FILL3 = FILLRGN((Butt5 > Butt6), Butt5, Butt6);FILL3.SetAttrs("Brush#500000FF");
            FormulaData FILL4 = FILLRGN((Butt5 < Butt6), Butt6, Butt5);FILL4.SetAttrs("Brush#50FF0000");
            // The fills chain neighbours only: 1–2, 2–3, 3–4 in the first group and 5–6, 6–7, 7–8
            // in the second. Butt4 and Butt5 have no fill between them, so the two groups stay
            // visually separate.
            FormulaData FILL5 = FILLRGN((Butt2 > Butt3), Butt2, Butt3);FILL5.SetAttrs("Brush#5000FFFF");
            FormulaData FILL6 = FILLRGN((Butt2 < Butt3), Butt3, Butt2);FILL6.SetAttrs("Brush#50FF00FF");
            FormulaData FILL7 = FILLRGN((Butt6 > Butt7), Butt6, Butt7);FILL7.SetAttrs("Brush#500000FF");
            FormulaData FILL8 = FILLRGN((Butt6 < Butt7), Butt7, Butt6);FILL8.SetAttrs("Brush#50FF0000");
            FormulaData FILL9 = FILLRGN((Butt3 > Butt4), Butt3, Butt4);FILL9.SetAttrs("Brush#5000FFFF");
            FormulaData FILL10 = FILLRGN((Butt3 < Butt4), Butt4, Butt3);FILL10.SetAttrs("Brush#50FF00FF");
            FormulaData FILL11 = FILLRGN((Butt7 > Butt8), Butt7, Butt8);FILL11.SetAttrs("Brush#500000FF");
            FormulaData FILL12 = FILLRGN((Butt7 < Butt8), Butt8, Butt7);FILL12.SetAttrs("Brush#50FF0000");

            // Text labels are turned off for all sixteen split pieces.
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
            // The package holds the sixteen Up/Dn pieces followed by the twelve fills; Butt1 to
            // Butt8 are not included, so their own Width2 and colour attributes do not reach the
            // output.
            return new FormulaPackage(new FormulaData[] { B1Up, B1Dn, B2Up, B2Dn, B3Up, B3Dn, B4Up, B4Dn, B5Up, B5Dn, B6Up, B6Dn, B7Up, B7Dn, B8Up, B8Dn, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, FILL7, FILL8, FILL9, FILL10, FILL11, FILL12 }, "");
        }
        public override string LongName { get { return "MA"; } }
        public override string Description { get { return ""; } }
    }
}
