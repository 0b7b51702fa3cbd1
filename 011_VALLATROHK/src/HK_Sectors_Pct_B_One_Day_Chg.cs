/*
 * Computes, for each of 22 configurable symbols, the one-bar change in its Bollinger %b value, and
 * draws that change as a strip of colour-filled horizontal rows, one row per symbol. Run reads the
 * shared parameter fields P, N and SYM1 to SYM22 and pulls each symbol's close series. From the
 * closes it builds a mid line (N-bar mean) and upper and lower lines (P times STDP on either
 * side), turns them into %b, and subtracts the previous bar's %b. A fixed ladder of constant
 * levels, two units apart, gives every symbol its own row between two gray track lines. Four
 * FILLRGN calls per row colour that row when the change passes ±0.24 or ±0.4. The returned package
 * lists the rows from SYM22 at the top down to SYM1 at the bottom.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Files the formula under the HK user category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Sectors_Pct_B_One_Day_Chg : FormulaBase {
        /// <summary>
        /// P is the multiple of STDP that sets how far the upper and lower lines sit from the mean,
        /// and N is the bar window used by both MA and STDP. Both start at 0, so Run relies on
        /// these fields being assigned before it executes.
        /// </summary>
        public double P = 0, N = 0;
        /// <summary>
        /// SYM1 through SYM22 each name one series that Run fetches with FML. SYMk always drives
        /// row ARk, so SYM1 becomes the bottom row of the strip and SYM22 the top row.
        /// </summary>
        public String SYM1 = "";
        public String SYM2 = "";
        public String SYM3 = "";
        public String SYM4 = "";
        public String SYM5 = "";
        public String SYM6 = "";
        public String SYM7 = "";
        public String SYM8 = "";
        public String SYM9 = "";
        public String SYM10 = "";
        public String SYM11 = "";
        /// <summary>
        /// SYM12 is read only by the XME chain in Run, whose change colours row AR12 between levels
        /// 22 and 20.
        /// </summary>
        public String SYM12 = "";
        public String SYM13 = "";
        public String SYM14 = "";
        public String SYM15 = "";
        public String SYM16 = "";
        public String SYM17 = "";
        public String SYM18 = "";
        public String SYM19 = "";
        public String SYM20 = "";
        public String SYM21 = "";
        /// <summary>
        /// SYM22 feeds the VT chain, whose close and %b change control the top row, AR22, between
        /// levels 42 and 40.
        /// </summary>
        public String SYM22 = "";

        /// <summary>
        /// Registers the two numeric parameters and the 22 symbol parameters with AddParam, under
        /// names that match the public fields one for one; Run reads only those fields. The numeric
        /// pair is typed FormulaParamType.Float and every symbol FormulaParamType.String.
        /// </summary>
        public HK_Sectors_Pct_B_One_Day_Chg() {
            // P is given the value strings 2, 1.8 and 3; with P at 2 the bands are the
            // two-standard-deviation lines named in the comments inside Run.
            this.AddParam("P", "2", "1.8", "3", "", FormulaParamType.Float);
            // N is given 20, 10 and 100. The same N is the window for every MA and STDP call, so
            // all 22 symbols share one lookback length.
            this.AddParam("N", "20", "10", "100", "", FormulaParamType.Float);
            // Each symbol gets a default ticker string followed by three empty strings. Reordering
            // these calls changes which row a ticker lands in, because row ARk always reads SYMk.
            this.AddParam("SYM1", "XLB", "", "", "", FormulaParamType.String);
            this.AddParam("SYM2", "XLC", "", "", "", FormulaParamType.String);
            this.AddParam("SYM3", "XLE", "", "", "", FormulaParamType.String);
            this.AddParam("SYM4", "XLF", "", "", "", FormulaParamType.String);
            this.AddParam("SYM5", "XLI", "", "", "", FormulaParamType.String);
            this.AddParam("SYM6", "XLK", "", "", "", FormulaParamType.String);
            this.AddParam("SYM7", "XLP", "", "", "", FormulaParamType.String);
            this.AddParam("SYM8", "XLRE", "", "", "", FormulaParamType.String);
            this.AddParam("SYM9", "XLU", "", "", "", FormulaParamType.String);
            this.AddParam("SYM10", "XLV", "", "", "", FormulaParamType.String);
            this.AddParam("SYM11", "XLY", "", "", "", FormulaParamType.String);
            this.AddParam("SYM12", "XME", "", "", "", FormulaParamType.String);
            this.AddParam("SYM13", "XOP", "", "", "", FormulaParamType.String);
            this.AddParam("SYM14", "XRT", "", "", "", FormulaParamType.String);
            this.AddParam("SYM15", "XSD", "", "", "", FormulaParamType.String);
            this.AddParam("SYM16", "DIA", "", "", "", FormulaParamType.String);
            this.AddParam("SYM17", "ITA", "", "", "", FormulaParamType.String);
            this.AddParam("SYM18", "ITB", "", "", "", FormulaParamType.String);
            this.AddParam("SYM19", "IWM", "", "", "", FormulaParamType.String);
            this.AddParam("SYM20", "QQQ", "", "", "", FormulaParamType.String);
            this.AddParam("SYM21", "SPY", "", "", "", FormulaParamType.String);
            this.AddParam("SYM22", "VT", "", "", "", FormulaParamType.String);
        }

        /// <summary>
        /// Builds every series as a FormulaData expression in one pass and returns them in a single
        /// FormulaPackage. The only member Run assigns is DataProvider; everything else is local to
        /// the call, so repeated runs start from the same fields.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned ahead of every FML, MA and STDP call, so those base-class helpers work
            // against the provider passed to this call rather than one left from an earlier run.
            this.DataProvider = DP;
            // Fetches the "C" field of SYM1, the close that the %b comment below divides. Every
            // later series in this block is derived from XLBC, and XLBC itself also decides the
            // track order of row AR1.
            FormulaData XLBC = FML(SYM1, "C");
            XLBC.Name = "XLBC";
            // N-bar moving average of the closes; the upper and lower lines are both centred on
            // it.
            FormulaData MIDXLB = MA(XLBC, N);
            MIDXLB.Name = "MIDXLB";
            // STDP over the same N closes, scaled by P. Example: mean 100, STDP 5 and P 2 give an
            // upper line of 110. The cast turns the double P into a FormulaData so the series
            // operators apply.
            FormulaData UPPERXLB = (MIDXLB) + (FormulaData)P * STDP(XLBC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLB.Name = "UPPERXLB";
            // Mirrors the upper line, so upper minus lower is always 2 × P × STDP; with the
            // numbers above the lower line is 90. If all N closes are equal, STDP is 0 and that
            // width is 0, and the %b line below divides by it.
            FormulaData LOWERXLB = (MIDXLB) - (FormulaData)P * STDP(XLBC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLB.Name = "LOWERXLB";
            // %b places the close inside the band: close 105 with lower 90 and upper 110 gives 15
            // / 20 = 0.75. It is 0 on the lower line and 1 on the upper, and it goes below 0 or
            // above 1 when the close is outside the band.
            FormulaData PBXLB = (XLBC - LOWERXLB) / ((UPPERXLB) - (LOWERXLB));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLB.Name = "PBXLB";
            FormulaData BWXLB = ((UPPERXLB) - (LOWERXLB)) / (MIDXLB); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLB.Name = "BWXLB";
            FormulaData PCBWXLB = ROUND(PBXLB * BWXLB * 100, 2);  //QPB指标
            PCBWXLB.Name = "PCBWXLB";
            // One-bar change of %b, the only per-symbol value the rows are coloured by. Example:
            // %b of 0.75 on the previous bar and 0.30 now gives -0.45, which falls in the strong
            // negative range of row AR1. REF(PBXLB, 1) is the previous bar's %b, so the earliest
            // bar has no prior value to subtract.
            FormulaData RORPBXLB = PBXLB - REF(PBXLB, 1);
            RORPBXLB.Name = "RORPBXLB";

            // Same close, band, %b and change chain for SYM2. RORPBXLC colours row AR2 (levels 2
            // and 0), and the sign of XLCC sets that row's track order.
            FormulaData XLCC = FML(SYM2, "C");
            XLCC.Name = "XLCC";
            FormulaData MIDXLC = MA(XLCC, N);
            MIDXLC.Name = "MIDXLC";
            FormulaData UPPERXLC = (MIDXLC) + (FormulaData)P * STDP(XLCC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLC.Name = "UPPERXLC";
            FormulaData LOWERXLC = (MIDXLC) - (FormulaData)P * STDP(XLCC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLC.Name = "LOWERXLC";
            FormulaData PBXLC = (XLCC - LOWERXLC) / ((UPPERXLC) - (LOWERXLC));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLC.Name = "PBXLC";
            FormulaData BWXLC = ((UPPERXLC) - (LOWERXLC)) / (MIDXLC); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLC.Name = "BWXLC";
            FormulaData PCBWXLC = ROUND(PBXLC * BWXLC * 100, 2);  //QPB指标
            PCBWXLC.Name = "PCBWXLC";
            FormulaData RORPBXLC = PBXLC - REF(PBXLC, 1);
            RORPBXLC.Name = "RORPBXLC";

            // Same chain for SYM3; XLEC and RORPBXLE drive row AR3 between levels 4 and 2.
            FormulaData XLEC = FML(SYM3, "C");
            XLEC.Name = "XLEC";
            FormulaData MIDXLE = MA(XLEC, N);
            MIDXLE.Name = "MIDXLE";
            FormulaData UPPERXLE = (MIDXLE) + (FormulaData)P * STDP(XLEC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLE.Name = "UPPERXLE";
            FormulaData LOWERXLE = (MIDXLE) - (FormulaData)P * STDP(XLEC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLE.Name = "LOWERXLE";
            FormulaData PBXLE = (XLEC - LOWERXLE) / ((UPPERXLE) - (LOWERXLE));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLE.Name = "PBXLE";
            FormulaData BWXLE = ((UPPERXLE) - (LOWERXLE)) / (MIDXLE); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLE.Name = "BWXLE";
            FormulaData PCBWXLE = ROUND(PBXLE * BWXLE * 100, 2);  //QPB指标
            PCBWXLE.Name = "PCBWXLE";
            FormulaData RORPBXLE = PBXLE - REF(PBXLE, 1);
            RORPBXLE.Name = "RORPBXLE";

            // Same chain for SYM4; XLFC and RORPBXLF drive row AR4 between levels 6 and 4.
            FormulaData XLFC = FML(SYM4, "C");
            XLFC.Name = "XLFC";
            FormulaData MIDXLF = MA(XLFC, N);
            MIDXLF.Name = "MIDXLF";
            FormulaData UPPERXLF = (MIDXLF) + (FormulaData)P * STDP(XLFC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLF.Name = "UPPERXLF";
            FormulaData LOWERXLF = (MIDXLF) - (FormulaData)P * STDP(XLFC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLF.Name = "LOWERXLF";
            FormulaData PBXLF = (XLFC - LOWERXLF) / ((UPPERXLF) - (LOWERXLF));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLF.Name = "PBXLF";
            FormulaData BWXLF = ((UPPERXLF) - (LOWERXLF)) / (MIDXLF); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLF.Name = "BWXLF";
            FormulaData PCBWXLF = ROUND(PBXLF * BWXLF * 100, 2);  //QPB指标
            PCBWXLF.Name = "PCBWXLF";
            FormulaData RORPBXLF = PBXLF - REF(PBXLF, 1);
            RORPBXLF.Name = "RORPBXLF";

            // Same chain for SYM5; XLIC and RORPBXLI drive row AR5 between levels 8 and 6.
            FormulaData XLIC = FML(SYM5, "C");
            XLIC.Name = "XLIC";
            FormulaData MIDXLI = MA(XLIC, N);
            MIDXLI.Name = "MIDXLI";
            FormulaData UPPERXLI = (MIDXLI) + (FormulaData)P * STDP(XLIC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLI.Name = "UPPERXLI";
            FormulaData LOWERXLI = (MIDXLI) - (FormulaData)P * STDP(XLIC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLI.Name = "LOWERXLI";
            FormulaData PBXLI = (XLIC - LOWERXLI) / ((UPPERXLI) - (LOWERXLI));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLI.Name = "PBXLI";
            FormulaData BWXLI = ((UPPERXLI) - (LOWERXLI)) / (MIDXLI); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLI.Name = "BWXLI";
            FormulaData PCBWXLI = ROUND(PBXLI * BWXLI * 100, 2);  //QPB指标
            PCBWXLI.Name = "PCBWXLI";
            FormulaData RORPBXLI = PBXLI - REF(PBXLI, 1);
            RORPBXLI.Name = "RORPBXLI";

            // Same chain for SYM6; XLKC and RORPBXLK drive row AR6 between levels 10 and 8.
            FormulaData XLKC = FML(SYM6, "C");
            XLKC.Name = "XLKC";
            FormulaData MIDXLK = MA(XLKC, N);
            MIDXLK.Name = "MIDXLK";
            FormulaData UPPERXLK = (MIDXLK) + (FormulaData)P * STDP(XLKC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLK.Name = "UPPERXLK";
            FormulaData LOWERXLK = (MIDXLK) - (FormulaData)P * STDP(XLKC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLK.Name = "LOWERXLK";
            FormulaData PBXLK = (XLKC - LOWERXLK) / ((UPPERXLK) - (LOWERXLK));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLK.Name = "PBXLK";
            FormulaData BWXLK = ((UPPERXLK) - (LOWERXLK)) / (MIDXLK); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLK.Name = "BWXLK";
            FormulaData PCBWXLK = ROUND(PBXLK * BWXLK * 100, 2);  //QPB指标
            PCBWXLK.Name = "PCBWXLK";
            FormulaData RORPBXLK = PBXLK - REF(PBXLK, 1);
            RORPBXLK.Name = "RORPBXLK";

            // Same chain for SYM7; XLPC and RORPBXLP drive row AR7 between levels 12 and 10.
            FormulaData XLPC = FML(SYM7, "C");
            XLPC.Name = "XLPC";
            FormulaData MIDXLP = MA(XLPC, N);
            MIDXLP.Name = "MIDXLP";
            FormulaData UPPERXLP = (MIDXLP) + (FormulaData)P * STDP(XLPC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLP.Name = "UPPERXLP";
            FormulaData LOWERXLP = (MIDXLP) - (FormulaData)P * STDP(XLPC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLP.Name = "LOWERXLP";
            FormulaData PBXLP = (XLPC - LOWERXLP) / ((UPPERXLP) - (LOWERXLP));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLP.Name = "PBXLP";
            FormulaData BWXLP = ((UPPERXLP) - (LOWERXLP)) / (MIDXLP); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLP.Name = "BWXLP";
            FormulaData PCBWXLP = ROUND(PBXLP * BWXLP * 100, 2);  //QPB指标
            PCBWXLP.Name = "PCBWXLP";
            FormulaData RORPBXLP = PBXLP - REF(PBXLP, 1);
            RORPBXLP.Name = "RORPBXLP";


            // Same chain for SYM8; XLREC and RORPBXLRE drive row AR8 between levels 14 and 12.
            FormulaData XLREC = FML(SYM8, "C");
            XLREC.Name = "XLREC";
            FormulaData MIDXLRE = MA(XLREC, N);
            MIDXLRE.Name = "MIDXLRE";
            FormulaData UPPERXLRE = (MIDXLRE) + (FormulaData)P * STDP(XLREC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLRE.Name = "UPPERXLRE";
            FormulaData LOWERXLRE = (MIDXLRE) - (FormulaData)P * STDP(XLREC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLRE.Name = "LOWERXLRE";
            FormulaData PBXLRE = (XLREC - LOWERXLRE) / ((UPPERXLRE) - (LOWERXLRE));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLRE.Name = "PBXLRE";
            FormulaData BWXLRE = ((UPPERXLRE) - (LOWERXLRE)) / (MIDXLRE); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLRE.Name = "BWXLRE";
            FormulaData PCBWXLRE = ROUND(PBXLRE * BWXLRE * 100, 2);  //QPB指标
            PCBWXLRE.Name = "PCBWXLRE";
            FormulaData RORPBXLRE = PBXLRE - REF(PBXLRE, 1);
            RORPBXLRE.Name = "RORPBXLRE";

            // Same chain for SYM9; XLUC and RORPBXLU drive row AR9 between levels 16 and 14.
            FormulaData XLUC = FML(SYM9, "C");
            XLUC.Name = "XLUC";
            FormulaData MIDXLU = MA(XLUC, N);
            MIDXLU.Name = "MIDXLU";
            FormulaData UPPERXLU = (MIDXLU) + (FormulaData)P * STDP(XLUC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLU.Name = "UPPERXLU";
            FormulaData LOWERXLU = (MIDXLU) - (FormulaData)P * STDP(XLUC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLU.Name = "LOWERXLU";
            FormulaData PBXLU = (XLUC - LOWERXLU) / ((UPPERXLU) - (LOWERXLU));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLU.Name = "PBXLU";
            FormulaData BWXLU = ((UPPERXLU) - (LOWERXLU)) / (MIDXLU); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLU.Name = "BWXLU";
            FormulaData PCBWXLU = ROUND(PBXLU * BWXLU * 100, 2);  //QPB指标
            PCBWXLU.Name = "PCBWXLU";
            FormulaData RORPBXLU = PBXLU - REF(PBXLU, 1);
            RORPBXLU.Name = "RORPBXLU";


            // Same chain for SYM10; XLVC and RORPBXLV drive row AR10 between levels 18 and 16.
            FormulaData XLVC = FML(SYM10, "C");
            XLVC.Name = "XLVC";
            FormulaData MIDXLV = MA(XLVC, N);
            MIDXLV.Name = "MIDXLV";
            FormulaData UPPERXLV = (MIDXLV) + (FormulaData)P * STDP(XLVC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLV.Name = "UPPERXLV";
            FormulaData LOWERXLV = (MIDXLV) - (FormulaData)P * STDP(XLVC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLV.Name = "LOWERXLV";
            FormulaData PBXLV = (XLVC - LOWERXLV) / ((UPPERXLV) - (LOWERXLV));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLV.Name = "PBXLV";
            FormulaData BWXLV = ((UPPERXLV) - (LOWERXLV)) / (MIDXLV); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLV.Name = "BWXLV";
            FormulaData PCBWXLV = ROUND(PBXLV * BWXLV * 100, 2);  //QPB指标
            PCBWXLV.Name = "PCBWXLV";
            FormulaData RORPBXLV = PBXLV - REF(PBXLV, 1);
            RORPBXLV.Name = "RORPBXLV";

            // Same chain for SYM11; XLYC and RORPBXLY drive row AR11 between levels 20 and 18.
            FormulaData XLYC = FML(SYM11, "C");
            XLYC.Name = "XLYC";
            FormulaData MIDXLY = MA(XLYC, N);
            MIDXLY.Name = "MIDXLY";
            FormulaData UPPERXLY = (MIDXLY) + (FormulaData)P * STDP(XLYC, N); //设定上轨线=中轨线+两个标准差
            UPPERXLY.Name = "UPPERXLY";
            FormulaData LOWERXLY = (MIDXLY) - (FormulaData)P * STDP(XLYC, N);//设定下轨线=中轨线-两个标准差
            LOWERXLY.Name = "LOWERXLY";
            FormulaData PBXLY = (XLYC - LOWERXLY) / ((UPPERXLY) - (LOWERXLY));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXLY.Name = "PBXLY";
            FormulaData BWXLY = ((UPPERXLY) - (LOWERXLY)) / (MIDXLY); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXLY.Name = "BWXLY";
            FormulaData PCBWXLY = ROUND(PBXLY * BWXLY * 100, 2);  //QPB指标
            PCBWXLY.Name = "PCBWXLY";
            FormulaData RORPBXLY = PBXLY - REF(PBXLY, 1);
            RORPBXLY.Name = "RORPBXLY";

            // Same chain for SYM12; XMEC and RORPBXME drive row AR12 between levels 22 and 20.
            FormulaData XMEC = FML(SYM12, "C");
            XMEC.Name = "XMEC";
            FormulaData MIDXME = MA(XMEC, N);
            MIDXME.Name = "MIDXME";
            FormulaData UPPERXME = (MIDXME) + (FormulaData)P * STDP(XMEC, N); //设定上轨线=中轨线+两个标准差
            UPPERXME.Name = "UPPERXME";
            FormulaData LOWERXME = (MIDXME) - (FormulaData)P * STDP(XMEC, N);//设定下轨线=中轨线-两个标准差
            LOWERXME.Name = "LOWERXME";
            FormulaData PBXME = (XMEC - LOWERXME) / ((UPPERXME) - (LOWERXME));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXME.Name = "PBXME";
            FormulaData BWXME = ((UPPERXME) - (LOWERXME)) / (MIDXME); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXME.Name = "BWXME";
            FormulaData PCBWXME = ROUND(PBXME * BWXME * 100, 2);  //QPB指标
            PCBWXME.Name = "PCBWXME";
            FormulaData RORPBXME = PBXME - REF(PBXME, 1);
            RORPBXME.Name = "RORPBXME";

            // Same chain for SYM13; XOPC and RORPBXOP drive row AR13 between levels 24 and 22.
            FormulaData XOPC = FML(SYM13, "C");
            XOPC.Name = "XOPC";
            FormulaData MIDXOP = MA(XOPC, N);
            MIDXOP.Name = "MIDXOP";
            FormulaData UPPERXOP = (MIDXOP) + (FormulaData)P * STDP(XOPC, N); //设定上轨线=中轨线+两个标准差
            UPPERXOP.Name = "UPPERXOP";
            FormulaData LOWERXOP = (MIDXOP) - (FormulaData)P * STDP(XOPC, N);//设定下轨线=中轨线-两个标准差
            LOWERXOP.Name = "LOWERXOP";
            FormulaData PBXOP = (XOPC - LOWERXOP) / ((UPPERXOP) - (LOWERXOP));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXOP.Name = "PBXOP";
            FormulaData BWXOP = ((UPPERXOP) - (LOWERXOP)) / (MIDXOP); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXOP.Name = "BWXOP";
            FormulaData PCBWXOP = ROUND(PBXOP * BWXOP * 100, 2);  //QPB指标
            PCBWXOP.Name = "PCBWXOP";
            FormulaData RORPBXOP = PBXOP - REF(PBXOP, 1);
            RORPBXOP.Name = "RORPBXOP";

            // Same chain for SYM14; XRTC and RORPBXRT drive row AR14 between levels 26 and 24.
            FormulaData XRTC = FML(SYM14, "C");
            XRTC.Name = "XRTC";
            FormulaData MIDXRT = MA(XRTC, N);
            MIDXRT.Name = "MIDXRT";
            FormulaData UPPERXRT = (MIDXRT) + (FormulaData)P * STDP(XRTC, N); //设定上轨线=中轨线+两个标准差
            UPPERXRT.Name = "UPPERXRT";
            FormulaData LOWERXRT = (MIDXRT) - (FormulaData)P * STDP(XRTC, N);//设定下轨线=中轨线-两个标准差
            LOWERXRT.Name = "LOWERXRT";
            FormulaData PBXRT = (XRTC - LOWERXRT) / ((UPPERXRT) - (LOWERXRT));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXRT.Name = "PBXRT";
            FormulaData BWXRT = ((UPPERXRT) - (LOWERXRT)) / (MIDXRT); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXRT.Name = "BWXRT";
            FormulaData PCBWXRT = ROUND(PBXRT * BWXRT * 100, 2);  //QPB指标
            PCBWXRT.Name = "PCBWXRT";
            FormulaData RORPBXRT = PBXRT - REF(PBXRT, 1);
            RORPBXRT.Name = "RORPBXRT";

            // Same chain for SYM15; XSDC and RORPBXSD drive row AR15 between levels 28 and 26.
            FormulaData XSDC = FML(SYM15, "C");
            XSDC.Name = "XSDC";
            FormulaData MIDXSD = MA(XSDC, N);
            MIDXSD.Name = "MIDXSD";
            FormulaData UPPERXSD = (MIDXSD) + (FormulaData)P * STDP(XSDC, N); //设定上轨线=中轨线+两个标准差
            UPPERXSD.Name = "UPPERXSD";
            FormulaData LOWERXSD = (MIDXSD) - (FormulaData)P * STDP(XSDC, N);//设定下轨线=中轨线-两个标准差
            LOWERXSD.Name = "LOWERXSD";
            FormulaData PBXSD = (XSDC - LOWERXSD) / ((UPPERXSD) - (LOWERXSD));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBXSD.Name = "PBXSD";
            FormulaData BWXSD = ((UPPERXSD) - (LOWERXSD)) / (MIDXSD); //QBOLL线=（上轨线-下轨线）/中轨线
            BWXSD.Name = "BWXSD";
            FormulaData PCBWXSD = ROUND(PBXSD * BWXSD * 100, 2);  //QPB指标
            PCBWXSD.Name = "PCBWXSD";
            FormulaData RORPBXSD = PBXSD - REF(PBXSD, 1);
            RORPBXSD.Name = "RORPBXSD";

            // Same chain for SYM16; DIAC and RORPBDIA drive row AR16 between levels 30 and 28.
            FormulaData DIAC = FML(SYM16, "C");
            DIAC.Name = "DIAC";
            FormulaData MIDDIA = MA(DIAC, N);
            MIDDIA.Name = "MIDDIA";
            FormulaData UPPERDIA = (MIDDIA) + (FormulaData)P * STDP(DIAC, N); //设定上轨线=中轨线+两个标准差
            UPPERDIA.Name = "UPPERDIA";
            FormulaData LOWERDIA = (MIDDIA) - (FormulaData)P * STDP(DIAC, N);//设定下轨线=中轨线-两个标准差
            LOWERDIA.Name = "LOWERDIA";
            FormulaData PBDIA = (DIAC - LOWERDIA) / ((UPPERDIA) - (LOWERDIA));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBDIA.Name = "PBDIA";
            FormulaData BWDIA = ((UPPERDIA) - (LOWERDIA)) / (MIDDIA); //QBOLL线=（上轨线-下轨线）/中轨线
            BWDIA.Name = "BWDIA";
            FormulaData PCBWDIA = ROUND(PBDIA * BWDIA * 100, 2);  //QPB指标
            PCBWDIA.Name = "PCBWDIA";
            FormulaData RORPBDIA = PBDIA - REF(PBDIA, 1);
            RORPBDIA.Name = "RORPBDIA";

            // Same chain for SYM17; ITAC and RORPBITA drive row AR17 between levels 32 and 30.
            FormulaData ITAC = FML(SYM17, "C");
            ITAC.Name = "ITAC";
            FormulaData MIDITA = MA(ITAC, N);
            MIDITA.Name = "MIDITA";
            FormulaData UPPERITA = (MIDITA) + (FormulaData)P * STDP(ITAC, N); //设定上轨线=中轨线+两个标准差
            UPPERITA.Name = "UPPERITA";
            FormulaData LOWERITA = (MIDITA) - (FormulaData)P * STDP(ITAC, N);//设定下轨线=中轨线-两个标准差
            LOWERITA.Name = "LOWERITA";
            FormulaData PBITA = (ITAC - LOWERITA) / ((UPPERITA) - (LOWERITA));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBITA.Name = "PBITA";
            FormulaData BWITA = ((UPPERITA) - (LOWERITA)) / (MIDITA); //QBOLL线=（上轨线-下轨线）/中轨线
            BWITA.Name = "BWITA";
            FormulaData PCBWITA = ROUND(PBITA * BWITA * 100, 2);  //QPB指标
            PCBWITA.Name = "PCBWITA";
            FormulaData RORPBITA = PBITA - REF(PBITA, 1);
            RORPBITA.Name = "RORPBITA";

            // Same chain for SYM18; ITBC and RORPBITB drive row AR18 between levels 34 and 32.
            FormulaData ITBC = FML(SYM18, "C");
            ITBC.Name = "ITBC";
            FormulaData MIDITB = MA(ITBC, N);
            MIDITB.Name = "MIDITB";
            FormulaData UPPERITB = (MIDITB) + (FormulaData)P * STDP(ITBC, N); //设定上轨线=中轨线+两个标准差
            UPPERITB.Name = "UPPERITB";
            FormulaData LOWERITB = (MIDITB) - (FormulaData)P * STDP(ITBC, N);//设定下轨线=中轨线-两个标准差
            LOWERITB.Name = "LOWERITB";
            FormulaData PBITB = (ITBC - LOWERITB) / ((UPPERITB) - (LOWERITB));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBITB.Name = "PBITB";
            FormulaData BWITB = ((UPPERITB) - (LOWERITB)) / (MIDITB); //QBOLL线=（上轨线-下轨线）/中轨线
            BWITB.Name = "BWITB";
            FormulaData PCBWITB = ROUND(PBITB * BWITB * 100, 2);  //QPB指标
            PCBWITB.Name = "PCBWITB";
            FormulaData RORPBITB = PBITB - REF(PBITB, 1);
            RORPBITB.Name = "RORPBITB";

            // Same chain for SYM19; IWMC and RORPBIWM drive row AR19 between levels 36 and 34.
            FormulaData IWMC = FML(SYM19, "C");
            IWMC.Name = "IWMC";
            FormulaData MIDIWM = MA(IWMC, N);
            MIDIWM.Name = "MIDIWM";
            FormulaData UPPERIWM = (MIDIWM) + (FormulaData)P * STDP(IWMC, N); //设定上轨线=中轨线+两个标准差
            UPPERIWM.Name = "UPPERIWM";
            FormulaData LOWERIWM = (MIDIWM) - (FormulaData)P * STDP(IWMC, N);//设定下轨线=中轨线-两个标准差
            LOWERIWM.Name = "LOWERIWM";
            FormulaData PBIWM = (IWMC - LOWERIWM) / ((UPPERIWM) - (LOWERIWM));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBIWM.Name = "PBIWM";
            FormulaData BWIWM = ((UPPERIWM) - (LOWERIWM)) / (MIDIWM); //QBOLL线=（上轨线-下轨线）/中轨线
            BWIWM.Name = "BWIWM";
            FormulaData PCBWIWM = ROUND(PBIWM * BWIWM * 100, 2);  //QPB指标
            PCBWIWM.Name = "PCBWIWM";
            FormulaData RORPBIWM = PBIWM - REF(PBIWM, 1);
            RORPBIWM.Name = "RORPBIWM";

            // Same chain for SYM20; QQQC and RORPBQQQ drive row AR20 between levels 38 and 36.
            FormulaData QQQC = FML(SYM20, "C");
            QQQC.Name = "QQQC";
            FormulaData MIDQQQ = MA(QQQC, N);
            MIDQQQ.Name = "MIDQQQ";
            FormulaData UPPERQQQ = (MIDQQQ) + (FormulaData)P * STDP(QQQC, N); //设定上轨线=中轨线+两个标准差
            UPPERQQQ.Name = "UPPERQQQ";
            FormulaData LOWERQQQ = (MIDQQQ) - (FormulaData)P * STDP(QQQC, N);//设定下轨线=中轨线-两个标准差
            LOWERQQQ.Name = "LOWERQQQ";
            FormulaData PBQQQ = (QQQC - LOWERQQQ) / ((UPPERQQQ) - (LOWERQQQ));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBQQQ.Name = "PBQQQ";
            FormulaData BWQQQ = ((UPPERQQQ) - (LOWERQQQ)) / (MIDQQQ); //QBOLL线=（上轨线-下轨线）/中轨线
            BWQQQ.Name = "BWQQQ";
            FormulaData PCBWQQQ = ROUND(PBQQQ * BWQQQ * 100, 2);  //QPB指标
            PCBWQQQ.Name = "PCBWQQQ";
            FormulaData RORPBQQQ = PBQQQ - REF(PBQQQ, 1);
            RORPBQQQ.Name = "RORPBQQQ";

            // Same chain for SYM21; SPYC and RORPBSPY drive row AR21 between levels 40 and 38.
            FormulaData SPYC = FML(SYM21, "C");
            SPYC.Name = "SPYC";
            FormulaData MIDSPY = MA(SPYC, N);
            MIDSPY.Name = "MIDSPY";
            FormulaData UPPERSPY = (MIDSPY) + (FormulaData)P * STDP(SPYC, N); //设定上轨线=中轨线+两个标准差
            UPPERSPY.Name = "UPPERSPY";
            FormulaData LOWERSPY = (MIDSPY) - (FormulaData)P * STDP(SPYC, N);//设定下轨线=中轨线-两个标准差
            LOWERSPY.Name = "LOWERSPY";
            FormulaData PBSPY = (SPYC - LOWERSPY) / ((UPPERSPY) - (LOWERSPY));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBSPY.Name = "PBSPY";
            FormulaData BWSPY = ((UPPERSPY) - (LOWERSPY)) / (MIDSPY); //QBOLL线=（上轨线-下轨线）/中轨线
            BWSPY.Name = "BWSPY";
            FormulaData PCBWSPY = ROUND(PBSPY * BWSPY * 100, 2);  //QPB指标
            PCBWSPY.Name = "PCBWSPY";
            FormulaData RORPBSPY = PBSPY - REF(PBSPY, 1);
            RORPBSPY.Name = "RORPBSPY";

            // Same chain for SYM22, the last symbol; VTC and RORPBVT drive the top row, AR22,
            // between levels 42 and 40.
            FormulaData VTC = FML(SYM22, "C");
            VTC.Name = "VTC";
            FormulaData MIDVT = MA(VTC, N);
            MIDVT.Name = "MIDVT";
            FormulaData UPPERVT = (MIDVT) + (FormulaData)P * STDP(VTC, N); //设定上轨线=中轨线+两个标准差
            UPPERVT.Name = "UPPERVT";
            FormulaData LOWERVT = (MIDVT) - (FormulaData)P * STDP(VTC, N);//设定下轨线=中轨线-两个标准差
            LOWERVT.Name = "LOWERVT";
            FormulaData PBVT = (VTC - LOWERVT) / ((UPPERVT) - (LOWERVT));//计算b值=（收盘价-下轨线）/（上轨线-下轨线）
            PBVT.Name = "PBVT";
            FormulaData BWVT = ((UPPERVT) - (LOWERVT)) / (MIDVT); //QBOLL线=（上轨线-下轨线）/中轨线
            BWVT.Name = "BWVT";
            FormulaData PCBWVT = ROUND(PBVT * BWVT * 100, 2);  //QPB指标
            PCBWVT.Name = "PCBWVT";
            FormulaData RORPBVT = PBVT - REF(PBVT, 1);
            RORPBVT.Name = "RORPBVT";

            // Constant ladder that positions the rows, independent of any price. The width of 22
            // equals the number of symbols, and it is the divisor that sets each row's height.
            FormulaData width = (FormulaData)22; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            // highest is 22 × 2 = 44, so with lowest at 0 the ladder spans 44 units.
            FormulaData highest = (FormulaData)(22 * 2); highest.Name = "highest";
            // BandWidth = (44 - 0) / 22 = 2, the height of every row. Changing width, lowest or
            // highest resizes all rows together, because every band below steps down by this same
            // value.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // band1 = 44 - 2 = 42, and each following band is two lower, so bandk = 44 - 2k. The
            // top row's upper edge therefore sits one step below highest.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            // band12 = 44 - 24 = 20, the edge shared by rows AR12 and AR11 near the middle of the
            // strip.
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = 0, which equals lowest and is the edge shared by row AR2 and the bottom row
            // AR1.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // band23 = 44 - 46 = -2, one step below lowest. Twenty-three levels bound the 22 rows,
            // so the SYM1 row occupies 0 to -2 rather than ending at lowest.
            FormulaData band23 = band22 - BandWidth; band23.Name = "band23";

            // The two gray edges of row AR22, at levels 42 and 40. IF sets which edge takes the
            // higher level from the sign of VTC: with a positive close track1 is 42 and track2 is
            // 40, and otherwise they swap. Either way the pair spans the same two levels.
            FormulaData track1_AR22 = IF(VTC > 0, band1, band2); track1_AR22.Name = "track1_AR22"; track1_AR22.SetAttrs("width2,ColorGray");
            // Mirror of track1_AR22 with the branches reversed, so on every bar the two tracks
            // hold different levels of the row.
            FormulaData track2_AR22 = IF(VTC > 0, band2, band1); track2_AR22.Name = "track2_AR22"; track2_AR22.SetAttrs("width2,ColorGray");
            // Fills between the two tracks only on bars where RORPBVT is at least 0.4. SetAttrs
            // supplies ExtendLR and the first brush value.
            FormulaData AR22_1 = FILLRGN(RORPBVT >= 0.4, track1_AR22, track2_AR22); AR22_1.SetAttrs("ExtendLR,Brush#950000FF");
            // Fills when 0.24 < change < 0.4. Its brush has the same last six hex digits as the
            // 0.4 fill and a different leading pair; for example, a 0.3 change picks this fill.
            FormulaData AR22_2 = FILLRGN(RORPBVT > 0.24 & RORPBVT < 0.4, track1_AR22, track2_AR22); AR22_2.SetAttrs("ExtendLR,Brush#450000FF");
            // Fills when the change is below -0.4, using the third brush value; -0.45 lands here.
            FormulaData AR22_3 = FILLRGN(RORPBVT < -0.4, track1_AR22, track2_AR22); AR22_3.SetAttrs("ExtendLR,Brush#95FF0000");
            // Fills when -0.4 < change <= -0.24. A change above -0.24 and up to 0.24 matches none
            // of the four conditions, so the row is left unfilled on that bar. The same holds for
            // exactly 0.24 and exactly -0.4, because each is excluded on both of its sides.
            FormulaData AR22_4 = FILLRGN(RORPBVT > -0.4 & RORPBVT <= -0.24, track1_AR22, track2_AR22); AR22_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR21 for SYM21, between band2 (40) and band3 (38), with the sign of SPYC
            // choosing which track is upper.
            FormulaData track1_AR21 = IF(SPYC > 0, band2, band3); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("width2,ColorGray");
            FormulaData track2_AR21 = IF(SPYC > 0, band3, band2); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("width2,ColorGray");
            // The same four thresholds as row AR22, applied to RORPBSPY; the order of these four
            // calls also fixes their order in the package.
            FormulaData AR21_1 = FILLRGN(RORPBSPY >= 0.4, track1_AR21, track2_AR21); AR21_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR21_2 = FILLRGN(RORPBSPY > 0.24 & RORPBSPY < 0.4, track1_AR21, track2_AR21); AR21_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR21_3 = FILLRGN(RORPBSPY < -0.4, track1_AR21, track2_AR21); AR21_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR21_4 = FILLRGN(RORPBSPY > -0.4 & RORPBSPY <= -0.24, track1_AR21, track2_AR21); AR21_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR20 for SYM20, between levels 38 and 36; the sign of QQQC sets the track order.
            FormulaData track1_AR20 = IF(QQQC > 0, band3, band4); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorGray");
            FormulaData track2_AR20 = IF(QQQC > 0, band4, band3); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorGray");
            // Four fills on RORPBQQQ, using the same ranges and brushes as every other row.
            FormulaData AR20_1 = FILLRGN(RORPBQQQ >= 0.4, track1_AR20, track2_AR20); AR20_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR20_2 = FILLRGN(RORPBQQQ > 0.24 & RORPBQQQ < 0.4, track1_AR20, track2_AR20); AR20_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR20_3 = FILLRGN(RORPBQQQ < -0.4, track1_AR20, track2_AR20); AR20_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR20_4 = FILLRGN(RORPBQQQ > -0.4 & RORPBQQQ <= -0.24, track1_AR20, track2_AR20); AR20_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR19 for SYM19, between levels 36 and 34; the sign of IWMC sets the track order.
            FormulaData track1_AR19 = IF(IWMC > 0, band4, band5); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorGray");
            FormulaData track2_AR19 = IF(IWMC > 0, band5, band4); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorGray");
            // Four fills on RORPBIWM at ±0.24 and ±0.4.
            FormulaData AR19_1 = FILLRGN(RORPBIWM >= 0.4, track1_AR19, track2_AR19); AR19_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR19_2 = FILLRGN(RORPBIWM > 0.24 & RORPBIWM < 0.4, track1_AR19, track2_AR19); AR19_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR19_3 = FILLRGN(RORPBIWM < -0.4, track1_AR19, track2_AR19); AR19_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR19_4 = FILLRGN(RORPBIWM > -0.4 & RORPBIWM <= -0.24, track1_AR19, track2_AR19); AR19_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR18 for SYM18, between levels 34 and 32; the sign of ITBC sets the track order.
            FormulaData track1_AR18 = IF(ITBC > 0, band5, band6); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorGray");
            FormulaData track2_AR18 = IF(ITBC > 0, band6, band5); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorGray");
            // Four fills on RORPBITB at the shared thresholds.
            FormulaData AR18_1 = FILLRGN(RORPBITB >= 0.4, track1_AR18, track2_AR18); AR18_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR18_2 = FILLRGN(RORPBITB > 0.24 & RORPBITB < 0.4, track1_AR18, track2_AR18); AR18_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR18_3 = FILLRGN(RORPBITB < -0.4, track1_AR18, track2_AR18); AR18_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR18_4 = FILLRGN(RORPBITB > -0.4 & RORPBITB <= -0.24, track1_AR18, track2_AR18); AR18_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR17 for SYM17, between levels 32 and 30; the sign of ITAC sets the track order.
            FormulaData track1_AR17 = IF(ITAC > 0, band6, band7); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorGray");
            FormulaData track2_AR17 = IF(ITAC > 0, band7, band6); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorGray");
            // Four fills on RORPBITA at the shared thresholds.
            FormulaData AR17_1 = FILLRGN(RORPBITA >= 0.4, track1_AR17, track2_AR17); AR17_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR17_2 = FILLRGN(RORPBITA > 0.24 & RORPBITA < 0.4, track1_AR17, track2_AR17); AR17_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR17_3 = FILLRGN(RORPBITA < -0.4, track1_AR17, track2_AR17); AR17_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR17_4 = FILLRGN(RORPBITA > -0.4 & RORPBITA <= -0.24, track1_AR17, track2_AR17); AR17_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR16 for SYM16, between levels 30 and 28; the sign of DIAC sets the track order.
            FormulaData track1_AR16 = IF(DIAC > 0, band7, band8); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorGray");
            FormulaData track2_AR16 = IF(DIAC > 0, band8, band7); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorGray");
            // Four fills on RORPBDIA at the shared thresholds.
            FormulaData AR16_1 = FILLRGN(RORPBDIA >= 0.4, track1_AR16, track2_AR16); AR16_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR16_2 = FILLRGN(RORPBDIA > 0.24 & RORPBDIA < 0.4, track1_AR16, track2_AR16); AR16_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR16_3 = FILLRGN(RORPBDIA < -0.4, track1_AR16, track2_AR16); AR16_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR16_4 = FILLRGN(RORPBDIA > -0.4 & RORPBDIA <= -0.24, track1_AR16, track2_AR16); AR16_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR15 for SYM15, between levels 28 and 26; the sign of XSDC sets the track order.
            FormulaData track1_AR15 = IF(XSDC > 0, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorGray");
            FormulaData track2_AR15 = IF(XSDC > 0, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXSD at the shared thresholds.
            FormulaData AR15_1 = FILLRGN(RORPBXSD >= 0.4, track1_AR15, track2_AR15); AR15_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR15_2 = FILLRGN(RORPBXSD > 0.24 & RORPBXSD < 0.4, track1_AR15, track2_AR15); AR15_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR15_3 = FILLRGN(RORPBXSD < -0.4, track1_AR15, track2_AR15); AR15_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR15_4 = FILLRGN(RORPBXSD > -0.4 & RORPBXSD <= -0.24, track1_AR15, track2_AR15); AR15_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR14 for SYM14, between levels 26 and 24; the sign of XRTC sets the track order.
            FormulaData track1_AR14 = IF(XRTC > 0, band9, band10); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorGray");
            FormulaData track2_AR14 = IF(XRTC > 0, band10, band9); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXRT at the shared thresholds.
            FormulaData AR14_1 = FILLRGN(RORPBXRT >= 0.4, track1_AR14, track2_AR14); AR14_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR14_2 = FILLRGN(RORPBXRT > 0.24 & RORPBXRT < 0.4, track1_AR14, track2_AR14); AR14_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR14_3 = FILLRGN(RORPBXRT < -0.4, track1_AR14, track2_AR14); AR14_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR14_4 = FILLRGN(RORPBXRT > -0.4 & RORPBXRT <= -0.24, track1_AR14, track2_AR14); AR14_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR13 for SYM13, between levels 24 and 22; the sign of XOPC sets the track order.
            FormulaData track1_AR13 = IF(XOPC > 0, band10, band11); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorGray");
            FormulaData track2_AR13 = IF(XOPC > 0, band11, band10); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXOP at the shared thresholds.
            FormulaData AR13_1 = FILLRGN(RORPBXOP >= 0.4, track1_AR13, track2_AR13); AR13_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR13_2 = FILLRGN(RORPBXOP > 0.24 & RORPBXOP < 0.4, track1_AR13, track2_AR13); AR13_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR13_3 = FILLRGN(RORPBXOP < -0.4, track1_AR13, track2_AR13); AR13_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR13_4 = FILLRGN(RORPBXOP > -0.4 & RORPBXOP <= -0.24, track1_AR13, track2_AR13); AR13_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR12 for SYM12, between levels 22 and 20; the sign of XMEC sets the track order.
            FormulaData track1_AR12 = IF(XMEC > 0, band11, band12); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorGray");
            FormulaData track2_AR12 = IF(XMEC > 0, band12, band11); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXME at the shared thresholds.
            FormulaData AR12_1 = FILLRGN(RORPBXME >= 0.4, track1_AR12, track2_AR12); AR12_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR12_2 = FILLRGN(RORPBXME > 0.24 & RORPBXME < 0.4, track1_AR12, track2_AR12); AR12_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR12_3 = FILLRGN(RORPBXME < -0.4, track1_AR12, track2_AR12); AR12_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR12_4 = FILLRGN(RORPBXME > -0.4 & RORPBXME <= -0.24, track1_AR12, track2_AR12); AR12_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR11 for SYM11, between levels 20 and 18; the sign of XLYC sets the track order.
            FormulaData track1_AR11 = IF(XLYC > 0, band12, band13); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorGray");
            FormulaData track2_AR11 = IF(XLYC > 0, band13, band12); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLY at the shared thresholds.
            FormulaData AR11_1 = FILLRGN(RORPBXLY >= 0.4, track1_AR11, track2_AR11); AR11_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR11_2 = FILLRGN(RORPBXLY > 0.24 & RORPBXLY < 0.4, track1_AR11, track2_AR11); AR11_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR11_3 = FILLRGN(RORPBXLY < -0.4, track1_AR11, track2_AR11); AR11_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR11_4 = FILLRGN(RORPBXLY > -0.4 & RORPBXLY <= -0.24, track1_AR11, track2_AR11); AR11_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR10 for SYM10, between levels 18 and 16; the sign of XLVC sets the track order.
            FormulaData track1_AR10 = IF(XLVC > 0, band13, band14); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorGray");
            FormulaData track2_AR10 = IF(XLVC > 0, band14, band13); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLV at the shared thresholds.
            FormulaData AR10_1 = FILLRGN(RORPBXLV >= 0.4, track1_AR10, track2_AR10); AR10_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR10_2 = FILLRGN(RORPBXLV > 0.24 & RORPBXLV < 0.4, track1_AR10, track2_AR10); AR10_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR10_3 = FILLRGN(RORPBXLV < -0.4, track1_AR10, track2_AR10); AR10_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR10_4 = FILLRGN(RORPBXLV > -0.4 & RORPBXLV <= -0.24, track1_AR10, track2_AR10); AR10_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR9 for SYM9, between levels 16 and 14; the sign of XLUC sets the track order.
            FormulaData track1_AR9 = IF(XLUC > 0, band14, band15); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorGray");
            FormulaData track2_AR9 = IF(XLUC > 0, band15, band14); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLU at the shared thresholds.
            FormulaData AR9_1 = FILLRGN(RORPBXLU >= 0.4, track1_AR9, track2_AR9); AR9_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR9_2 = FILLRGN(RORPBXLU > 0.24 & RORPBXLU < 0.4, track1_AR9, track2_AR9); AR9_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR9_3 = FILLRGN(RORPBXLU < -0.4, track1_AR9, track2_AR9); AR9_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR9_4 = FILLRGN(RORPBXLU > -0.4 & RORPBXLU <= -0.24, track1_AR9, track2_AR9); AR9_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR8 for SYM8, between levels 14 and 12; the sign of XLREC sets the track order.
            FormulaData track1_AR8 = IF(XLREC > 0, band15, band16); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorGray");
            FormulaData track2_AR8 = IF(XLREC > 0, band16, band15); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLRE at the shared thresholds.
            FormulaData AR8_1 = FILLRGN(RORPBXLRE >= 0.4, track1_AR8, track2_AR8); AR8_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR8_2 = FILLRGN(RORPBXLRE > 0.24 & RORPBXLRE < 0.4, track1_AR8, track2_AR8); AR8_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR8_3 = FILLRGN(RORPBXLRE < -0.4, track1_AR8, track2_AR8); AR8_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR8_4 = FILLRGN(RORPBXLRE > -0.4 & RORPBXLRE <= -0.24, track1_AR8, track2_AR8); AR8_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR7 for SYM7, between levels 12 and 10; the sign of XLPC sets the track order.
            FormulaData track1_AR7 = IF(XLPC > 0, band16, band17); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorGray");
            FormulaData track2_AR7 = IF(XLPC > 0, band17, band16); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLP at the shared thresholds.
            FormulaData AR7_1 = FILLRGN(RORPBXLP >= 0.4, track1_AR7, track2_AR7); AR7_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR7_2 = FILLRGN(RORPBXLP > 0.24 & RORPBXLP < 0.4, track1_AR7, track2_AR7); AR7_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR7_3 = FILLRGN(RORPBXLP < -0.4, track1_AR7, track2_AR7); AR7_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR7_4 = FILLRGN(RORPBXLP > -0.4 & RORPBXLP <= -0.24, track1_AR7, track2_AR7); AR7_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR6 for SYM6, between levels 10 and 8; the sign of XLKC sets the track order.
            FormulaData track1_AR6 = IF(XLKC > 0, band17, band18); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorGray");
            FormulaData track2_AR6 = IF(XLKC > 0, band18, band17); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLK at the shared thresholds.
            FormulaData AR6_1 = FILLRGN(RORPBXLK >= 0.4, track1_AR6, track2_AR6); AR6_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR6_2 = FILLRGN(RORPBXLK > 0.24 & RORPBXLK < 0.4, track1_AR6, track2_AR6); AR6_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR6_3 = FILLRGN(RORPBXLK < -0.4, track1_AR6, track2_AR6); AR6_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR6_4 = FILLRGN(RORPBXLK > -0.4 & RORPBXLK <= -0.24, track1_AR6, track2_AR6); AR6_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR5 for SYM5, between levels 8 and 6; the sign of XLIC sets the track order.
            FormulaData track1_AR5 = IF(XLIC > 0, band18, band19); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorGray");
            FormulaData track2_AR5 = IF(XLIC > 0, band19, band18); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLI at the shared thresholds.
            FormulaData AR5_1 = FILLRGN(RORPBXLI >= 0.4, track1_AR5, track2_AR5); AR5_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR5_2 = FILLRGN(RORPBXLI > 0.24 & RORPBXLI < 0.4, track1_AR5, track2_AR5); AR5_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR5_3 = FILLRGN(RORPBXLI < -0.4, track1_AR5, track2_AR5); AR5_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR5_4 = FILLRGN(RORPBXLI > -0.4 & RORPBXLI <= -0.24, track1_AR5, track2_AR5); AR5_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR4 for SYM4, between levels 6 and 4; the sign of XLFC sets the track order.
            FormulaData track1_AR4 = IF(XLFC > 0, band19, band20); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorGray");
            FormulaData track2_AR4 = IF(XLFC > 0, band20, band19); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLF at the shared thresholds.
            FormulaData AR4_1 = FILLRGN(RORPBXLF >= 0.4, track1_AR4, track2_AR4); AR4_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR4_2 = FILLRGN(RORPBXLF > 0.24 & RORPBXLF < 0.4, track1_AR4, track2_AR4); AR4_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR4_3 = FILLRGN(RORPBXLF < -0.4, track1_AR4, track2_AR4); AR4_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR4_4 = FILLRGN(RORPBXLF > -0.4 & RORPBXLF <= -0.24, track1_AR4, track2_AR4); AR4_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR3 for SYM3, between levels 4 and 2; the sign of XLEC sets the track order.
            FormulaData track1_AR3 = IF(XLEC > 0, band20, band21); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorGray");
            FormulaData track2_AR3 = IF(XLEC > 0, band21, band20); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLE at the shared thresholds.
            FormulaData AR3_1 = FILLRGN(RORPBXLE >= 0.4, track1_AR3, track2_AR3); AR3_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR3_2 = FILLRGN(RORPBXLE > 0.24 & RORPBXLE < 0.4, track1_AR3, track2_AR3); AR3_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR3_3 = FILLRGN(RORPBXLE < -0.4, track1_AR3, track2_AR3); AR3_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR3_4 = FILLRGN(RORPBXLE > -0.4 & RORPBXLE <= -0.24, track1_AR3, track2_AR3); AR3_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Row AR2 for SYM2, between band21 (2) and band22 (0); the sign of XLCC sets the track
            // order.
            FormulaData track1_AR2 = IF(XLCC > 0, band21, band22); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorGray");
            FormulaData track2_AR2 = IF(XLCC > 0, band22, band21); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLC at the shared thresholds.
            FormulaData AR2_1 = FILLRGN(RORPBXLC >= 0.4, track1_AR2, track2_AR2); AR2_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR2_2 = FILLRGN(RORPBXLC > 0.24 & RORPBXLC < 0.4, track1_AR2, track2_AR2); AR2_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR2_3 = FILLRGN(RORPBXLC < -0.4, track1_AR2, track2_AR2); AR2_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR2_4 = FILLRGN(RORPBXLC > -0.4 & RORPBXLC <= -0.24, track1_AR2, track2_AR2); AR2_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Bottom row AR1 for SYM1, between band22 (0) and band23 (-2); the sign of XLBC sets
            // the track order.
            FormulaData track1_AR1 = IF(XLBC > 0, band22, band23); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorGray");
            FormulaData track2_AR1 = IF(XLBC > 0, band23, band22); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorGray");
            // Four fills on RORPBXLB. With the worked numbers from the first block, a change of
            // -0.45 selects only the third fill here.
            FormulaData AR1_1 = FILLRGN(RORPBXLB >= 0.4, track1_AR1, track2_AR1); AR1_1.SetAttrs("ExtendLR,Brush#950000FF");
            FormulaData AR1_2 = FILLRGN(RORPBXLB > 0.24 & RORPBXLB < 0.4, track1_AR1, track2_AR1); AR1_2.SetAttrs("ExtendLR,Brush#450000FF");
            FormulaData AR1_3 = FILLRGN(RORPBXLB < -0.4, track1_AR1, track2_AR1); AR1_3.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData AR1_4 = FILLRGN(RORPBXLB > -0.4 & RORPBXLB <= -0.24, track1_AR1, track2_AR1); AR1_4.SetAttrs("ExtendLR,Brush#45FF0000");

            // Turns text visibility off for all 44 track lines, two per row. The fill series get
            // no such call, so their settings come only from SetAttrs.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR22, false);
            SETTEXTVISIBLE(track2_AR22, false);

            // Returns 132 series, six per row, from AR22 at the top down to AR1 at the bottom;
            // each row appears as its two tracks followed by its four fills. Only track and fill
            // series are packaged, so the close, band and %b lines are not drawn on their own.
            return new FormulaPackage(new FormulaData[] {
                track1_AR22,track2_AR22,AR22_1,AR22_2,AR22_3,AR22_4,
                track1_AR21,track2_AR21,AR21_1,AR21_2,AR21_3,AR21_4,
                track1_AR20,track2_AR20,AR20_1,AR20_2,AR20_3,AR20_4,
                track1_AR19,track2_AR19,AR19_1,AR19_2,AR19_3,AR19_4,
                track1_AR18,track2_AR18,AR18_1,AR18_2,AR18_3,AR18_4,
                track1_AR17,track2_AR17,AR17_1,AR17_2,AR17_3,AR17_4,
                track1_AR16,track2_AR16,AR16_1,AR16_2,AR16_3,AR16_4,
                track1_AR15,track2_AR15,AR15_1,AR15_2,AR15_3,AR15_4,
                track1_AR14,track2_AR14,AR14_1,AR14_2,AR14_3,AR14_4,
                track1_AR13,track2_AR13,AR13_1,AR13_2,AR13_3,AR13_4,
                track1_AR12,track2_AR12,AR12_1,AR12_2,AR12_3,AR12_4,
                track1_AR11,track2_AR11,AR11_1,AR11_2,AR11_3,AR11_4,
                track1_AR10,track2_AR10,AR10_1,AR10_2,AR10_3,AR10_4,
                track1_AR9,track2_AR9,AR9_1,AR9_2,AR9_3,AR9_4,
                track1_AR8,track2_AR8,AR8_1,AR8_2,AR8_3,AR8_4,
                track1_AR7,track2_AR7,AR7_1,AR7_2,AR7_3,AR7_4,
                track1_AR6,track2_AR6,AR6_1,AR6_2,AR6_3,AR6_4,
                track1_AR5,track2_AR5,AR5_1,AR5_2,AR5_3,AR5_4,
                track1_AR4,track2_AR4,AR4_1,AR4_2,AR4_3,AR4_4,
                track1_AR3,track2_AR3,AR3_1,AR3_2,AR3_3,AR3_4,
                track1_AR2,track2_AR2,AR2_1,AR2_2,AR2_3,AR2_4,
                track1_AR1,track2_AR1,AR1_1,AR1_2,AR1_3,AR1_4
                }, "");
        }

        /// <summary>
        /// LongName returns the fixed text Binary whatever the parameter values are.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Binary";
            }
        }


        //指标描述
        public override string Description {
            get {
                return "";
            }
        }
    }
}
