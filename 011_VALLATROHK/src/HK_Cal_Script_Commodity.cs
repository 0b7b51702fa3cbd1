/*
 * Four chart formulas that each combine an ADX(HIGH, LOW, CLOSE, 10) series with a MACD line
 * fetched through FML. Each one sets four 0/1 flags on every bar by comparing both series with
 * REF(..., 1). The classes compute the same thing and differ only in which flag they hand to
 * CROSSABOVE(flag, 0.5). That result is the single series in the returned package, and Run assigns
 * DataProvider before any series is built.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Emits the event from the CAM_UP flag G, which is 1 when E &gt;= REF(E, 1) and F &gt; REF(F,
    /// 1).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cam_Indicator_Cam_UP : FormulaBase
    {
        public HK_Cam_Indicator_Cam_UP()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, so every series read below (HIGH, LOW, CLOSE and the
            // FML call) comes after it.
            DataProvider = DP;
            FormulaData E = ADX(HIGH, LOW, CLOSE, 10);
            E.Name = "A";
            // The text names a formula with its parameters and, in brackets, the output line to
            // take; F is that line.
            FormulaData F = FML(DP, "MACD(12,26,9)[MACD]");
            F.Name = "B";
            // Equality passes >= and <= but not > or <. When E equals REF(E, 1) and F rises, G and
            // J are both 1, and when F equals REF(F, 1), all four flags are 0.
            FormulaData G = IF(E >= REF(E, 1) & F > REF(F, 1), 1, 0); G.Name = "CAM_UP";
            G.SetAttrs("Width2,ColorGreen");
            FormulaData H = IF(E <= REF(E, 1) & F < REF(F, 1), 1, 0); H.Name = "CAM_PB";
            H.SetAttrs("Width2,ColorYellow");
            // Example: E = 22 against REF(E, 1) = 20 with F = -0.3 against REF(F, 1) = -0.1 fails
            // G's F test and passes I's, so I = 1 and G = 0.
            FormulaData I = IF(E >= REF(E, 1) & F < REF(F, 1), 1, 0); I.Name = "CAM_DN";
            I.SetAttrs("Width2,ColorRed");
            FormulaData J = IF(E <= REF(E, 1) & F > REF(F, 1), 1, 0); J.Name = "CAM_CT";
            J.SetAttrs("Width2,ColorBlue");
            // G only takes 0 or 1, so the 0.5 level lies between its two values and a crossing can
            // only come from G changing between them; only A is packaged.
            FormulaData A = CROSSABOVE(G, 0.5); A.Name = "Event";
            return new FormulaPackage(new FormulaData[] { A }, "");
        }
        /// <summary>
        /// All four classes in this file share this LongName; their class names are what tell them
        /// apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Same computation as HK_Cam_Indicator_Cam_UP; only the flag crossed changes, here H, which is
    /// 1 when E &lt;= REF(E, 1) and F &lt; REF(F, 1).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cam_Indicator_Cam_PB : FormulaBase
    {
        public HK_Cam_Indicator_Cam_PB()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData E = ADX(HIGH, LOW, CLOSE, 10);
            E.Name = "A";
            FormulaData F = FML(DP, "MACD(12,26,9)[MACD]");
            F.Name = "B";
            FormulaData G = IF(E >= REF(E, 1) & F > REF(F, 1), 1, 0); G.Name = "CAM_UP";
            G.SetAttrs("Width2,ColorGreen");
            FormulaData H = IF(E <= REF(E, 1) & F < REF(F, 1), 1, 0); H.Name = "CAM_PB";
            H.SetAttrs("Width2,ColorYellow");
            FormulaData I = IF(E >= REF(E, 1) & F < REF(F, 1), 1, 0); I.Name = "CAM_DN";
            I.SetAttrs("Width2,ColorRed");
            FormulaData J = IF(E <= REF(E, 1) & F > REF(F, 1), 1, 0); J.Name = "CAM_CT";
            J.SetAttrs("Width2,ColorBlue");
            // H is the flag crossed here, so the event follows H instead of G.
            FormulaData A = CROSSABOVE(H, 0.5); A.Name = "Event";
            return new FormulaPackage(new FormulaData[] { A }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Same computation again, crossing I, which is 1 when E &gt;= REF(E, 1) and F &lt; REF(F, 1).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cam_Indicator_Cam_DN : FormulaBase
    {
        public HK_Cam_Indicator_Cam_DN()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData E = ADX(HIGH, LOW, CLOSE, 10);
            E.Name = "A";
            FormulaData F = FML(DP, "MACD(12,26,9)[MACD]");
            F.Name = "B";
            FormulaData G = IF(E >= REF(E, 1) & F > REF(F, 1), 1, 0); G.Name = "CAM_UP";
            G.SetAttrs("Width2,ColorGreen");
            FormulaData H = IF(E <= REF(E, 1) & F < REF(F, 1), 1, 0); H.Name = "CAM_PB";
            H.SetAttrs("Width2,ColorYellow");
            FormulaData I = IF(E >= REF(E, 1) & F < REF(F, 1), 1, 0); I.Name = "CAM_DN";
            I.SetAttrs("Width2,ColorRed");
            FormulaData J = IF(E <= REF(E, 1) & F > REF(F, 1), 1, 0); J.Name = "CAM_CT";
            J.SetAttrs("Width2,ColorBlue");
            FormulaData A = CROSSABOVE(I, 0.5); A.Name = "Event";
            return new FormulaPackage(new FormulaData[] { A }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Same computation, crossing J, which is 1 when E &lt;= REF(E, 1) and F &gt; REF(F, 1).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cam_Indicator_Cam_CT : FormulaBase
    {
        public HK_Cam_Indicator_Cam_CT()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData E = ADX(HIGH, LOW, CLOSE, 10);
            E.Name = "A";
            FormulaData F = FML(DP, "MACD(12,26,9)[MACD]");
            F.Name = "B";
            FormulaData G = IF(E >= REF(E, 1) & F > REF(F, 1), 1, 0); G.Name = "CAM_UP";
            G.SetAttrs("Width2,ColorGreen");
            FormulaData H = IF(E <= REF(E, 1) & F < REF(F, 1), 1, 0); H.Name = "CAM_PB";
            H.SetAttrs("Width2,ColorYellow");
            FormulaData I = IF(E >= REF(E, 1) & F < REF(F, 1), 1, 0); I.Name = "CAM_DN";
            I.SetAttrs("Width2,ColorRed");
            FormulaData J = IF(E <= REF(E, 1) & F > REF(F, 1), 1, 0); J.Name = "CAM_CT";
            J.SetAttrs("Width2,ColorBlue");
            // J shares bars with G whenever E equals REF(E, 1), so this event can fire together
            // with the CAM_UP one.
            FormulaData A = CROSSABOVE(J, 0.5); A.Name = "Event";
            return new FormulaPackage(new FormulaData[] { A }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
