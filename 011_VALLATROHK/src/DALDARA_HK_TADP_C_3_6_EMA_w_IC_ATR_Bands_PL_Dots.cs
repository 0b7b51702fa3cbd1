/*
 * Builds a price-chart overlay from bar data and returns it as one package: a centre line with
 * eight ATR-scaled bands, Ichimoku lines with shaded regions, a short pivot ribbon, and price bars
 * recoloured in one of six modes. Run is the only method with logic, and its steps must keep their
 * order because each series is an expression over series declared before it. The constructor
 * registers seven parameters, and Run reads the matching public fields. Two hidden scores feed the
 * bar colours: TotalIC ranks the close against four Ichimoku lines, and Total places the close
 * against a 3-bar and a 6-bar closing average. DALDARA chooses which score, or which pivot or
 * Tenkan/Kijun test, decides the colour.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// The seven parameter fields below are the class's own state, and only Run reads them.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_3_6_EMA_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        #region Formula Parameters
        /// <summary>
        /// Length of the typical-price moving average behind MID, and so behind Base, Cen and every
        /// band.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Look-back for the Tenkan high/low midpoint, and its only use in this class.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun look-back. It also sets the shift of both Senkou spans and the Chikou offset, and
        /// twice its value is the Senkou B look-back, so 26 gives a 52-bar range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared with 0: the value 0 makes Chikou NaN on every bar, and any other value
        /// plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Each AA series tests this field with == against one whole number from 1 to 6, so a
        /// fractional value such as 1.5 matches no mode and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;
        #endregion

        #region Constructor
        public DALDARA_HK_TADP_C_3_6_EMA_w_IC_ATR_Bands_PL_Dots() : base()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            // The 9 and 26 given here are the usual Ichimoku look-backs for Tenkan and Kijun.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the colouring mode, 1 to 6; 0 matches none of the AA conditions, so
            // price bars get no extra colouring.
            AddParam("DALDARA", "1", "0", "6", "");
        }
        #endregion

        #region Main Body
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, ahead of every price series that the rest of Run builds from H, L, C,
            // CLOSE and STOCK.
            DataProvider = DP;
            //mid
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the typical price (H+L+C)/3 averaged over BBN bars and taken one bar back, so
            // the current bar never enters it. For example, H 12, L 8 and C 10 give a typical
            // price of 10.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base averages MID again over a fixed 60 bars. It is the centre of every band, and
            // Cen is the copy that gets drawn.
            var Base = MA(MID, 60);
            Base.Name = "Base";
            // A is the 10-bar ATR, and the factor 1 leaves it unchanged. TR averages A over 60
            // bars and is the unit for every band offset, so wider recent ranges push all eight
            // bands outward together.
            var A = 1 * ATR(10);
            A.Name = "A";
            var TR = MA(A, 60);
            TR.Name = "TR";
            // The bands sit at Base plus and minus TR times 1.618, 2.618, 4.25 and 6.85. With Base
            // 100 and TR 2 this gives UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1
            // 96.764, LB2 94.764, LB3 91.5 and LB4 86.3.
            var UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values as the drawn centre line. Base itself gets no style and is
            // not in the returned package.
            var Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);


            //Ichimoku clouds
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars, so a high of 110 and a low of 100 give 105. Kijun is the same midpoint over
            // KIJUNPERIOD bars.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is not 0, Chikou takes the close at offset minus KIJUNPERIOD, the
            // opposite direction from the plus KIJUNPERIOD shift applied to both Senkou spans
            // below.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the band between Tenkan and Kijun,
            // whichever of the two is higher. fa00, fa01 and mode 5 read these edges.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SenkouA is the mean of Tenkan and Kijun taken KIJUNPERIOD bars back, so with the
            // default each bar shows the value from 26 bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of the high/low range over 2*KIJUNPERIOD bars, shifted back
            // by the same KIJUNPERIOD bars as SenkouA so the two spans stay aligned.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud, whichever span is higher on
            // that bar.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // fa00 fills only when the whole Tenkan/Kijun band lies above the cloud, and it fills
            // the gap from the cloud top up to the band's lower edge. For example, Tenkan 108,
            // Kijun 105 and a cloud from 100 to 102 fill from 102 to 105.
            var fa00 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            fa00.SetAttrs("Brush#307FFF00");
            // fa01 is the mirror case: the whole band lies below the cloud, and the fill runs from
            // the band's upper edge MxTK up to the cloud bottom MnSAB. When the band overlaps the
            // cloud, neither fa00 nor fa01 fills.
            var fa01 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            fa01.SetAttrs("Brush#30F4A460");
            // fa02 and fa03 shade the cloud with a different brush depending on which span is
            // higher. On an exact tie neither fill applies.
            var fa02 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            fa02.SetAttrs("Brush#300000FF");
            var fa03 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            fa03.SetAttrs("Brush#30FF0000");
            // fb10 and fb11 do the same for the Tenkan/Kijun band, choosing the brush by which
            // line is on top.
            var fb10 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            fb10.SetAttrs("Brush#3500FFFF");
            var fb11 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            fb11.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. None of them is a
            // new average here. The pattern tests below rank these five lines against each other.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con term tests one complete strict top-to-bottom order of the five lines, with
            // & requiring all four comparisons on the same bar, and is its score or 0. P10 is
            // close > Tenkan > Kijun > SenkouA > SenkouB, so the values 110, 108, 105, 100 and 98
            // score 10.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Every term in this section tests a different order of the same five lines, so at
            // most one term can hold on a bar. P9 is therefore 9 or 0, and every other P and M sum
            // is likewise its own score or 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // The positive lists hold 57 orders scored 10 down to 1. Scores fall as the order
            // moves further from P10, the order in which the close leads and SenkouB trails.
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Adding or rescoring a pattern must not reuse an order already listed elsewhere. A
            // duplicate would let two terms hold at once and add their scores into TotalIC.
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // Each M term is the order of a matching P term read backwards, with the score
            // negated. For example, ConM1A's 5 > 1 > 3 > 2 > 4 reverses Con1I's 4 > 2 > 3 > 1 > 5.
            // Turning the whole ranking upside down therefore flips the sign of TotalIC.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            // The 57 negative orders mirror the 57 positive ones, so 114 of the 120 possible
            // orders are scored. The six that are left out form three pairs that are each other's
            // reverse.
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the fully reversed P10: SenkouB > SenkouA > Kijun > Tenkan > close, for
            // example 110, 108, 105, 100 and 98, which scores -10.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Any tie between two lines fails every strict comparison, so a bar with equal values
            // scores 0, the same as an ordering that appears in no pattern. Orderings left out of
            // the lists also score 0, so DALDARA mode 6 draws them as bullish bars because it tests
            // TotalIC >= 0.
            var TotalIC = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // TotalIC therefore runs from -10 to 10, taking the single matching pattern's score,
            // or 0 when none matches.
            TotalIC.Name = "TotalIC";
            TotalIC.SetAttrs("Width2,ColorBlack");
            var RT = REF(TotalIC, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");


            // DD is the 3-bar average typical price as of the previous bar, and DD1 is DD one more
            // bar back. The pivot tests use this pair, so DD 101 and DD1 99 give PLmx 101 and PLmn
            // 99.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same previous-bar average over 15 bars. It is only drawn and feeds no
            // test.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // fa10 shades between DD and DD1 while DD is above DD1, and fa11 while it is below.
            // Equal values fill neither.
            var fa10 = FILLRGN(DD > DD1, DD, DD1);
            fa10.SetAttrs("Brush#5000FF00");
            var fa11 = FILLRGN(DD < DD1, DD, DD1);
            fa11.SetAttrs("Brush#80008000");
            // ML1 and ML2 are the 3-bar and 6-bar closing averages. The six phase terms below
            // split bars by whether ML1 is above ML2 and by where the close sits against both.
            var ML1 = MA(CLOSE, 3);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 6);
            ML2.Name = "ML2";
            // With strict comparisons these six terms exclude one another. When the close, ML1 and
            // ML2 all differ, exactly one holds: ML1 below ML2 gives BearP, RecP or AcumP as the
            // close is below, between or above the two averages, and ML1 above ML2 gives DispP,
            // WarnP or BullP. Any tie leaves all six at 0.
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Total is therefore the single phase score from -3 to 3, or 0 on a tie. For example,
            // ML1 101, ML2 100 and a close of 102 give BullP, so Total is 3.
            var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Con1 places the close against the DD pair: 1 at or above PLmx, -1 below PLmn, and 0
            // otherwise. With PLmx 101 and PLmn 99, closes of 101, 98 and 99 give 1, -1 and 0.
            // Con2 reduces Total to its sign.
            var Con1 = IF(CLOSE >= PLmx, 1, IF(CLOSE < PLmn, -1, 0));
            Con1.Name = "Con1";
            var Con2 = IF(Total > 0, 1, IF(Total < 0, -1, 0));
            Con2.Name = "Con2";
            // A close equal to the previous one counts as up. Closeup and CloseDn never both hold,
            // so within a mode each state draws a bar with at most one of its paired series.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series is the price bar where its mode and condition hold and NaN elsewhere,
            // so only bars that match are drawn in that colour. DALDARA picks the mode; the outline
            // colour gives the state and the brush shows whether the close was up (white) or down
            // (filled).
            var AA1 = IF((DALDARA == 1) & (Total >= 0) & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Mode 1 splits bars on the sign of Total. Zero, which includes every tie, draws in
            // blue with the positive phases.
            var AA2 = IF((DALDARA == 1) & (Total >= 0) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA3 = IF((DALDARA == 1) & (Total < 0) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA4 = IF((DALDARA == 1) & (Total < 0) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 draws each phase in the colour its phase series was given above, such as
            // light green for RecP and dark red for BearP. On a tie all phases are 0, so the bar
            // gets no mode 2 colour.
            var AA5 = IF((DALDARA == 2) & (RecP == 1) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            var AA6 = IF((DALDARA == 2) & (RecP == 1) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            var AA7 = IF((DALDARA == 2) & (WarnP == -1) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            var AA8 = IF((DALDARA == 2) & (WarnP == -1) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            var AA9 = IF((DALDARA == 2) & (AcumP == 2) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA10 = IF((DALDARA == 2) & (AcumP == 2) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            var AA11 = IF((DALDARA == 2) & (DispP == -2) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 2) & (DispP == -2) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 2) & (BullP == 3) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA14 = IF((DALDARA == 2) & (BullP == 3) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA15 = IF((DALDARA == 2) & (BearP == -3) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA16 = IF((DALDARA == 2) & (BearP == -3) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 covers all nine pairs of Con1 and Con2, each in an up and a down version.
            // Both -1 is dark red, both 1 is dark blue, and both 0 is gold. Cyan is used for both
            // (0, 1) and (1, -1), and magenta for both (0, -1) and (-1, 1).
            var AA17 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == -1) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA18 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == -1) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA19 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == 1) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
            var AA20 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == 1) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
            var AA21 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == 0) & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA22 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == 0) & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA23 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == -1) & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            var AA24 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == -1) & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            var AA25 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == 0) & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA26 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == 0) & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA27 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == 1) & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            var AA28 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == 1) & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            var AA29 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == -1) & Closeup, STOCK, double.NaN);
            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            var AA30 = IF((DALDARA == 3) & (Con1 == 1) & (Con2 == -1) & CloseDn, STOCK, double.NaN);
            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            var AA31 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == 0) & Closeup, STOCK, double.NaN);
            AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA32 = IF((DALDARA == 3) & (Con1 == 0) & (Con2 == 0) & CloseDn, STOCK, double.NaN);
            AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA33 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == 1) & Closeup, STOCK, double.NaN);
            AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            var AA34 = IF((DALDARA == 3) & (Con1 == -1) & (Con2 == 1) & CloseDn, STOCK, double.NaN);
            AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            // In mode 4 a close exactly on PLmn, below PLmx, is gold.
            var AA35 = IF((DALDARA == 4) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA35.Name = "AA35";
            AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 4 uses the same three ranges as Con1, red below PLmn, blue at or above PLmx and
            // gold between, but ignores Total. When DD equals DD1, PLmn equals PLmx, the gold
            // range is empty, and every close is red or blue.
            var AA36 = IF((DALDARA == 4) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA36.Name = "AA36";
            AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA37 = IF((DALDARA == 4) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA37.Name = "AA37";
            AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA38 = IF((DALDARA == 4) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA38.Name = "AA38";
            AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA39 = IF((DALDARA == 4) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA39.Name = "AA39";
            AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA40 = IF((DALDARA == 4) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA40.Name = "AA40";
            AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 5 compares close with the Tenkan/Kijun band, MnTK to MxTK, and not with the
            // cloud spans. A close exactly on MnTK, below MxTK, is gold.
            var AA41 = IF((DALDARA == 5) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA41.Name = "AA41";
            AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // When Tenkan equals Kijun, MnTK equals MxTK, so the gold range is empty and every
            // close is red or blue in this mode.
            var AA42 = IF((DALDARA == 5) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA42.Name = "AA42";
            AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA43 = IF((DALDARA == 5) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA43.Name = "AA43";
            AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA44 = IF((DALDARA == 5) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA44.Name = "AA44";
            AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA45 = IF((DALDARA == 5) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA45.Name = "AA45";
            AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA46 = IF((DALDARA == 5) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA46.Name = "AA46";
            AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA47 = IF((DALDARA == 6) & (TotalIC >= 0) & Closeup, STOCK, double.NaN);
            // Mode 6 colours by the sign of TotalIC, blue at zero or above and red below. Because
            // every M pattern mirrors a P pattern, reversing the order of the five lines turns a
            // scored bar from blue to red.
            AA47.Name = "AA47";
            AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA48 = IF((DALDARA == 6) & (TotalIC >= 0) & CloseDn, STOCK, double.NaN);
            AA48.Name = "AA48";
            AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA49 = IF((DALDARA == 6) & (TotalIC < 0) & Closeup, STOCK, double.NaN);
            AA49.Name = "AA49";
            AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA50 = IF((DALDARA == 6) & (TotalIC < 0) & CloseDn, STOCK, double.NaN);
            AA50.Name = "AA50";
            AA50.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Value text is switched off for all fifty AA series, as for the drawn lines above.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false);
            SETTEXTVISIBLE(AA37, false);
            SETTEXTVISIBLE(AA38, false);
            SETTEXTVISIBLE(AA39, false);
            SETTEXTVISIBLE(AA40, false);
            SETTEXTVISIBLE(AA41, false);
            SETTEXTVISIBLE(AA42, false);
            SETTEXTVISIBLE(AA43, false);
            SETTEXTVISIBLE(AA44, false);
            SETTEXTVISIBLE(AA45, false);
            SETTEXTVISIBLE(AA46, false);
            SETTEXTVISIBLE(AA47, false);
            SETTEXTVISIBLE(AA48, false);
            SETTEXTVISIBLE(AA49, false);
            SETTEXTVISIBLE(AA50, false);

            // The package lists, in this order, the band lines, the Ichimoku lines and their
            // fills, the DD, DD1 and WD lines with their fills, and then AA1 to AA50. MID, Base,
            // TR, TotalIC, Total and the other intermediate series are not listed and serve only
            // as inputs. Only the AA series of the DALDARA mode in use can hold values, and the
            // rest are NaN on every bar.
            return new FormulaPackage(new FormulaData[]  {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA,
            SenkouB, fa00, fa01, fa02, fa03, fb10, fb11, DD, DD1, WD, fa10, fa11, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25,
            AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44,
            AA45, AA46, AA47, AA48, AA49, AA50  }, "");


        }
        #endregion

        #region Infos
        public override string LongName { get { return "Bands"; } }
        public override string Description
        {
            // The text returned here is the description shown for the formula, with one line per
            // mode, each joined by a newline.
            get
            {
                // Lists modes 1 to 5 only; mode 6, colouring by the TotalIC sign, is selected the
                // same way through DALDARA.
                return "DALDARA = 1 : Total Bullish Bearish" + "\n" +
                "DALDARA = 2 : Phases" + "\n" +
                "DALDARA = 3 PL Dot & Total Bull Bear" + "\n" +
                "DALDARA = 4 : PL Dot" + "\n" +
                "DALDARA = 5 : Tenkan Cloud";
            }
        }
        #endregion
    }
}
