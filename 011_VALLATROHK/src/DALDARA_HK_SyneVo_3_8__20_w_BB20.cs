/*
 * Builds a chart overlay from the bar midpoint (OPEN+CLOSE)/2: two EMAs and an SMA with periods
 * P1, P2 and P3, a band two population standard deviations around the SMA, and translucent fills
 * between the averages. A second stage compares EMA(P1) with a fixed EMA(8) and SMA(20), and
 * reduces each bar to one of six states scored -3 to 3, which are summed into TOTAL. DALDARA then
 * picks one of four colouring schemes. On each bar at most one of the 28 painted series carries
 * the STOCK bar: with a white body when the close did not fall, and filled when it did. The
 * constructor registers the parameters, and Run computes every series in one pass and returns the
 * drawable ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider ;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8__20_w_BB20 : FormulaBase
    {

        /// <summary>
        /// P1 and P2 are the EMA periods, and P3 is both the SMA period and the deviation window
        /// for the band. Run reads these fields as numbers.
        /// </summary>
        public double P1=0d;
        public double P2=0d;
        public double P3=0d;
        public double DALDARA=0d;

        /// <summary>
        /// Each AddParam call gives a name, a default, a minimum and a maximum, all as strings. For
        /// example, P1 defaults to 3 within 2 to 100.
        /// </summary>
        public DALDARA_HK_SyneVo_3_8__20_w_BB20()
        {
            AddParam("P1","3","2","100"  , "",FormulaParamType.Int);
            AddParam("P2","8","3","100"  , "",FormulaParamType.Int);
            AddParam("P3","20","10","100"  , "",FormulaParamType.Int);
            // DALDARA selects the bar-colouring mode. With 0 no bars are painted, and 1 to 4 pick the
            // schemes below.
            AddParam("DALDARA","1","0","4"  , "",FormulaParamType.Int);

        }

        /// <summary>
        /// Run builds all series as whole-column expressions in a fixed order, because later series
        /// are formed from earlier ones. Only the averages, bands, fills and AA series go into the
        /// returned package. The rest are intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before OPEN, CLOSE and STOCK are used below.
            DataProvider = DP;
            FormulaData Price=(OPEN+CLOSE)/2;
            Price.Name="Price";

            // MA1 and MA2 are EMAs of the midpoint and MA3 is a simple average. With the defaults,
            // 3, 8 and 20, MA1 reacts fastest.
            FormulaData MA1=FormulaBase.EMA(Price, P1);
            MA1.Name="MA1";
            MA1.SetAttrs("width3,ColorCyan");

            FormulaData MA2=FormulaBase.EMA(Price, P2);
            MA2.Name="MA2";
            MA2.SetAttrs("width3,ColorRed");

            FormulaData MA3=FormulaBase.SMA(Price, P3);
            MA3.Name="MA3";
            MA3.SetAttrs("width4,ColorBlue");

            // Mx1/Mn1 are the upper and lower of MA1 and MA2 on each bar, and Mx2/Mn2 do the same
            // for MA2 and MA3. Modes 3 and 4 use them as envelopes.
            FormulaData Mx1=FormulaBase.MAX(MA1,MA2);
            Mx1.Name="Mx1";
            FormulaData Mn1=FormulaBase.MIN(MA1,MA2);
            Mn1.Name="Mn1";

            FormulaData Mx2=FormulaBase.MAX(MA2,MA3);
            Mx2.Name="Mx2";
            FormulaData Mn2=FormulaBase.MIN(MA2,MA3);
            Mn2.Name="Mn2";

            FormulaData MID=MA3.Clone();
            MID.Name="MID";
            // The band is the P3 SMA plus or minus twice the population deviation of the midpoint
            // over P3 bars. For example, an SMA of 100 with a deviation of 1.5 gives HH=103 and
            // LL=97.
            FormulaData HH=MID +2*FormulaBase.STDP((OPEN+CLOSE)/2,P3);
            HH.Name="HH";
            HH.SetAttrs("width3,colorBlack");
            FormulaData LL=MID -2*FormulaBase.STDP((OPEN+CLOSE)/2,P3);
            LL.Name="LL";
            LL.SetAttrs("width3,colorBlack");

            // The fills come in opposite pairs, so on any bar with MA1≠MA2 exactly one of FA1 and
            // FA2 is filled, and the same holds for FA3 and FA4 with MA2 and MA3.
            FormulaData FA1=FILLRGN (MA1>MA2,MA1,MA2);
            FA1.SetAttrs(",Brush#3000FFFF");
            FormulaData FA2=FILLRGN (MA2>MA1,MA2,MA1);
            FA2.SetAttrs(",Brush#30FF00FF");
            FormulaData FA3=FILLRGN (MA2>MA3,MA2,MA3);
            FA3.SetAttrs(",Brush#200000FF");
            FormulaData FA4=FILLRGN (MA3>MA2,MA3,MA2);
            FA4.SetAttrs(",Brush#20FF0000");

            SETTEXTVISIBLE (MA1,false);
            SETTEXTVISIBLE (MA2,false);
            SETTEXTVISIBLE (MA3,false);



            // ML1 and ML2 use fixed periods of 8 and 20, so changing P2 or P3 does not move them.
            // Only P1 affects the state test below.
            FormulaData ML1=FormulaBase.EMA((OPEN+CLOSE)/2, 8);
            ML1.Name="ML1";
            FormulaData ML2=FormulaBase.SMA((OPEN+CLOSE)/2, 20);
            ML2.Name="ML2";

            // RecP marks EMA(P1) strictly between a lower ML1 and a higher ML2. For example,
            // ML1=10, E=11 and ML2=12 give 1.
            FormulaData RecP=FormulaBase.IF(ML1<ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML1, 1, 0);
            RecP.Name="RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP=FormulaBase.IF(ML1>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML1, -1, 0);
            WarnP.Name="WarnP";
            WarnP.SetAttrs("ColorOrange");

            // Acump marks EMA(P1) above both lines while ML1 is below ML2. Bullp (3) is the same
            // position with ML1 above ML2, and the negative states mirror these three.
            FormulaData Acump=FormulaBase.IF(ML1<ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML1, 2, 0);
            Acump.Name="AcumP";
            Acump.SetAttrs("ColorGreen");

            FormulaData Dispp=FormulaBase.IF(ML1>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML1 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML2,  -2, 0);
            Dispp.Name="DispP";
            Dispp.SetAttrs("ColorRed");

            FormulaData Bullp=FormulaBase.IF(ML1>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)>ML1, 3, 0);
            Bullp.Name="BullP";
            Bullp.SetAttrs("ColorDarkGreen");

            FormulaData Bearp=FormulaBase.IF(ML1<ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML2 & FormulaBase.EMA((OPEN+CLOSE)/2, P1)<ML1,  -3, 0);
            Bearp.Name="BearP";
            Bearp.SetAttrs("ColorDarkRed");

            // The six strict conditions are mutually exclusive, so at most one term is nonzero and
            // TOTAL is just that state's score. For example, E=13 with ML1=10 and ML2=12 gives
            // only Acump, so TOTAL=2. If E equals ML1 or ML2, or ML1 equals ML2, every test fails
            // and TOTAL is 0.
            FormulaData TOTAL=RecP+WarnP+Acump+Dispp+Bullp+Bearp;
            TOTAL.Name="Total";
            TOTAL.SetAttrs("Width2,ColorBlack");

// An unchanged close counts as up, so Closeup and CloseDn always split a bar between them and each
// scheme paints the bar either hollow or filled.
FormulaData Closeup=CLOSE>=FormulaBase.REF(CLOSE,1);
Closeup.Name="Closeup";
            FormulaData CloseDn=CLOSE<FormulaBase.REF(CLOSE,1);
            CloseDn.Name="CloseDn";

            // Every painted series requires DALDARA to be 1 to 4, so DALDARA=0 leaves price bars
            // uncoloured. Each condition yields STOCK or NaN, and NaN bars are not drawn.
            FormulaData AA1=FormulaBase.IF(DALDARA==1 & TOTAL>=0 & Closeup,STOCK,double.NaN);
            AA1.Name="AA1";
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            // TOTAL>=0 includes the zero case, so in mode 1 a tied or unclassified bar is painted
            // blue and never dark red.
            FormulaData AA2=FormulaBase.IF(DALDARA==1 & TOTAL>=0 & CloseDn,STOCK,double.NaN);
            AA2.Name="AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3=FormulaBase.IF(DALDARA==1 & TOTAL<0 & Closeup,STOCK,double.NaN);
            AA3.Name="AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4=FormulaBase.IF(DALDARA==1 & TOTAL<0 & CloseDn,STOCK,double.NaN);
            AA4.Name="AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");




            // Mode 2 gives each of the six states its own colour by checking the single state
            // series for its score. When TOTAL is 0, no state matches and the bar stays unpainted
            // in this mode.
            FormulaData AA5=FormulaBase.IF(DALDARA==2 & RecP==1 & Closeup,STOCK,double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6=FormulaBase.IF(DALDARA==2 & RecP==1 & CloseDn,STOCK,double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7=FormulaBase.IF(DALDARA==2 & WarnP==-1 & Closeup,STOCK,double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8=FormulaBase.IF(DALDARA==2 & WarnP==-1 & CloseDn,STOCK,double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9=FormulaBase.IF(DALDARA==2 & Acump==2 & Closeup,STOCK,double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10=FormulaBase.IF(DALDARA==2 & Acump==2 & CloseDn,STOCK,double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11=FormulaBase.IF(DALDARA==2 & Dispp==-2 & Closeup,STOCK,double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12=FormulaBase.IF(DALDARA==2 & Dispp==-2 & CloseDn,STOCK,double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13=FormulaBase.IF(DALDARA==2 & Bullp==3 & Closeup,STOCK,double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14=FormulaBase.IF(DALDARA==2 & Bullp==3 & CloseDn,STOCK,double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15=FormulaBase.IF(DALDARA==2 & Bearp==-3 & Closeup,STOCK,double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16=FormulaBase.IF(DALDARA==2 & Bearp==-3 & CloseDn,STOCK,double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Mode 3 places the close against the MA1/MA2 envelope: below Mn1 is dark red, at or
            // above Mx1 is blue, and between them (or on Mn1) is gold. A close exactly on Mn1,
            // below Mx1, is gold.
            FormulaData AA17=FormulaBase.IF(DALDARA==3 & CLOSE<Mn1 & Closeup,STOCK,double.NaN);
            AA17.Name="AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18=FormulaBase.IF(DALDARA==3 & CLOSE<Mn1 & CloseDn,STOCK,double.NaN);
            AA18.Name="AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Since Mn1 never exceeds Mx1, the three close tests cover every value. When MA1
            // equals MA2, the gold range is empty and every bar is dark red or blue.
            FormulaData AA19=FormulaBase.IF(DALDARA==3 & CLOSE>=Mx1 & Closeup,STOCK,double.NaN);
            AA19.Name="AA19";
            AA19.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20=FormulaBase.IF(DALDARA==3 & CLOSE>=Mx1 & CloseDn,STOCK,double.NaN);
            AA20.Name="AA20";
            AA20.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA21=FormulaBase.IF(DALDARA==3 & CLOSE<Mx1 & CLOSE>=Mn1 & Closeup,STOCK,double.NaN);
            AA21.Name="AA21";
            AA21.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22=FormulaBase.IF(DALDARA==3 & CLOSE<Mx1 & CLOSE>=Mn1 & CloseDn,STOCK,double.NaN);
            AA22.Name="AA22";
            AA22.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 4 repeats mode 3 with the MA2/MA3 envelope, so its bands are wider and slower
            // under the default periods.
            FormulaData AA23=FormulaBase.IF(DALDARA==4 & CLOSE<Mn2 & Closeup,STOCK,double.NaN);
            AA23.Name="AA23";
            AA23.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24=FormulaBase.IF(DALDARA==4 & CLOSE<Mn2 & CloseDn,STOCK,double.NaN);
            AA24.Name="AA24";
            AA24.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA25=FormulaBase.IF(DALDARA==4 & CLOSE>=Mx2 & Closeup,STOCK,double.NaN);
            AA25.Name="AA25";
            AA25.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26=FormulaBase.IF(DALDARA==4 & CLOSE>=Mx2 & CloseDn,STOCK,double.NaN);
            AA26.Name="AA26";
            AA26.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA27=FormulaBase.IF(DALDARA==4 & CLOSE<Mx2 & CLOSE>=Mn2 & Closeup,STOCK,double.NaN);
            AA27.Name="AA27";
            AA27.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28=FormulaBase.IF(DALDARA==4 & CLOSE<Mx2 & CLOSE>=Mn2 & CloseDn,STOCK,double.NaN);
            AA28.Name="AA28";
            AA28.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            // Text display is switched off for all 28 bar series, which are NaN except where one
            // mode and one condition hold.
            SETTEXTVISIBLE (AA1 ,false);
            SETTEXTVISIBLE (AA2 , false);
            SETTEXTVISIBLE (AA3 , false);
            SETTEXTVISIBLE (AA4 , false);
            SETTEXTVISIBLE (AA5 , false);
            SETTEXTVISIBLE (AA6 , false);
            SETTEXTVISIBLE (AA7 , false);
            SETTEXTVISIBLE (AA8 , false);
            SETTEXTVISIBLE (AA9 , false);
            SETTEXTVISIBLE (AA10 , false);
            SETTEXTVISIBLE (AA11 , false);
            SETTEXTVISIBLE (AA12 , false);
            SETTEXTVISIBLE (AA13 , false);
            SETTEXTVISIBLE (AA14 , false);
            SETTEXTVISIBLE (AA15 , false);
            SETTEXTVISIBLE (AA16 , false);
            SETTEXTVISIBLE (AA17 , false);
            SETTEXTVISIBLE (AA18 , false);
            SETTEXTVISIBLE (AA19 , false);
            SETTEXTVISIBLE (AA20 , false);
            SETTEXTVISIBLE (AA21 , false);
            SETTEXTVISIBLE (AA22 , false);
            SETTEXTVISIBLE (AA23 , false);
            SETTEXTVISIBLE (AA24 , false);
            SETTEXTVISIBLE (AA25 , false);
            SETTEXTVISIBLE (AA26 , false);
            SETTEXTVISIBLE (AA27 , false);
            SETTEXTVISIBLE (AA28 , false);

            // Output order is the averages, then the bands, then the fills, then AA1 to AA28. The
            // intermediate series, including TOTAL and the six state series, are not part of the
            // package.
            return new FormulaPackage(new FormulaData[]{MA1,MA2,MA3,HH,LL,
                FA1,FA2,FA3,FA4,AA1,AA2,AA3,AA4,
                AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , 
                AA11 , AA12 , AA13 , AA14 , AA15 , AA16 , 
                AA17 , AA18 , AA19 , AA20 , AA21 , AA22 , 
                AA23 , AA24 , AA25 , AA26 , AA27 , AA28}, "");

        }

        /// <summary>
        /// The long name is a short fixed label, and the description is left empty.
        /// </summary>
        public override string LongName { get { return @"MAs"; } }
        public override string Description { get { return @""; }}

    }
}
