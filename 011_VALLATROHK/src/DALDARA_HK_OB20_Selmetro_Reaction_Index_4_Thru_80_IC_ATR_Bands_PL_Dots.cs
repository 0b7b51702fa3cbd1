/*
 * Builds a chart overlay of price bands, an Ichimoku cloud, short typical-price averages and
 * coloured bars, all as whole series computed in one pass of Run. Run takes the data provider,
 * smooths typical price and ATR to place four pairs of bands, then draws Tenkan, Kijun, the Senkou
 * spans and their shaded regions. It then scores twenty range-volume-close tests and sets the DD
 * and WD lines. The DALDARA parameter picks which of three bar-colouring groups draws: 1 to 21 use
 * the twenty tests, 22 uses the DD lines and 23 uses Tenkan and Kijun. The remaining fields hold
 * periods and switches that the constructor registers as parameters.
 */
using System.ComponentModel;
using System.Drawing;
using VALLATRO;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;

namespace VALLATRO.HK
{
    #region "Compiled: DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots" 
#region " DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots; "

[JalveVel.Edge.UserCategory("HK")]
public class DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
{
    /// <summary>
    /// Period of the typical-price average behind MID, and through it the centre of every band.
    /// </summary>
    public double BBN;
    public double P1;
    public double P2;
    /// <summary>
    /// Window in bars for the Tenkan high/low midpoint.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Window for Kijun; it is also the forward and backward shift for both Senkou spans and
    /// Chikou, and doubled it sets the SenkouB window (52 bars at the default 26).
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// 0 blanks Chikou on every bar; any other value draws it.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Selects the bar-colouring mode read by the AA series: 0 draws none, 1 to 21 use Total or one
    /// of A1 to A20, 22 uses PLmx and PLmn, 23 uses MnTK and MxTK.
    /// </summary>
    public double DALDARA;

