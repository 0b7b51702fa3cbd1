/*
 * Builds a price-chart overlay in one Run pass from high, low, close and volume: typical-price
 * bands at two widths, a ladder of seven stop lines with shaded zones, a short pivot ribbon, and
 * sixteen series that recolour bars. A ranking of the close against Tenkan, Kijun and the two
 * shifted spans gives a signed score, and its sign picks whether the stop ladder hangs below
 * recent highs or sits above recent lows. Twenty money-flow readings over windows of 4 to 80 bars
 * are reduced to 0/1 flags. The DALDARA field then chooses which flag, which count or which line
 * pair decides each bar's colour. The local Total is assigned twice: code that reads it before the
 * second assignment sees the ranking score, and code after it sees the flag count.
 */
#region Using declarations
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator whose bars are coloured by the rule chosen with DALDARA; it also returns the bands,
	/// the stop zones and the pivot ribbon from one Run call.
	/// </summary>
	[UserCategory("HK")]  
	public class DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
	{
        /// <summary>
        /// Window length for the typical-price mean and for the close deviation that sets the band
        /// width; only the band block at the start of Run reads it.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close deviation for the inner pair HL and LL; with a deviation of 2
        /// and the default 1, the inner lines sit 2 either side of MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; the default 2 puts them twice as far from MID
        /// as the inner pair while PZ1 keeps its default 1.
        /// </summary>
        public double PZ2; 
        /// <summary>
        /// Window of the Tenkan midpoint, which feeds the ranking score, SenkouA and, through MnTK
        /// and MxTK, the DALDARA 23 colouring.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of the Kijun midpoint and also the backward shift of both spans; twice its value
        /// is the SenkouB window, so the default 26 gives SenkouB a 52-bar range read 26 bars back.
        /// </summary>
        public double KIJUNPERIOD; 
        /// <summary>
        /// Switch for Chikou: 0 makes that series NaN on every bar, and any other value lets it
        /// take the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with == against the whole numbers 1 to 23, so a fractional value such as 2.5
        /// matches no branch and every AA series stays NaN, the same as with 0.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each parameter is registered as name, default, then two limits; DALDARA spans 0 to 23, and 0
        /// matches no colouring rule, so every AA series stays NaN and no bar is recoloured.
        /// </summary>
        public DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_ICDevStop_BB60_PL_Dots()
         {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA picks the bar colouring: 1 uses the rise or fall of the money-flow count, 2 to
            // 21 use the single flags A1 to A20 (DALDARA n reads A(n-1)), 22 uses the pivot ribbon and
            // 23 uses Tenkan and Kijun.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
          }

        /// <summary>
        /// Builds every series from the provider on each call, keeping all intermediate series in
        /// locals; apart from setting DataProvider it only reads fields. Series are built top to
        /// bottom because later ones reference earlier ones. The Val lines need both the first
        /// Total and the BLV/BrV ladders, and the AA series need the flags, the ribbon and
        /// MnTK/MxTK, so moving a block above what it reads breaks the chain.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Assigned before any price series is read; every series below is derived from the
            // provider given here.
            DataProvider = DP;
            FormulaData BB;
            // MID is the typical-price mean over BBN bars, taken from the previous bar so the
            // current bar's own prices never move it. For example, with BBN 3 and typical prices
            // 10, 11 and 12 on the three bars before the current one, MID is 11.
            BB = REF(MA((H + L + C) / 3, BBN), 1);
            BB.Name = "MID";
            BB.SetAttrs("Width3,ColorBlue");

            FormulaData HL;
            // Each band line adds or subtracts a multiple of STDP of the close over BBN bars, and
            // that deviation is taken at the current bar, not shifted like MID. Example: MID 100,
            // deviation 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            HL = BB + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL;
            LL = BB - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2;
            HL2 = BB + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2;
            LL2 = BB - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value text of the five band lines; the lines themselves are still returned
            // in the package.
            SETTEXTVISIBLE(BB, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            FormulaData Tenkan;
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars, e.g. a 9-bar high of 110 and low of 100 give 105; Kijun below applies the same
            // rule over KIJUNPERIOD bars.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun;
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou;
            Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData SenkouA; 
            // SenkouA averages Tenkan and Kijun, and REF with a positive count reads that average
            // KIJUNPERIOD bars back, so with the default 26 today's value is the one formed 26
            // bars ago.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB;
            // SenkouB is the midpoint of a 2×KIJUNPERIOD range shifted back the same KIJUNPERIOD
            // bars, e.g. a 52-bar high of 120 and low of 90 formed 26 bars ago give 105 now.
            SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");


            FormulaData MnTK;
            // Lower and higher of Tenkan and Kijun on each bar; DALDARA 23 colours bars by where
            // the close sits against this pair.
            MnTK = MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK;
            MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK;
            BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
                    
            FormulaData BRTK;
            BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";


            FormulaData SMA1;
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB under short names,
            // and only these five are compared in the ranking that follows.
            SMA1 = CLOSE;
            SMA1.Name = "SMA1";

            FormulaData SMA2;
            SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";

            FormulaData SMA3;
            SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";

            FormulaData SMA4;
            SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";

            FormulaData SMA5;
            SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";


            FormulaData P10;
            // Each Con term tests one complete strict ordering of the five lines and yields its
            // score or 0. A bar in one ordering fails every different ordering, and any tie
            // between two lines fails them all. P10 is the fully stacked case, close above Tenkan
            // above Kijun above SenkouA above SenkouB, so values of 105, 104, 103, 102 and 101
            // score 10.
            P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

	
            // Each 9-point ordering is the stacked order with one adjacent pair swapped: Con9A
            // swaps the two spans, Con9B swaps Tenkan and Kijun, Con9C swaps the close and Tenkan,
            // and Con9D swaps Kijun and SenkouA.
            FormulaData Con9A;
            Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";

            FormulaData Con9B;
            Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";

            FormulaData Con9C;
            Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";

            FormulaData Con9D;
            Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";

            FormulaData P9;
            // Con9A to Con9D test different orderings, so on any bar at most one of them is 9 and
            // the sum is either 9 or 0; every P and M group below is summed the same way.
            P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";


            FormulaData Con8A;
            Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";

            FormulaData Con8B;
            Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";

            FormulaData Con8C;
            Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";


            FormulaData P8;
            P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";


            FormulaData Con7A;
            Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";

            FormulaData Con7B;
            Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";

            FormulaData Con7C;
            Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";

            FormulaData Con7D;
            Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";

            FormulaData Con7E;
            Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";

            FormulaData Con7F;
            Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";

            FormulaData P7;
            P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";


            FormulaData Con6A;
            Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";

            FormulaData Con6B;
            Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";

            FormulaData Con6C;
            Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";

            FormulaData Con6D;
            Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";

            FormulaData Con6E;
            Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";

            FormulaData Con6F;
            Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";

            FormulaData Con6G;
            Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";

            FormulaData P6;
            P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";


            FormulaData Con5A;
            Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";

            FormulaData Con5B;
            Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";

            FormulaData Con5C;
            Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";

            FormulaData Con5D;
            Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";

            FormulaData Con5E;
            Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";

            FormulaData Con5F;
            Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";

            FormulaData P5;
            P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";


            FormulaData Con4A;
            Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B;
            Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C;
            Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";

            FormulaData Con4D;
            Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";

            FormulaData P4;
            P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";


            FormulaData Con3A;
            Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";

            FormulaData Con3B;
            Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";

            FormulaData Con3C;
            Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";

            FormulaData Con3D;
            Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";

            FormulaData Con3E;
            Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";

            FormulaData Con3F;
            Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";

            FormulaData Con3G;
            Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";

            FormulaData Con3H;
            Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";

            FormulaData Con3I;
            Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";

            FormulaData Con3J;
            Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";

            FormulaData P3;
            P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I+Con3J;
            P3.Name = "P3";


            FormulaData Con2A;
            Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B;
            Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C;
            Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D;
            Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData Con2E;
            Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";

            FormulaData Con2F;
            Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";

            FormulaData P2;
            P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";


            FormulaData Con1A;
            Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B;
            Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData Con1C;
            Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";

            FormulaData Con1D;
            Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";

            FormulaData Con1E;
            Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";

            FormulaData Con1F;
            Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";

            FormulaData Con1G;
            Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";

            FormulaData Con1H;
            Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";

            FormulaData Con1I;
            Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";

            FormulaData Con1J;
            Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";

            FormulaData P1;
            P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I+Con1J;
            P1.Name = "P1";
            
            
            // Negative scores mirror the positive ones. M10 is the stacked order read bottom to
            // top, and the four -9 orderings are the four +9 orderings reversed; for example
            // Con9A's 1>2>3>5>4 becomes ConM9D's 4>5>3>2>1.
            FormulaData ConM1A;
            ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B;
            ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData ConM1C;
            ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";

            FormulaData ConM1D;
            ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";

            FormulaData ConM1E;
            ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";

            FormulaData ConM1F;
            ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";

            FormulaData ConM1G;
            ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";

            FormulaData ConM1H;
            ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";

            FormulaData ConM1I;
            ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";

            FormulaData ConM1J;
            ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";

            FormulaData M1;
            M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";


            FormulaData ConM2A;
            ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B;
            ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C;
            ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D;
            ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData ConM2E;
            ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";

            FormulaData ConM2F;
            ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";

            FormulaData M2;
            M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";


            FormulaData ConM3A;
            ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";

            FormulaData ConM3B;
            ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";

            FormulaData ConM3C;
            ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";

            FormulaData ConM3D;
            ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";

            FormulaData ConM3E;
            ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";

            FormulaData ConM3F;
            ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";

            FormulaData ConM3G;
            ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";

            FormulaData ConM3H;
            ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";

            FormulaData ConM3I;
            ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";

            FormulaData ConM3J;
            ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";

            FormulaData M3;
            M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";


            FormulaData ConM4A;
            ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B;
            ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C;
            ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData ConM4D;
            ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";

            FormulaData M4;
            M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";


            FormulaData ConM5A;
            ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";

            FormulaData ConM5B;
            ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";

            FormulaData ConM5C;
            ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";

            FormulaData ConM5D;
            ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";

            FormulaData ConM5E;
            ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";

            FormulaData ConM5F;
            ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";

            FormulaData M5;
            M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";


            FormulaData ConM6A;
            ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";

            FormulaData ConM6B;
            ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";

            FormulaData ConM6C;
            ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";

            FormulaData ConM6D;
            ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";

            FormulaData ConM6E;
            ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";

            FormulaData ConM6F;
            ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";

            FormulaData ConM6G;
            ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";

            FormulaData M6;
            M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";


            FormulaData ConM7A;
            ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";

            FormulaData ConM7B;
            ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";

            FormulaData ConM7C;
            ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";

            FormulaData ConM7D;
            ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";

            FormulaData ConM7E;
            ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";

            FormulaData ConM7F;
            ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";

            FormulaData M7;
            M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";


            FormulaData ConM8A;
            ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";

            FormulaData ConM8B;
            ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";

            FormulaData ConM8C;
            ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";

            FormulaData M8;
            M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";


            FormulaData ConM9A;
            ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";

            FormulaData ConM9B;
            ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";

            FormulaData ConM9C;
            ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";

            FormulaData ConM9D;
            ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";

            FormulaData M9;
            M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";


            FormulaData M10;
            // M10 is the fully inverted stack, SenkouB above SenkouA above Kijun above Tenkan
            // above the close, and scores -10.
            M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
			
            FormulaData Total;
            // This first Total is the score of whichever ordering the bar is in, from -10 to 10; a
            // tie, or an ordering that no Con term lists, leaves it 0. Of the returned series,
            // only Val1 to Val7 depend on this value, because Total is replaced further down.
            // Example: close 105, Tenkan 104, Kijun 103, SenkouA 101 and SenkouB 102 match Con9A
            // alone, so Total is 9 and the stop ladder takes the BLV side.
            Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
			
            FormulaData RT;
            RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            FormulaData AVTR;
            // AVTR is the 20-bar mean of the range spanned by the current and previous bar; for
            // example, highs of 105 and 103 with lows of 100 and 101 give a range of 5 for that
            // bar.
            AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";


            FormulaData SD;
            // SD is the 20-bar standard deviation of that same two-bar range and sets the spacing
            // between neighbouring ladder lines.
            SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";


            FormulaData BLV7;
            // The BLV ladder takes the highest value over 20 bars of the high minus AVTR plus an
            // offset that runs from -3 SD for BLV7 to +3 SD for BLV1, so BLV7 is the lowest line
            // and BLV1 the highest. On a bar with high 110, AVTR 4 and SD 1, the terms are 103 for
            // BLV7, 106 for BLV4 and 109 for BLV1.
            BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            FormulaData BrV7;
            // BrV mirrors BLV above the lows: it takes the lowest value over 20 bars of the low
            // plus AVTR plus an offset from +3 SD for BrV7, the highest line, to -3 SD for BrV1. A
            // low of 100 with AVTR 4 and SD 1 gives terms of 107, 104 and 101 for BrV7, BrV4 and
            // BrV1.
            BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            FormulaData BLV6;
            BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            FormulaData BrV6;
            BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            FormulaData BLV5;
            BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";

            FormulaData BrV5;
            BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";


            FormulaData BLV4;
            // The fourth rung carries no SD offset and is the middle line of both ladders.
            BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            FormulaData BrV4;
            BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";


            FormulaData BLV3;
            // From the third rung on, the SD term flips sign, which moves BLV lines up toward the
            // highs and BrV lines down toward the lows.
            BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";

            FormulaData BrV3;
            BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";


            FormulaData BLV2;
            BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";

            FormulaData BrV2;
            BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";


            FormulaData BLV1;
            BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";

            FormulaData BrV1;
            BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            FormulaData Val7;
            // Each Val line switches between the two ladders on every bar by the sign of the first
            // Total, and a score of 0 takes the BLV side. So a Val line jumps between the set
            // under the highs and the set over the lows whenever the score changes sign.
            Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");


            FormulaData Val6;
            Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");


            FormulaData Val5;
            Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");


            FormulaData Val4;
            Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");


            FormulaData Val3;
            Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");


            FormulaData Val2;
            Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");


            FormulaData Val1;
            Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");


            FormulaData Region1;
            // Each region shades between two neighbouring Val lines. The condition 1 holds on
            // every bar, so the shading follows the Val lines through each switch of side, and six
            // regions cover the six gaps between the seven lines.
            Region1 = FILLRGN(1, Val1, Val2);
            Region1.SetAttrs("Brush#45FFD700");


            FormulaData Region2;
            Region2 = FILLRGN(1, Val2, Val3);
            Region2.SetAttrs("Brush#55ADFF2F");


            FormulaData Region3;
            Region3 = FILLRGN(1, Val3, Val4);
            Region3.SetAttrs("Brush#35008000");


            FormulaData Region4;
            Region4 = FILLRGN(1, Val4, Val5);
            Region4.SetAttrs("Brush#30FF0000");


            FormulaData Region5;
            Region5 = FILLRGN(1, Val5, Val6);
            Region5.SetAttrs("Brush#2000FFFF");


            FormulaData Region6;
            Region6 = FILLRGN(1, Val6, Val7);
            Region6.SetAttrs("Brush#30D3D3D3");

            // Hides the value text of the seven Val lines.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);





            FormulaData DD;
            // DD is the 3-bar mean of typical price taken from the previous bar, so it covers the
            // three bars before the current one.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1;
            // DD1 is DD one bar earlier, the 3-bar mean ending two bars back; together the two
            // bound the ribbon whose edges are PLmx and PLmn.
            DD1 = REF(DD, 1); 
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD;
            // WD is the 15-bar mean of typical price from the previous bar; it is drawn, but no
            // colouring rule reads it.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            FormulaData PLmx;
            // PLmx and PLmn are the upper and lower edge of the ribbon between DD and DD1, used by
            // DALDARA 22.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn;
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";


            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);


            FormulaData RegionUP;
            // RegionUP shades the ribbon while DD is above DD1, and RegionDN shades it while DD is
            // below; on a bar where the two are equal neither condition holds and the ribbon is
            // left unshaded.
            RegionUP = FILLRGN((DD > DD1), DD, DD1);
            RegionUP.SetAttrs("Brush#5000FF00");

            FormulaData RegionDN;
            RegionDN = FILLRGN((DD < DD1), DD, DD1);
            RegionDN.SetAttrs("Brush#80008000");

			
            FormulaData TP;
            // Typical price of the current bar; the money-flow block compares it with the previous
            // bar's value, LTP.
            TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";

            FormulaData LTP;
            LTP = REF(TP, 1);
            LTP.Name = "LTP";

            FormulaData MF;
            // Raw money flow is typical price times volume, e.g. a typical price of 50 and volume
            // of 2000 give 100000.
            MF = TP * V;
            MF.Name = "MF";

            FormulaData PMF;
            // Each bar's flow goes wholly to PMF when typical price rose and wholly to NMF
            // otherwise, so an unchanged typical price counts as negative flow; the other series
            // gets 0 on that bar.
            PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";

            FormulaData NMF;
            NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";


            FormulaData MR1;
            // Each ratio divides an average of positive flow by an average of negative flow over
            // the same window, e.g. averages of 300 and 100 give 3.
            MR1 = MA(PMF, 4) / MA(NMF, 4);
            MR1.Name = "MR1";
						
            FormulaData MFI1;
            // Turns the ratio into a reading from 0 to 100: a ratio of 3 gives 100 - 100/4 = 75, a
            // ratio of 1 gives 50, and any ratio below 1 gives less than 50. The same formula is
            // repeated for all twenty windows.
            MFI1 = 100.0 - 100.0 / (1 + MR1);
            MFI1.Name = "MFI1";


            FormulaData MR2;
            // Reading k uses 4k bars for both flows, e.g. the second reading uses 8 bars.
            MR2 = MA(PMF, 8) / MA(NMF, 8);
            MR2.Name = "MR2";
						
            FormulaData MFI2;
            MFI2 = 100.0 - 100.0 / (1 + MR2);
            MFI2.Name = "MFI2";	


            FormulaData MR3;
            MR3 = MA(PMF, 12) / MA(NMF, 12);
            MR3.Name = "MR3";
						
            FormulaData MFI3;
            MFI3 = 100.0 - 100.0 / (1 + MR3);
            MFI3.Name = "MFI3";


            FormulaData MR4;
            MR4 = MA(PMF, 16) / MA(NMF, 16);
            MR4.Name = "MR4";
						
            FormulaData MFI4;
            MFI4 = 100.0 - 100.0 / (1 + MR4);
            MFI4.Name = "MFI4";


            FormulaData MR5;
            MR5 = MA(PMF, 20) / MA(NMF, 20);
            MR5.Name = "MR5";
						
            FormulaData MFI5;
            MFI5 = 100.0 - 100.0 / (1 + MR5);
            MFI5.Name = "MFI5";


            FormulaData MR6;
            MR6 = MA(PMF, 24) / MA(NMF, 24);
            MR6.Name = "MR6";
						
            FormulaData MFI6;
            MFI6 = 100.0 - 100.0 / (1 + MR6);
            MFI6.Name = "MFI6";


            FormulaData MR7;
            MR7 = MA(PMF, 28) / MA(NMF, 28);
            MR7.Name = "MR7";
						
            FormulaData MFI7;
            MFI7 = 100.0 - 100.0 / (1 + MR7);
            MFI7.Name = "MFI7";


            FormulaData MR8;
            MR8 = MA(PMF, 32) / MA(NMF, 32);
            MR8.Name = "MR8";
						
            FormulaData MFI8;
            MFI8 = 100.0 - 100.0 / (1 + MR8);
            MFI8.Name = "MFI8";	


            FormulaData MR9;
            MR9 = MA(PMF, 36) / MA(NMF, 36);
            MR9.Name = "MR9";
						
            FormulaData MFI9;
            MFI9 = 100.0 - 100.0 / (1 + MR9);
            MFI9.Name = "MFI9";


            FormulaData MR10;
            MR10 = MA(PMF, 40) / MA(NMF, 40);
            MR10.Name = "MR10";
						
            FormulaData MFI10;
            MFI10 = 100.0 - 100.0 / (1 + MR10);
            MFI10.Name = "MFI10";


            FormulaData MR11;	
            // Readings 11 to 20 keep growing by 4 up to 80.
            MR11 = MA(PMF, 44) / MA(NMF, 44);
            MR11.Name = "MR11";
						
            FormulaData MFI11;
            MFI11 = 100.0 - 100.0 / (1 + MR11);
            MFI11.Name = "MFI11";


            FormulaData MR12;
            MR12 = MA(PMF, 48) / MA(NMF, 48);
            MR12.Name = "MR12";
						
            FormulaData MFI12;
            MFI12 = 100.0 - 100.0 / (1 + MR12);
            MFI12.Name = "MFI12";


            FormulaData MR13;
            MR13 = MA(PMF, 52) / MA(NMF, 52);
            MR13.Name = "MR13";
						
            FormulaData MFI13;
            MFI13 = 100.0 - 100.0 / (1 + MR13);
            MFI13.Name = "MFI13";


            FormulaData MR14;
            MR14 = MA(PMF, 56) / MA(NMF, 56);
            MR14.Name = "MR14";
						
            FormulaData MFI14;
            MFI14 = 100.0 - 100.0 / (1 + MR14);
            MFI14.Name = "MFI14";


            FormulaData MR15;
            MR15 = MA(PMF, 60) / MA(NMF, 60);
            MR15.Name = "MR15";
						
            FormulaData MFI15;
            MFI15 = 100.0 - 100.0 / (1 + MR15);
            MFI15.Name = "MFI15";


            FormulaData MR16;
            MR16 = MA(PMF, 64) / MA(NMF, 64);
            MR16.Name = "MR16";
						
            FormulaData MFI16;
            MFI16 = 100.0 - 100.0 / (1 + MR16);
            MFI16.Name = "MFI16";


            FormulaData MR17;
            MR17 = MA(PMF, 68) / MA(NMF, 68);
            MR17.Name = "MR17";
						
            FormulaData MFI17;
            MFI17 = 100.0 - 100.0 / (1 + MR17);
            MFI17.Name = "MFI17";


            FormulaData MR18;
            MR18 = MA(PMF, 72) / MA(NMF, 72);
            MR18.Name = "MR18";
						
            FormulaData MFI18;
            MFI18 = 100.0 - 100.0 / (1 + MR18);
            MFI18.Name = "MFI18";


            FormulaData MR19;
            MR19 = MA(PMF, 76) / MA(NMF, 76);
            MR19.Name = "MR19";
						
            FormulaData MFI19;
            MFI19 = 100.0 - 100.0 / (1 + MR19);
            MFI19.Name = "MFI19";


            FormulaData MR20;
            MR20 = MA(PMF, 80) / MA(NMF, 80);
            MR20.Name = "MR20";
						
            FormulaData MFI20;
            MFI20 = 100.0 - 100.0 / (1 + MR20);
            MFI20.Name = "MFI20";			
			
			
            FormulaData A1;
            // A flag is 1 when its reading is at least 50. For a non-negative ratio this holds
            // exactly when the ratio is at least 1, that is, when average positive flow is no
            // smaller than average negative flow over that window. A1 uses 4 bars and A20 uses 80.
            A1 = IF(MFI1 >= 50, 1, 0);
            A1.Name = "A1";

            FormulaData A2;
            A2 = IF(MFI2 >= 50, 1, 0);
            A2.Name = "A2";

            FormulaData A3;
            A3 = IF(MFI3 >= 50, 1, 0);
            A3.Name = "A3";

            FormulaData A4;
            A4 = IF(MFI4 >= 50, 1, 0);
            A4.Name = "A4";

            FormulaData A5;
            A5 = IF(MFI5 >= 50, 1, 0);
            A5.Name = "A5";

            FormulaData A6;
            A6 = IF(MFI6 >= 50, 1, 0);
            A6.Name = "A6";

            FormulaData A7;
            A7 = IF(MFI7 >= 50, 1, 0);
            A7.Name = "A7";

            FormulaData A8;
            A8 = IF(MFI8 >= 50, 1, 0);
            A8.Name = "A8";

            FormulaData A9;
            A9 = IF(MFI9 >= 50, 1, 0);
            A9.Name = "A9";

            FormulaData A10;
            A10 = IF(MFI10 >= 50, 1, 0);
            A10.Name = "A10";

            FormulaData A11;
            A11 = IF(MFI11 >= 50, 1, 0);
            A11.Name = "A11";

            FormulaData A12;
            A12 = IF(MFI12 >= 50, 1, 0);
            A12.Name = "A12";

            FormulaData A13;
            A13 = IF(MFI13 >= 50, 1, 0);
            A13.Name = "A13";

            FormulaData A14;
            A14 = IF(MFI14 >= 50, 1, 0);
            A14.Name = "A14";

            FormulaData A15;
            A15 = IF(MFI15 >= 50, 1, 0);
            A15.Name = "A15";

            FormulaData A16;
            A16 = IF(MFI16 >= 50, 1, 0);
            A16.Name = "A16";

            FormulaData A17;
            A17 = IF(MFI17 >= 50, 1, 0);
            A17.Name = "A17";

            FormulaData A18;
            A18 = IF(MFI18 >= 50, 1, 0);
            A18.Name = "A18";

            FormulaData A19;
            A19 = IF(MFI19 >= 50, 1, 0);
            A19.Name = "A19";

            FormulaData A20;
            A20 = IF(MFI20 >= 50, 1, 0);
            A20.Name = "A20";

            // Total is now reassigned to the count of set flags times 10, ranging 0 to 200, e.g.
            // 13 set flags give 130; from here on DALDARA 1 uses this count, not the ranking score.
            Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA;
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            FormulaData BSL;
            BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
			
			
			
            FormulaData Closeup; 
            // A close equal to the previous close counts as up, and CloseDn is its strict
            // complement, so every bar with both closes defined falls in exactly one of the two.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
			
            FormulaData CloseDn;
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

			

            // Worked case: DALDARA 5 reads A4, the 16-bar flag. With A4 at 0 and a close of 101
            // after 100, only AA1's branch holds, so AA1 takes STOCK on that bar; with a close of
            // 99 instead, AA2 takes it. Under DALDARA 1, a Total of 130 after 140 counts as
            // falling and routes the bar to AA1 or AA2.
            FormulaData AA1;
            // Within each nest the first matching branch wins, but DALDARA holds one value, so at most
            // one branch can match per bar; bars that match none stay NaN and keep their plain
            // drawing.
            AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup), STOCK,

                  IF(((DALDARA == 2) & (A1 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 3) & (A2 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 4) & (A3 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 5) & (A4 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 6) & (A5 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 7) & (A6 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 8) & (A7 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 9) & (A8 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 10) & (A9 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 11) & (A10 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 12) & (A11 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 13) & (A12 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 14) & (A13 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 15) & (A14 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 16) & (A15 == 0) & Closeup), STOCK,


                  IF(((DALDARA == 17) & (A16 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 18) & (A17 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 19) & (A18 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 20) & (A19 == 0) & Closeup), STOCK,

                  IF(((DALDARA == 21) & (A20 == 0) & Closeup), STOCK,
                

                  double.NaN)))))))))))))))))))));
                             



            AA1.Name = "AA1";
            // AA1 marks up-close bars on the weak side: for DALDARA 1 a falling count, for DALDARA 2 to 21
            // the chosen flag at 0; the white brush leaves the bar hollow.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            FormulaData AA2;
            // AA2 is the down-close twin of AA1: it uses the same weak-side tests paired with
            // CloseDn and is drawn with a dark red brush, so the bar is filled rather than hollow.
            AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn), STOCK,
                    
                   IF(((DALDARA == 2) & (A1 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 3) & (A2 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 4) & (A3 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 5) & (A4 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 6) & (A5 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 7) & (A6 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 8) & (A7 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 9) & (A8 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 10) & (A9 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 11) & (A10 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 12) & (A11 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 13) & (A12 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 14) & (A13 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 15) & (A14 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 16) & (A15 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 17) & (A16 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 18) & (A17 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 19) & (A18 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 20) & (A19 == 0) & CloseDn), STOCK,

                   IF(((DALDARA == 21) & (A20 == 0) & CloseDn), STOCK,



                    double.NaN)))))))))))))))))))));




            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            FormulaData AA3;
            // AA3 and AA4 cover the strong side, a count that did not fall or a flag at 1, so each
            // bar under DALDARA 1 to 21 lands in exactly one of AA1 to AA4.
            AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup), STOCK,

                  IF(((DALDARA == 2) & (A1 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 3) & (A2 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 4) & (A3 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 5) & (A4 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 6) & (A5 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 7) & (A6 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 8) & (A7 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 9) & (A8 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 10) & (A9 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 11) & (A10 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 12) & (A11 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 13) & (A12 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 14) & (A13 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 15) & (A14 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 16) & (A15 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 17) & (A16 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 18) & (A17 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 19) & (A18 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 20) & (A19 == 1) & Closeup), STOCK,

                  IF(((DALDARA == 21) & (A20 == 1) & Closeup), STOCK,

                  double.NaN)))))))))))))))))))));

            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA4;
            // AA4 is the down-close twin of AA3 and is filled blue. Because DALDARA 1 tests >=, an
            // unchanged count such as 120 after 120 lands on this strong side.
            AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn), STOCK,

                  IF(((DALDARA == 2) & (A1 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 3) & (A2 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 4) & (A3 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 5) & (A4 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 6) & (A5 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 7) & (A6 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 8) & (A7 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 9) & (A8 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 10) & (A9 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 11) & (A10 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 12) & (A11 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 13) & (A12 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 14) & (A13 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 15) & (A14 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 16) & (A15 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 17) & (A16 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 18) & (A17 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 19) & (A18 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 20) & (A19 == 1) & CloseDn), STOCK,

                  IF(((DALDARA == 21) & (A20 == 1) & CloseDn), STOCK,

                  double.NaN)))))))))))))))))))));

            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		
            FormulaData AA5;
            // DALDARA 22 colours red a close below both ribbon lines, blue a close at or above the
            // upper one and gold a close between them (or on PLmn).
            AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			
            FormulaData AA6;
            // AA6 is the filled red twin of AA5, for a down close under PLmn.
            AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn) & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			
            FormulaData AA7;
            // AA7 and AA8 split closes at or above PLmx by close direction, so a close exactly on
            // PLmx is blue, not gold.
            AA7=IF(((DALDARA == 22) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA8;
            AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			
            FormulaData AA9;
            // A close exactly on PLmn, below PLmx, is gold.
            AA9 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            FormulaData AA10;
            // AA10 is the filled gold twin of AA9, for a down close inside the ribbon. When DD
            // equals DD1, PLmn equals PLmx, the gold test cannot hold, and every close is red or
            // blue.
            AA10 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            FormulaData AA11;
            // DALDARA 23 applies the same three-way split with the lower and higher of Tenkan and
            // Kijun, and a close exactly on MnTK, below MxTK, is gold.
            AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			
            FormulaData AA12;
            // AA12 is the filled red twin of AA11, for a down close under the lower of Tenkan and
            // Kijun.
            AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			
            FormulaData AA13;
            // A close at or above the higher of Tenkan and Kijun is blue: hollow for an up close
            // here, and filled by AA14 for a down close.
            AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA14;
            AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			
            FormulaData AA15;
            AA15 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            // When Tenkan equals Kijun, MnTK equals MxTK and the gold range is empty, so under
            // DALDARA 23 such a bar is red or blue only.
            FormulaData AA16;
            AA16 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Hides the value text of all sixteen colouring series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);

			
			
            // The package order is the bands, Val7 down to Val1, their six regions, the ribbon
            // lines with WD and their two regions, then AA1 to AA16; the second argument is an
            // empty string.
            return new FormulaPackage(new[]{BB,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,Region1,Region2,Region3,Region4,Region5,Region6,DD,DD1,WD,RegionUP,RegionDN,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }     
		
		  
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
	}
}
