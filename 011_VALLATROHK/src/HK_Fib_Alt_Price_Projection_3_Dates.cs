/*
 * Projects price levels from three chosen bars. PA, PB and PC are lows or highs read on DATE1 to
 * DATE3, and each further line adds a multiple of the PA-to-PB range to PC or subtracts it. PORT
 * picks both the direction and which price is read on each date. PLT decides how many of the six
 * projections move away from PC, and a line that is not enabled is drawn on PC itself.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Fib_Alt_Price_Projection_3_Dates : FormulaBase
    {
        public double DATE1;
        public double DATE2;
        public double DATE3;
        public double PLT;
        public double PORT;

        public HK_Fib_Alt_Price_Projection_3_Dates()
        {
            // Dates are eight-digit numbers that are compared directly with DATEYMD. The three
            // strings after each name read as default, minimum and maximum.
            AddParam("Date1", "20180101", "20000101", "20501231", "");
            AddParam("Date2", "20180102", "20000102", "20501231", "");
            AddParam("Date3", "20180103", "20000103", "20501231", "");
            AddParam("Plt", "3", "1", "7", "");
            AddParam("PorT", "2", "1", "2", "");

        }

        public override FormulaPackage Run( IDataProvider DP)
        {
            DataProvider = DP;

            // With PORT 1 the code reads the low at DATE1, the high at DATE2 and the low at DATE3.
            // Any other value swaps each of these to the opposite price.
            FormulaData PA = IF(PORT == 1, VALUEWHEN(L, DATE1 == DATEYMD), VALUEWHEN(H, DATE1 == DATEYMD));
            PA.Name = "PA";
            PA.SetAttrs("Width2,ColorBlue");

            FormulaData PB = IF(PORT == 1, VALUEWHEN(H, DATE2 == DATEYMD), VALUEWHEN(L, DATE2 == DATEYMD));
            PB.Name = "PB";
            PB.SetAttrs("Width2,ColorBlue");

            FormulaData PC = IF(PORT == 1, VALUEWHEN(L, DATE3 == DATEYMD), VALUEWHEN(H, DATE3 == DATEYMD));
            PC.Name = "PC";
            PC.SetAttrs("Width2,ColorBlue");

            // The range is taken with ABS, so only PORT sets the direction. With PA 100, PB 120,
            // PC 110 and PORT 1, COPV is 122.36, OPV 130, XOPV 142.36, XOP1V 150, XOP2V 162.36 and
            // XOP3V 194.8.
            FormulaData COPV = IF(PORT == 1, PC + ABS(PB - PA) * 0.618, PC - ABS(PB - PA) * 0.618);
            COPV.Name = "COPV";

            FormulaData COP = IF(PLT >=1, COPV, PC);
            COP.Name = "COP";
            COP.SetAttrs("Width2,ColorBlack");

            FormulaData OPV = IF(PORT == 1, PC + ABS(PB - PA), PC - ABS(PB - PA));
            OPV.Name = "OPV";

            FormulaData OP = IF(PLT >= 2, OPV, PC);
            OP.Name = "OP";
            OP.SetAttrs("Width2,ColorBlack");

            FormulaData XOPV = IF(PORT == 1, PC + ABS(PB - PA) * 1.618, PC - ABS(PB - PA) * 1.618);
            XOPV.Name = "XOPV";

            // With the default PLT of 3, only COP, OP and XOP are projected, and XOP1 to XOP3 sit
            // on PC.
            FormulaData XOP = IF(PLT >= 3, XOPV, PC);
            XOP.Name = "XOP";
            XOP.SetAttrs("Width2,ColorBlack");

            FormulaData XOP1V = IF(PORT == 1, PC + ABS(PB - PA) * 2, PC - ABS(PB - PA) * 2);
            XOP1V.Name = "XOP1V";

            FormulaData XOP1 = IF(PLT >= 4, XOP1V, PC);
            XOP1.Name = "XOP1";
            XOP1.SetAttrs("Width2,ColorBlack");

            FormulaData XOP2V = IF(PORT == 1, PC + ABS(PB - PA) * 2.618, PC - ABS(PB - PA) * 2.618);
            XOP2V.Name = "XOP2V";

            FormulaData XOP2 = IF(PLT >= 5, XOP2V, PC);
            XOP2.Name = "XOP2";
            XOP2.SetAttrs("Width2,ColorBlack");

            FormulaData XOP3V = IF(PORT == 1, PC + ABS(PB - PA) * 4.24, PC - ABS(PB - PA) * 4.24);
            XOP3V.Name = "XOP3V";

            FormulaData XOP3 = IF(PLT >= 6, XOP3V, PC);
            XOP3.Name = "XOP3";
            XOP3.SetAttrs("Width2,ColorBlack");

            return new FormulaPackage
            (
                PA, PB, PC, COP, OP, XOP, XOP1, XOP2, XOP3
            );
        }

        public override string LongName
        {
            get { return "Plot on Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
