/*
 * Plots and signals the relation between two series that the library's PDM and MDM functions
 * compute from high and low over N bars; N is registered with a value of 10 and bounds of 0 and
 * 100. The plain oscillator shows both lines with shading for whichever is higher and bands from
 * 30-bar statistics. The ROR variant passes their difference through ROR over N2 bars and shades
 * it against zero. The Long and Short classes return the two lines plus a crossing event. Each
 * class repeats the A1 and A2 computation itself, so a change to it must be made in every class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Directional_Osc : FormulaBase
    {
        public HK_Directional_Osc()
        {
            base.AddParam("N", "10", "0", "100", "", FormulaParamType.Int);
        }
        /// <summary>
        /// Read by Run as the length passed to PDM and MDM; the class does not set it.
        /// </summary>
        public double N;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData A1, A2, A, MaxMin, MinMax, UZ, LZ, Fill_Blue, Fill_Red;

            A1 = PDM(HIGH, LOW, N); A1.Name = "A1"; A1.SetAttrs("Width2,ColorBlue");
            A2 = MDM(HIGH, LOW, N); A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            A = A1 - A2; A.Name = "A";

            // MaxMin takes the higher of the two lines on each bar and MinMax the lower. The upper
            // band is therefore built only from the leading line and the lower band only from the
            // trailing one.
            MaxMin = MAX(A1, A2); MaxMin.Name = "MaxMin";
            MinMax = MIN(A1, A2); MinMax.Name = "MinMax";

            // Each band is a 30-bar mean moved by 1.3185 standard deviations. With MaxMin
            // averaging 25 and a deviation of 4, UZ is 25 + 5.274 = 30.274.
            UZ = MA(MaxMin, 30) + 1.3185 * STD(MaxMin, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorBlack");
            LZ = MA(MinMax, 30) - 1.3185 * STD(MinMax, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorBlack");

            // The fill colour is chosen by which line is higher; on bars where A1 equals A2
            // neither fill condition holds.
            Fill_Blue = FILLRGN(A1 > A2, A1, A2);
            Fill_Blue.SetAttrs("Brush#300000FF");

            Fill_Red = FILLRGN(A2 > A1, A1, A2);
            Fill_Red.SetAttrs("Brush#30FF0000");

            return new FormulaPackage(new FormulaData[] { A1, A2, UZ, LZ, Fill_Blue, Fill_Red });
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    [UserCategory("HK")]
    public class HK_Directional_Osc_Long : FormulaBase
    {
        public HK_Directional_Osc_Long()
        {
            base.AddParam("N", "10", "0", "100", "", FormulaParamType.Int);
        }
        public double N;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData A1, A2, Event;

            A1 = PDM(HIGH, LOW, N); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
            A2 = MDM(HIGH, LOW, N); A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            // The event is computed from the same A1 and A2 that are returned, so it can be
            // checked against the plotted lines.
            Event = CROSSABOVE(A1, A2);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { A1, A2, Event });
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    [UserCategory("HK")]
    public class HK_Directional_Osc_ROR : FormulaBase
    {
        public HK_Directional_Osc_ROR()
        {
            base.AddParam("N", "10", "0", "100", "", FormulaParamType.Int);
            base.AddParam("N2", "10", "0", "100", "", FormulaParamType.Int);

        }
        /// <summary>
        /// N sets the PDM/MDM length and N2 the ROR length; both are registered with 10.
        /// </summary>
        public double N;
        public double N2;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData A1, A2, A, R, UZ, LZ, Fill_Green, Fill_Red;

            A1 = PDM(HIGH, LOW, N); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
            A2 = MDM(HIGH, LOW, N); A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            A = A1 - A2; A.Name = "A";
            // R replaces the raw lines as the plotted series, and A is only its input.
            R = ROR(A, N2); R.Name = "R"; R.SetAttrs("Width2,ColorBlack");

            // Both bands use the mean and deviation of R, so they sit symmetrically around its
            // 30-bar mean. With a mean of 2 and a deviation of 1, UZ is 3.3185 and LZ is 0.6815.
            UZ = MA(R, 30) + 1.3185 * STD(R, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            LZ = MA(R, 30) - 1.3185 * STD(R, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // Fills run between zero and R and are coloured by R's sign; bars where R is exactly 0
            // get neither.
            Fill_Green = FILLRGN(R > 0, 0, R);
            Fill_Green.SetAttrs("Brush#50008000");

            Fill_Red = FILLRGN(0 > R, 0, R);
            Fill_Red.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { R, UZ, LZ, Fill_Green, Fill_Red });
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    [UserCategory("HK")]
    public class HK_Directional_Osc_Short : FormulaBase
    {
        public HK_Directional_Osc_Short()
        {
            base.AddParam("N", "10", "0", "100", "", FormulaParamType.Int);
        }
        public double N;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData A1, A2, Event;

            A1 = PDM(HIGH, LOW, N); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
            A2 = MDM(HIGH, LOW, N); A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            // Mirrors the Long class's test, so the event marks A1 moving below A2.
            Event = CROSSBELOW(A1, A2);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { A1, A2, Event });
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
