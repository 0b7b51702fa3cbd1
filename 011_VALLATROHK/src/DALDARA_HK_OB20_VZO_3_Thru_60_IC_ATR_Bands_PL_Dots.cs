/*
 * Builds one chart overlay from price and volume series: bands scaled by the ATR around a
 * twice-smoothed typical-price mean, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with
 * shaded regions, a pair of short pivot lines, and twenty volume zone oscillators. The constructor
 * registers the parameters, and Run reads the matching fields after DataProvider is set. The
 * oscillators are reduced to 0/1 flags and a count. DALDARA then picks which flag, count or price
 * zone recolours each bar through the AA1 to AA16 series. Run returns the plotted series together
 * in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")] 
    public class DALDARA_HK_OB20_VZO_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price mean inside MID, registered with default 60 and range 10 to
        /// 100.
        /// </summary>
        public double BBN; 
        public double P1; 
        public double P2; 
        /// <summary>
        /// Lookback for the Tenkan midpoint. With the default 9, Tenkan is halfway between the
        /// highest high and the lowest low of the last 9 bars.
        /// </summary>
        public double TENKANPERIOD; 
        /// <summary>
        /// Sets the Kijun window, the shift applied to Chikou and to both Senkou lines, and half
        /// the SenkouB window. The default 26 gives a 52-bar SenkouB range that is lagged 26 bars.
        /// </summary>
        public double KIJUNPERIOD; 
        /// <summary>
        /// Only zero versus nonzero matters here: zero blanks Chikou on every bar.
        /// </summary>
        public double CHIKOU_PLT; 
        /// <summary>
        /// Run compares this with the exact integers 1 to 23, so a fractional setting matches no
        /// colouring rule.
        /// </summary>
        public double DALDARA; 
        public DALDARA_HK_OB20_VZO_3_Thru_60_IC_ATR_Bands_PL_Dots(): base()
        {
            base.AddParam("BBN","60","10","100","",FormulaParamType.General);
            base.AddParam("P1","1",".8","3","",FormulaParamType.General);
            base.AddParam("P2","2","1.8","4","",FormulaParamType.General);
            base.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.General);
            base.AddParam("KijunPeriod","26","0","100","",FormulaParamType.General);
            base.AddParam("Chikou_Plt","0","0","1","",FormulaParamType.General);
            // DALDARA runs from 0 to 23, and each value maps to one branch of the AA1 to AA16
            // colouring rules.
            base.AddParam("DALDARA","2","0","23","",FormulaParamType.General);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any H, L, C or V expression below is built.
            base.DataProvider=DP;
            // MID is the typical price averaged over BBN bars and lagged one bar. With BBN=60, bar
            // t holds the mean of (H+L+C)/3 over bars t-60 to t-1, so the current bar never feeds
            // it.
            FormulaData MID=REF(MA((H+L+C)/3, BBN),1);
            MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, and every band below is centred on it.
            FormulaData Base=MA(MID, 60);
            Base.Name="Base";
            FormulaData A=1*ATR(10);
            A.Name="A";
            // TR is the 10-bar ATR averaged over 60 bars, and each band is Base plus or minus a
            // fixed multiple of it. For example, Base 100 and TR 2 give UB1 at 103.236 and LB4 at
            // 86.3.
            FormulaData TR=MA(A, 60);
            TR.Name="TR";
            FormulaData UB4=Base+6.85*TR;
            UB4.Name="UB4";
            UB4.SetAttrs("width2,colorGray");
            // Hides this band's value label; the band is still returned in the package.
            this.SETTEXTVISIBLE(UB4, false);
            FormulaData UB3=Base+4.25*TR;
            UB3.Name="UB3";
            UB3.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(UB3, false);
            FormulaData UB2=Base+2.618*TR;
            UB2.Name="UB2";
            UB2.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(UB2, false);
            FormulaData UB1=Base+1.618*TR;
            UB1.Name="UB1";
            UB1.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(UB1, false);
            // Cloned rather than reused, so naming and styling Cen does not rename or restyle
            // Base.
            FormulaData Cen=Base.Clone();
            Cen.Name="Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            this.SETTEXTVISIBLE(Cen, false);
            FormulaData LB1=Base-1.618*TR;
            LB1.Name="LB1";
            LB1.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(LB1, false);
            FormulaData LB2=Base-2.618*TR;
            LB2.Name="LB2";
            LB2.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(LB2, false);
            FormulaData LB3=Base-4.25*TR;
            LB3.Name="LB3";
            LB3.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(LB3, false);
            FormulaData LB4=Base-6.85*TR;
            LB4.Name="LB4";
            LB4.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(LB4, false);
            // Midpoint of the range: a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            FormulaData Tenkan=((HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD)))/2;
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun=((HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD)))/2;
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Uses a negative offset, the opposite direction of the positive lags used elsewhere.
            // The close is shifted by KIJUNPERIOD bars only when CHIKOU_PLT is nonzero.
            FormulaData Chikou=IF(CHIKOU_PLT==0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name="Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The lower and higher of Tenkan and Kijun feed the cloud fills and the zone tests for
            // DALDARA=23.
            FormulaData MnTK=MIN(Tenkan, Kijun);
            MnTK.Name="MnTK";
            FormulaData MxTK=MAX(Tenkan, Kijun);
            MxTK.Name="MxTK";
            FormulaData BLTK=(Tenkan>=Kijun);
            BLTK.Name="BLTK";
            FormulaData BRTK=(Tenkan<Kijun);
            BRTK.Name="BRTK";
            // SenkouA is the Tenkan-Kijun average lagged KIJUNPERIOD bars. With the defaults, bar
            // t shows the value from bar t-26.
            FormulaData SenkouA=REF(((Tenkan+Kijun))/2, KIJUNPERIOD);
            SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the midpoint over twice the Kijun window, with the same KIJUNPERIOD
            // lag as SenkouA.
            FormulaData SenkouB=REF(((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD)))/2, KIJUNPERIOD);
            SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB=MIN(SenkouA, SenkouB);
            MnSAB.Name="MnSAB";
            FormulaData MxSAB=MAX(SenkouA, SenkouB);
            MxSAB.Name="MxSAB";
            FormulaData BLSAB=(SenkouA>=SenkouB);
            BLSAB.Name="BLSAB";
            FormulaData BRSAB=(SenkouA<SenkouB);
            BRSAB.Name="BRSAB";
            // Shades from MnTK down to MxSAB only on bars where both Tenkan and Kijun sit above
            // the higher Senkou line. The next fill is the mirror case, with both lines below the
            // lower Senkou line.
            FormulaData DnPriceSenkouAB=FILLRGN((MnTK>MxSAB), MnTK, MxSAB);
            DnPriceSenkouAB.SetAttrs("Brush#307FFF00");
            FormulaData UpPriceSenkouAB=FILLRGN((MxTK<MnSAB), MxTK, MnSAB);
            UpPriceSenkouAB.SetAttrs("Brush#30F4A460");
            // The two Senkou fills split on which line is higher. On a bar where SenkouA equals
            // SenkouB, neither condition holds and nothing is shaded.
            FormulaData UpSenkouAB=FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB);
            UpSenkouAB.SetAttrs("Brush#300000FF");
            FormulaData DnSenkouAB=FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB);
            DnSenkouAB.SetAttrs("Brush#30FF0000");
            // Same split for Tenkan against Kijun, and again equal values shade neither region.
            FormulaData UpTenkanKijun=FILLRGN((Tenkan>Kijun), Tenkan, Kijun);
            UpTenkanKijun.SetAttrs("Brush#3500FFFF");
            FormulaData DnTenkanKijun=FILLRGN((Kijun>Tenkan), Tenkan, Kijun);
            DnTenkanKijun.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(Tenkan, false);
            this.SETTEXTVISIBLE(Kijun, false);
            this.SETTEXTVISIBLE(Chikou, false);
            this.SETTEXTVISIBLE(SenkouA, false);
            this.SETTEXTVISIBLE(SenkouB, false);
            // DD is the 3-bar typical-price mean lagged one bar, and DD1 is DD lagged a further
            // bar. PLmx and PLmn bound the zone between them that DALDARA=22 colours against.
            FormulaData DD=REF(MA((H+L+C)/3, 3), 1);
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1=REF(DD, 1);
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price mean taken over 15 bars.
            FormulaData WD=REF(MA((H+L+C)/3, 15), 1);
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx=MAX(DD, DD1);
            PLmx.Name="PLmx";
            FormulaData PLmn=MIN(DD, DD1);
            PLmn.Name="PLmn";
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DD1, false);
            this.SETTEXTVISIBLE(WD, false);
            // The pivot fill picks its brush by whether DD rose or fell against DD1. Equal values
            // match neither fill.
            FormulaData PLrgnup=FILLRGN((DD>DD1), DD, DD1);
            PLrgnup.SetAttrs("Brush#5000FF00");
            FormulaData PLrgndn=FILLRGN((DD<DD1), DD, DD1);
            PLrgndn.SetAttrs("Brush#80008000");
            // Signed volume: +V only when the close beats the previous close. An unchanged close
            // counts as -V.
            FormulaData R=IF(C>REF(C, 1), V, -V);
            R.Name="R";
            // Each VZO divides the EMA of signed volume by the EMA of raw volume over the same
            // period, and the periods step by 3 from 3 to 60. Because the magnitude of R equals V,
            // the ratio stays between -100 and 100 for non-negative volume. For example, EMAs of
            // 30 and 120 give 25.
            FormulaData VZO1=100*(EMA(R, 3)/EMA(V, 3));
            VZO1.Name="VZO1";
            FormulaData VZO2=100*(EMA(R, 6)/EMA(V, 6));
            VZO2.Name="VZO2";
            FormulaData VZO3=100*(EMA(R, 9)/EMA(V, 9));
            VZO3.Name="VZO3";
            FormulaData VZO4=100*(EMA(R, 12)/EMA(V, 12));
            VZO4.Name="VZO4";
            FormulaData VZO5=100*(EMA(R, 15)/EMA(V, 15));
            VZO5.Name="VZO5";
            FormulaData VZO6=100*(EMA(R, 18)/EMA(V, 18));
            VZO6.Name="VZO6";
            FormulaData VZO7=100*(EMA(R, 21)/EMA(V, 21));
            VZO7.Name="VZO7";
            FormulaData VZO8=100*(EMA(R, 24)/EMA(V, 24));
            VZO8.Name="VZO8";
            FormulaData VZO9=100*(EMA(R, 27)/EMA(V, 27));
            VZO9.Name="VZO9";
            FormulaData VZO10=100*(EMA(R, 30)/EMA(V, 30));
            VZO10.Name="VZO10";
            FormulaData VZO11=100*(EMA(R, 33)/EMA(V, 33));
            VZO11.Name="VZO11";
            FormulaData VZO12=100*(EMA(R, 36)/EMA(V, 36));
            VZO12.Name="VZO12";
            FormulaData VZO13=100*(EMA(R, 39)/EMA(V, 39));
            VZO13.Name="VZO13";
            FormulaData VZO14=100*(EMA(R, 42)/EMA(V, 42));
            VZO14.Name="VZO14";
            FormulaData VZO15=100*(EMA(R, 45)/EMA(V, 45));
            VZO15.Name="VZO15";
            FormulaData VZO16=100*(EMA(R, 48)/EMA(V, 48));
            VZO16.Name="VZO16";
            FormulaData VZO17=100*(EMA(R, 51)/EMA(V, 51));
            VZO17.Name="VZO17";
            FormulaData VZO18=100*(EMA(R, 54)/EMA(V, 54));
            VZO18.Name="VZO18";
            FormulaData VZO19=100*(EMA(R, 57)/EMA(V, 57));
            VZO19.Name="VZO19";
            FormulaData VZO20=100*(EMA(R, 60)/EMA(V, 60));
            VZO20.Name="VZO20";
            // A flag is 1 when its oscillator is zero or above, otherwise 0, so a VZO of exactly 0
            // counts as 1. An flags match the VZO of period 3n.
            FormulaData A1=IF(VZO1>=0, 1, 0);
            A1.Name="A1";
            FormulaData A2=IF(VZO2>=0, 1, 0);
            A2.Name="A2";
            FormulaData A3=IF(VZO3>=0, 1, 0);
            A3.Name="A3";
            FormulaData A4=IF(VZO4>=0, 1, 0);
            A4.Name="A4";
            FormulaData A5=IF(VZO5>=0, 1, 0);
            A5.Name="A5";
            FormulaData A6=IF(VZO6>=0, 1, 0);
            A6.Name="A6";
            FormulaData A7=IF(VZO7>=0, 1, 0);
            A7.Name="A7";
            FormulaData A8=IF(VZO8>=0, 1, 0);
            A8.Name="A8";
            FormulaData A9=IF(VZO9>=0, 1, 0);
            A9.Name="A9";
            FormulaData A10=IF(VZO10>=0, 1, 0);
            A10.Name="A10";
            FormulaData A11=IF(VZO11>=0, 1, 0);
            A11.Name="A11";
            FormulaData A12=IF(VZO12>=0, 1, 0);
            A12.Name="A12";
            FormulaData A13=IF(VZO13>=0, 1, 0);
            A13.Name="A13";
            FormulaData A14=IF(VZO14>=0, 1, 0);
            A14.Name="A14";
            FormulaData A15=IF(VZO15>=0, 1, 0);
            A15.Name="A15";
            FormulaData A16=IF(VZO16>=0, 1, 0);
            A16.Name="A16";
            FormulaData A17=IF(VZO17>=0, 1, 0);
            A17.Name="A17";
            FormulaData A18=IF(VZO18>=0, 1, 0);
            A18.Name="A18";
            FormulaData A19=IF(VZO19>=0, 1, 0);
            A19.Name="A19";
            FormulaData A20=IF(VZO20>=0, 1, 0);
            A20.Name="A20";
            // Counts how many of the twenty oscillators are non-negative, from 0 to 20. A value of
            // 14 means fourteen of the periods, from 3 to 60, show balanced or net up volume.
            FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar average of the count.
            FormulaData TotalA=MA(Total, 5);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes unchanged closes while R treats them as down volume, so a flat bar
            // is drawn as an up-close bar even though its volume counts negative.
            FormulaData Closeup=(CLOSE>=REF(CLOSE, 1));
            Closeup.Name="Closeup";
            FormulaData CloseDn=(CLOSE<REF(CLOSE, 1));
            CloseDn.Name="CloseDn";
            // DALDARA selects the bar-colouring rule: 1 compares Total with the previous bar, 2 to 21
            // test a single oscillator so that DALDARA==n reads A(n-1), 22 uses the pivot lines and 23
            // uses Tenkan and Kijun. The first matching branch wins, and a bar that matches none
            // gets NaN, so nothing is drawn for it. With DALDARA set to 0, 1 to 21 in AA1 to AA4 never
            // match and those series stay empty. AA1 holds the bearish, up-close bars.
            FormulaData AA1=IF((DALDARA==1)&(Total<REF(Total, 1))&Closeup, STOCK, IF((DALDARA==2)&(A1==0)&Closeup, STOCK, IF((DALDARA==3)&(A2==0)&Closeup, STOCK, IF((DALDARA==4)&(A3==0)&Closeup, STOCK, IF((DALDARA==5)&(A4==0)&Closeup, STOCK, IF((DALDARA==6)&(A5==0)&Closeup, STOCK, IF((DALDARA==7)&(A6==0)&Closeup, STOCK, IF((DALDARA==8)&(A7==0)&Closeup, STOCK, IF((DALDARA==9)&(A8==0)&Closeup, STOCK, IF((DALDARA==10)&(A9==0)&Closeup, STOCK, IF((DALDARA==11)&(A10==0)&Closeup, STOCK, IF((DALDARA==12)&(A11==0)&Closeup, STOCK, IF((DALDARA==13)&(A12==0)&Closeup, STOCK, IF((DALDARA==14)&(A13==0)&Closeup, STOCK, IF((DALDARA==15)&(A14==0)&Closeup, STOCK, IF((DALDARA==16)&(A15==0)&Closeup, STOCK, IF((DALDARA==17)&(A16==0)&Closeup, STOCK, IF((DALDARA==18)&(A17==0)&Closeup, STOCK, IF((DALDARA==19)&(A18==0)&Closeup, STOCK, IF((DALDARA==20)&(A19==0)&Closeup, STOCK, IF((DALDARA==21)&(A20==0)&Closeup, STOCK, NaN)))))))))))))))))))));
            AA1.Name="AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 applies AA1's bearish test to down-close bars. Since CloseDn is the exact
            // complement of Closeup, a bar can land in at most one of AA1 to AA4.
            FormulaData AA2=IF((DALDARA==1)&(Total<REF(Total, 1))&CloseDn, STOCK, IF((DALDARA==2)&(A1==0)&CloseDn, STOCK, IF((DALDARA==3)&(A2==0)&CloseDn, STOCK, IF((DALDARA==4)&(A3==0)&CloseDn, STOCK, IF((DALDARA==5)&(A4==0)&CloseDn, STOCK, IF((DALDARA==6)&(A5==0)&CloseDn, STOCK, IF((DALDARA==7)&(A6==0)&CloseDn, STOCK, IF((DALDARA==8)&(A7==0)&CloseDn, STOCK, IF((DALDARA==9)&(A8==0)&CloseDn, STOCK, IF((DALDARA==10)&(A9==0)&CloseDn, STOCK, IF((DALDARA==11)&(A10==0)&CloseDn, STOCK, IF((DALDARA==12)&(A11==0)&CloseDn, STOCK, IF((DALDARA==13)&(A12==0)&CloseDn, STOCK, IF((DALDARA==14)&(A13==0)&CloseDn, STOCK, IF((DALDARA==15)&(A14==0)&CloseDn, STOCK, IF((DALDARA==16)&(A15==0)&CloseDn, STOCK, IF((DALDARA==17)&(A16==0)&CloseDn, STOCK, IF((DALDARA==18)&(A17==0)&CloseDn, STOCK, IF((DALDARA==19)&(A18==0)&CloseDn, STOCK, IF((DALDARA==20)&(A19==0)&CloseDn, STOCK, IF((DALDARA==21)&(A20==0)&CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the opposite test: Total not below the previous bar, or the chosen
            // flag equal to 1. Example: with DALDARA=5, A4 (the 12-period oscillator) at 1 and a
            // close above the prior close puts the bar in AA3.
            FormulaData AA3=IF((DALDARA==1)&(Total>=REF(Total, 1))&Closeup, STOCK, IF((DALDARA==2)&(A1==1)&Closeup, STOCK, IF((DALDARA==3)&(A2==1)&Closeup, STOCK, IF((DALDARA==4)&(A3==1)&Closeup, STOCK, IF((DALDARA==5)&(A4==1)&Closeup, STOCK, IF((DALDARA==6)&(A5==1)&Closeup, STOCK, IF((DALDARA==7)&(A6==1)&Closeup, STOCK, IF((DALDARA==8)&(A7==1)&Closeup, STOCK, IF((DALDARA==9)&(A8==1)&Closeup, STOCK, IF((DALDARA==10)&(A9==1)&Closeup, STOCK, IF((DALDARA==11)&(A10==1)&Closeup, STOCK, IF((DALDARA==12)&(A11==1)&Closeup, STOCK, IF((DALDARA==13)&(A12==1)&Closeup, STOCK, IF((DALDARA==14)&(A13==1)&Closeup, STOCK, IF((DALDARA==15)&(A14==1)&Closeup, STOCK, IF((DALDARA==16)&(A15==1)&Closeup, STOCK, IF((DALDARA==17)&(A16==1)&Closeup, STOCK, IF((DALDARA==18)&(A17==1)&Closeup, STOCK, IF((DALDARA==19)&(A18==1)&Closeup, STOCK, IF((DALDARA==20)&(A19==1)&Closeup, STOCK, IF((DALDARA==21)&(A20==1)&Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4=IF((DALDARA==1)&(Total>=REF(Total, 1))&CloseDn, STOCK, IF((DALDARA==2)&(A1==1)&CloseDn, STOCK, IF((DALDARA==3)&(A2==1)&CloseDn, STOCK, IF((DALDARA==4)&(A3==1)&CloseDn, STOCK, IF((DALDARA==5)&(A4==1)&CloseDn, STOCK, IF((DALDARA==6)&(A5==1)&CloseDn, STOCK, IF((DALDARA==7)&(A6==1)&CloseDn, STOCK, IF((DALDARA==8)&(A7==1)&CloseDn, STOCK, IF((DALDARA==9)&(A8==1)&CloseDn, STOCK, IF((DALDARA==10)&(A9==1)&CloseDn, STOCK, IF((DALDARA==11)&(A10==1)&CloseDn, STOCK, IF((DALDARA==12)&(A11==1)&CloseDn, STOCK, IF((DALDARA==13)&(A12==1)&CloseDn, STOCK, IF((DALDARA==14)&(A13==1)&CloseDn, STOCK, IF((DALDARA==15)&(A14==1)&CloseDn, STOCK, IF((DALDARA==16)&(A15==1)&CloseDn, STOCK, IF((DALDARA==17)&(A16==1)&CloseDn, STOCK, IF((DALDARA==18)&(A17==1)&CloseDn, STOCK, IF((DALDARA==19)&(A18==1)&CloseDn, STOCK, IF((DALDARA==20)&(A19==1)&CloseDn, STOCK, IF((DALDARA==21)&(A20==1)&CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA=22 splits bars into three zones around the pivot lines: below PLmn, at or
            // above PLmx, and between them. Each zone is crossed with an up or down close, giving
            // AA5 to AA10. Example: DD 101, DD1 99 and a close of 100 fall between, so the bar
            // goes to AA9 or AA10.
            FormulaData AA5=IF((DALDARA==22)&(CLOSE<PLmn)&Closeup, STOCK, NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6=IF((DALDARA==22)&(CLOSE<PLmn)&CloseDn, STOCK, NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on PLmn, below PLmx, is gold. The same rule applies to MnTK in the
            // DALDARA=23 rule.
            FormulaData AA7=IF((DALDARA==22)&(CLOSE>=PLmx)&Closeup, STOCK, NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8=IF((DALDARA==22)&(CLOSE>=PLmx)&CloseDn, STOCK, NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9=IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&Closeup, STOCK, NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10=IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&CloseDn, STOCK, NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA=23 repeats the three-zone split against MnTK and MxTK. When Tenkan equals
            // Kijun the middle zone is empty, so every bar falls either below the line or at or
            // above it.
            FormulaData AA11=IF((DALDARA==23)&(CLOSE<MnTK)&Closeup, STOCK, NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12=IF((DALDARA==23)&(CLOSE<MnTK)&CloseDn, STOCK, NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13=IF((DALDARA==23)&(CLOSE>=MxTK)&Closeup, STOCK, NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14=IF((DALDARA==23)&(CLOSE>=MxTK)&CloseDn, STOCK, NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15=IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&Closeup, STOCK, NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16=IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&CloseDn, STOCK, NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of all sixteen colouring series.
            this.SETTEXTVISIBLE(AA1, false);
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);
            // The package holds the bands, Ichimoku lines and fills, pivot lines and fills, the
            // twenty flags and the sixteen colouring series. MID, Base, TR, the VZO values, Total
            // and TotalA only feed these and are not in it.
            return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, DnPriceSenkouAB, UpPriceSenkouAB, UpSenkouAB, DnSenkouAB, UpTenkanKijun, DnTenkanKijun, DD, DD1, WD, PLrgnup, PLrgndn, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");     
        }
        /// <summary>
        /// Fixed display name for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// The description is always an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
