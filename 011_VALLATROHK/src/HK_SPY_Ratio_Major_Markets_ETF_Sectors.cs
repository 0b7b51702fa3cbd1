/*
 * Plots twelve ratio lines, each dividing the closes of the SC1 symbol by the closes of one of SC2
 * to SC13. The constructor registers 13 symbol parameters with SPY as SC1 and sector or market
 * ETFs as the rest. Run reads all thirteen close series, forms one ratio per denominator, styles
 * it, and returns the twelve ratios in the order the Sec series are numbered.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_SPY_Ratio_Major_Markets_ETF_Sectors : FormulaBase
    {
        /// <summary>
        /// SC1 is the shared numerator, and SC2 to SC13 are the denominators. The fields are listed
        /// in text order, so the numeric suffix, not the position, ties each one to its Sec series.
        /// </summary>
        public string SC1 = "";
        public string SC10 = "";
        public string SC11 = "";
        public string SC12 = "";
        public string SC13 = "";
        public string SC2 = "";
        public string SC3 = "";
        public string SC4 = "";
        public string SC5 = "";
        public string SC6 = "";
        public string SC7 = "";
        public string SC8 = "";
        public string SC9 = "";

        public HK_SPY_Ratio_Major_Markets_ETF_Sectors()
        {
            // Each AddParam name equals a field name above. The defaults decide which ticker each
            // fixed ratio name below refers to.
            AddParam("SC1", "SPY", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC10", "XLP", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC11", "XLU", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC12", "XLV", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC13", "XLY", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC2", "GLD", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC3", "QQQ", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC4", "TLT", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC5", "XLB", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC6", "XLE", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC7", "XLF", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC8", "XLI", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC9", "XLK", "", "", "", FormulaParamType.SecurityType);
        }

        public override string LongName
        {
            get { return "Ratio"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is set before the thirteen FML reads that follow.
            DataProvider = DP;
            FormulaData Sec1 = FML(SC1, "C");
            Sec1.Name = "Sec1";
            FormulaData Sec2 = FML(SC2, "C");
            Sec2.Name = "Sec2";
            FormulaData Sec3 = FML(SC3, "C");
            Sec3.Name = "Sec3";
            FormulaData Sec4 = FML(SC4, "C");
            Sec4.Name = "Sec4";
            FormulaData Sec5 = FML(SC5, "C");
            Sec5.Name = "Sec5";
            FormulaData Sec6 = FML(SC6, "C");
            Sec6.Name = "Sec6";
            FormulaData Sec7 = FML(SC7, "C");
            Sec7.Name = "Sec7";
            FormulaData Sec8 = FML(SC8, "C");
            Sec8.Name = "Sec8";
            FormulaData Sec9 = FML(SC9, "C");
            Sec9.Name = "Sec9";
            FormulaData Sec10 = FML(SC10, "C");
            Sec10.Name = "Sec10";
            FormulaData Sec11 = FML(SC11, "C");
            Sec11.Name = "Sec11";
            FormulaData Sec12 = FML(SC12, "C");
            Sec12.Name = "Sec12";
            FormulaData Sec13 = FML(SC13, "C");
            Sec13.Name = "Sec13";
            // Each ratio is named after the default ticker of its denominator. RGLD is SPY/GLD
            // only while SC2 keeps its GLD default; if SC2 is changed, the line still carries the
            // name RGLD.
            FormulaData RGLD = (Sec1 / Sec2);
            RGLD.Name = "RGLD";
            // The first six ratios use width 1 with blue, violet, black, orange, red and green.
            // RXLI to RXLY repeat those six colors in the same order at width 3.
            RGLD.SetAttrs("Width1,ColorBlue");
            FormulaData RQQQ = (Sec1 / Sec3);
            RQQQ.Name = "RQQQ";
            RQQQ.SetAttrs("Width1,ColorViolet");
            FormulaData RTLT = (Sec1 / Sec4);
            RTLT.Name = "RTLT";
            RTLT.SetAttrs("Width1,ColorBlack");
            FormulaData RXLB = (Sec1 / Sec5);
            RXLB.Name = "RXLB";
            RXLB.SetAttrs("Width1,ColorOrange");
            FormulaData RXLE = (Sec1 / Sec6);
            RXLE.Name = "RXLE";
            RXLE.SetAttrs("Width1,ColorRed");
            FormulaData RXLF = (Sec1 / Sec7);
            RXLF.Name = "RXLF";
            RXLF.SetAttrs("Width1,ColorGreen");
            FormulaData RXLI = (Sec1 / Sec8);
            RXLI.Name = "RXLI";
            // RXLI divides by Sec8 (default XLI) and begins the width-3 group.
            RXLI.SetAttrs("Width3,ColorBlue");
            FormulaData RXLK = (Sec1 / Sec9);
            RXLK.Name = "RXLK";
            RXLK.SetAttrs("Width3,ColorViolet");
            FormulaData RXLP = (Sec1 / Sec10);
            RXLP.Name = "RXLP";
            RXLP.SetAttrs("Width3,ColorBlack");
            FormulaData RXLU = (Sec1 / Sec11);
            RXLU.Name = "RXLU";
            RXLU.SetAttrs("Width3,ColorOrange");
            FormulaData RXLV = (Sec1 / Sec12);
            RXLV.Name = "RXLV";
            RXLV.SetAttrs("Width3,ColorRed");
            FormulaData RXLY = (Sec1 / Sec13);
            RXLY.Name = "RXLY";
            RXLY.SetAttrs("Width3,ColorGreen");
            // The twelve ratios are returned from RGLD to RXLY, matching Sec2 to Sec13. The closes
            // themselves are not returned.
            return new FormulaPackage(new FormulaData[] {
                RGLD,
                RQQQ,
                RTLT,
                RXLB,
                RXLE,
                RXLF,
                RXLI,
                RXLK,
                RXLP,
                RXLU,
                RXLV,
                RXLY}, "");
        }
    }
}
