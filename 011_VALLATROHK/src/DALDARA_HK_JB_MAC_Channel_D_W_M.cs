/*
 * Draws three moving-average channels on a price chart and recolours bars by the trend state of
 * one chosen channel. Each channel is bounded by an average of highs and an average of lows, with
 * the band between them filled. Run builds every series in one pass: the channel lines, each
 * channel's per-bar top and bottom, a long, short or neutral state from two-bar closes beyond
 * those bounds, and finally the bar colour series gated by DALDARA. Only lines, fills and bar
 * series are returned; the state series stay internal.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class DALDARA_HK_JB_MAC_Channel_D_W_M : JalveVel.Edge.Scripting.FormulaBase{
        /// <summary>
        /// Compared with 1, 2 and 3 in Run to select which channel's state colours the bars.
        /// </summary>
        public Double DALDARA;

        public DALDARA_HK_JB_MAC_Channel_D_W_M(){
            // DALDARA picks which channel drives bar colouring: 1 short, 2 medium, 3 long; it defaults
            // to 1 with a range of 0 to 3.
            AddParam("DALDARA","1","0","3","",FormulaParamType.Double);
        }
        /// <summary>
        /// Every series is built afresh from the provider on each call, and no state is kept
        /// between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP){
            // Stored before any series below is built from H, L and CLOSE.
            DataProvider = DP;
            // Short channel: a 10-bar average of highs over an 8-bar average of lows. F1 fills the
            // region between them.
            var MAH=MA(H,10);
            MAH.Name="MAH";
            MAH.SetAttrs("Width2,ColorGreen");
            var MAL=MA(L,8);
            MAL.Name="MAL";
            MAL.SetAttrs("Width2,ColorRed");
            var F1=FILLRGN(1,MAH,MAL);
            F1.SetAttrs("ExtendLR,Brush#8000CED1");
            
            // Medium channel with 50 and 40 bars, drawn with a wider line than the short one.
            var MAHW=MA(H,50);
            MAHW.Name="MAHW";
            MAHW.SetAttrs("Width3,ColorGreen");
            var MALW=MA(L,40);
            MALW.Name="MALW";
            MALW.SetAttrs("Width3,ColorRed");
            var F2= FILLRGN(1, MAHW , MALW);
            F2.SetAttrs("ExtendLR,Brush#4090EE90");
            
            // Long channel with 200 and 160 bars, drawn with the widest line.
            var MAHM=MA(H,200);
            MAHM.Name="MAHM";
            MAHM.SetAttrs("Width4,ColorGreen");
            var MALM=MA(L,160);
            MALM.Name="MALM";
            MALM.SetAttrs("Width4,ColorRed");
            var F3= FILLRGN(1, MAHM , MALM);
            F3.SetAttrs("ExtendLR,Brush#30DDA0DD");
            
            // Hides the value text of all six channel lines.
            SETTEXTVISIBLE(MAH,false);
            SETTEXTVISIBLE(MAL,false);
            SETTEXTVISIBLE(MAHW,false);
            SETTEXTVISIBLE(MALW,false);
            SETTEXTVISIBLE(MAHM,false);
            SETTEXTVISIBLE(MALM,false);
            
            // Top and bottom are taken per bar because the two averages use different lengths, so
            // the low average can rise above the high one. For example, MAH 100.2 and MAL 100.5
            // give MXCD 100.5 and MNCD 100.2.
            var MXCD=FormulaBase.MAX(MAH,MAL);
            MXCD.Name="MXCD";
            var MNCD=FormulaBase.MIN(MAH,MAL);
            MNCD.Name="MNCD";
            
            var MXCW=FormulaBase.MAX(MAHW,MALW);
            MXCW.Name="MXCW";
            var MNCW=FormulaBase.MIN(MAHW,MALW);
            MNCW.Name="MNCW";

            var MXCM=FormulaBase.MAX(MAHM,MALM);
            MXCM.Name="MXCM";
            var MNCM=FormulaBase.MIN(MAHM,MALM);
            MNCM.Name="MNCM";

            // SUM over 2 bars of a true/false series exceeds 1 only when both the current and the
            // prior close hold. A single close above the top gives a sum of 1 and does not
            // trigger. LongD triggers on two closes at or above the top and resets on two closes
            // below the bottom; ShortD swaps the two conditions.
            var LongD=BARSSINCEWITHRESET(((SUM(CLOSE >= MXCD,2))>1), ((SUM(CLOSE < MNCD,2))>1));
            LongD.Name="LongD";
            var ShortD=BARSSINCEWITHRESET(((SUM(CLOSE < MNCD,2))>1), ((SUM(CLOSE >= MXCD,2))>1));
            ShortD.Name="ShortD";
                
            var LongW=BARSSINCEWITHRESET(((SUM(CLOSE >= MXCW,2))>1), ((SUM(CLOSE < MNCW,2))>1));
            LongW.Name="LongW";
            var ShortW=BARSSINCEWITHRESET(((SUM(CLOSE < MNCW,2))>1), ((SUM(CLOSE >= MXCW,2))>1));
            ShortW.Name="ShortW";

            var LongM=BARSSINCEWITHRESET(((SUM(CLOSE >= MXCM,2))>1), ((SUM(CLOSE < MNCM,2))>1));
            LongM.Name="LongM";
            var ShortM=BARSSINCEWITHRESET(((SUM(CLOSE < MNCM,2))>1), ((SUM(CLOSE >= MXCM,2))>1));
            ShortM.Name="ShortM";

            // LongD is tested first, so it gives 1 even when ShortD is also nonzero. Only when
            // LongD is zero does ShortD give -1; otherwise the state is 0. The bar series below
            // match these three values exactly.
            var Sys1 = FormulaBase.IF(LongD, 1 , FormulaBase.IF(ShortD , -1, 0 ));
            Sys1.Name="Sys1";
            var Sys2 = FormulaBase.IF(LongW, 1 , FormulaBase.IF(ShortW , -1, 0 ));
            Sys2.Name="Sys2";
            var Sys3 = FormulaBase.IF(LongM, 1 , FormulaBase.IF(ShortM , -1, 0 ));
            Sys3.Name="Sys3";

            // An unchanged close counts as up, so equal closes take the Closeup colouring.
            var Closeup=CLOSE>=REF(CLOSE,1);
            Closeup.Name="Closeup";
            var CloseDn=CLOSE<REF(CLOSE,1);
            CloseDn.Name="CloseDn";
            
            // Only the six series whose DALDARA test matches are ever drawn; the others stay NaN on
            // every bar, so a non-integer DALDARA or 0 leaves all bars uncoloured. Within a set, state
            // and close direction split every bar into exactly one of six colourings.
            var AA1=IF(((DALDARA==1)&(Sys1==-1)&(Closeup)),STOCK,double.NaN);
            AA1.Name="AA1";
            // Within each state, up bars get a white body outlined in the state colour and down
            // bars are filled with it: DarkRed for state -1, Blue for 1, Gold for 0.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2=IF(((DALDARA==1)&(Sys1==-1)&(CloseDn)),STOCK,double.NaN);
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3=IF(((DALDARA==1)&(Sys1==1)&Closeup),STOCK,double.NaN);
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4=IF(((DALDARA==1)&(Sys1==1)&(CloseDn)),STOCK,double.NaN);
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA5=IF(((DALDARA==1)&(Sys1==0)&Closeup),STOCK,double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6=IF(((DALDARA==1)&(Sys1==0)&CloseDn),STOCK,double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            
            // The same six colourings, driven by the medium channel's Sys2 when DALDARA is 2.
            var AA7=IF(((DALDARA==2)&(Sys2==-1)&Closeup),STOCK,double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8=IF(((DALDARA==2)&(Sys2==-1)&CloseDn),STOCK,double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA9=IF(((DALDARA==2)&(Sys2==1)&Closeup),STOCK,double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10=IF(((DALDARA==2)&(Sys2==1)&CloseDn),STOCK,double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA11=IF(((DALDARA==2)&(Sys2==0)&Closeup),STOCK,double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12=IF(((DALDARA==2)&(Sys2==0)&(CloseDn)),STOCK,double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // The same six colourings, driven by the long channel's Sys3 when DALDARA is 3.
            var AA13=IF(((DALDARA==3)&(Sys3==-1)&Closeup),STOCK,double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA14=IF(((DALDARA==3)&(Sys3==-1)&(CloseDn)),STOCK,double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA15=IF(((DALDARA==3)&(Sys3==1)&Closeup),STOCK,double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16=IF(((DALDARA==3)&(Sys3==1)&(CloseDn)),STOCK,double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA17=IF(((DALDARA==3)&(Sys3==0)&Closeup),STOCK,double.NaN);
            AA17.Name="AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18=IF(((DALDARA==3)&(Sys3==0)&CloseDn),STOCK,double.NaN);
            AA18.Name="AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // Hides the value text of all eighteen bar series.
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
            // Only the channel lines, fills and bar series are packaged. The bound, trigger, state
            // and close-direction series are used only to compute these.
            return new FormulaPackage(new[] {
                MAH,MAL,F1,
                MAHW,MALW,F2,
                MAHM,MALM,F3,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18
            },"");
        }
        /// <summary>
        /// Fixed display name, independent of DALDARA.
        /// </summary>
        public override string LongName{
			get{return "Channels";}
        }
        public override string Description{
			get{return "";}
        }
    }
}  
