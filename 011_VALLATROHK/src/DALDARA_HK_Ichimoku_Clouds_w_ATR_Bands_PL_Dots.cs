/*
 * Builds one chart overlay from the price series. It draws bands around a doubly smoothed
 * typical-price centre at multiples of a smoothed ATR, the Tenkan, Kijun, Chikou and two Senkou
 * lines with shaded regions between them, and a pair of short lagged typical-price averages with
 * their own fill. Run stores the data provider, derives each series from price data or from series
 * built above it, and returns them together in one FormulaPackage. DALDARA picks which of three
 * rule sets recolours price bars. Each rule yields the bar where it matches and NaN elsewhere.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Every parameter below is a double, so DALDARA and Chikou_Plt are tested by exact equality
    /// against whole numbers. An DALDARA value other than 1, 2 or 3 leaves every bar uncoloured.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Ichimoku_Clouds_w_ATR_Bands_PL_Dots : FormulaBase
    {  
        /// <summary>
        /// Run reads these as window lengths, a Chikou on/off switch and the bar-colour mode
        /// selector.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        public DALDARA_HK_Ichimoku_Clouds_w_ATR_Bands_PL_Dots()
        {
            // Each registration passes a name followed by three numeric strings. For TenkanPeriod
            // these are 9, 0 and 100.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "200", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("BBN", "60", "20", "100", "");
            AddParam("P1", "1", ".8", "2", "");
            AddParam("P2", "2", "1.8", "3", "");
            AddParam("DALDARA", "1", "0", "3", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {  
            // The provider is stored before any series such as H, L or C is read below.
            this.DataProvider = DP;
            // REF(...,1) shifts the average back one bar. With BBN at 60, MID on a bar is the mean
            // typical price of the 60 bars before it, so the current bar never feeds its own
            // value.
            FormulaData MID = REF(MA((H + L + C)/3 , BBN),1);MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
            // MID itself is not returned. It only feeds Base, a 60-bar average of that average.
            FormulaData Base = MA(MID,60);Base.Name="Base";
            FormulaData A = 1*ATR(10);A.Name="A";
            // TR is a 60-bar average of the 10-bar ATR. It is the unit that scales every band
            // offset.
            FormulaData TR = MA(A, 60);TR.Name="TR";
            // Bands sit symmetrically about Base. With Base 100 and TR 2, UB1 to UB4 are 103.236,
            // 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764, 91.5 and
            // 86.3.
            FormulaData UB4= Base+6.85*TR;UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4, false);
            FormulaData UB3= Base+4.25*TR;UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3, false);
            FormulaData UB2= Base+2.618*TR;UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2, false);
            FormulaData UB1= Base+1.618*TR;UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1, false);
            // Cen, not Base, is the centre line placed in the returned package, with its own name
            // and width.
            FormulaData Cen = Base.Clone();Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen, false);
            FormulaData LB1= Base-1.618*TR;LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1, false);
            FormulaData LB2= Base-2.618*TR;LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2, false);
            FormulaData LB3= Base-4.25*TR;LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3, false);
            FormulaData LB4= Base-6.85*TR;LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4, false);
            // Each line is the midpoint of the highest high and lowest low over its window. A
            // 9-bar high of 110 and low of 100 gives a Tenkan of 105.
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;Kijun.Name = "Kijun";Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 the whole series is NaN, so nothing is drawn. Otherwise the
            // negative offset makes bar t show the close of bar t plus KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order the two lines per bar. The region fills and both the DALDARA 1
            // and DALDARA 3 rules test against them.
            FormulaData MnTK = MIN(Tenkan, Kijun);MnTK.Name ="MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);MxTK.Name ="MxTK";
            // BLTK and BRTK are exact complements, because a tie counts as BLTK. The DALDARA 1 rules
            // rely on this so that every bar falls into one branch.
            FormulaData BLTK = Tenkan >= Kijun;BLTK.Name ="BLTK";
            FormulaData BRTK = Tenkan < Kijun;BRTK.Name ="BRTK";
            // Both Senkou lines are shifted by KIJUNPERIOD, so bar t shows the value computed
            // KIJUNPERIOD bars earlier. SenkouB uses a window twice that length, 52 bars with the
            // default 26.
            FormulaData SenkouA = REF(((Tenkan + Kijun)/2),KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF(((HHV(H,(2*KIJUNPERIOD)) + LLV(L,(2*KIJUNPERIOD)))/2),KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);MnSAB.Name ="MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);MxSAB.Name ="MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;BLSAB.Name ="BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;BRSAB.Name ="BRSAB";
            // fillinn shades only where both Tenkan and Kijun clear the top of the cloud. With
            // Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98, it fills 100 to 103. fillout is
            // the mirror case below the cloud.
            FormulaData fillinn = FILLRGN ( ((MnTK) > (MxSAB)) ,(MnTK), (MxSAB));fillinn.SetAttrs("Brush#307FFF00");
            FormulaData fillout = FILLRGN ( ((MxTK) < (MnSAB)) ,(MxTK), (MnSAB));fillout.SetAttrs("Brush#30F4A460");
            // The comparisons are strict, so on bars where the two lines are equal neither cloud
            // fill is drawn. The same holds for the Tenkan/Kijun pair below.
            FormulaData fillKUMOblue = FILLRGN (SenkouA > SenkouB,SenkouA, SenkouB);fillKUMOblue.SetAttrs("Brush#300000FF");
            FormulaData fillKUMOred = FILLRGN (SenkouA < SenkouB,SenkouA, SenkouB);fillKUMOred.SetAttrs("Brush#30FF0000");
            FormulaData fillTKblue = FILLRGN (Tenkan > Kijun,Tenkan, Kijun);fillTKblue.SetAttrs("Brush#3500FFFF");
            FormulaData fillTKred = FILLRGN (Kijun > Tenkan,Tenkan, Kijun);fillTKred.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one bar further
            // back. PLmx and PLmn order the two values for the DALDARA 2 rules.
            FormulaData DD = REF(MA((H + L + C)/3 , 3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C)/3 , 15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);PLmx.Name ="PLmx";
            FormulaData PLmn = MIN(DD, DD1);PLmn.Name ="PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The fill is split by direction, rising DD against falling DD. On bars where DD
            // equals DD1 neither fill is drawn.
            FormulaData fillgrnup = FILLRGN ( DD > DD1 ,DD, DD1);fillgrnup.SetAttrs("Brush#5000FF00");
            FormulaData fillgrndn = FILLRGN ( DD < DD1 ,DD, DD1);fillgrndn.SetAttrs("Brush#80008000");
            // Closeup counts an unchanged close as up, so Closeup and CloseDn split every bar that
            // has a prior close. The up case uses a white brush and the down case a filled brush.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);CloseDn.Name = "CloseDn";
            // In DALDARA 1 the test line depends on the Tenkan/Kijun order. When Tenkan is below Kijun
            // the close is compared with the upper line, and otherwise with the lower one. Every
            // bar with defined inputs gets red or blue.
            FormulaData AA1 = IF(((DALDARA == 1) & CLOSE < MxTK ) & BRTK & Closeup,STOCK, double.NaN);AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // A trace with Tenkan 100 and Kijun 104 (BRTK): a close of 102 is red and 105 is blue.
            // With Tenkan 104 and Kijun 100 (BLTK), 101 is blue and 99 is red. So a close between
            // the lines turns red or blue depending on which line is on top.
            FormulaData AA2 = IF(((DALDARA == 1) & CLOSE < MxTK ) & BRTK & CloseDn,STOCK, double.NaN);AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(((DALDARA == 1) & CLOSE >= MnTK ) & BLTK & Closeup,STOCK, double.NaN);AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(((DALDARA == 1) & CLOSE >= MnTK ) & BLTK & CloseDn,STOCK, double.NaN);AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Within one mode the conditions are disjoint, so at most one of the twenty AA series
            // holds STOCK on a bar. A NaN input fails every comparison and leaves the bar
            // uncoloured.
            FormulaData AA5 = IF(((DALDARA == 1) & CLOSE >= MxTK ) & BRTK & Closeup,STOCK, double.NaN);AA5.Name="AA5";AA5.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorBlue");
            FormulaData AA6 = IF(((DALDARA == 1) & CLOSE >= MxTK ) & BRTK & CloseDn,STOCK, double.NaN);AA6.Name="AA6";AA6.SetAttrs("Width2,MONOSTOCK,BRUSHBlue,ColorBlue");
            FormulaData AA7 = IF(((DALDARA == 1) & CLOSE < MnTK ) & BLTK & Closeup,STOCK, double.NaN);AA7.Name="AA7";AA7.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorRed");
            FormulaData AA8 = IF(((DALDARA == 1) & CLOSE < MnTK ) & BLTK & CloseDn,STOCK, double.NaN);AA8.Name="AA8";AA8.SetAttrs("Width2,MONOSTOCK,BRUSHRed,ColorRed");
            // In DALDARA 2 a bar is red below both DD and DD1, blue at or above both, and gold between
            // them. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(((DALDARA == 2) & CLOSE < PLmn ) & Closeup,STOCK, double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // A trace with DD 50 and DD1 52: a close of 49.9 is red, 51 is gold and 52 is blue.
            // When DD equals DD1, PLmn equals PLmx and gold cannot occur.
            FormulaData AA10 = IF(((DALDARA == 2) & CLOSE < PLmn ) & CloseDn,STOCK, double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF(((DALDARA == 2) & CLOSE >= PLmx ) & Closeup,STOCK, double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(((DALDARA == 2) & CLOSE >= PLmx ) & CloseDn,STOCK, double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Relational operators bind tighter than &, so CLOSE < PLmx forms one term before it
            // is combined with the others.
            FormulaData AA13 = IF(((DALDARA == 2) & CLOSE >= PLmn ) & CLOSE < PLmx  & Closeup,STOCK, double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(((DALDARA == 2) & CLOSE >= PLmn ) & CLOSE < PLmx & CloseDn,STOCK, double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 applies the same three-way split against Tenkan and Kijun. A close exactly on
            // MnTK, below MxTK, is gold.
            FormulaData AA15 = IF(((DALDARA == 3) & CLOSE < MnTK ) & Closeup,STOCK, double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Unlike DALDARA 1, a close between Tenkan and Kijun is gold whichever line is on top.
            // When the two lines are equal, gold cannot occur.
            FormulaData AA16 = IF(((DALDARA == 3) & CLOSE < MnTK ) & CloseDn,STOCK, double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA17 = IF(((DALDARA == 3) & CLOSE >= MxTK ) & Closeup,STOCK, double.NaN);AA17.Name="AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(((DALDARA == 3) & CLOSE >= MxTK ) & CloseDn,STOCK, double.NaN);AA18.Name="AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = IF(((DALDARA == 3) & CLOSE >= MnTK ) & CLOSE < MxTK  & Closeup,STOCK, double.NaN);AA19.Name="AA19";AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(((DALDARA == 3) & CLOSE >= MnTK ) & CLOSE < MxTK & CloseDn,STOCK, double.NaN);AA20.Name="AA20";AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text is hidden for every bar-colour series, as for the lines above.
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
            // MID, Base, A, TR, the min/max and direction series, PLmx and PLmn are left out of
            // the package. They only feed the returned series.
            return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, fillinn, fillout, fillKUMOblue, fillKUMOred, fillTKblue, fillTKred, DD, DD1, WD, fillgrnup, fillgrndn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
        }
        public override string LongName { get { return "Clouds"; } }
        public override string Description{ get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; } }
    }
}