    /// <summary>
    /// Each AddParam gives a name, a default and a lower and upper bound, as in BBN defaulting to
    /// 60 within 10 to 100.
    /// </summary>
    public DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots() { AddParam("BBN", "60", "10", "100", ""); AddParam("P1", "1", ".8", "3", ""); AddParam("P2", "2", "1.8", "4", ""); AddParam("TenkanPeriod", "9", "0", "100", ""); AddParam("KijunPeriod", "26", "0", "100", ""); AddParam("Chikou_Plt", "0", "0", "1", ""); AddParam("DALDARA", "2", "0", "23", ""); }
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned first, because every series below is built from the price and volume data of
        // this provider.
        DataProvider = DP;
        // Typical price is (H+L+C)/3, so H 12, L 9, C 10.5 gives 10.5. MID averages it over BBN
        // bars and shifts it one bar back, so a bar's value uses data only up to the previous bar.
        FormulaData MID = REF(MA(((H + L + C) / 3.0), BBN), 1.0);
        {MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");  };
        // Base smooths MID again over 60 bars, and all bands and Cen centre on Base, not on MID.
        FormulaData Base = MA(MID, 60.0);
        {Base.Name = "Base";  };
        FormulaData AtrRaw = (1.0 * ATR(10.0));
        {AtrRaw.Name = "A";  };
        // TR averages the 10-bar ATR over 60 bars, so the band width changes slowly.
        FormulaData TR = MA(AtrRaw, 60.0);
        {TR.Name = "TR";  };
        // The bands are Base plus or minus TR times 1.618, 2.618, 4.25 or 6.85. With Base 100 and
        // TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror
        // these below 100.
        FormulaData UB4 = (Base + (6.85 * TR));
        {UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");   };
        // Each band has its text display switched off; only the line is meant to show.
        SETTEXTVISIBLE(UB4, false);
        FormulaData UB3 = (Base + (4.250 * TR));
        {UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");   };
        SETTEXTVISIBLE(UB3, false);
        FormulaData UB2 = (Base + (2.618 * TR));
        {UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");   };
        SETTEXTVISIBLE(UB2, false);
        FormulaData UB1 = (Base + (1.618 * TR));
        {UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");   };
        SETTEXTVISIBLE(UB1, false);
        // Cen draws the Base line itself between the upper and lower bands.
        FormulaData Cen = Base.Clone();
        {Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");   };
        SETTEXTVISIBLE(Cen, false);
        FormulaData LB1 = (Base - (1.618 * TR));
        {LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");   };
        SETTEXTVISIBLE(LB1, false);
        FormulaData LB2 = (Base - (2.618 * TR));
        {LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");   };
        SETTEXTVISIBLE(LB2, false);
        FormulaData LB3 = (Base - (4.250 * TR));
        {LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");   };
        SETTEXTVISIBLE(LB3, false);
        FormulaData LB4 = (Base - (6.85 * TR));
        {LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");   };
        SETTEXTVISIBLE(LB4, false);
        // The midpoint of the highest high and lowest low in the window: a high of 110 and a low
        // of 100 give 105.
        FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0);
        {Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");   };
        FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0);
        {Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");   };
        // REF with a negative count reads ahead, so each bar shows the close KIJUNPERIOD bars
        // later. With the default CHIKOU_PLT of 0 the whole series is NaN and nothing is drawn.
        FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, (-1 * KIJUNPERIOD)));
        {Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");   };
        // MnTK and MxTK bound the Tenkan-Kijun pair; they feed the first two cloud fills and the
        // DALDARA 23 colouring.
        FormulaData MnTK = MIN(Tenkan, Kijun);
        {MnTK.Name = "MnTK";  };
        FormulaData MxTK = MAX(Tenkan, Kijun);
        {MxTK.Name = "MxTK";  };
        (Tenkan >= Kijun).Name = "BLTK";
        (Tenkan < Kijun).Name = "BRTK";
        // SenkouA is the Tenkan-Kijun average from KIJUNPERIOD bars back.
        FormulaData SenkouA = REF(((Tenkan + Kijun) / 2.0), KIJUNPERIOD);
        {SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");   };
        // SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars, shifted back by
        // KIJUNPERIOD like SenkouA.
        FormulaData SenkouB = REF(((HHV(H, (2.0 * KIJUNPERIOD)) + LLV(L, (2.0 * KIJUNPERIOD))) / 2.0), KIJUNPERIOD);
        {SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");   };
        // MnSAB and MxSAB are the bottom and top of the cloud, used only by the fills below.
        FormulaData MnSAB = MIN(SenkouA, SenkouB);
        {MnSAB.Name = "MnSAB";  };
        FormulaData MxSAB = MAX(SenkouA, SenkouB);
        {MxSAB.Name = "MxSAB";  };
        (SenkouA >= SenkouB).Name = "BLSAB";
        (SenkouA < SenkouB).Name = "BRSAB";
        // Fills the gap between the lower of Tenkan and Kijun and the cloud top, only on bars
        // where both lines sit wholly above the cloud.
        FormulaData _FILLRGN0_ = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
        _FILLRGN0_.SetAttrs("Brush#307FFF00");
        // The mirror case: fills the gap between the upper of Tenkan and Kijun and the cloud
        // bottom when both lie wholly below it.
        FormulaData _FILLRGN1_ = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
        _FILLRGN1_.SetAttrs("Brush#30F4A460");
        // The cloud itself is shaded in one colour where SenkouA is higher and in another where
        // SenkouB is; where the two spans are equal neither region fills.
        FormulaData _FILLRGN2_ = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
        _FILLRGN2_.SetAttrs("Brush#300000FF");
        FormulaData _FILLRGN3_ = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
        _FILLRGN3_.SetAttrs("Brush#30FF0000");
        // Shades between Tenkan and Kijun by which line is higher, with no fill on bars where they
        // are equal.
        FormulaData _FILLRGN4_ = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
        _FILLRGN4_.SetAttrs("Brush#3500FFFF");
        FormulaData _FILLRGN5_ = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
        _FILLRGN5_.SetAttrs("Brush#30FF00FF");
        // The Ichimoku lines keep their drawn lines but have their text display switched off.
        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);
        // DD is the 3-bar typical-price average taken from the previous bar, and DD1 is one bar
        // older. PLmx and PLmn mark the upper and lower pivot lines that DALDARA 22 tests against.
        FormulaData DD = REF(MA(((H + L + C) / 3.0), 3.0), 1.0);
        {DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");   };
        FormulaData DD1 = REF(DD, 1.0);
        {DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");   };
        // WD is the 15-bar typical-price average from the previous bar; it is drawn as a line, and
        // no test below reads it.
        FormulaData WD = REF(MA(((H + L + C) / 3.0), 15.0), 1.0);
        {WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");   };
        FormulaData PLmx = MAX(DD, DD1);
        {PLmx.Name = "PLmx";  };
        FormulaData PLmn = MIN(DD, DD1);
        {PLmn.Name = "PLmn";  };
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);
        // Shades between DD and DD1 in a lighter brush while DD is rising and a darker one while
        // it is falling; bars where they are equal get no fill.
        FormulaData _FILLRGN6_ = FILLRGN((DD > DD1), DD, DD1);
        _FILLRGN6_.SetAttrs("Brush#5000FF00");
        FormulaData _FILLRGN7_ = FILLRGN((DD < DD1), DD, DD1);
        _FILLRGN7_.SetAttrs("Brush#80008000");
        // Divides the bar range relative to its 4-bar EMA by the volume relative to its 4-bar EMA,
        // then multiplies by the 4-bar close change. The flag is 1 when the product is zero or
        // above. Example: range 2 against EMA 1 gives 2, volume 500 against EMA 1000 gives 0.5, so
        // the ratio is 4. A close of 101 against 103 four bars ago gives -2, a product of -8 and a
        // flag of 0. A bar with H equal to L, or an unchanged close, makes the product zero and
        // the flag 1.
        FormulaData A1 = IF((((H - L) / EMA((H - L), 4.0)) / (V / EMA(V, 4.0))) * (C - REF(C, 4.0)) >= 0, 1.0, 0.0);
        {A1.Name = "A1";  };
        // A2 to A20 repeat the A1 test with the period stepping by 4, from 8 up to 80 bars in A20.
        FormulaData A2 = IF((((H - L) / EMA((H - L), 8.0)) / (V / EMA(V, 8.0))) * (C - REF(C, 8.0)) >= 0, 1.0, 0.0);
        {A2.Name = "A2";  };
        FormulaData A3 = IF((((H - L) / EMA((H - L), 12.0)) / (V / EMA(V, 12.0))) * (C - REF(C, 12.0)) >= 0, 1.0, 0.0);
        {A3.Name = "A3";  };
        FormulaData A4 = IF((((H - L) / EMA((H - L), 16.0)) / (V / EMA(V, 16.0))) * (C - REF(C, 16.0)) >= 0, 1.0, 0.0);
        {A4.Name = "A4";  };
        FormulaData A5 = IF((((H - L) / EMA((H - L), 20.0)) / (V / EMA(V, 20.0))) * (C - REF(C, 20.0)) >= 0, 1.0, 0.0);
        {A5.Name = "A5";  };
        FormulaData A6 = IF((((H - L) / EMA((H - L), 24.0)) / (V / EMA(V, 24.0))) * (C - REF(C, 24.0)) >= 0, 1.0, 0.0);
        {A6.Name = "A6";  };
        FormulaData A7 = IF((((H - L) / EMA((H - L), 28.0)) / (V / EMA(V, 28.0))) * (C - REF(C, 28.0)) >= 0, 1.0, 0.0);
        {A7.Name = "A7";  };
        FormulaData A8 = IF((((H - L) / EMA((H - L), 32.0)) / (V / EMA(V, 32.0))) * (C - REF(C, 32.0)) >= 0, 1.0, 0.0);
        {A8.Name = "A8";  };
        FormulaData A9 = IF((((H - L) / EMA((H - L), 36.0)) / (V / EMA(V, 36.0))) * (C - REF(C, 36.0)) >= 0, 1.0, 0.0);
        {A9.Name = "A9";  };
        FormulaData A10 = IF((((H - L) / EMA((H - L), 40.0)) / (V / EMA(V, 40.0))) * (C - REF(C, 40.0)) >= 0, 1.0, 0.0);
        {A10.Name = "A10";  };
        FormulaData A11 = IF((((H - L) / EMA((H - L), 44.0)) / (V / EMA(V, 44.0))) * (C - REF(C, 44.0)) >= 0, 1.0, 0.0);
        {A11.Name = "A11";  };
        FormulaData A12 = IF((((H - L) / EMA((H - L), 48.0)) / (V / EMA(V, 48.0))) * (C - REF(C, 48.0)) >= 0, 1.0, 0.0);
        {A12.Name = "A12";  };
        FormulaData A13 = IF((((H - L) / EMA((H - L), 52.0)) / (V / EMA(V, 52.0))) * (C - REF(C, 52.0)) >= 0, 1.0, 0.0);
        {A13.Name = "A13";  };
        FormulaData A14 = IF((((H - L) / EMA((H - L), 56.0)) / (V / EMA(V, 56.0))) * (C - REF(C, 56.0)) >= 0, 1.0, 0.0);
        {A14.Name = "A14";  };
        FormulaData A15 = IF((((H - L) / EMA((H - L), 60.0)) / (V / EMA(V, 60.0))) * (C - REF(C, 60.0)) >= 0, 1.0, 0.0);
        {A15.Name = "A15";  };
        FormulaData A16 = IF((((H - L) / EMA((H - L), 64.0)) / (V / EMA(V, 64.0))) * (C - REF(C, 64.0)) >= 0, 1.0, 0.0);
        {A16.Name = "A16";  };
        FormulaData A17 = IF((((H - L) / EMA((H - L), 68.0)) / (V / EMA(V, 68.0))) * (C - REF(C, 68.0)) >= 0, 1.0, 0.0);
        {A17.Name = "A17";  };
        FormulaData A18 = IF((((H - L) / EMA((H - L), 72.0)) / (V / EMA(V, 72.0))) * (C - REF(C, 72.0)) >= 0, 1.0, 0.0);
        {A18.Name = "A18";  };
        FormulaData A19 = IF((((H - L) / EMA((H - L), 76.0)) / (V / EMA(V, 76.0))) * (C - REF(C, 76.0)) >= 0, 1.0, 0.0);
        {A19.Name = "A19";  };
        FormulaData A20 = IF((((H - L) / EMA((H - L), 80.0)) / (V / EMA(V, 80.0))) * (C - REF(C, 80.0)) >= 0, 1.0, 0.0);
        {A20.Name = "A20";  };
        // Total counts how many of the twenty tests read 1, so it runs from 0 to 20. If fourteen
        // periods pass, Total is 14.
        FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20));
        {Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");   };
        FormulaData TotalA = MA(Total, 5.0);
        {TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");   };
        // A close equal to the previous close counts as up, so Closeup and CloseDn split bars with
        // no overlap.
        FormulaData Closeup = (CLOSE >= REF(CLOSE, 1.0));
        {Closeup.Name = "Closeup";  };
        FormulaData CloseDn = (CLOSE < REF(CLOSE, 1.0));
        {CloseDn.Name = "CloseDn";  };
        // Bar colouring by DALDARA: 1 compares Total with the previous bar, 2 to 21 select one
        // single-period flag (DALDARA 2 uses A1, the 4-bar test, up to DALDARA 21 using A20, the 80-bar
        // test). AA1 takes bars where that test reads weak and the close did not fall; the value
        // is STOCK so the bar itself is drawn, otherwise NaN draws nothing. Any DALDARA of 0 or
        // outside 1 to 21 leaves this series empty.
        FormulaData AA1 = IF((((DALDARA == 1) & (Total < REF(Total, 1.0))) & Closeup), STOCK, IF((((DALDARA == 2) & (A1 == 0)) & Closeup), STOCK, IF((((DALDARA == 3) & (A2 == 0)) & Closeup), STOCK, IF((((DALDARA == 4) & (A3 == 0)) & Closeup), STOCK, IF((((DALDARA == 5) & (A4 == 0)) & Closeup), STOCK, IF((((DALDARA == 6) & (A5 == 0)) & Closeup), STOCK, IF((((DALDARA == 7) & (A6 == 0)) & Closeup), STOCK, IF((((DALDARA == 8) & (A7 == 0)) & Closeup), STOCK, IF((((DALDARA == 9) & (A8 == 0)) & Closeup), STOCK, IF((((DALDARA == 10) & (A9 == 0)) & Closeup), STOCK, IF((((DALDARA == 11) & (A10 == 0)) & Closeup), STOCK, IF((((DALDARA == 12) & (A11 == 0)) & Closeup), STOCK, IF((((DALDARA == 13) & (A12 == 0)) & Closeup), STOCK, IF((((DALDARA == 14) & (A13 == 0)) & Closeup), STOCK, IF((((DALDARA == 15) & (A14 == 0)) & Closeup), STOCK, IF((((DALDARA == 16) & (A15 == 0)) & Closeup), STOCK, IF((((DALDARA == 17) & (A16 == 0)) & Closeup), STOCK, IF((((DALDARA == 18) & (A17 == 0)) & Closeup), STOCK, IF((((DALDARA == 19) & (A18 == 0)) & Closeup), STOCK, IF((((DALDARA == 20) & (A19 == 0)) & Closeup), STOCK, IF((((DALDARA == 21) & (A20 == 0)) & Closeup), STOCK, double.NaN)))))))))))))))))))));
        {AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");   };
        // AA2 applies the same test as AA1 to bars whose close fell, and its filled dark-red body
        // sets them apart from AA1's white body.
        FormulaData AA2 = IF((((DALDARA == 1) & (Total < REF(Total, 1.0))) & CloseDn), STOCK, IF((((DALDARA == 2) & (A1 == 0)) & CloseDn), STOCK, IF((((DALDARA == 3) & (A2 == 0)) & CloseDn), STOCK, IF((((DALDARA == 4) & (A3 == 0)) & CloseDn), STOCK, IF((((DALDARA == 5) & (A4 == 0)) & CloseDn), STOCK, IF((((DALDARA == 6) & (A5 == 0)) & CloseDn), STOCK, IF((((DALDARA == 7) & (A6 == 0)) & CloseDn), STOCK, IF((((DALDARA == 8) & (A7 == 0)) & CloseDn), STOCK, IF((((DALDARA == 9) & (A8 == 0)) & CloseDn), STOCK, IF((((DALDARA == 10) & (A9 == 0)) & CloseDn), STOCK, IF((((DALDARA == 11) & (A10 == 0)) & CloseDn), STOCK, IF((((DALDARA == 12) & (A11 == 0)) & CloseDn), STOCK, IF((((DALDARA == 13) & (A12 == 0)) & CloseDn), STOCK, IF((((DALDARA == 14) & (A13 == 0)) & CloseDn), STOCK, IF((((DALDARA == 15) & (A14 == 0)) & CloseDn), STOCK, IF((((DALDARA == 16) & (A15 == 0)) & CloseDn), STOCK, IF((((DALDARA == 17) & (A16 == 0)) & CloseDn), STOCK, IF((((DALDARA == 18) & (A17 == 0)) & CloseDn), STOCK, IF((((DALDARA == 19) & (A18 == 0)) & CloseDn), STOCK, IF((((DALDARA == 20) & (A19 == 0)) & CloseDn), STOCK, IF((((DALDARA == 21) & (A20 == 0)) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
        {AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");   };
        // AA3 and AA4 take the opposite outcome: Total not below its previous value for DALDARA 1,
        // or the selected flag equal to 1 for 2 to 21. Within a mode, the test result and the
        // close direction place a bar in one of AA1 to AA4.
        FormulaData AA3 = IF((((DALDARA == 1) & (Total >= REF(Total, 1.0))) & Closeup), STOCK, IF((((DALDARA == 2) & (A1 == 1)) & Closeup), STOCK, IF((((DALDARA == 3) & (A2 == 1)) & Closeup), STOCK, IF((((DALDARA == 4) & (A3 == 1)) & Closeup), STOCK, IF((((DALDARA == 5) & (A4 == 1)) & Closeup), STOCK, IF((((DALDARA == 6) & (A5 == 1)) & Closeup), STOCK, IF((((DALDARA == 7) & (A6 == 1)) & Closeup), STOCK, IF((((DALDARA == 8) & (A7 == 1)) & Closeup), STOCK, IF((((DALDARA == 9) & (A8 == 1)) & Closeup), STOCK, IF((((DALDARA == 10) & (A9 == 1)) & Closeup), STOCK, IF((((DALDARA == 11) & (A10 == 1)) & Closeup), STOCK, IF((((DALDARA == 12) & (A11 == 1)) & Closeup), STOCK, IF((((DALDARA == 13) & (A12 == 1)) & Closeup), STOCK, IF((((DALDARA == 14) & (A13 == 1)) & Closeup), STOCK, IF((((DALDARA == 15) & (A14 == 1)) & Closeup), STOCK, IF((((DALDARA == 16) & (A15 == 1)) & Closeup), STOCK, IF((((DALDARA == 17) & (A16 == 1)) & Closeup), STOCK, IF((((DALDARA == 18) & (A17 == 1)) & Closeup), STOCK, IF((((DALDARA == 19) & (A18 == 1)) & Closeup), STOCK, IF((((DALDARA == 20) & (A19 == 1)) & Closeup), STOCK, IF((((DALDARA == 21) & (A20 == 1)) & Closeup), STOCK, double.NaN)))))))))))))))))))));
        {AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");   };
        FormulaData AA4 = IF((((DALDARA == 1) & (Total >= REF(Total, 1.0))) & CloseDn), STOCK, IF((((DALDARA == 2) & (A1 == 1)) & CloseDn), STOCK, IF((((DALDARA == 3) & (A2 == 1)) & CloseDn), STOCK, IF((((DALDARA == 4) & (A3 == 1)) & CloseDn), STOCK, IF((((DALDARA == 5) & (A4 == 1)) & CloseDn), STOCK, IF((((DALDARA == 6) & (A5 == 1)) & CloseDn), STOCK, IF((((DALDARA == 7) & (A6 == 1)) & CloseDn), STOCK, IF((((DALDARA == 8) & (A7 == 1)) & CloseDn), STOCK, IF((((DALDARA == 9) & (A8 == 1)) & CloseDn), STOCK, IF((((DALDARA == 10) & (A9 == 1)) & CloseDn), STOCK, IF((((DALDARA == 11) & (A10 == 1)) & CloseDn), STOCK, IF((((DALDARA == 12) & (A11 == 1)) & CloseDn), STOCK, IF((((DALDARA == 13) & (A12 == 1)) & CloseDn), STOCK, IF((((DALDARA == 14) & (A13 == 1)) & CloseDn), STOCK, IF((((DALDARA == 15) & (A14 == 1)) & CloseDn), STOCK, IF((((DALDARA == 16) & (A15 == 1)) & CloseDn), STOCK, IF((((DALDARA == 17) & (A16 == 1)) & CloseDn), STOCK, IF((((DALDARA == 18) & (A17 == 1)) & CloseDn), STOCK, IF((((DALDARA == 19) & (A18 == 1)) & CloseDn), STOCK, IF((((DALDARA == 20) & (A19 == 1)) & CloseDn), STOCK, IF((((DALDARA == 21) & (A20 == 1)) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
        {AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");   };
        // In DALDARA 22 a close exactly on PLmn, below PLmx, is gold. A close equal to PLmx is caught
        // by AA7 and AA8.
        FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn)) & Closeup, STOCK, double.NaN);
        {AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");   };
        // AA5 and AA6 draw closes below both DD lines in red, with a white body on an up close and
        // a red body on a down close.
        FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn)) & CloseDn, STOCK, double.NaN);
        {AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");   };
        // Closes at or above the higher DD line are blue, split by close direction as in AA5 and
        // AA6.
        FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE >= PLmx)) & Closeup, STOCK, double.NaN);
        {AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");   };
        FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx)) & CloseDn, STOCK, double.NaN);
        {AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");   };
        // Gold covers closes from PLmn up to just under PLmx. With DD 10.2 and DD1 10.0, a close
        // of 10.1 is gold, 9.9 is red and 10.2 is blue. When DD equals DD1, PLmn equals PLmx and
        // no close can be gold.
        FormulaData AA9 = IF((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & Closeup, STOCK, double.NaN);
        {AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");   };
        FormulaData AA10 = IF((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & CloseDn, STOCK, double.NaN);
        {AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");   };
        // DALDARA 23 applies the same three-band rule against the lower and upper of Tenkan and Kijun.
        // A close exactly on MnTK is left without colour.
        FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK)) & Closeup, STOCK, double.NaN);
        {AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");   };
        // A close below both Tenkan and Kijun is red, with the body filled on a down close.
        FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK)) & CloseDn, STOCK, double.NaN);
        {AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");   };
        // A close at or above the higher of Tenkan and Kijun is blue.
        FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK)) & Closeup, STOCK, double.NaN);
        {AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");   };
        FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK)) & CloseDn, STOCK, double.NaN);
        {AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");   };
        // The gold band runs from MnTK up to just under MxTK, so a close exactly on MnTK and below
        // MxTK is gold here. When Tenkan equals Kijun the band is empty and no bar is gold.
        FormulaData AA15 = IF((((DALDARA == 23) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & Closeup, STOCK, double.NaN);
        {AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");   };
        FormulaData AA16 = IF((((DALDARA == 23) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & CloseDn, STOCK, double.NaN);
        {AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");   };
        // Every colouring series has its text display switched off, as the bands and Ichimoku
        // lines do above.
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
        // The package holds 41 series: bands, Cen, Ichimoku lines, fills, DD, DD1, WD and AA1 to
        // AA16. MID, Base, AtrRaw, TR, the min/max helpers, PLmx, PLmn, A1 to A20, Total, Closeup
        // and CloseDn are not in it; they only feed those series.
        return new FormulaPackage(new FormulaData [] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, _FILLRGN0_, _FILLRGN1_, _FILLRGN2_, _FILLRGN3_, _FILLRGN4_, _FILLRGN5_, DD, DD1, WD, _FILLRGN6_, _FILLRGN7_, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "" );
    }

        /// <summary>
        /// The display name is "Clouds", which differs from the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
    #endregion //' Compiled: DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots '''''''''''''''''''''''
    #endregion "'DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_ATR_Bands_PL_Dots.vb'"
 }
