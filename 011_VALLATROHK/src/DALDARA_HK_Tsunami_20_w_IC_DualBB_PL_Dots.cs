
/*
 * Builds a chart overlay from price bars: two bands around a shifted moving average of the typical
 * price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a pair of
 * short averages, and price dots coloured by one of three rules picked by DALDARA. Run reads the
 * parameter fields and turns the bar data from the IDataProvider into series. Each series gets a
 * name and drawing attributes, and the drawable ones go back in one FormulaPackage. Helper series
 * such as Long, Short, PLmx and MnTK are built first because the dot series compare against them,
 * but they are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" user category; the class has no instance state besides the
    /// parameter fields that Run reads.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Tsunami_20_w_IC_DualBB_PL_Dots : FormulaBase
    {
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
                return "";
            }
        }



        public override FormulaPackage Run(IDataProvider DP) 
        { 
            // Stored before any series is built, so the formula calls below read this provider's
            // bars.
            DataProvider = DP; 

            // The PercentB inputs use fixed arguments 20 and 2, not BBN1 or PZ1/PZ2, so changing
            // the band parameters does not move these conditions.
            FormulaData Cond1 = ( FML("PercentBChg(20,2)") >= 0.4     );
            Cond1.Name = "Cond1";

            FormulaData Cond2 = ( FML("PercentB(20,2)") >= 0.4     );
            Cond2.Name = "Cond2";

            // Long is set when either the PercentB change or PercentB itself reaches 0.4.
            FormulaData Long = ( Cond1 | Cond2   );
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            FormulaData Cond3 = ( FML("PercentBChg(20,2)") <= -0.4     );
            Cond3.Name = "Cond3";

            FormulaData Cond4 = ( FML("PercentB(20,2)") >= 0.4     );
            Cond4.Name = "Cond4";

            FormulaData Cond5 = ( FML("PercentB(20,2)") <= 0.4     );
            Cond5.Name = "Cond5";

            // C# gives & higher precedence than |, so this is (Cond3 & Cond4) | Cond5. Cond4 is
            // the same test as Cond2. Whenever Long is false, PercentB is below 0.4, so Cond5 and
            // therefore Short are true.
            FormulaData Short = ( Cond3 & Cond4 | Cond5   );
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            // The average is taken one bar back through REF, so MID1 on a bar uses the typical
            // prices up to the previous bar.
            FormulaData MID1 = ( REF( MA( (H + L + C)/3,BBN1 ),1 ) );
            MID1.Name = "MID1";
            MID1.SetAttrs("Width3,ColorBrown");

            // The outer BBN1 band uses PZ2, not PZ1: with MID1 = 100, STDP = 2 and PZ2 = 2, HL1 =
            // 104 and LL1 = 96.
            FormulaData HL1 = ( MID1 + (PZ2*(STDP(CLOSE,BBN1))) );
            HL1.Name = "HL1";
            HL1.SetAttrs("Width2,ColorDarkOrange");

            FormulaData LL1 = ( MID1 - (PZ2*(STDP(CLOSE,BBN1))) );
            LL1.Name = "LL1";
            LL1.SetAttrs("Width2,ColorDarkOrange");

            FormulaData MID2 = ( REF( MA( (H + L + C)/3,BBN2 ),1 ) );
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorBlue");

            FormulaData HL2 = ( MID2 + (PZ1*(STDP(CLOSE,BBN2))) );
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = ( MID2 - (PZ1*(STDP(CLOSE,BBN2))) );
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // HL22/LL22 reuse MID2 and BBN2 but with the PZ2 multiplier, giving a wider pair
            // around the same centre as HL2/LL2.
            FormulaData HL22 = ( MID2 + (PZ2*(STDP(CLOSE,BBN2))) );
            HL22.Name = "HL22";
            HL22.SetAttrs("Width2,ColorBlack");

            FormulaData LL22 = ( MID2 - (PZ2*(STDP(CLOSE,BBN2))) );
            LL22.Name = "LL22";
            LL22.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID1 , false);

            SETTEXTVISIBLE(HL1 , false);

            SETTEXTVISIBLE(LL1 , false);

            SETTEXTVISIBLE(MID2 , false);

            SETTEXTVISIBLE(HL2 , false);

            SETTEXTVISIBLE(LL2 , false);

            SETTEXTVISIBLE(HL22 , false);

            SETTEXTVISIBLE(LL22 , false);

            // Shading appears only on bars where the BBN1 upper band is above the wider BBN2 upper
            // band. BBD below mirrors this for the lower bands.
            FormulaData BBU = ( FILLRGN( (HL1 > HL22),HL1,HL22 )   );
            BBU.SetAttrs("Brush#45A9A9A9");

            FormulaData BBD = ( FILLRGN( (LL1 < LL22),LL1,LL22 )   );
            BBD.SetAttrs("Brush#45A9A9A9");

            FormulaData Tenkan = ( ( HHV( H,TENKANPERIOD ) + LLV( L,TENKANPERIOD ) )/2 );
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = ( ( HHV( H,KIJUNPERIOD ) + LLV( L,KIJUNPERIOD ) )/2 );
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // Chikou is NaN, so nothing is drawn, whenever CHIKOU_PLT is 0. Any other value gives
            // the close referenced with a negative offset of KIJUNPERIOD.
            FormulaData Chikou = ( IF( (CHIKOU_PLT == 0),NaN,REF( C,-KIJUNPERIOD )) );
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData MnTK = ( MIN(Tenkan, Kijun) );
            MnTK.Name = "MnTK";

            FormulaData MxTK = ( MAX(Tenkan, Kijun) );
            MxTK.Name = "MxTK";

            FormulaData BLTK = ( (Tenkan >= Kijun)     );
            BLTK.Name = "BLTK";

            FormulaData BRTK = ( (Tenkan < Kijun)     );
            BRTK.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun average referenced KIJUNPERIOD bars back.
            FormulaData SenkouA = ( REF( (Tenkan+Kijun)/2,KIJUNPERIOD )   );
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The high/low window is twice KIJUNPERIOD. With KIJUNPERIOD = 26, this is the
            // midpoint of the 52-bar high and low, then referenced 26 bars back.
            FormulaData SenkouB = ( REF( (HHV( H,KIJUNPERIOD*2 ) + LLV( L,KIJUNPERIOD*2 ))/2,KIJUNPERIOD )   );
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = ( MIN(SenkouA, SenkouB) );
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = ( MAX(SenkouA, SenkouB) );
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = ( (SenkouA >= SenkouB)     );
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = ( (SenkouA < SenkouB)     );
            BRSAB.Name = "BRSAB";

            // Kumo fills only where both Tenkan and Kijun lie above both Senkou lines. Kiu fills
            // only where both lie below both.
            FormulaData Kumo = ( FILLRGN( (MnTK > MxSAB),MnTK,MxSAB )   );
            Kumo.SetAttrs("Brush#307FFF00");

            FormulaData Kiu = ( FILLRGN( (MxTK < MnSAB),MxTK,MnSAB )   );
            Kiu.SetAttrs("Brush#30F4A460");

            FormulaData SKumoL = ( FILLRGN( (SenkouA > SenkouB),SenkouA,SenkouB )   );
            SKumoL.SetAttrs("Brush#300000FF");

            // SKumoL and SKumoR share the same two boundaries and differ only in which line must
            // be higher, so the brush shows which Senkou line is on top. On bars where the two are
            // equal, neither fills.
            FormulaData SKumoR = ( FILLRGN( (SenkouB > SenkouA),SenkouA,SenkouB )   );
            SKumoR.SetAttrs("Brush#30FF0000");

            FormulaData TKCrossL = ( FILLRGN( (Tenkan > Kijun),Tenkan,Kijun )   );
            TKCrossL.SetAttrs("Brush#3500FFFF");

            FormulaData TKCrossR = ( FILLRGN( (Kijun > Tenkan),Tenkan,Kijun )   );
            TKCrossR.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan , false);

            SETTEXTVISIBLE(Kijun , false);

            SETTEXTVISIBLE(Chikou , false);

            SETTEXTVISIBLE(SenkouA , false);

            SETTEXTVISIBLE(SenkouB , false);

            // DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one bar
            // further back. WD uses a 15-bar window with the same one-bar shift.
            FormulaData DD = ( REF( MA( (H + L + C)/3,3 ),1 ) );
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = ( REF( DD,1 ) );
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = ( REF( MA( (H + L + C)/3,15 ),1 ) );
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order DD and DD1 per bar so the mode-2 dots can compare the close with
            // the upper and lower of the pair.
            FormulaData PLmx = ( MAX( DD,DD1 ) );
            PLmx.Name = "PLmx";

            FormulaData PLmn = ( MIN( DD,DD1 ) );
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD , false);

            SETTEXTVISIBLE(DD1 , false);

            SETTEXTVISIBLE(WD , false);

            FormulaData PLU = ( FILLRGN( (DD > DD1),DD,DD1 )   );
            PLU.SetAttrs("Brush#5000FF00");

            FormulaData PLD = ( FILLRGN( (DD < DD1),DD,DD1 )   );
            PLD.SetAttrs("Brush#80008000");

            // A close equal to the prior close counts as up, so Closeup and CloseDn never overlap.
            FormulaData Closeup = ( CLOSE >= REF(CLOSE,1) );
            Closeup.Name = "Closeup";

            FormulaData CloseDn = ( CLOSE < REF(CLOSE,1) );
            CloseDn.Name = "CloseDn";

            // Relational operators bind tighter than & in C#, so each test is (mode) & (Long <
            // Short) & (direction). With Long and Short as 0/1 flags, Long < Short holds only for
            // Long 0 and Short 1. Every other case, including both set, falls to the blue dots
            // AA3/AA4.
            FormulaData AA1 = ( IF( (DALDARA == 1) & Long < Short & Closeup,STOCK,NaN )   );
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA2 = ( IF( (DALDARA == 1) & Long < Short & CloseDn,STOCK,NaN )   );
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA3 = ( IF( (DALDARA == 1) & Long >= Short & Closeup,STOCK,NaN )   );
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = ( IF( (DALDARA == 1) & Long >= Short & CloseDn,STOCK,NaN )   );
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // In mode 2, the ranges close < PLmn, PLmn <= close < PLmx and close >= PLmx cover
            // each close once, so on a bar at most one of AA5 to AA10 is not NaN. Up closes get a
            // white brush, and down closes a brush in the outline colour.
            FormulaData AA5 = ( IF( (DALDARA == 2) & CLOSE < PLmn & Closeup,STOCK,NaN )   );
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = ( IF( (DALDARA == 2) & CLOSE < PLmn & CloseDn,STOCK,NaN )   );
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = ( IF( (DALDARA == 2) & CLOSE >= PLmx & Closeup,STOCK,NaN )   );
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = ( IF( (DALDARA == 2) & CLOSE >= PLmx & CloseDn,STOCK,NaN )   );
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, PLmn equals PLmx,
            // and a close on that value is coloured blue by AA7 or AA8.
            FormulaData AA9 = ( IF( (DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup,STOCK,NaN )   );
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = ( IF( (DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn,STOCK,NaN )   );
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 repeats the mode-2 scheme with MnTK and MxTK as the bounds, so red, gold and
            // blue show the close below, between or at or above the Tenkan/Kijun pair. A DALDARA
            // outside 1 to 3 leaves every AA series NaN.
            FormulaData AA11 = ( IF( (DALDARA == 3) & CLOSE < MnTK & Closeup,STOCK,NaN )   );
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = ( IF( (DALDARA == 3) & CLOSE < MnTK & CloseDn,STOCK,NaN )   );
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = ( IF( (DALDARA == 3) & CLOSE >= MxTK & Closeup,STOCK,NaN )   );
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = ( IF( (DALDARA == 3) & CLOSE >= MxTK & CloseDn,STOCK,NaN )   );
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on MnTK, below MxTK, is gold in mode 3.
            FormulaData AA15 = ( IF( (DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup,STOCK,NaN )   );
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = ( IF( (DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn,STOCK,NaN )   );
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1 , false);

            SETTEXTVISIBLE(AA2 , false);

            SETTEXTVISIBLE(AA3 , false);

            SETTEXTVISIBLE(AA4 , false);

            SETTEXTVISIBLE(AA5 , false);

            SETTEXTVISIBLE(AA6 , false);

            SETTEXTVISIBLE(AA7 , false);

            SETTEXTVISIBLE(AA8 , false);

            SETTEXTVISIBLE(AA9 , false);

            SETTEXTVISIBLE(AA10 , false);

            SETTEXTVISIBLE(AA11 , false);

            SETTEXTVISIBLE(AA12 , false);

            SETTEXTVISIBLE(AA13 , false);

            SETTEXTVISIBLE(AA14 , false);

            SETTEXTVISIBLE(AA15 , false);

            SETTEXTVISIBLE(AA16 , false);

            // The order of this array is the order of the returned series. Cond1 to Cond5, Long,
            // Short, Closeup, CloseDn and the min/max helpers are left out, since they only feed
            // the series listed here.
            return new FormulaPackage(
            new FormulaData[] { 
                                MID1 ,
                                HL1 ,
                                LL1 ,
                                MID2 ,
                                HL2 ,
                                LL2 ,
                                HL22 ,
                                LL22 ,
                                BBU ,
                                BBD ,
                                Tenkan ,
                                Kijun ,
                                Chikou ,
                                SenkouA ,
                                SenkouB ,
                                Kumo ,
                                Kiu ,
                                SKumoL ,
                                SKumoR ,
                                TKCrossL ,
                                TKCrossR ,
                                DD ,
                                DD1 ,
                                WD ,
                                PLU ,
                                PLD ,
                                AA1 ,
                                AA2 ,
                                AA3 ,
                                AA4 ,
                                AA5 ,
                                AA6 ,
                                AA7 ,
                                AA8 ,
                                AA9 ,
                                AA10 ,
                                AA11 ,
                                AA12 ,
                                AA13 ,
                                AA14 ,
                                AA15 ,
                                AA16    },"" ); 
        } 
    
        /// <summary>
        /// Run reads these parameter values; nothing in this class assigns them.
        /// </summary>
        public double BBN2;

        public double TENKANPERIOD;

        public double KIJUNPERIOD;

        public double CHIKOU_PLT;

        public double PZ1;

        public double PZ2;

        public double BBN1;

        public double DALDARA;

        

        /// <summary>
        /// Each AddParam call registers one double parameter by name with three numeric strings.
        /// </summary>
        public DALDARA_HK_Tsunami_20_w_IC_DualBB_PL_Dots() : base() 
        {
            AddParam("BBN2", "60", "10", "100" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("TenkanPeriod", "9", "0", "100" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("KijunPeriod", "26", "0", "100" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("Chikou_Plt", "0", "0", "100" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("Pz1", "1", ".8", "3" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("Pz2", "2", "1.8", "4" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            AddParam("BBN1", "20", "10", "100" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            // Run acts only on DALDARA values 1, 2 and 3, each selecting one dot-colouring rule.
            AddParam("DALDARA", "1", "0", "3" ,"", JalveVel.Edge.Scripting.FormulaParamType.DoubleType );

            

        }
    


    }
}
