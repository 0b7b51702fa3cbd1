/*
 * Draws a price overlay with four deviation bands around a lagged typical-price average, Ichimoku
 * lines with shaded regions, a pair of short lagged averages, and coloured price bars. Run builds
 * every series from the bar data that DataProvider holds, so the assignment at its start must come
 * before any series is built. Later series are built from earlier ones, such as the cloud fills
 * from Tenkan, Kijun and the Senkou lines, and the bar colours from Trend, PLmn/PLmx or MnTK/MxTK.
 * The DALDARA parameter picks which group of bar-colouring conditions is active, and the package
 * returned lists the drawn series in order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK;
[UserCategory("HK")]
public class DALDARA_HK_TwoCCGreater_15_Trend_w_IC_BB60_PL_Dots : FormulaBase
{
    /// <summary>
    /// Run reads these fields, and this class never assigns them; each one has a parameter of the
    /// same name, in different case, registered in the constructor.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double TYPE1;
    public double BBN;
    public double PZ1;
    public double PZ2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    public double DALDARA;
    public DALDARA_HK_TwoCCGreater_15_Trend_w_IC_BB60_PL_Dots()
    {
        AddParam("N1", "5", "2", "200", "", FormulaParamType.Regular);
        AddParam("N2", "17", "3", "400", "", FormulaParamType.Regular);
        AddParam("N3", "5", "2", "200", "", FormulaParamType.Regular);
        AddParam("Type1", "5", "1", "8", "", FormulaParamType.Regular);
        AddParam("BBN", "60", "10", "100", "", FormulaParamType.Regular);
        AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Regular);
        AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Regular);
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Regular);
        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Regular);
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Regular);
        AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Regular);
    }
    /// <summary>
    /// Builds every series bar-wise in one pass; nothing is kept between calls except the
    /// DataProvider assignment.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // MID is the previous bar's average of typical price (H+L+C)/3 over BBN bars, while the
        // deviation terms below are not shifted, so each band is last bar's centre plus this bar's
        // spread of CLOSE.
        FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
        MID.Name = "MID";
        MID.SetAttrs("Width3,ColorBlue");
        // With Pz1=1 and Pz2=2, HL/LL sit one population standard deviation from MID and HL2/LL2
        // sit two.
        FormulaData HL = MID + (PZ1) * STDP(CLOSE, BBN);
        HL.Name = "HL";
        HL.SetAttrs("Width2,ColorBlack");
        FormulaData LL = MID - (PZ1) * STDP(CLOSE, BBN);
        LL.Name = "LL";
        LL.SetAttrs("Width2,ColorBlack");
        FormulaData HL2 = MID + (PZ2) * STDP(CLOSE, BBN);
        HL2.Name = "HL2";
        HL2.SetAttrs("Width2,ColorBlack");
        FormulaData LL2 = MID - (PZ2) * STDP(CLOSE, BBN);
        LL2.Name = "LL2";
        LL2.SetAttrs("Width2,ColorBlack");
        SETTEXTVISIBLE(MID, false);
        SETTEXTVISIBLE(HL, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HL2, false);
        SETTEXTVISIBLE(LL2, false);
        // Tenkan and Kijun are midpoints of the highest high and lowest low over their periods;
        // for a 9-bar high of 110 and low of 100, Tenkan is 105.
        FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs("ColorCyan");
        FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
        Kijun.Name = "Kijun";
        Kijun.SetAttrs("ColorMagenta");
        // With Chikou_Plt at 0 the line is NaN on every bar and draws nothing; otherwise it takes
        // CLOSE at a negative offset of KijunPeriod, the opposite shift to the Senkou lines.
        FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs("ColorBlack");
        // MnTK and MxTK are the lower and upper of Tenkan and Kijun per bar; the outside-cloud
        // fills and the mode 3 bar colours use them.
        FormulaData MnTK = MIN([Tenkan, Kijun]);
        MnTK.Name = "MnTK";
        FormulaData MxTK = MAX([Tenkan, Kijun]);
        MxTK.Name = "MxTK";
        FormulaData BLTK = (Tenkan >= Kijun);
        BLTK.Name = "BLTK";
        FormulaData BRTK = (Tenkan < Kijun);
        BRTK.Name = "BRTK";
        // SenkouA at a bar is the Tenkan/Kijun midpoint from KijunPeriod bars earlier.
        FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
        // SenkouB uses a window twice KijunPeriod long, 52 bars by default, then takes the same
        // KijunPeriod shift as SenkouA.
        FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
        FormulaData MnSAB = MIN([SenkouA, SenkouB]);
        MnSAB.Name = "MnSAB";
        FormulaData MxSAB = MAX([SenkouA, SenkouB]);
        MxSAB.Name = "MxSAB";
        FormulaData BLSAB = (SenkouA >= SenkouB);
        BLSAB.Name = "BLSAB";
        FormulaData BRSAB = (SenkouA < SenkouB);
        BRSAB.Name = "BRSAB";
        // GFill shades where both Tenkan and Kijun are above the whole cloud, and BFill where both
        // are below it; bars partly inside the cloud get neither.
        FormulaData GFill = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
        GFill.SetAttrs("Brush#307FFF00");
        FormulaData BFill = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
        BFill.SetAttrs("Brush#30F4A460");
        // The cloud and Tenkan/Kijun fills use strict comparisons, so a bar where the two lines
        // are equal is shaded by neither fill of its pair.
        FormulaData BLFill = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
        BLFill.SetAttrs("Brush#300000FF");
        FormulaData BRFill = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
        BRFill.SetAttrs("Brush#30FF0000");
        FormulaData BLTKFill = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
        BLTKFill.SetAttrs("Brush#3500FFFF");
        FormulaData BRTKFill = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
        BRTKFill.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);
        // DD is last bar's 3-bar typical-price average, and DD1 is DD one bar earlier, so DD1
        // trails the current bar by two.
        FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1 = REF(DD, 1);
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
        WD.Name = "WD";
        WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn bound the strip between DD and DD1; mode 2 colours bars by where CLOSE
        // falls against this strip.
        FormulaData PLmx = MAX([DD, DD1]);
        PLmx.Name = "PLmx";
        FormulaData PLmn = MIN([DD, DD1]);
        PLmn.Name = "PLmn";
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);
        // PLU shades the strip where DD has risen above DD1, PLD where it has fallen; equal values
        // give no shade.
        FormulaData PLU = FILLRGN(DD > DD1, DD, DD1);
        PLU.SetAttrs("Brush#5000FF00");
        FormulaData PLD = FILLRGN(DD < DD1, DD, DD1);
        PLD.SetAttrs("Brush#80008000");
        // Price is chosen by Type1 as in the Description; the default 5 is (O+C)/2.
        FormulaData Price = IF(TYPE1 == 1, O, IF(TYPE1 == 2, H, IF(TYPE1 == 3, L, IF(TYPE1 == 4, C, IF(TYPE1 == 5, (O + C) / 2, IF(TYPE1 == 6, (H + L) / 2, IF(TYPE1 == 7, (H + L + C) / 3, (O + H + L + C) / 4)))))));
        Price.Name = "Price";
        // SUM over 2 bars counts how many of the last two closes are below, or above,
        // MA(Price,15), and ">1" needs both; two closes below give -1, two above give 1, one of
        // each gives 0.
        FormulaData Trend = IF(SUM(C < MA(Price, 15), 2) > 1, -1, IF(SUM(C > MA(Price, 15), 2) > 1, 1, 0));
        Trend.Name = "Trend";
        Trend.SetAttrs("colorstick");
        // Closeup and CloseDn split every bar: a close equal to the prior close counts as up, so
        // each AA pair below has one member live per bar.
        FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
        Closeup.Name = "Closeup";
        FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
        CloseDn.Name = "CloseDn";
        // Each AA series draws the bar only when DALDARA and its own conditions match and is NaN
        // otherwise. With DALDARA at 0, every AA series is NaN and no bars are coloured.
        FormulaData AA1 = IF(DALDARA == 1 & Trend == 1 & Closeup, STOCK, double.NaN);
        AA1.Name = "AA1";
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
        FormulaData AA2 = IF(DALDARA == 1 & Trend == 1 & CloseDn, STOCK, double.NaN);
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
        FormulaData AA3 = IF(DALDARA == 1 & Trend == -1 & Closeup, STOCK, double.NaN);
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        FormulaData AA4 = IF(DALDARA == 1 & Trend == -1 & CloseDn, STOCK, double.NaN);
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData AA5 = IF(DALDARA == 1 & Trend == 0 & Closeup, STOCK, double.NaN);
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA6 = IF(DALDARA == 1 & Trend == 0 & CloseDn, STOCK, double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // In mode 2 CLOSE below PLmn is red, at or above PLmx is blue, and between is gold; when
        // DD equals DD1, PLmn equals PLmx, so the gold test cannot hold and bars are only red or
        // blue.
        FormulaData AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // A close exactly on PLmn, below PLmx, is gold. A close equal to PLmx falls under the
        // >= test above instead.
        FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Mode 3 applies the same red, blue and gold split as mode 2, but against the lower and
        // upper of Tenkan and Kijun instead of the DD strip.
        FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // As in mode 2, a close exactly on MnTK, below MxTK, is gold.
        FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
        AA17.Name = "AA17";
        AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
        AA18.Name = "AA18";
        AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Hides the value text for every AA bar series so only the coloured bars show.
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
        // The package holds only drawn series; helpers such as Price, Trend, PLmx and MnTK feed
        // the conditions but are not returned.
        return new FormulaPackage(
        [
            MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, GFill, BFill, BLFill, BRFill, BLTKFill, BRTKFill, DD, DD1, WD, PLU, PLD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18
        ], "");
    }
    public override string LongName
    {
        get
        {
            return "Bands";
        }
    }
    public override string Description
    {
        get
        {
            // The Price line here is the same Type1 selection used in Run, written with :=, == and
            // full OHLC names.
            return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
        }
    }
}
