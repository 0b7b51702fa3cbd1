/*
 * Builds a chart overlay from one bar data provider. Run derives every series from the public
 * fields and the provider's price series, then names and styles each one and returns them together
 * in one package. Five band lines sit on a one-bar-shifted mean of the typical price (H+L+C)/3,
 * set apart by PZ1 and PZ2 times the population deviation of the close. Ichimoku-style lines and a
 * cloud with shaded regions follow, then two short shifted averages with fills, a weighted KST
 * momentum value and twenty coloured bar series. DALDARA picks which group of those bar series can
 * hold values, and the others are NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_10_15_20_30_w_IC_BB60_PL_Dots : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;

        /// <summary>
        /// Window length in bars for both the mean band's moving average and the population
        /// deviation of the close.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of that deviation for the inner pair HL and LL; PZ2 plays the same role for
        /// the outer pair HL2 and LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;

        /// <summary>
        /// Highest-high and lowest-low window for Tenkan.
        /// </summary>
        public double  TENKANPERIOD;
        /// <summary>
        /// Sets the Kijun window, the shift of both Senkou lines and of Chikou, and half of the
        /// Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// While this equals 0, Chikou is NaN on every bar; any other value shows the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Held as a double and tested with ==, so a fractional value matches none of the dot
        /// groups.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers eleven parameters, each with a name, three numeric strings and the integer
        /// parameter type.
        /// </summary>
        public DALDARA_HK_Pring_KST_10_15_20_30_w_IC_BB60_PL_Dots()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.Int);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Int);

            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Int);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Int);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Int);

            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Int);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);
            
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Fixed display name that does not depend on any parameter.
        /// </summary>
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
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n" +
                    "Possible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }

        /// <summary>
        /// Builds every series anew on each call. Order matters only where a later series reads an
        /// earlier one, such as Tenkan and Kijun feeding Senkou A, or KST feeding CON1 to CON4.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // MID is the BBN-bar average of the typical price, taken one bar back. With H=12, L=8
            // and C=10 the typical price is 10, and MID on a bar averages such values over the BBN
            // bars ending at the prior bar.
            var MEANBAND=REF(MA((H+L+C)/3,BBN),1);
            MEANBAND.Name="MID";
            MEANBAND.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, so its window ends at the current bar while MID's
            // ends one bar earlier. With MID 100, PZ1 1 and a deviation of 2, HL is 102 and LL is
            // 98; PZ2 2 puts HL2 at 104 and LL2 at 96.
            var HBAND=MEANBAND+PZ1*STDP(CLOSE,BBN);
            HBAND.Name="HL";
            HBAND.SetAttrs("Width2,ColorBlack");
            var LBAND=MEANBAND-PZ1*STDP(CLOSE,BBN);
            LBAND.Name="LL";
            LBAND.SetAttrs("Width2,ColorBlack");
            var HBAND2=MEANBAND+PZ2*STDP(CLOSE,BBN);
            HBAND2.Name="HL2";
            HBAND2.SetAttrs("Width2,ColorBlack");
            var LBAND2=MEANBAND-PZ2*STDP(CLOSE,BBN);
            LBAND2.Name="LL2";
            LBAND2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MEANBAND,false);
            SETTEXTVISIBLE(HBAND,false);
            SETTEXTVISIBLE(LBAND,false);
            SETTEXTVISIBLE(HBAND2,false);
            SETTEXTVISIBLE(LBAND2,false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, so a 110 high
            // and a 90 low give 100. Kijun applies the same rule over KIJUNPERIOD.
            var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");
            
            // The shift is negated, so Chikou moves the close in the opposite direction to the
            // positive shifts used for the Senkou lines.
            var chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
            chikou.Name="Chikou";
            chikou.SetAttrs("ColorBlack");
    
            // MinTK and MaxTK order Tenkan and Kijun on each bar; they bound the cloud-gap regions
            // and the DALDARA 3 zones.
            var MinTK=MIN(Tenkan,Kijun);
            MinTK.Name="MnTK";

            var MaxTK=MAX(Tenkan,Kijun);
            MaxTK.Name="MxTK";
            
            var bullTK=Tenkan>=Kijun;
            bullTK.Name="BLTK";

            var bearTK=Tenkan<Kijun;
            bearTK.Name="BRTK";

            // Senkou A averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars, so
            // Tenkan 100 and Kijun 104 yield 102, shown KIJUNPERIOD bars later.
            var SenA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenA.Name="SenkouA";
            SenA.SetAttrs("colorBlue");
           
            // Senkou B is the high-low midpoint over twice KIJUNPERIOD, which is 52 bars at a
            // period of 26, shifted the same way as Senkou A.
            var SenB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenB.Name="SenkouB";
            SenB.SetAttrs("Colorred");

            // Lower and upper cloud edges on each bar, read only by the two gap regions below.
            var MinSAB=MIN(SenA,SenB);
            MinSAB.Name="MnSAB";
            var MaxSAB=MAX(SenA,SenB);
            MaxSAB.Name="MxSAB";

            var bullSAB=SenA>=SenB;
            bullSAB.Name="BLSAB";

            var bearSAB=SenA<SenB;
            bearSAB.Name="BRSAB";

            // Shades the gap only where the lower of Tenkan and Kijun is above the cloud top.
            // RGN_9 shades the mirror case, with both lines below the cloud bottom. Bars where a
            // line touches or enters the cloud get neither.
            var RGN_8=FILLRGN(MinTK>MaxSAB,MinTK,MaxSAB);
            RGN_8.SetAttrs("Brush#307FFF00");
            var RGN_9=FILLRGN(MaxTK<MinSAB,MaxTK,MinSAB);
            RGN_9.SetAttrs("Brush#30F4A460");
            // RGN_BLTK and RGN_BRTK shade between SenA and SenB, the first when SenA is higher and
            // the second when SenB is higher. RGN_BLSAB and RGN_BRSAB do the same for Tenkan and
            // Kijun, and equal values shade nothing.
            var RGN_BLTK=FILLRGN(SenA>SenB,SenA,SenB);
            RGN_BLTK.SetAttrs("Brush#300000FF");
            var RGN_BRTK=FILLRGN(SenB>SenA,SenA,SenB);
            RGN_BRTK.SetAttrs("Brush#30FF0000");
            var RGN_BLSAB=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            RGN_BLSAB.SetAttrs("Brush#3500FFFF");
            var RGN_BRSAB=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            RGN_BRSAB.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(SenA, false);
            SETTEXTVISIBLE(SenB, false);

            // DD is the three-bar average of the typical price, one bar back. DD1 is DD one more
            // bar back, so the pair compares consecutive values of the same line.
            var H_PRC=REF(MA((H+L+C)/3,3.0),1.0);
            H_PRC.Name="DD";
            H_PRC.SetAttrs("Width2,ColorDarkGreen");
            var H_PRC1=REF(H_PRC,1.0);
            H_PRC1.Name="DD1";
            H_PRC1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same typical price and one-bar shift with a 15-bar window.
            var BAND=REF(MA((H+L+C)/3,15.0),1.0);
            BAND.Name="WD";
            BAND.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn hold the higher and lower of DD and DD1 on each bar and serve as the
            // zone edges for DALDARA 2.
            var HBANDmx=MAX(H_PRC,H_PRC1);
            HBANDmx.Name="PLmx";
            var HBANDmn=MIN(H_PRC,H_PRC1);
            HBANDmn.Name="PLmn";

            SETTEXTVISIBLE(H_PRC,false);
            SETTEXTVISIBLE(H_PRC1,false);
            SETTEXTVISIBLE(BAND,false);

            // RGN_1 shades between DD and DD1 when DD is above its prior value, and RGN_2 when it
            // is below; a flat bar gets neither.
            var RGN_1=FILLRGN(H_PRC>H_PRC1,H_PRC,H_PRC1);
            RGN_1.SetAttrs("Brush#5000FF00");

            var RGN_2=FILLRGN(H_PRC<H_PRC1,H_PRC,H_PRC1);
            RGN_2.SetAttrs("Brush#80008000");

            // Adds four smoothed ROR terms on the close with weights 1 to 4. The weights total 10,
            // so dividing by 10 gives their weighted average: if all four terms read 2, D is
            // 2+4+6+8=20 and KST is 2.
            var D=EMA(ROR(C,10),10)*1+EMA(ROR(C,15),10)*2+EMA(ROR(C,20),15)*3 +EMA(ROR(C,30),20)*4;
            var KST=(D)/10;
            KST.Name="KST";

            // CON1 and CON2 split on the zero line and together cover every bar. CON3 and CON4 are
            // strict, so a bar where KST equals the prior bar meets neither, and no DALDARA 1 dot is
            // drawn for it.
            var CON1=KST>=0.0;
            CON1.Name="Con1";
            var CON2=KST< 0.0;
            CON2.Name="Con2";
            var CON3=KST>REF(KST,1.0);
            CON3.Name="Con3";
            var CON4=KST<REF(KST,1.0);
            CON4.Name="Con4";

            // Each flag is 1.0 or 0.0 on a bar, and since the CON pairs are exclusive, at most one
            // of the four is 1. Bull_Rise means KST is at or above zero and above the prior bar;
            // Bull_Fall is at or above zero and lower; Bear_Fall is below zero and lower;
            // Bear_Rise is below zero and higher.
            var Bull_Rise=IF(CON1&CON3,1.0,0.0);
            Bull_Rise.Name="BullRise";
            Bull_Rise.SetAttrs(" Width2,ColorLime");

            var Bull_Fall=IF(CON1&CON4,1.0,0.0);
            Bull_Fall.Name="BullFall";
            Bull_Fall.SetAttrs(" Width2,ColorGreen");

            var Bear_Fall=IF(CON2&CON4,1.0,0.0);
            Bear_Fall.Name="BearFall";
            Bear_Fall.SetAttrs(" Width2,ColorRed");

            var Bear_Rise=IF(CON2&CON3,1.0,0.0);
            Bear_Rise.Name="BearRise";
            Bear_Rise.SetAttrs(" Width2,ColorDarkRed");

            // An unchanged close counts as Closeup. In every dot pair below, the Closeup series
            // has a white brush and the CloseDn series is filled in its outline colour.
            var Closeup=CLOSE>=REF(CLOSE,1.0);
            Closeup.Name="Closeup";

            var CloseDn=CLOSE<REF(CLOSE,1.0);
            CloseDn.Name="CloseDn";


            // Each dot series is the bar itself where its test holds and NaN elsewhere, so only
            // the matching series draws on a bar. Comparing DALDARA to 1, 2 or 3 picks the colouring
            // rule; any other value draws no dots.
            var _AA1=IF(DALDARA==1&Bull_Fall==1.0&Closeup,STOCK,double.NaN);
            _AA1.Name="AA1";
            _AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            var _AA2=IF(DALDARA==1&Bull_Fall==1.0&CloseDn,STOCK,double.NaN);
            _AA2.Name="AA2";
            _AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            var _AA3=IF(DALDARA==1&Bull_Rise==1.0&Closeup,STOCK,double.NaN);
            _AA3.Name="AA3";
            _AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

            var _AA4=IF(DALDARA==1&Bull_Rise==1.0&CloseDn,STOCK,double.NaN);
            _AA4.Name="AA4";
            _AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            var _AA5=IF(DALDARA==1&Bear_Fall==1.0&Closeup,STOCK,double.NaN);
            _AA5.Name="AA5";
            _AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var _AA6=IF(DALDARA==1&Bear_Fall==1.0&CloseDn,STOCK,double.NaN);
            _AA6.Name="AA6";
            _AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            var _AA7=IF(DALDARA==1&Bear_Rise==1.0&Closeup,STOCK,double.NaN);
            _AA7.Name="AA7";
            _AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var _AA8=IF(DALDARA==1&Bear_Rise==1.0&CloseDn,STOCK,double.NaN);
            _AA8.Name="AA8";
            _AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // DALDARA 2 compares the close with the lower and upper of the two short lines DD and DD1.
            // A close below the lower line is red, at or above the upper line is blue, and between
            // them (or on the lower line) is gold.
            var _AA9=IF(DALDARA==2&CLOSE<HBANDmn &Closeup,STOCK,double.NaN);
            _AA9.Name="AA9";
            _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var _AA10=IF(DALDARA==2&CLOSE<HBANDmn &CloseDn,STOCK,double.NaN);
            _AA10.Name="AA10";
            _AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var _AA11=IF(DALDARA==2&CLOSE>=HBANDmx &Closeup,STOCK,double.NaN);
            _AA11.Name="AA11";
            _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var _AA12=IF(DALDARA==2&CLOSE>=HBANDmx &CloseDn,STOCK,double.NaN);
            _AA12.Name="AA12";
            _AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // A close exactly on HBANDmn, below HBANDmx, is gold. The same holds for MinTK under
            // DALDARA 3.
            var _AA13=IF(DALDARA==2&CLOSE>=HBANDmn &CLOSE<HBANDmx &Closeup,STOCK,double.NaN);
            _AA13.Name="AA13";
            _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var _AA14=IF(DALDARA==2&CLOSE>=HBANDmn &CLOSE<HBANDmx &CloseDn,STOCK,double.NaN);
            _AA14.Name="AA14";
            _AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



            // DALDARA 3 repeats the three zones of DALDARA 2 with MinTK and MaxTK as the edges.
            // With Tenkan 100 and Kijun 104, a close of 99 is red, 104 is blue and 102 is gold.
            var _AA15=IF(DALDARA==3&CLOSE<MinTK & Closeup,STOCK,double.NaN);
            _AA15.Name="AA15";
            _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var _AA16=IF(DALDARA==3&CLOSE<MinTK & CloseDn,STOCK,double.NaN);
            _AA16.Name="AA16";
            _AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var _AA17=IF(DALDARA==3&CLOSE>=MaxTK& Closeup,STOCK,double.NaN);
            _AA17.Name="AA17";
            _AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var _AA18=IF(DALDARA==3&CLOSE>=MaxTK & CloseDn,STOCK,double.NaN);
            _AA18.Name="AA18";
            _AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var _AA19=IF(DALDARA==3&CLOSE>=MinTK & CLOSE<MaxTK & Closeup,STOCK,double.NaN);
            _AA19.Name="AA19";
            _AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var _AA20=IF(DALDARA==3&CLOSE>=MinTK & CLOSE<MaxTK & CloseDn,STOCK,double.NaN);
            _AA20.Name="AA20";
            _AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            SETTEXTVISIBLE(_AA1,false);
            SETTEXTVISIBLE(_AA2,false);
            SETTEXTVISIBLE(_AA3,false);
            SETTEXTVISIBLE(_AA4,false);
            SETTEXTVISIBLE(_AA5,false);
            SETTEXTVISIBLE(_AA6,false);
            SETTEXTVISIBLE(_AA7,false);
            SETTEXTVISIBLE(_AA8,false);
            SETTEXTVISIBLE(_AA9,false);
            SETTEXTVISIBLE(_AA10,false);
            SETTEXTVISIBLE(_AA11,false);
            SETTEXTVISIBLE(_AA12,false);
            SETTEXTVISIBLE(_AA13,false);
            SETTEXTVISIBLE(_AA14,false);
            SETTEXTVISIBLE(_AA15,false);
            SETTEXTVISIBLE(_AA16,false);
            SETTEXTVISIBLE(_AA17,false);
            SETTEXTVISIBLE(_AA18,false);
            SETTEXTVISIBLE(_AA19,false);
            SETTEXTVISIBLE(_AA20,false);

            // Each dot variable is rebuilt here with the same test, name and attributes as above,
            // and these rebuilt series are what the return statement collects.
            _AA1=IF(DALDARA==1&Bull_Fall==1.0&Closeup,STOCK,double.NaN);
            _AA1.Name="AA1";
            _AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            _AA2=IF(DALDARA==1&Bull_Fall==1.0&CloseDn,STOCK,double.NaN);
            _AA2.Name="AA2";
            _AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            _AA3=IF(DALDARA==1&Bull_Rise==1.0&Closeup,STOCK,double.NaN);
            _AA3.Name="AA3";
            _AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

            _AA4=IF(DALDARA==1&Bull_Rise==1.0&CloseDn,STOCK,double.NaN);
            _AA4.Name="AA4";
            _AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            _AA5=IF(DALDARA==1&Bear_Fall==1.0&Closeup,STOCK,double.NaN);
            _AA5.Name="AA5";
            _AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            _AA6=IF(DALDARA==1&Bear_Fall==1.0&CloseDn,STOCK,double.NaN);
            _AA6.Name="AA6";
            _AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            _AA7=IF(DALDARA==1&Bear_Rise==1.0&Closeup,STOCK,double.NaN);
            _AA7.Name="AA7";
            _AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            _AA8=IF(DALDARA==1&Bear_Rise==1.0&CloseDn,STOCK,double.NaN);
            _AA8.Name="AA8";
            _AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            _AA9=IF(DALDARA==2&CLOSE<HBANDmn &Closeup,STOCK,double.NaN);
            _AA9.Name="AA9";
            _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            _AA10=IF(DALDARA==2&CLOSE<HBANDmn &CloseDn,STOCK,double.NaN);
            _AA10.Name="AA10";
            _AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            _AA11=IF(DALDARA==2&CLOSE>=HBANDmx &Closeup,STOCK,double.NaN);
            _AA11.Name="AA11";
            _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            _AA12=IF(DALDARA==2&CLOSE>=HBANDmx &CloseDn,STOCK,double.NaN);
            _AA12.Name="AA12";
            _AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            _AA13=IF(DALDARA==2&CLOSE>=HBANDmn &CLOSE<HBANDmx &Closeup,STOCK,double.NaN);
            _AA13.Name="AA13";
            _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            _AA14=IF(DALDARA==2&CLOSE>=HBANDmn &CLOSE<HBANDmx &CloseDn,STOCK,double.NaN);
            _AA14.Name="AA14";
            _AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



            _AA15=IF(DALDARA==3&CLOSE<MinTK & Closeup,STOCK,double.NaN);
            _AA15.Name="AA15";
            _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            _AA16=IF(DALDARA==3&CLOSE<MinTK & CloseDn,STOCK,double.NaN);
            _AA16.Name="AA16";
            _AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            _AA17=IF(DALDARA==3&CLOSE>=MaxTK& Closeup,STOCK,double.NaN);
            _AA17.Name="AA17";
            _AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            _AA18=IF(DALDARA==3&CLOSE>=MaxTK & CloseDn,STOCK,double.NaN);
            _AA18.Name="AA18";
            _AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            _AA19=IF(DALDARA==3&CLOSE>=MinTK & CLOSE<MaxTK & Closeup,STOCK,double.NaN);
            _AA19.Name="AA19";
            _AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            _AA20=IF(DALDARA==3&CLOSE>=MinTK & CLOSE<MaxTK & CloseDn,STOCK,double.NaN);
            _AA20.Name="AA20";
            _AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(_AA1,false);
            SETTEXTVISIBLE(_AA2,false);
            SETTEXTVISIBLE(_AA3,false);
            SETTEXTVISIBLE(_AA4,false);
            SETTEXTVISIBLE(_AA5,false);
            SETTEXTVISIBLE(_AA6,false);
            SETTEXTVISIBLE(_AA7,false);
            SETTEXTVISIBLE(_AA8,false);
            SETTEXTVISIBLE(_AA9,false);
            SETTEXTVISIBLE(_AA10,false);
            SETTEXTVISIBLE(_AA11,false);
            SETTEXTVISIBLE(_AA12,false);
            SETTEXTVISIBLE(_AA13,false);
            SETTEXTVISIBLE(_AA14,false);
            SETTEXTVISIBLE(_AA15,false);
            SETTEXTVISIBLE(_AA16,false);
            SETTEXTVISIBLE(_AA17,false);
            SETTEXTVISIBLE(_AA18,false);
            SETTEXTVISIBLE(_AA19,false);
            SETTEXTVISIBLE(_AA20,false);

            // The package lists the bands, the Ichimoku lines, the cloud and gap fills, and the
            // short lines with their fills. It then lists each of the twenty dot variables twice,
            // both times in AA1 to AA20 order.
            return new FormulaPackage(new FormulaData[]{MEANBAND,HBAND,LBAND,HBAND2,LBAND2,Tenkan,Kijun,chikou,SenA,SenB,RGN_8,RGN_9,RGN_BLTK,RGN_BRTK,RGN_BLSAB,RGN_BRSAB,
                H_PRC,H_PRC1,BAND,RGN_1,RGN_2,_AA1,_AA2,_AA3,_AA4,_AA5,_AA6,_AA7,_AA8,_AA9,_AA10,_AA11,_AA12,_AA13,_AA14,
                _AA15,_AA16,_AA17,_AA18,_AA19,_AA20,_AA1,_AA2,_AA3,_AA4,_AA5,_AA6,_AA7,_AA8,_AA9,_AA10,_AA11,_AA12,_AA13,_AA14,_AA15,_AA16,_AA17,_AA18,_AA19,_AA20},"");
        }

    }
}
