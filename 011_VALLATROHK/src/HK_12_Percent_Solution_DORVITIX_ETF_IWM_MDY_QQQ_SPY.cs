/*
 * Reads the "C" series of six configurable symbols through FML, turns each into a RORPCT series
 * over N bars, and marks on every bar which of the six values is strictly the largest. Run builds
 * everything in one pass: the symbol strings and N feed the SCA series, and those feed A1 to A6.
 * Each A series is compared against the nested MAX of the other five, and each resulting 0/1 flag
 * then drives one FILLRGN shading. Only the six flags and six fills are returned; the SCA and A
 * series stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_12_Percent_Solution_DORVITIX_ETF_IWM_MDY_QQQ_SPY : FormulaBase
    {
        /// <summary>
        /// Lookback handed to every RORPCT call in Run. The constructor registers it under this
        /// same name, with default 60 and bounds 0 and 500.
        /// </summary>
        public double N = 0;
        /// <summary>
        /// Symbol strings, each registered as a Symbol parameter whose default text is its own
        /// name. Each one feeds exactly one FML call in Run.
        /// </summary>
        public string AGG = "";
        public string IWM = "";
        public string MDY = "";
        public string QQQ = "";
        public string SPY = "";
        public string TLT = "";

        public HK_12_Percent_Solution_DORVITIX_ETF_IWM_MDY_QQQ_SPY()
        {
            base.AddParam("AGG", "AGG", "", "", "", FormulaParamType.Symbol);
            base.AddParam("IWM", "IWM", "", "", "", FormulaParamType.Symbol);
            base.AddParam("MDY", "MDY", "", "", "", FormulaParamType.Symbol);
            base.AddParam("N", "60", "0", "500", "", FormulaParamType.IntParam);
            base.AddParam("QQQ", "QQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("SPY", "SPY", "", "", "", FormulaParamType.Symbol);
            base.AddParam("TLT", "TLT", "", "", "", FormulaParamType.Symbol);
        }

        public override string LongName
        {
            get
            {
                return "Binary";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, so every FML and RORPCT call below is made after it is
            // in place.
            this.DataProvider = DP;
            FormulaData SCA1 = FML(IWM, "C");
            SCA1.Name = "SCA1";
            FormulaData SCA2 = FML(MDY, "C");
            SCA2.Name = "SCA2";
            FormulaData SCA3 = FML(QQQ, "C");
            SCA3.Name = "SCA3";
            FormulaData SCA4 = FML(SPY, "C");
            SCA4.Name = "SCA4";
            FormulaData SCA5 = FML(AGG, "C");
            SCA5.Name = "SCA5";
            FormulaData SCA6 = FML(TLT, "C");
            SCA6.Name = "SCA6";
            FormulaData A1 = RORPCT(SCA1, N);
            A1.Name = "A1";
            FormulaData A2 = RORPCT(SCA2, N);
            A2.Name = "A2";
            FormulaData A3 = RORPCT(SCA3, N);
            A3.Name = "A3";
            FormulaData A4 = RORPCT(SCA4, N);
            A4.Name = "A4";
            FormulaData A5 = RORPCT(SCA5, N);
            A5.Name = "A5";
            FormulaData A6 = RORPCT(SCA6, N);
            A6.Name = "A6";
            // Strict greater-than: when two or more series tie for the top value on a bar, none of
            // the tied flags is 1.0. Example: A1 = 4, A3 = 4 and the rest lower give IWMBinary1 =
            // 0 and QQQBinary3 = 0, so every flag is 0.0 on that bar.
            FormulaData IWMBinary1 = IF(A1 > MAX(A2, MAX(A3, MAX(A4, MAX(A5, A6)))), new FormulaData(1.0), new FormulaData(0.0));
            IWMBinary1.Name = "IWMBinary1";
            IWMBinary1.SetAttrs("Width2,ColorRED");
            FormulaData MDYBinary2 = IF(A2 > MAX(A1, MAX(A3, MAX(A4, MAX(A5, A6)))), new FormulaData(1.0), new FormulaData(0.0));
            MDYBinary2.Name = "MDYBinary2";
            MDYBinary2.SetAttrs("Width2,ColorBlue");
            FormulaData QQQBinary3 = IF(A3 > MAX(A1, MAX(A2, MAX(A4, MAX(A5, A6)))), new FormulaData(1.0), new FormulaData(0.0));
            QQQBinary3.Name = "QQQBinary3";
            QQQBinary3.SetAttrs("Width2,ColorGreen");
            FormulaData SPYBinary4 = IF(A4 > MAX(A1, MAX(A2, MAX(A3, MAX(A5, A6)))), new FormulaData(1.0), new FormulaData(0.0));
            SPYBinary4.Name = "SPYBinary4";
            SPYBinary4.SetAttrs("Width2,ColorYellow");
            FormulaData AGGBinary5 = IF(A5 > MAX(A1, MAX(A2, MAX(A3, MAX(A4, A6)))), new FormulaData(1.0), new FormulaData(0.0));
            AGGBinary5.Name = "AGGBinary5";
            AGGBinary5.SetAttrs("Width2,ColorPink");
            FormulaData TLTBinary6 = IF(A6 > MAX(A1, MAX(A2, MAX(A3, MAX(A4, A5)))), new FormulaData(1.0), new FormulaData(0.0));
            TLTBinary6.Name = "TLTBinary6";
            TLTBinary6.SetAttrs("Width2,ColorBlack");
            // Each fill passes the flag test as its first argument and the constants 1.0 and 0.0
            // after it, so the shading follows the flag above. Its Brush attribute is set
            // separately from the flag's line colour.
            FormulaData A1rgb = FILLRGN(IWMBinary1 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A1rgb.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData A2rgb = FILLRGN(MDYBinary2 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A2rgb.SetAttrs("ExtendLR,Brush#9500FFFF");
            FormulaData A3rgb = FILLRGN(QQQBinary3 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A3rgb.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData A4rgb = FILLRGN(SPYBinary4 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A4rgb.SetAttrs("ExtendLR,Brush#95FFD700");
            FormulaData A5rgb = FILLRGN(AGGBinary5 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A5rgb.SetAttrs("ExtendLR,Brush#95FF1493");
            FormulaData A6rgb = FILLRGN(TLTBinary6 == 1.0, new FormulaData(1.0), new FormulaData(0.0));
            A6rgb.SetAttrs("ExtendLR,Brush#95A9A9A9");
            // The six flags come first and their six fills after, both in the same symbol order:
            // IWM, MDY, QQQ, SPY, AGG, TLT.
            return new FormulaPackage(new FormulaData[] { IWMBinary1, MDYBinary2, QQQBinary3, SPYBinary4, AGGBinary5, TLTBinary6, A1rgb, A2rgb, A3rgb, A4rgb, A5rgb, A6rgb }, "");
        }
    }
}
