/*
 * Draws a price overlay built from moving averages of the close: an 8/24 EMA pair and a 50/200
 * simple MA pair, each shown with coloured split lines and a fill between them, a 15/17 EMA pair
 * shown as a fill, and an envelope of bands around the 50-period MA. The envelope width comes from
 * a smoothed ATR. Each average pair also yields a phase score for every bar. The DALDARA parameter
 * chooses one of four ways to colour the price bars, either by zone or by score. Run builds every
 * series in one pass and returns only the drawable ones in a FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using VALLATRO;
using System.Windows;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_Traders_vs_Investors : FormulaBase
    {
        
        public DALDARA_HK_TADP_Traders_vs_Investors()
        {
            // DALDARA is a single parameter with default 1 and range 0 to 4. Its value selects the
            // bar-colouring mode below.
            AddParam("DALDARA", "1", "0", "4");
        }
        /// <summary>
        /// Read as a double and compared with ==, so only the exact values 1, 2, 3 and 4 select a
        /// colouring mode; a fractional value such as 1.5 matches none of the conditions.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Run stores the provider before building any series. Every later series derives from
        /// CLOSE, either directly or through the averages.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The fast and slow EMAs of the short pair; m1 (8 bars) is compared with m2 (24 bars)
            // throughout the method.
            var m1 = EMA(CLOSE,8);
            m1.Name="M1";
            m1.SetAttrs("width2,ColorGray");
            var m2 = EMA(CLOSE,24);
            m2.Name="M2";
            m2.SetAttrs("width2,ColorGray");
            // Each split series keeps m1 or m2 only where a strict comparison holds and is NaN
            // elsewhere. When the 8-EMA is above the 24-EMA both lines therefore show green, and
            // when it is below both show red. On a bar where the two are equal, none of the four
            // split series has a value.
            var m1up=IF(m1>m2,m1,double.NaN);
            m1up.Name="M1up";
            m1up.SetAttrs("width2,ColorGreen,Partline");
            var m1dn=IF(m1<m2,m1,double.NaN);
            m1dn.Name="M1dn";
            m1dn.SetAttrs("width2,ColorRed,Partline");
            var m2up=IF(m2>m1,m2,double.NaN);
            m2up.Name="M2up";
            m2up.SetAttrs("width2,ColorRed,Partline");
            var m2dn=IF(m2<m1,m2,double.NaN);
            m2dn.Name="M2dn";
            m2dn.SetAttrs("width2,ColorGreen,Partline");
            // The two fills cover complementary conditions, and ties go to the green fill because
            // the first test is >=.
            var m1_2=FILLRGN(m1>=m2,m1,m2);
            m1_2.SetAttrs(" Brush#60008000");
            var m2_1=FILLRGN(m1<m2,m1,m2);
            m2_1.SetAttrs(" Brush#60FF0000");
            SETTEXTVISIBLE(m1,false);
            SETTEXTVISIBLE(m1up,false);
            SETTEXTVISIBLE(m1dn,false);
            SETTEXTVISIBLE(m2,false);
            SETTEXTVISIBLE(m2up,false);
            SETTEXTVISIBLE(m2dn,false);
            // The 15/17 EMA pair is shown only as a fill between the two lines, with no split
            // series. It plays no part in the phase scores or the bar colouring.
            var m5 = EMA(CLOSE,15);
            m5.Name="M5";
            m5.SetAttrs("Width2,ColorBlack");
            var m6 = EMA(CLOSE,17);
            m6.Name="M6";
            m6.SetAttrs("Width2,ColorBlack");
            var m5_6=FILLRGN(m5>=m6,m5,m6);
            m5_6.SetAttrs(" Brush#90008000");
            var m6_5=FILLRGN(m5<m6,m5,m6);
            m6_5.SetAttrs(" Brush#90FF0000");
            // Simple 50- and 200-bar MAs of the close. m3 is also the centre of the ATR envelope
            // further down.
            var m3 = MA(CLOSE,50);
            m3.Name="M3";
            m3.SetAttrs("width2,ColorGray");
            var m4 = MA(CLOSE,200);
            m4.Name="M4";
            m4.SetAttrs("width2,ColorGray");
            // These follow the same split scheme as the EMA pair, but use blue when the 50-MA is
            // above the 200-MA and orange when it is below.
            var m3up=IF(m3>m4,m3,double.NaN);
            m3up.Name="M3up";
            m3up.SetAttrs("width2,ColorBlue,Partline");
            var m3dn=IF(m3<m4,m3,double.NaN);
            m3dn.Name="M3dn";
            m3dn.SetAttrs("width2,ColorOrange,Partline");
            var m4up=IF(m4>m3,m4,double.NaN);
            m4up.Name="M4up";
            m4up.SetAttrs("width2,ColorOrange,Partline");
            var m4dn=IF(m4<m3,m4,double.NaN);
            m4dn.Name="M4dn";
            m4dn.SetAttrs("width2,ColorBlue,Partline");
           var m3_4=FILLRGN(m3>=m4,m3,m4);
            m3_4.SetAttrs(" Brush#400000FF");
            var m4_3=FILLRGN(m3<m4,m3,m4);
            m4_3.SetAttrs(" Brush#40FF8C00");
            SETTEXTVISIBLE(m3,false);
            SETTEXTVISIBLE(m3up,false);
            SETTEXTVISIBLE(m3dn,false);
            SETTEXTVISIBLE(m4,false);
            SETTEXTVISIBLE(m4up,false);
            SETTEXTVISIBLE(m4dn,false);
            // The upper and lower of each average pair define the zone that the close is tested
            // against in DALDARA modes 1 and 2.
            var mx1 = MAX(m1,m2);
            mx1.Name="Mx1";
            var mn1 = MIN(m1,m2);
            mn1.Name="Mn1";
            var mx2 = MAX(m3,m4);
            mx2.Name="Mx2";
            var mn2 = MIN(m3,m4);
            mn2.Name="Mn2";
            // The six phase conditions split bars by the sign of m1-m2 and by where the close lies
            // against both averages. With m1<m2 the close can be below both (-3), between (1) or
            // above both (2). With m1>m2 it can be above both (3), between (-1) or below both
            // (-2). At most one term is nonzero, so Total is one of -3 to 3. Example: m1=10,
            // m2=12, close=11 gives RecP=1 and Total=1.
            var RecP=IF((m1<m2)&CLOSE<m2&CLOSE>m1,1,0);
            RecP.Name="RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP=IF((m1>m2)&CLOSE>m2&CLOSE<m1,-1,0);
            WarnP.Name="WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP=IF((m1<m2)&CLOSE>m2&CLOSE>m1,2,0);
            AcumP.Name="AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP=IF((m1>m2)&CLOSE<m2&CLOSE<m1,-2,0);
            DispP.Name="DispP";
            DispP.SetAttrs("ColorRed");
            var BullP=IF((m1>m2)&CLOSE>m2&CLOSE>m1,3,0);
            BullP.Name="BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP=IF((m1<m2)&CLOSE<m2&CLOSE<m1,-3,0);
            BearP.Name="BearP";
            BearP.SetAttrs("ColorDarkRed");
            var Total=RecP+WarnP+AcumP+DispP+BullP+BearP;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is the same six-way scoring applied to the 50-MA (m3) and the 200-MA (m4),
            // giving Totalb.
            var RecPb=IF((m3<m4)&CLOSE<m4&CLOSE>m3,1,0);
            RecPb.Name="RecPb";
            RecPb.SetAttrs("ColorLightGreen");
            var WarnPb=IF((m3>m4)&CLOSE>m4&CLOSE<m3,-1,0);
            WarnPb.Name="WarnPb";
            WarnPb.SetAttrs("ColorOrange");
            var AcumPb=IF((m3<m4)&CLOSE>m4&CLOSE>m3,2,0);
            AcumPb.Name="AcumPb";
            AcumPb.SetAttrs("ColorGreen");
            var DispPb=IF((m3>m4)&CLOSE<m4&CLOSE<m3,-2,0);
            DispPb.Name="DispPb";
            DispPb.SetAttrs("ColorRed");
            var BullPb=IF((m3>m4)&CLOSE>m4&CLOSE>m3,3,0);
            BullPb.Name="BullPb";
            BullPb.SetAttrs("ColorDarkGreen");
            var BearPb=IF((m3<m4)&CLOSE<m4&CLOSE<m3,-3,0);
            BearPb.Name="BearPb";
            BearPb.SetAttrs("ColorDarkRed");
            var Totalb=RecPb+WarnPb+AcumPb+DispPb+BullPb+BearPb;
            Totalb.Name="Totalb";
            Totalb.SetAttrs("Width2,ColorBlack");

            // Base is a copy of the 50-bar MA and forms the centre of the envelope. TR is the
            // 50-bar average of ATR(25).
            var Base= m3.Clone();
            Base.Name="Base";
            var A=(1 * ATR(25));
            A.Name="A";
            var TR=MA(A,50);
            TR.Name="TR";
            // The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. Example:
            // Base=100 and TR=2 give UB1=103.236, UB2=105.236, UB3=108.5 and UB4=113.7, and
            // LB1=96.764 down to LB4=86.3.
            var UB4 = Base + (6.85 * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);
            var UB3 = Base + (4.25 * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);
            var UB2 = Base + (2.618 * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);
            var UB1 = Base + (1.618 * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);
            var Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width4,ColorBlack");
            SETTEXTVISIBLE(Cen,false);
            var LB1 = Base - (1.618 * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);
            var LB2 = Base - (2.618 * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);
            var LB3 = Base - (4.25 * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);
            var LB4 = Base - (6.85 * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);
            // Each upper zone and its mirrored lower zone use the same brush, so the colours match
            // at equal distance from Cen.
            var Zone1 = FILLRGN(Cen, Cen, UB1);
            Zone1.SetAttrs("ExtendLR,Brush#1598FB98");
            var Zone2 = FILLRGN(UB1, UB1, UB2);
            Zone2.SetAttrs("ExtendLR,Brush#20FA8072");
            var Zone3 = FILLRGN(UB2, UB2, UB3);
            Zone3.SetAttrs("ExtendLR,Brush#15EEE8AA");
            var Zone4 = FILLRGN(UB3, UB3, UB4);
            Zone4.SetAttrs("ExtendLR,Brush#2587CEFA");
            var Zone1b = FILLRGN(Cen, Cen, LB1);
            Zone1b.SetAttrs("ExtendLR,Brush#1598FB98");
            var Zone2b = FILLRGN(LB1, LB1, LB2);
            Zone2b.SetAttrs("ExtendLR,Brush#20FA8072");
            var Zone3b = FILLRGN(LB2, LB2, LB3);
            Zone3b.SetAttrs("ExtendLR,Brush#15EEE8AA");
            var Zone4b = FILLRGN(LB3, LB3, LB4);
            Zone4b.SetAttrs("ExtendLR,Brush#2587CEFA");
            // A close equal to the previous close counts as up, because Closeup uses >= and
            // CloseDn uses a strict <. Between them, every bar with a prior close is assigned to
            // exactly one of the two.
            var Closeup=CLOSE >= REF(CLOSE, 1);
            Closeup.Name="Closeup";
            var CloseDn=CLOSE < REF(CLOSE, 1);
            CloseDn.Name="CloseDn";
            // DALDARA picks the bar colouring. A value of 1 compares the close with the 8/24 EMA pair,
            // 2 with the 50/200 MA pair, and 3 or 4 use a phase score. Any other value, including
            // the default range ends 0 and anything above 4, leaves every AA series NaN and
            // colours no bars.
            var AA1=IF(DALDARA==1 & CLOSE < mn1 & Closeup, STOCK, double.NaN);
            AA1.Name="AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2=IF(DALDARA==1 & CLOSE < mn1 & CloseDn, STOCK, double.NaN);
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3=IF(DALDARA==1 & CLOSE >= mx1 & Closeup, STOCK, double.NaN);
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4=IF(DALDARA==1 & CLOSE >= mx1 & CloseDn, STOCK, double.NaN);
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // A close exactly on mn1, below mx1, is gold.
            var AA5=IF(DALDARA==1 & CLOSE < mx1 & CLOSE >= mn1 & Closeup, STOCK, double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6=IF(DALDARA==1 & CLOSE < mx1 & CLOSE >= mn1 & CloseDn, STOCK, double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 2 repeats the mode 1 ranges and colours, using mn2 and mx2 from the 50/200 MA
            // pair.
            var AA7=IF(DALDARA==2 & CLOSE < mn2 & Closeup, STOCK, double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8=IF(DALDARA==2 & CLOSE < mn2 & CloseDn, STOCK, double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA9=IF(DALDARA==2 & CLOSE >= mx2 & Closeup, STOCK, double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10=IF(DALDARA==2 & CLOSE >= mx2 & CloseDn, STOCK, double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA11=IF(DALDARA==2 & CLOSE < mx2 & CLOSE >= mn2 & Closeup, STOCK, double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12=IF(DALDARA==2 & CLOSE < mx2 & CLOSE >= mn2 & CloseDn, STOCK, double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 reads the short score Total and DALDARA 4 the long score Totalb, so one series per
            // colour serves both modes. A score of 0, which happens when the two averages are
            // equal or the close sits exactly on one of them, colours no bar.
            var AA13=IF(DALDARA==3 & Total==1 & Closeup, STOCK,IF(DALDARA==4 & Totalb==1 & Closeup, STOCK, double.NaN));
            AA13.Name="AA13";
            AA13.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorLightGreen");
            var AA14=IF(DALDARA==3 & Total==1 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==1 & CloseDn, STOCK, double.NaN));
            AA14.Name="AA14";
            AA14.SetAttrs("Width2,MONOSTOCK,BrushLightGreen,ColorLightGreen");
            var AA15=IF(DALDARA==3 & Total==-1 & Closeup, STOCK,IF(DALDARA==4 & Totalb==-1 & Closeup, STOCK, double.NaN));
            AA15.Name="AA15";
            AA15.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorOrange");
            var AA16=IF(DALDARA==3 & Total==-1 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==-1 & CloseDn, STOCK, double.NaN));
            AA16.Name="AA16";
            AA16.SetAttrs("Width2,MONOSTOCK,BrushOrange,ColorOrange");
            var AA17=IF(DALDARA==3 & Total==2 & Closeup, STOCK,IF(DALDARA==4 & Totalb==2 & Closeup, STOCK, double.NaN));
            AA17.Name="AA17";
            AA17.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorGreen");
            var AA18=IF(DALDARA==3 & Total==2 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==2 & CloseDn, STOCK, double.NaN));
            AA18.Name="AA18";
            AA18.SetAttrs("Width2,MONOSTOCK,BrushGreen,ColorGreen");
            var AA19=IF(DALDARA==3 & Total==-2 & Closeup, STOCK,IF(DALDARA==4 & Totalb==-2 & Closeup, STOCK, double.NaN));
            AA19.Name="AA19";
            AA19.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorRed");
            var AA20=IF(DALDARA==3 & Total==-2 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==-2 & CloseDn, STOCK, double.NaN));
            AA20.Name="AA20";
            AA20.SetAttrs("Width2,MONOSTOCK,BrushRed,ColorRed");
            var AA21=IF(DALDARA==3 & Total==3 & Closeup, STOCK,IF(DALDARA==4 & Totalb==3 & Closeup, STOCK, double.NaN));
            AA21.Name="AA21";
            AA21.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorDarkGreen");
            var AA22=IF(DALDARA==3 & Total==3 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==3 & CloseDn, STOCK, double.NaN));
            AA22.Name="AA22";
            AA22.SetAttrs("Width2,MONOSTOCK,BrushDarkGreen,ColorDarkGreen");
            var AA23=IF(DALDARA==3 & Total==-3 & Closeup, STOCK,IF(DALDARA==4 & Totalb==-3 & Closeup, STOCK, double.NaN));
            AA23.Name="AA23";
            AA23.SetAttrs("Width2,MONOSTOCK,BrushWhite,ColorDarkRed");
            var AA24=IF(DALDARA==3 & Total==-3 & CloseDn, STOCK,IF(DALDARA==4 & Totalb==-3 & CloseDn, STOCK, double.NaN));
            AA24.Name="AA24";
            AA24.SetAttrs("Width2,MONOSTOCK,BrushDarkRed,ColorDarkRed");
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);
            SETTEXTVISIBLE(AA17,false);
            SETTEXTVISIBLE(AA18,false);
            SETTEXTVISIBLE(AA19,false);
            SETTEXTVISIBLE(AA20,false);
            SETTEXTVISIBLE(AA21,false);
            SETTEXTVISIBLE(AA22,false);
            SETTEXTVISIBLE(AA23,false);
            SETTEXTVISIBLE(AA24,false);
            // Only the series listed here are returned. The zone bounds, phase scores and up/down
            // flags exist solely to feed the AA conditions.
            return new FormulaPackage(new[] {  m1,m2,m1up,m1dn,m2up,m2dn,m1_2,m2_1,m5,m6,m5_6,m6_5,m3,m4,m3up,m3dn,m4up,m4dn,m3_4,m4_3,UB4
        ,UB3
        ,UB2
        ,UB1
        ,Cen
        ,LB1
        ,LB2
        ,LB3
        ,LB4
        ,Zone1
        ,Zone2
        ,Zone3
        ,Zone4
        ,Zone1b
        ,Zone2b
        ,Zone3b
        ,Zone4b
        ,AA1
        ,AA2
        ,AA3
        ,AA4
        ,AA5
        ,AA6
        ,AA7
        ,AA8
        ,AA9
        ,AA10
        ,AA11
        ,AA12
        ,AA13
        ,AA14
        ,AA15
        ,AA16
        ,AA17
        ,AA18
        ,AA19
        ,AA20
        ,AA21
        ,AA22
        ,AA23
        ,AA24
            });
        }
        public override string LongName => "Price";
        public override string Description => "";
    }
}
