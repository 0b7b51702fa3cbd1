/*
 * Builds one chart study from bar prices in a single call to Run: bands scaled by the true range
 * around a smoothed typical price, Ichimoku-style midpoint lines with shaded clouds, a short
 * typical-price ribbon, and recoloured price bars. The constructor registers the tuning
 * parameters, and Run reads its settings from the public double fields. Run assigns the data
 * provider first, then derives each series from high, low and close, with every step reading only
 * series built before it. Two scores drive the bar colouring: TotalIC ranks the close against four
 * Ichimoku lines from -10 to 10, and Total places the close against its 5- and 9-bar averages from
 * -3 to 3. DALDARA picks which of six colouring schemes produces non-NaN bars, and Run returns the
 * drawn series in one fixed array.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Runtime.CompilerServices;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Apart from the base class's DataProvider, the only state is the public parameter fields.
    /// Every series is rebuilt from scratch inside each Run call, so nothing computed in one call
    /// carries into the next.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_5_9_EMA_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window of the typical-price average that MID is built on. It only reaches the bands
        /// through Base, which smooths MID again over a fixed 60 bars.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Window for the highest-high and lowest-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. The same value also sets the forward read of Chikou, the backward
        /// shift of both Senkou lines, and half the SenkouB window, so changing it moves all of
        /// these together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for Chikou: 0 makes every Chikou value NaN, and any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode that the AA series test with ==. Only 1 to 6 match any AA condition.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers seven parameters by name, each with three numeric strings and the Double type.
        /// The first number lies between the other two in every call.
        /// </summary>
        public DALDARA_HK_TADP_C_5_9_EMA_w_IC_ATR_Bands_PL_Dots()
        {
            // Every parameter is declared Double, even the period counts and the 0/1 switch, so
            // Run compares them against whole numbers with == and passes them as doubles to MA,
            // HHV and LLV.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.Double);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Every later series is built from H, L, C, CLOSE, ATR or STOCK, so the provider is
            // assigned before any of them.
            DataProvider = DP;
            //Bands
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // A second 60-bar average on top of MID. This is the centre that all eight bands
            // share.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // The band unit starts as a 10-bar ATR, with a multiplier of 1.
            FormulaData ax = 1 * ATR(10); ax.Name = "A";
            // The 10-bar ATR smoothed over 60 bars. Every band offset is a multiple of this value.
            FormulaData axat = MA(ax, 60); axat.Name = "TR";
            // Cen draws the same values as Base, under its own name and style. Base itself is not
            // in the returned array.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            // The bands sit symmetrically around Base. With Base 100 and axat 2, UB4 is 100 + 6.85
            // × 2 = 113.7 and LB4 is 86.3.
            FormulaData UB4 = (Base + 6.85 * axat); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData LB4 = (Base - 6.85 * axat); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // With the same numbers, UB3 = 100 + 4.25 × 2 = 108.5 and LB3 = 91.5.
            FormulaData UB3 = Base + 4.25 * axat; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData LB3 = Base - 4.25 * axat; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            // UB2 = 100 + 2.618 × 2 = 105.236 and LB2 = 94.764. Together with the 1.618 pair,
            // these make the two inner band pairs.
            FormulaData UB2 = Base + 2.618 * axat; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData LB2 = Base - 2.618 * axat; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            // UB1 = 100 + 1.618 × 2 = 103.236 and LB1 = 96.764, the band pair closest to Cen.
            FormulaData UB1 = Base + 1.618 * axat; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            FormulaData LB1 = Base - 1.618 * axat; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            //Ichimoku Cloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Like Tenkan on the line above, Kijun is the midpoint of the highest high and the
            // lowest low over its window. With a 26-bar high of 120 and a low of 100, Kijun is
            // 110.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reverses the one-bar-back shift used elsewhere, so each bar
            // shows the close from KIJUNPERIOD bars later. Any non-zero CHIKOU_PLT enables this
            // series.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, FormulaData.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the cloud
            // fills and set the gold zone in mode 5.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";

            // Ties count as BLTK, so on each bar exactly one of BLTK and BRTK is true.
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // SenkouA at bar t is the Tenkan–Kijun average computed KIJUNPERIOD bars earlier. With
            // the default of 26, it is the average from bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice KIJUNPERIOD (52 bars at the default), then takes the
            // same KIJUNPERIOD shift back as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB bound the Senkou cloud. The REDTK and GRYTK fills test Tenkan and
            // Kijun against these bounds.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";

            // As with BLTK, equal Senkou values count as BLSAB.
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            //Cloud
            FormulaData REDTK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); REDTK.SetAttrs("Brush#307FFF00");
            // GRYTK fills only when both Tenkan and Kijun lie below the whole Senkou cloud. REDTK,
            // on the line above, fills when both lie above it, and a Tenkan–Kijun pair that
            // straddles the cloud fills neither.
            FormulaData GRYTK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); GRYTK.SetAttrs("Brush#30F4A460");
            // YELSAB and REDSAB shade the Senkou cloud by whichever line is on top. On bars where
            // SenkouA equals SenkouB, neither condition holds and no shading is drawn.
            FormulaData YELSAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); YELSAB.SetAttrs("Brush#300000FF");
            FormulaData REDSAB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); REDSAB.SetAttrs("Brush#30FF0000");
            // BLUTK and GRNTK shade the gap between Tenkan and Kijun in the same way. Their strict
            // tests leave equal values unfilled.
            FormulaData BLUTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); BLUTK.SetAttrs("Brush#3500FFFF");
            FormulaData GRNTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); GRNTK.SetAttrs("Brush#30FF00FF");

            // Hides the value text for the Ichimoku lines while the lines themselves stay in the
            // returned array.
            SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);
            //Price action
            FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB, not moving averages.
            // Every Con line below compares these five values in one strict order.
            FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
            // The highest score needs close > Tenkan > Kijun > SenkouA > SenkouB. With 110, 108,
            // 105, 103 and 100, P10 is 10 and every other Con term is 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
            // Swapping only Tenkan and Kijun drops the score by one step. With close 110, Kijun
            // 108, Tenkan 105, SenkouA 103 and SenkouB 100, Con9B gives 9.
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
            // Adding the Con terms of one weight works as an OR, because at most one ordering
            // holds on any bar. Each P or M group is either its weight or 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            // The same rule gives P8 a value of 8 or 0, and likewise for each later group.
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            // Six orderings give a score of 7.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
            // Seven orderings give a score of 6.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
            // P5 is 5 or 0, from six orderings.
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
            // P4 is 4 or 0, from four orderings.
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
            // Ten orderings give a score of 3.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
            // P2 is 2 or 0, from six orderings.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
            // Ten orderings give a score of 1, the lowest positive weight.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // From here on, orderings score negative. In most of them the close sits below more of
            // the Ichimoku lines.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
            // M1 is -1 or 0. TotalIC can only reach 0 through a tie, or through an ordering that
            // no Con line lists.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
            // M2 is -2 or 0, from six orderings.
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
            // Ten orderings give a score of -3.
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
            // M4 is -4 or 0, from four orderings.
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
            // M5 is -5 or 0, from six orderings.
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
            // Seven orderings give a score of -6.
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
            // M6's neighbour M7 is -7 or 0, from six orderings.
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
            // M8 is -8 or 0, from three orderings.
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
            // M9 is -9 or 0, from four orderings.
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // The lowest score needs SenkouB > SenkouA > Kijun > Tenkan > close, the exact reverse
            // of P10.
            FormulaData ConM10A = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            // M10 passes the single -10 term through under a group name, like the other M groups.
            FormulaData M10 = ConM10A; M10.Name = "M10";

            // Each Con term tests a strict total order, so at most one term is non-zero per bar
            // and TotalIC is just that term's value. Ties between any two series, or orderings
            // that no Con line lists, give 0, and 0 counts as bullish in DALDARA mode 6.
            FormulaData TotalIC = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // TotalIC stays within -10 to 10. Only its sign is read later, by DALDARA mode 6.
            TotalIC.Name = "TotalIC"; TotalIC.SetAttrs("Width2,ColorBlack");
            // RT holds the previous bar's TotalIC.
            FormulaData RT = REF(TotalIC, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");
            // A 3-bar typical-price mean, moved one bar back. At bar t it averages bars t-3 to
            // t-1.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD moved one more bar back. With typical prices 10, 11, 12 and 13 on bars t-4 to
            // t-1, DD1 is 11 and DD is 12.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar typical-price mean, moved one bar back like DD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // With DD 12 and DD1 11, PLmx is 12 and PLmn is 11. Con1 and mode 4 test the close
            // against this pair.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 while DD is higher, as in the 12 over 11 example.
            FormulaData PLupQQQQ = FILLRGN(DD > DD1, DD, DD1); PLupQQQQ.SetAttrs("Brush#5000FF00");
            // Shades while DD is lower. Where DD equals DD1, neither fill draws.
            FormulaData PLdnRRRR = FILLRGN(DD < DD1, DD, DD1); PLdnRRRR.SetAttrs("Brush#80008000");
            // ML1 and ML2 are 5- and 9-bar simple averages of the close. The six phase tests read
            // only these two and the close.
            FormulaData ML1 = MA(CLOSE, 5); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 9); ML2.Name = "ML2";
            // RecP: the fast average is under the slow one and the close sits strictly between
            // them. With ML1 100, ML2 102 and close 101, RecP is 1.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            // WarnP is the mirror case. With ML1 102, ML2 100 and close 101, the fast average is
            // on top, the close lies between them, and WarnP is -1.
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            // AcumP: the fast average is under the slow one, but the close is above both. With ML1
            // 100, ML2 102 and close 103, AcumP is 2.
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            // DispP: the fast average is on top, but the close is below both.
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            // BullP: the fast average is on top and the close is above both.
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            // BearP: the fast average is under the slow one and the close is below both.
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // Each phase needs either ML1 < ML2 or ML1 > ML2, and the close zones within each case
            // do not overlap, so at most one phase is non-zero. Total is that phase's value, or 0
            // when the averages are equal or the close equals one of them.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // The close counts as 1 when it is at or above PLmx, -1 when it is below PLmn, and 0
            // otherwise. With PLmx 12 and PLmn 11, closes of 12.5, 11.5 and 10.9 give 1, 0 and -1.
            FormulaData Con1 = IF(CLOSE >= PLmx, 1, IF(CLOSE < PLmn, -1, 0)); Con1.Name = "Con1";
            // Reduces Total to its sign, so that DALDARA mode 3 can pair it with Con1 across nine
            // combinations.
            FormulaData Con2 = IF(Total > 0, 1, IF(Total < 0, -1, 0)); Con2.Name = "Con2";
            // An unchanged close counts as up, so Closeup and CloseDn split every bar where both
            // closes are defined.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA chooses which group of bar series is non-NaN. Outside 1 to 6 every AA series is
            // NaN and no bars get coloured. In each group, Closeup bars get a white brush, which
            // makes them hollow, and CloseDn bars are filled.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, FormulaData.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, FormulaData.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, FormulaData.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, FormulaData.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 gives each non-zero phase its own colour pair. Bars with a Total of 0 match
            // no mode 2 series and stay uncoloured.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, FormulaData.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, FormulaData.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, FormulaData.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, FormulaData.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, FormulaData.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, FormulaData.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, FormulaData.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, FormulaData.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, FormulaData.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, FormulaData.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, FormulaData.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, FormulaData.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Con1 and Con2 each take only -1, 0 or 1, and AA17 to AA34 cover all nine pairs. In
            // mode 3, every bar with a defined close comparison gets one colour.
            FormulaData AA17 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & Closeup, STOCK, FormulaData.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & CloseDn, STOCK, FormulaData.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Agreement on 1 gives dark blue, and agreement on -1, in the pair above, gives dark
            // red.
            FormulaData AA19 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & Closeup, STOCK, FormulaData.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
            FormulaData AA20 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & CloseDn, STOCK, FormulaData.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
            // When one signal is -1 and the other is 0, the colour follows which one is negative:
            // red when Con1 is -1, magenta when Con2 is -1.
            FormulaData AA21 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & Closeup, STOCK, FormulaData.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA22 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & CloseDn, STOCK, FormulaData.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA23 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & Closeup, STOCK, FormulaData.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            FormulaData AA24 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & CloseDn, STOCK, FormulaData.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            // The matching positive cases are blue when Con1 is 1 and cyan when Con2 is 1.
            FormulaData AA25 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & Closeup, STOCK, FormulaData.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & CloseDn, STOCK, FormulaData.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & Closeup, STOCK, FormulaData.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            FormulaData AA28 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & CloseDn, STOCK, FormulaData.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            // Con1 of 1 with Con2 of -1 shares cyan with the Con2-only bullish case.
            FormulaData AA29 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & Closeup, STOCK, FormulaData.NaN); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            FormulaData AA30 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & CloseDn, STOCK, FormulaData.NaN); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            // Gold marks bars where both signals are neutral.
            FormulaData AA31 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & Closeup, STOCK, FormulaData.NaN); AA31.Name = "AA31"; AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA32 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & CloseDn, STOCK, FormulaData.NaN); AA32.Name = "AA32"; AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Con1 of -1 with Con2 of 1 shares magenta with the Con2-only bearish case.
            FormulaData AA33 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & Closeup, STOCK, FormulaData.NaN); AA33.Name = "AA33"; AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            FormulaData AA34 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & CloseDn, STOCK, FormulaData.NaN); AA34.Name = "AA34"; AA34.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            // A close exactly on PLmn, below PLmx, is gold. Mode 5 does the same for a close
            // equal to MnTK on line 285.
            FormulaData AA35 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, FormulaData.NaN); AA35.Name = "AA35"; AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA36 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, FormulaData.NaN); AA36.Name = "AA36"; AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 4 uses the same limits as Con1, so the blue, red and gold zones match Con1
            // values of 1, -1 and 0. When DD equals DD1, the gold zone is empty.
            FormulaData AA37 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, FormulaData.NaN); AA37.Name = "AA37"; AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA38 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, FormulaData.NaN); AA38.Name = "AA38"; AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close equal to PLmx is already handled by the >= tests above.
            FormulaData AA39 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, FormulaData.NaN); AA39.Name = "AA39"; AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA40 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, FormulaData.NaN); AA40.Name = "AA40"; AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 5 uses the Tenkan–Kijun band instead of PLmn and PLmx. With Tenkan 105 and
            // Kijun 100, a close of 99 is red.
            FormulaData AA41 = IF(DALDARA == 5 & CLOSE < MnTK & Closeup, STOCK, FormulaData.NaN); AA41.Name = "AA41"; AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA42 = IF(DALDARA == 5 & CLOSE < MnTK & CloseDn, STOCK, FormulaData.NaN); AA42.Name = "AA42"; AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In the same example, any close of 105 or higher is blue.
            FormulaData AA43 = IF(DALDARA == 5 & CLOSE >= MxTK & Closeup, STOCK, FormulaData.NaN); AA43.Name = "AA43"; AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA44 = IF(DALDARA == 5 & CLOSE >= MxTK & CloseDn, STOCK, FormulaData.NaN); AA44.Name = "AA44"; AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close from 100 up to, but not including, 105 is gold.
            FormulaData AA45 = IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, FormulaData.NaN); AA45.Name = "AA45"; AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA46 = IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, FormulaData.NaN); AA46.Name = "AA46"; AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 6 splits on the sign of TotalIC. Ties and unlisted orderings give 0, which
            // falls in the blue pair.
            FormulaData AA47 = IF(DALDARA == 6 & TotalIC >= 0 & Closeup, STOCK, FormulaData.NaN); AA47.Name = "AA47"; AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA48 = IF(DALDARA == 6 & TotalIC >= 0 & CloseDn, STOCK, FormulaData.NaN); AA48.Name = "AA48"; AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Any negative Ichimoku ordering score colours the bar red.
            FormulaData AA49 = IF(DALDARA == 6 & TotalIC < 0 & Closeup, STOCK, FormulaData.NaN); AA49.Name = "AA49"; AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA50 = IF(DALDARA == 6 & TotalIC < 0 & CloseDn, STOCK, FormulaData.NaN); AA50.Name = "AA50"; AA50.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Hides the value text for all fifty AA series, so only the recoloured bars show.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false); SETTEXTVISIBLE(AA22, false); SETTEXTVISIBLE(AA23, false); SETTEXTVISIBLE(AA24, false); SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false); SETTEXTVISIBLE(AA27, false); SETTEXTVISIBLE(AA28, false); SETTEXTVISIBLE(AA29, false); SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false); SETTEXTVISIBLE(AA32, false); SETTEXTVISIBLE(AA33, false); SETTEXTVISIBLE(AA34, false); SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false); SETTEXTVISIBLE(AA37, false); SETTEXTVISIBLE(AA38, false); SETTEXTVISIBLE(AA39, false); SETTEXTVISIBLE(AA40, false);
            SETTEXTVISIBLE(AA41, false); SETTEXTVISIBLE(AA42, false); SETTEXTVISIBLE(AA43, false); SETTEXTVISIBLE(AA44, false); SETTEXTVISIBLE(AA45, false);
            SETTEXTVISIBLE(AA46, false); SETTEXTVISIBLE(AA47, false); SETTEXTVISIBLE(AA48, false); SETTEXTVISIBLE(AA49, false); SETTEXTVISIBLE(AA50, false);
                                   
            // Only the series in this array are drawn. Series such as Base, axat, the Con terms,
            // Total and TotalIC serve only as inputs to the listed ones.
            return new FormulaPackage(new FormulaData[] {
                UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,REDTK,GRYTK,YELSAB,REDSAB,BLUTK,GRNTK,DD,DD1,WD,
                PLupQQQQ,PLdnRRRR,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,
                AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29,
                AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44,
                AA45, AA46, AA47, AA48, AA49, AA50
               }, "");
        }

    /// <summary>
    /// The display name is just Bands, not the class name.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    /// <summary>
    /// Newline escapes put each DALDARA value on its own line of the description text.
    /// </summary>
    public override string Description { get { return "DALDARA = 1 : Total Bullish Bearish\nDALDARA = 2 : Phases\nDALDARA = 3 PL Dot & Total Bull Bear\nDALDARA = 4 : PL Dot\nDALDARA = 5 : Tenkan Cloud"; } }
    }
}
