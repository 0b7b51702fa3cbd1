/*
 * Computes chart overlays from one bar series: volatility bands around a smoothed typical price,
 * Ichimoku lines with shaded regions between them, and a short two-line pivot channel with its own
 * shading. Run builds every series in a single pass, and later series are formed from earlier
 * ones, so statements must stay in dependency order. Two scores are built along the way: an
 * Ichimoku ordering score (TotalIC), which ranks close, Tenkan, Kijun, SenkouA and SenkouB, and a
 * phase score (Total), which places close against the 50- and 200-bar moving averages. The DALDARA
 * field then selects which bar-colouring series take effect. Nothing is kept between calls except
 * the parameter fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that draws ATR bands, an Ichimoku cloud with fills and a short pivot channel, and
    /// colours price bars according to the DALDARA mode (1 to 6).
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_50_200_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging period for the typical price behind MID. It has no effect on the bands, which
        /// are built from Base.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. The same value also sets the shift of both Senkou spans and the
        /// Chikou offset, and twice this value is the window for SenkouB, so changing it moves four
        /// series at once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for Chikou: with 0 the series is all NaN and nothing is drawn, and any other
        /// value draws the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring mode. Run compares it to each of the values 1 to 6 with ==, so a
        /// fractional value matches no mode.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven user parameters by name. Run reads the values through the fields
        /// above, and each name matches the field of the same letters.
        /// </summary>
        public DALDARA_HK_TADP_C_50_200_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.REGULAR);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.REGULAR);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.REGULAR);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REGULAR);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.REGULAR);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REGULAR);
            // DALDARA chooses the bar-colouring scheme. Every AA series tests one DALDARA value, so any
            // other value colours no bars.
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.REGULAR);
        }
        /// <summary>
        /// Builds every output series in one pass. It computes the bands first, then the Ichimoku
        /// lines and fills, the ordering score, the pivot channel and the moving-average phases,
        /// and finally the per-mode bar series. All of these are returned in one package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider dataProvider)
        {
            // The provider is stored before any price series such as H, L, C, CLOSE or STOCK is
            // read below.
            DataProvider = dataProvider;
            // Every series is declared first and assigned further down. Assignment order matters
            // because most series are built from ones assigned above them.
            FormulaData MID;
    
    
            FormulaData Base;
    
    
            FormulaData UB4;
    
    
            FormulaData UB3;
    
    
            FormulaData A;
    
    
            FormulaData TR;
    
    
            FormulaData UB2;
    
    
            FormulaData UB1;
    
    
            FormulaData Cen;
    
    
            FormulaData LB1;
    
    
            FormulaData LB2;
    
    
            FormulaData LB3;
    
    
            FormulaData LB4;
    
    
            FormulaData Tenkan;
    
    
            FormulaData Kijun;
    
    
            FormulaData Chikou;
    
    
            FormulaData MnTK;
    
    
            FormulaData MxTK;
    
    
            FormulaData BLTK;
    
    
            FormulaData BRTK;
    
    
            FormulaData SenkouA;
    
    
            FormulaData SenkouB;
    
    
            FormulaData MnSAB;
    
    
            FormulaData MxSAB;
    
    
            FormulaData BLSAB;
    
    
            FormulaData BRSAB;
    
    
            FormulaData Fill_Sky;
    
    
            FormulaData Fill_Ear;
    
    
            FormulaData Fill_CloAb;
    
    
            FormulaData Fill_CloBl;
    
    
            FormulaData Fill_SpnAb;
    
    
            FormulaData Fill_SpnBl;
    
    
            FormulaData SMA1;
    
    
            FormulaData SMA2;
    
    
            FormulaData SMA3;
    
    
            FormulaData SMA4;
    
    
            FormulaData SMA5;
    
    
            FormulaData P10;
    
    
            FormulaData Con9A;
    
    
            FormulaData Con9B;
    
    
            FormulaData Con9C;
    
    
            FormulaData Con9D;
    
    
            FormulaData P9;
    
    
            FormulaData Con8A;
    
    
            FormulaData Con8B;
    
    
            FormulaData Con8C;
    
    
            FormulaData P8;
    
    
            FormulaData Con7A;
    
    
            FormulaData Con7B;
    
    
            FormulaData Con7C;
    
    
            FormulaData Con7D;
    
    
            FormulaData Con7E;
    
    
            FormulaData Con7F;
    
    
            FormulaData P7;
    
    
            FormulaData Con6A;
    
    
            FormulaData Con6B;
    
    
            FormulaData Con6C;
    
    
            FormulaData Con6D;
    
    
            FormulaData Con6E;
    
    
            FormulaData Con6F;
    
    
            FormulaData Con6G;
    
    
            FormulaData P6;
    
    
            FormulaData Con5A;
    
    
            FormulaData Con5B;
    
    
            FormulaData Con5C;
    
    
            FormulaData Con5D;
    
    
            FormulaData Con5E;
    
    
            FormulaData Con5F;
    
    
            FormulaData P5;
    
    
            FormulaData Con4A;
    
    
            FormulaData Con4B;
    
    
            FormulaData Con4C;
    
    
            FormulaData Con4D;
    
    
            FormulaData P4;
    
    
            FormulaData Con3A;
    
    
            FormulaData Con3B;
    
    
            FormulaData Con3C;
    
    
            FormulaData Con3D;
    
    
            FormulaData Con3E;
    
    
            FormulaData Con3F;
    
    
            FormulaData Con3G;
    
    
            FormulaData Con3H;
    
    
            FormulaData Con3I;
    
    
            FormulaData Con3J;
    
    
            FormulaData P3;
    
    
            FormulaData Con2A;
    
    
            FormulaData Con2B;
    
    
            FormulaData Con2C;
    
    
            FormulaData Con2D;
    
    
            FormulaData Con2E;
    
    
            FormulaData Con2F;
    
    
            FormulaData P2;
    
    
            FormulaData Con1A;
    
    
            FormulaData Con1B;
    
    
            FormulaData Con1C;
    
    
            FormulaData Con1D;
    
    
            FormulaData Con1E;
    
    
            FormulaData Con1F;
    
    
            FormulaData Con1G;
    
    
            FormulaData Con1H;
    
    
            FormulaData Con1I;
    
    
            FormulaData Con1J;
    
    
            FormulaData P1;
    
    
            FormulaData ConM1A;
    
    
            FormulaData ConM1B;
    
    
            FormulaData ConM1C;
    
    
            FormulaData ConM1D;
    
    
            FormulaData ConM1E;
    
    
            FormulaData ConM1F;
    
    
            FormulaData ConM1G;
    
    
            FormulaData ConM1H;
    
    
            FormulaData ConM1I;
    
    
            FormulaData ConM1J;
    
    
            FormulaData M1;
    
    
            FormulaData ConM2A;
    
    
            FormulaData ConM2B;
    
    
            FormulaData ConM2C;
    
    
            FormulaData ConM2D;
    
    
            FormulaData ConM2E;
    
    
            FormulaData ConM2F;
    
    
            FormulaData M2;
    
    
            FormulaData ConM3A;
    
    
            FormulaData ConM3B;
    
    
            FormulaData ConM3C;
    
    
            FormulaData ConM3D;
    
    
            FormulaData ConM3E;
    
    
            FormulaData ConM3F;
    
    
            FormulaData ConM3G;
    
    
            FormulaData ConM3H;
    
    
            FormulaData ConM3I;
    
    
            FormulaData ConM3J;
    
    
            FormulaData M3;
    
    
            FormulaData ConM4A;
    
    
            FormulaData ConM4B;
    
    
            FormulaData ConM4C;
    
    
            FormulaData ConM4D;
    
    
            FormulaData M4;
    
    
            FormulaData ConM5A;
    
    
            FormulaData ConM5B;
    
    
            FormulaData ConM5C;
    
    
            FormulaData ConM5D;
    
    
            FormulaData ConM5E;
    
    
            FormulaData ConM5F;
    
    
            FormulaData M5;
    
    
            FormulaData ConM6A;
    
    
            FormulaData ConM6B;
    
    
            FormulaData ConM6C;
    
    
            FormulaData ConM6D;
    
    
            FormulaData ConM6E;
    
    
            FormulaData ConM6F;
            FormulaData ConM6G;
    
    
            FormulaData M6;
    
    
            FormulaData ConM7A;
    
    
            FormulaData ConM7B;
    
    
            FormulaData ConM7C;
    
    
            FormulaData ConM7D;
    
    
            FormulaData ConM7E;
    
    
            FormulaData ConM7F;
    
    
            FormulaData M7;
    
    
            FormulaData ConM8A;
    
    
            FormulaData ConM8B;
    
    
            FormulaData ConM8C;
    
    
            FormulaData M8;
    
    
            FormulaData ConM9A;
    
    
            FormulaData ConM9B;
    
    
            FormulaData ConM9C;
    
    
            FormulaData ConM9D;
    
    
            FormulaData M9;
    
    
            FormulaData M10;
    
    
            FormulaData TotalIC;
    
    
            FormulaData RT;
    
    
            FormulaData DD;
    
    
            FormulaData DD1;
    
    
            FormulaData WD;
    
    
            FormulaData PLmx;
    
    
            FormulaData PLmn;
    
    
            FormulaData fillCloud1;
    
    
            FormulaData fillCloud2;
    
    
            FormulaData ML1;
    
    
            FormulaData ML2;
    
    
            FormulaData RecP;
    
    
            FormulaData WarnP;
    
    
            FormulaData AcumP;
    
    
            FormulaData DispP;
    
    
            FormulaData BullP;
    
    
            FormulaData BearP;
    
    
            FormulaData Total;
    
    
            FormulaData Con1;
    
    
            FormulaData Con2;
    
    
            FormulaData Closeup;
    
    
            FormulaData CloseDn;
    
    
            FormulaData AA1;
    
    
            FormulaData AA2;
    
    
            FormulaData AA3;
    
    
            FormulaData AA4;
    
    
            FormulaData AA5;
    
    
            FormulaData AA6;
    
    
            FormulaData AA7;
    
    
            FormulaData AA8;
    
    
            FormulaData AA9;
    
    
            FormulaData AA10;
    
    
            FormulaData AA11;
    
    
            FormulaData AA12;
    
    
            FormulaData AA13;
    
    
            FormulaData AA14;
    
    
            FormulaData AA15;
    
    
            FormulaData AA16;
    
    
            FormulaData AA17;
    
    
            FormulaData AA18;
    
    
            FormulaData AA19;
    
    
            FormulaData AA20;
    
    
            FormulaData AA21;
    
    
            FormulaData AA22;
    
    
            FormulaData AA23;
    
    
            FormulaData AA24;
    
    
            FormulaData AA25;
    
    
            FormulaData AA26;
    
    
            FormulaData AA27;
    
    
            FormulaData AA28;
    
    
            FormulaData AA29;
    
    
            FormulaData AA30;
    
    
            FormulaData AA31;
    
    
            FormulaData AA32;
    
    
            FormulaData AA33;
    
    
            FormulaData AA34;
    
    
            FormulaData AA35;
    
    
            FormulaData AA36;
    
    
            FormulaData AA37;
    
    
            FormulaData AA38;
    
    
            FormulaData AA39;
    
    
            FormulaData AA40;
    
    
            FormulaData AA41;
    
    
            FormulaData AA42;
    
    
            FormulaData AA43;
    
    
            FormulaData AA44;
    
    
            FormulaData AA45;
    
    
            FormulaData AA46;
    
    
            FormulaData AA47;
    
    
            FormulaData AA48;
    
    
            FormulaData AA49;
    
    
            FormulaData AA50;
    
    
            // MID is the BBN-bar average of the typical price (H+L+C)/3, shifted back one bar. For
            // example, a bar with H 12, L 8 and C 10 contributes (12+8+10)/3 = 10 to the average,
            // and the resulting value appears on the next bar.
            MID = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA(((H + L) + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars. With BBN 60 the centre therefore lags
            // by two stacked 60-bar averages plus one bar, and the band lines hold no values until
            // both windows have filled.
            Base = JalveVel.Edge.Scripting.FormulaBase.MA(MID, 60);
            Base.Name = "Base";
            // A is the 10-bar average true range, and the factor 1 leaves it unchanged.
            A = 1 * ATR(10);
            A.Name = "A";
            // TR smooths the 10-bar ATR over 60 bars. This steadies the band width, so one wide
            // bar widens the bands only gradually.
            TR = JalveVel.Edge.Scripting.FormulaBase.MA(A, 60);
            TR.Name = "TR";
            // Each upper band is Base plus a fixed multiple of TR, using 6.85, 4.25, 2.618 and
            // 1.618 from outermost to innermost. For example, with Base 100 and TR 2, UB4 is
            // 113.7, UB3 108.5, UB2 105.236 and UB1 103.236.
            UB4 = Base + (6.85 * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            // The value text of each band line is turned off, and the same call follows every band
            // below.
            SETTEXTVISIBLE(UB4, false);
            UB3 = Base + (4.25 * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            UB2 = Base + (2.618 * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            UB1 = Base + (1.618 * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen shows the Base values as a visible line under its own name and style; Base
            // itself is not styled.
            Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            // The lower bands mirror the upper ones below Base with the same multiples. With Base
            // 100 and TR 2, LB1 is 96.764, LB2 94.764, LB3 91.5 and LB4 86.3.
            LB1 = Base - (1.618 * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            LB2 = Base - (2.618 * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            LB3 = Base - (4.25 * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            LB4 = Base - (6.85 * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, with a 9-bar high of 110 and a 9-bar low of 100, Tenkan is 105.
            Tenkan = (JalveVel.Edge.Scripting.FormulaBase.HHV(H, TENKANPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with the defaults it
            // reacts more slowly than Tenkan.
            Kijun = (JalveVel.Edge.Scripting.FormulaBase.HHV(H, KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Chikou reads the close with a negative offset of KIJUNPERIOD, the opposite direction
            // to the positive one-bar and KIJUNPERIOD shifts used elsewhere. With CHIKOU_PLT at 0,
            // IF picks NaN on every bar and the line is blank.
            Chikou = JalveVel.Edge.Scripting.FormulaBase.IF(CHIKOU_PLT == 0, double.NaN, JalveVel.Edge.Scripting.FormulaBase.REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They feed the
            // sky and earth fills and the DALDARA 5 colouring.
            MnTK = JalveVel.Edge.Scripting.FormulaBase.MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            MxTK = JalveVel.Edge.Scripting.FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // BLTK and BRTK split bars by which line is on top; a tie between Tenkan and Kijun
            // falls on the BLTK side because of >=.
            BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars.
            SenkouA = JalveVel.Edge.Scripting.FormulaBase.REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KIJUNPERIOD, which is 52 bars with the
            // default 26, shifted by the same KIJUNPERIOD bars as SenkouA.
            SenkouB = JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 2 * KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper cloud edges on each bar, whichever span
            // holds them.
            MnSAB = JalveVel.Edge.Scripting.FormulaBase.MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            MxSAB = JalveVel.Edge.Scripting.FormulaBase.MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            // BLSAB and BRSAB split bars by which span is on top, and a tie falls on the BLSAB
            // side.
            BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Fill_Sky shades between the lower of Tenkan/Kijun and the top of the cloud only on
            // bars where both lines sit strictly above both spans.
            Fill_Sky = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            Fill_Sky.SetAttrs("Brush#307FFF00");
            // Fill_Ear is the mirror case: it shades only where both Tenkan and Kijun lie strictly
            // below the bottom of the cloud. On bars where the pair overlaps the cloud, neither
            // fill applies.
            Fill_Ear = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Fill_Ear.SetAttrs("Brush#30F4A460");
            // Fill_CloAb and Fill_CloBl colour the cloud by which span is higher. The conditions
            // are strict, so on a bar where the spans are equal neither shades.
            Fill_CloAb = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Fill_CloAb.SetAttrs("Brush#300000FF");
            Fill_CloBl = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Fill_CloBl.SetAttrs("Brush#30FF0000");
            // Fill_SpnAb and Fill_SpnBl shade the gap between Tenkan and Kijun in two colours by
            // which line is higher, and equal values again get no fill.
            Fill_SpnAb = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Fill_SpnAb.SetAttrs("Brush#3500FFFF");
            Fill_SpnBl = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Fill_SpnBl.SetAttrs("Brush#30FF00FF");
            // The value text of the Ichimoku lines is turned off.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // SMA1 to SMA5 stand for close, Tenkan, Kijun, SenkouA and SenkouB in the ordering
            // tests below, so each test reads as a chain of five names.
            SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each ordering test gives its weight when the five values stand in one exact strict
            // order, and 0 otherwise. P10 scores 10 for close > Tenkan > Kijun > SenkouA >
            // SenkouB. For example, with 120, 115, 110, 105 and 100, P10 is 10 and every other
            // test fails, because each requires a different order of at least one pair.
            P10 = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // The weight-9 orders each differ from the full P10 chain by one swap of neighbours.
            // Con9A, for example, swaps only SenkouA and SenkouB.
            Con9A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            Con9B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            Con9C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            Con9D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // A bar can meet at most one strict ordering of the five values, so each group sum
            // such as P9 is either 0 or its group's weight.
            P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // The weight-8 orders follow, with the same pattern of one IF per ordering and a group
            // sum.
            Con8A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            Con8B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            Con8C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            // The weight-7 orders; each is an exact five-way chain like the ones above.
            Con7A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            Con7B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            Con7C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            Con7D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            Con7E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            Con7F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            // The weight-6 orders.
            Con6A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            Con6B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            Con6C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            Con6D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            Con6E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            Con6F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            Con6G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            // The weight-5 orders.
            Con5A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            Con5B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            Con5C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            Con5D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            Con5E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            Con5F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            // The weight-4 orders.
            Con4A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            Con4B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            Con4C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            Con4D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // The weight-3 orders, ten chains in all, summed into P3.
            Con3A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            Con3B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            Con3C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            Con3D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            Con3E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            Con3F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            Con3G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            Con3H = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            Con3I = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            Con3J = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            // The weight-2 orders.
            Con2A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            Con2B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            Con2C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            Con2D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            Con2E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            Con2F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            // The weight-1 orders, ten chains in all, summed into P1.
            Con1A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            Con1B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            Con1C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            Con1D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            Con1E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            Con1F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            Con1G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            Con1H = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            Con1I = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            Con1J = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // Negative weights cover orders where the close drifts down the ranking. The ones
            // checked here reverse a positive chain with the sign flipped: ConM9D reverses Con9A
            // and ConM8B reverses Con8A.
            ConM1A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            ConM1B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            ConM1C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            ConM1D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            ConM1E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            ConM1F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            ConM1G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            ConM1H = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            ConM1I = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            ConM1J = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            // The weight -2 orders.
            ConM2A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            ConM2B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            ConM2C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            ConM2D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            ConM2E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            ConM2F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            // The weight -3 orders, ten chains in all.
            ConM3A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            ConM3B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            ConM3C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            ConM3D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            ConM3E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            ConM3F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            ConM3G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            ConM3H = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            ConM3I = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            ConM3J = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            // The weight -4 orders.
            ConM4A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            ConM4B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            ConM4C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            ConM4D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            // The weight -5 orders.
            ConM5A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            ConM5B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            ConM5C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            ConM5D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            ConM5E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            ConM5F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            // The weight -6 orders, seven chains in all.
            ConM6A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            ConM6B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            ConM6C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            ConM6D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            ConM6E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            ConM6F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            ConM6G = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            // The weight -7 orders.
            ConM7A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            ConM7B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            ConM7C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            ConM7D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            ConM7E = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            ConM7F = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            // The weight -8 orders.
            ConM8A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            ConM8B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            ConM8C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            // The weight -9 orders, each one swap away from the full reverse in M10.
            ConM9A = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            ConM9B = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            ConM9C = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            ConM9D = JalveVel.Edge.Scripting.FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the exact reverse of P10, with SenkouB highest and the close lowest, and
            // scores -10.
            M10 = JalveVel.Edge.Scripting.FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // TotalIC adds all twenty group sums, and at most one of them is nonzero on a bar. So
            // TotalIC is the weight of the single matching order, from -10 to 10. Ties between any
            // two of the five values, or an order with no test above, leave it at 0, and DALDARA 6
            // counts that as bullish.
            TotalIC = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            TotalIC.Name = "TotalIC";
            TotalIC.SetAttrs("Width2,ColorBlack");
            // RT is TotalIC taken from the previous bar.
            RT = JalveVel.Edge.Scripting.FormulaBase.REF(TotalIC, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // DD is the 3-bar average of the typical price, shifted back one bar, so it is built
            // from completed bars before the current one.
            DD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA(((H + L) + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar earlier, so the pair spans four bars of typical price. For
            // example, with typical prices 10, 11, 12 and 13 on the four bars before the current
            // one, DD is 12 and DD1 is 11.
            DD1 = JalveVel.Edge.Scripting.FormulaBase.REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar average of the typical price, shifted back one bar in the same way
            // as DD.
            WD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA(((H + L) + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. They form the pivot channel
            // that Con1 and DALDARA 4 test the close against. When DD equals DD1 the channel has
            // zero width.
            PLmx = JalveVel.Edge.Scripting.FormulaBase.MAX(DD, DD1);
            PLmx.Name = "PLmx";
            PLmn = JalveVel.Edge.Scripting.FormulaBase.MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // fillCloud1 shades the pivot channel where DD has risen above DD1.
            fillCloud1 = FILLRGN(DD > DD1, DD, DD1);
            fillCloud1.SetAttrs("Brush#5000FF00");
            // fillCloud2 shades it where DD has fallen below DD1. Bars with DD equal to DD1 get
            // neither fill.
            fillCloud2 = FILLRGN(DD < DD1, DD, DD1);
            fillCloud2.SetAttrs("Brush#80008000");
            // ML1 and ML2 are the 50- and 200-bar simple moving averages of the close, which the
            // six phase tests below compare with the close.
            ML1 = JalveVel.Edge.Scripting.FormulaBase.MA(CLOSE, 50);
            ML1.Name = "ML1";
            ML2 = JalveVel.Edge.Scripting.FormulaBase.MA(CLOSE, 200);
            ML2.Name = "ML2";
            // The six phase tests match the six strict orderings of ML1, ML2 and the close, so at
            // most one is nonzero on a bar. RecP means ML2 > close > ML1 and scores 1.
            RecP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            // WarnP means ML1 > close > ML2 and scores -1. For example, with ML1 105, ML2 100 and
            // a close of 102, WarnP is -1 and the other five phases are 0.
            WarnP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            // AcumP means close > ML2 > ML1 and scores 2.
            AcumP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            // DispP means ML1 > ML2 > close and scores -2.
            DispP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            // BullP means close > ML1 > ML2 and scores 3. With ML1 105, ML2 100 and a close of
            // 110, Total becomes 3.
            BullP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            // BearP means ML2 > ML1 > close and scores -3.
            BearP = JalveVel.Edge.Scripting.FormulaBase.IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Total is the score of the one matching phase, from -3 to 3. A tie between any two of
            // the three values leaves every phase at 0, so Total is 0; DALDARA 1 colours that
            // blue, and DALDARA 2 leaves the bar uncoloured.
            Total = ((((RecP + WarnP) + AcumP) + DispP) + BullP) + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Con1 places the close against the pivot channel: 1 at or above PLmx, -1 strictly
            // below PLmn, and 0 inside. For example, with PLmx 12, PLmn 11 and a close of 11.5,
            // Con1 is 0.
            Con1 = JalveVel.Edge.Scripting.FormulaBase.IF(CLOSE >= PLmx, 1, JalveVel.Edge.Scripting.FormulaBase.IF(CLOSE < PLmn, -1, 0));
            Con1.Name = "Con1";
            // Con2 reduces Total to its sign: 1 for the bullish phases, -1 for the bearish ones,
            // and 0 on a tie.
            Con2 = JalveVel.Edge.Scripting.FormulaBase.IF(Total > 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF(Total < 0, -1, 0));
            Con2.Name = "Con2";
            // Closeup includes an unchanged close because of >=, so Closeup and CloseDn are
            // complementary. Each bar lands in exactly one of the two series of a colour pair.
            Closeup = CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series shows the price bar (STOCK) only where its mode and state hold, and
            // NaN elsewhere. The series for one DALDARA value therefore split the bars between them,
            // and each bar is drawn once.
            AA1 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Each attribute string sets a line width of 2, a single-colour bar style, and a body
            // fill (BRUSH) and outline (COLOR). Up and unchanged bars get a white body, and down
            // bars a body in the outline colour, so one hue shows both directions.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA2 is the down-close partner of AA1, and both are blue. In DALDARA 1, a Total of 0
            // still falls on the blue side because the test is >=.
            AA2 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // AA3 and AA4 colour bearish-phase bars red, as a hollow body on up closes and a
            // filled body on down closes.
            AA3 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA4 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In DALDARA 2, bars are coloured by phase. Bars with Total 0 match no series and get no
            // colour.
            AA5 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            // Each phase has an up and a down series in one colour; RecP is light green.
            AA6 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            // WarnP bars are orange, and the test compares with -1 because that is WarnP's nonzero
            // value.
            AA7 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            AA8 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            // AcumP bars are green. Each test compares a phase with its own score (2 here), since
            // that is the only nonzero value the phase can take.
            AA9 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            AA10 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // DispP bars are red.
            AA11 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // BullP bars are dark green.
            AA13 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            AA14 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            // BearP bars are dark red.
            AA15 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA16 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // In DALDARA 3, the pivot position (Con1) is crossed with the phase sign (Con2), which
            // gives nine colour cases. Some pairs share a colour: Cyan and Magenta each cover two
            // mixed cases.
            AA17 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA18 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            AA19 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
            AA20 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
            // Below the pivot channel with a tied phase (Con2 0) is plain red, a softer shade than
            // the dark red of a full bearish match.
            AA21 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA22 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Inside the channel during a bearish phase is magenta, the same colour as below the
            // channel during a bullish phase.
            AA23 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            AA24 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            // At or above the channel with a tied phase is plain blue.
            AA25 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA26 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Inside the channel during a bullish phase is cyan, the same colour as above the
            // channel during a bearish phase.
            AA27 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            AA28 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            AA29 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & Closeup, STOCK, double.NaN);
            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            AA30 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            // Inside the channel with a tied phase is gold. For example, with PLmx 12, PLmn 11, a
            // close of 11.5 and ML1 equal to ML2, Con1 and Con2 are both 0.
            AA31 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & Closeup, STOCK, double.NaN);
            AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA32 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & CloseDn, STOCK, double.NaN);
            AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Below the channel during a bullish phase is magenta. This completes the nine
            // pairings of Con1 and Con2, so each bar in this mode matches one pair.
            AA33 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & Closeup, STOCK, double.NaN);
            AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            AA34 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
            AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            // In DALDARA 4, bars are coloured by pivot position alone. A close exactly on PLmn,
            // below PLmx, is gold.
            AA35 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA35.Name = "AA35";
            AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA36 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA36.Name = "AA36";
            AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue covers closes at or above PLmx, so a close equal to PLmx is blue rather than
            // gold.
            AA37 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA37.Name = "AA37";
            AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA38 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA38.Name = "AA38";
            AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers the range from PLmn up to but not including PLmx. When DD equals DD1
            // this range is empty, and every bar is then red or blue.
            AA39 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA39.Name = "AA39";
            AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA40 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA40.Name = "AA40";
            AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // In DALDARA 5, bars are coloured against the Tenkan/Kijun pair. Below MnTK is red, at or
            // above MxTK is blue, and between them (or on MnTK) is gold.
            AA41 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA41.Name = "AA41";
            AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA42 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA42.Name = "AA42";
            AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue covers closes at or above the higher of the two lines.
            AA43 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA43.Name = "AA43";
            AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA44 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA44.Name = "AA44";
            AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers the gap between the lines. When Tenkan equals Kijun the gap is empty,
            // and every bar is red or blue.
            AA45 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA45.Name = "AA45";
            AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA46 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA46.Name = "AA46";
            AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // In DALDARA 6, bars are coloured by the sign of the Ichimoku ordering score. A score of 0
            // counts as bullish.
            AA47 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & TotalIC >= 0 & Closeup, STOCK, double.NaN);
            AA47.Name = "AA47";
            AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA48 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & TotalIC >= 0 & CloseDn, STOCK, double.NaN);
            AA48.Name = "AA48";
            AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Red covers strictly negative TotalIC, the orders where the spans and slower lines
            // rank above the close.
            AA49 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & TotalIC < 0 & Closeup, STOCK, double.NaN);
            AA49.Name = "AA49";
            AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA50 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & TotalIC < 0 & CloseDn, STOCK, double.NaN);
            AA50.Name = "AA50";
            AA50.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The value text of all fifty bar series is turned off, so only the coloured bars
            // show.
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
            // The package lists the bands, the Ichimoku lines and fills, the pivot lines and
            // fills, and all fifty bar series. Intermediate series such as the scores, phases and
            // moving averages are computed but not listed.
            return new JalveVel.Edge.Scripting.FormulaPackage(new [] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Fill_Sky, Fill_Ear, Fill_CloAb, Fill_CloBl, Fill_SpnAb, Fill_SpnBl, DD, DD1, WD, fillCloud1, fillCloud2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44, AA45, AA46, AA47, AA48, AA49, AA50}, "");
        }
        /// <summary>
        /// Short display name of the indicator.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// The description lists DALDARA 1 to 5.
        /// </summary>
        public override string Description => "DALDARA = 1 : Total Bullish Bearish\nDALDARA = 2 : Phases\nDALDARA = 3 PL Dot & Total Bull Bear\nDALDARA = 4 : PL Dot\nDALDARA = 5 : Tenkan Cloud";
    }
}
