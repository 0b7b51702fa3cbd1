/*
 * Builds a chart overlay from bar highs, lows and closes: bands around a lagged typical-price
 * average, Ichimoku-style lines with filled regions, a short ribbon of lagged typical-price
 * averages, and sets of price bars drawn in colour. Run computes every series in one pass from the
 * seven input fields and returns the drawable ones in a single package. Twenty vortex-style
 * oscillators over 4 to 80 bars are reduced to 0/1 votes. These votes, the ribbon and the
 * Tenkan/Kijun pair feed the bar-colouring tests, and the DALDARA input picks exactly one of those
 * tests. The oscillators and votes are not in the returned package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that draws bands on a typical-price average, an Ichimoku-style cloud and a
    /// short-average ribbon, then colours price bars by the one trend test that DALDARA selects.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback length shared by the MID average and by the close standard deviation that sets
        /// every band's width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands HL and LL. With MID at 100 and a deviation of 2, the
        /// default of 1 puts them at 102 and 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2. With the same numbers, the default of 2
        /// gives 104 and 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint of the highest high and the lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window. It is also the bar shift of both Senkou lines and of Chikou, and Senkou B
        /// uses twice this window, which is 52 bars at the default of 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// This is compared as a single value, not per bar. Zero makes Chikou NaN on every bar, and
        /// any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the bar-colouring test: 1 to 21 use the vortex votes, 22 uses the short ribbon and
        /// 23 uses the Tenkan/Kijun pair. Any other value, including 0 or a non-whole number,
        /// matches no branch, so all sixteen AA series stay NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers inputs. No series is computed until Run is called.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Registers the seven inputs that Run reads through the fields above. The Tenkan,
            // Kijun and Chikou names are in mixed case here, while the fields are upper case.
            AddParam("BBN", "60", "10", "100", "", 0);
            AddParam("P1", "1", ".8", "3", "", 0);
            AddParam("P2", "2", "1.8", "4", "", 0);
            AddParam("TenkanPeriod", "9", "0", "100", "", 0);
            AddParam("KijunPeriod", "26", "0", "100", "", 0);
            AddParam("Chikou_Plt", "0", "0", "1", "", 0);
            // A DALDARA of 0 matches none of the equality tests in Run, so it is a setting that
            // colours no bars.
            AddParam("DALDARA", "2", "0", "23", "", 0);
        }

        /// <summary>
        /// Works strictly forward through dependencies: bands, then Ichimoku lines and the fills
        /// built on their min/max, then the ribbon, then the oscillators, votes and vote count, and
        /// finally the AA bar series that read the votes, ribbon and Tenkan/Kijun. A series must be
        /// defined before any later expression uses it.
        /// </summary>
        public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before the first read of H, L and C below.
            this.DataProvider = DP;

// Typical price (H+L+C)/3 averaged over BBN bars and then taken one bar back. For example, with
// BBN at 3 and typical prices of 99, 100 and 101, the following bar's MID is 100.
FormulaData MID = REF ( MA ( ( H + L + C ) / 3 , BBN ) , 1 ) ;
   MID.Name = "MID";
   MID.SetAttrs("Width3,ColorBlue");
   // The band offset is the population standard deviation of CLOSE over BBN bars, not of typical
   // price. Unlike MID, it is not shifted back a bar.
   FormulaData HL = MID + ( P1 * STDP ( CLOSE , BBN ) ) ;
    
   HL.Name = "HL";
   HL.SetAttrs("Width2,ColorBlack");
   // Mirror of HL below MID, so the inner pair stays symmetric around MID for any P1.
   FormulaData LL = MID - ( P1 * STDP ( CLOSE , BBN ) ) ;
    
   LL.Name = "LL";
   LL.SetAttrs("Width2,ColorBlack");
   // P1 and P2 are independent inputs, so a P2 below P1 would put this outer pair inside the inner
   // one.
   FormulaData HL2 = MID + ( P2 * STDP ( CLOSE , BBN ) ) ;
    
   HL2.Name = "HL2";
   HL2.SetAttrs("Width2,ColorBlack");
   FormulaData LL2 = MID - ( P2 * STDP ( CLOSE , BBN ) ) ;
    
   LL2.Name = "LL2";
   LL2.SetAttrs("Width2,ColorBlack");
   SETTEXTVISIBLE ( MID, false ) ;
   SETTEXTVISIBLE ( HL, false ) ;
   SETTEXTVISIBLE ( LL, false ) ;
   SETTEXTVISIBLE ( HL2, false ) ;
   SETTEXTVISIBLE ( LL2, false ) ;
   // Midpoint of the highest high and the lowest low over TENKANPERIOD bars. A high of 110 and a
   // low of 90 give 100.
   FormulaData Tenkan = ( HHV ( H , TENKANPERIOD ) + LLV ( L , TENKANPERIOD ) ) / 2 ;
   Tenkan.Name = "Tenkan";
   Tenkan.SetAttrs("ColorCyan");
   // Same midpoint over the longer Kijun window. The lower and upper of this line and Tenkan
   // become MnTK and MxTK.
   FormulaData Kijun = ( HHV ( H , KIJUNPERIOD ) + LLV ( L , KIJUNPERIOD ) ) / 2 ;
   Kijun.Name = "Kijun";
   Kijun.SetAttrs("ColorMagenta");
   // REF with a negative count makes each bar read the close KIJUNPERIOD bars after it. At the
   // default, bar t holds the close of bar t+26.
   FormulaData Chikou = IF ( CHIKOU_PLT == 0 , double.NaN , REF ( C , ( - KIJUNPERIOD ) ) ) ;
   Chikou.Name = "Chikou";
   Chikou.SetAttrs("ColorBlack");
   // The lower and upper of the two lines feed the fills below and the DALDARA 23 test.
   FormulaData MnTK = MIN ( Tenkan , Kijun ) ;
    
   MnTK.Name = "MnTK";
   FormulaData MxTK = MAX ( Tenkan , Kijun ) ;
    
   MxTK.Name = "MxTK";
   FormulaData BLTK = Tenkan >= Kijun ;
    
   BLTK.Name = "BLTK";
   FormulaData BRTK = Tenkan < Kijun ;
    
   BRTK.Name = "BRTK";
   // Midpoint of Tenkan and Kijun taken KIJUNPERIOD bars back. Tenkan at 104 and Kijun at 100 give
   // 102, which appears 26 bars later at the default.
   FormulaData SenkouA = REF ( ( Tenkan + Kijun ) / 2 , KIJUNPERIOD ) ;
   SenkouA.Name = "SenkouA";
   SenkouA.SetAttrs("colorBlue");
   // Midpoint of the range over twice the Kijun window, shifted by the same KIJUNPERIOD. At the
   // default, this is a 52-bar range read 26 bars back.
   FormulaData SenkouB = REF ( ( HHV ( H , ( 2 * KIJUNPERIOD ) ) + LLV ( L , ( 2 * KIJUNPERIOD ) ) ) / 2 , KIJUNPERIOD ) ;
   SenkouB.Name = "SenkouB";
   SenkouB.SetAttrs("Colorred");
   // Cloud bottom, with MxSAB as the top. A2C and CL compare the Tenkan/Kijun pair against these
   // two edges.
   FormulaData MnSAB = MIN ( SenkouA , SenkouB ) ;
    
   MnSAB.Name = "MnSAB";
   FormulaData MxSAB = MAX ( SenkouA , SenkouB ) ;
    
   MxSAB.Name = "MxSAB";
   FormulaData BLSAB = SenkouA >= SenkouB ;
    
   BLSAB.Name = "BLSAB";
   FormulaData BRSAB = SenkouA < SenkouB ;
    
   BRSAB.Name = "BRSAB";
   // Filled where even the lower of Tenkan and Kijun is above the cloud top, so both lines are
   // above the cloud. The fill spans from MnTK down to MxSAB.
   FormulaData A2C = FILLRGN ( MnTK > MxSAB , MnTK , MxSAB) ;
   A2C.SetAttrs("Brush#307FFF00") ;
   // Mirror case, filled where the higher of the two lines is below the cloud bottom. On bars
   // where the pair overlaps the cloud at all, neither A2C nor CL applies.
   FormulaData CL = FILLRGN ( MxTK < MnSAB , MxTK , MnSAB) ;
   CL.SetAttrs("Brush#30F4A460") ;
   // CK and DRED use strict comparisons, so bars where SenkouA equals SenkouB get neither fill.
   FormulaData CK = FILLRGN ( SenkouA > SenkouB , SenkouA , SenkouB) ;
   CK.SetAttrs("Brush#300000FF") ;
   FormulaData DRED = FILLRGN ( SenkouB > SenkouA , SenkouA , SenkouB) ;
   DRED.SetAttrs("Brush#30FF0000") ;
   // DJ and DL split Tenkan against Kijun the same way, and equal values again get no fill.
   FormulaData DJ = FILLRGN ( Tenkan > Kijun , Tenkan , Kijun) ;
   DJ.SetAttrs("Brush#3500FFFF") ;
   FormulaData DL = FILLRGN ( Kijun > Tenkan , Tenkan , Kijun) ;
   DL.SetAttrs("Brush#30FF00FF") ;
   SETTEXTVISIBLE ( Tenkan, false ) ;
   SETTEXTVISIBLE ( Kijun, false ) ;
   SETTEXTVISIBLE ( Chikou, false ) ;
   SETTEXTVISIBLE ( SenkouA, false ) ;
   SETTEXTVISIBLE ( SenkouB, false ) ;
   // Same typical price as MID, averaged over only 3 bars and shifted one bar back. DD1 is DD one
   // further bar back, so the pair shows this short average's direction.
   FormulaData DD = REF ( MA ( ( H + L + C ) / 3 , 3 ) , 1 ) ;
   DD.Name = "DD";
   DD.SetAttrs("Width2,ColorDarkGreen");
   FormulaData DD1 = REF ( DD , 1 ) ;
   DD1.Name = "DD1";
   DD1.SetAttrs("Width2,ColorDarkGreen");
   // Fifteen-bar version of the same lagged typical-price average, drawn as a line.
   FormulaData WD = REF ( MA ( ( H + L + C ) / 3 , 15 ) , 1 ) ;
   WD.Name = "WD";
   WD.SetAttrs("Width3,ColorRed");
   // PLmx and PLmn are the ribbon edges that the DALDARA 22 test compares the close against.
   FormulaData PLmx = MAX ( DD , DD1 ) ;
    
   PLmx.Name = "PLmx";
   FormulaData PLmn = MIN ( DD , DD1 ) ;
    
   PLmn.Name = "PLmn";
    
   SETTEXTVISIBLE ( DD, false ) ;
   SETTEXTVISIBLE ( DD1, false ) ;
   SETTEXTVISIBLE ( WD, false ) ;
   // Fill between DD and DD1 where DD has risen from its previous value. DKGRN covers the falling
   // case, and a flat DD gets neither fill.
   FormulaData PALE = FILLRGN ( DD > DD1 , DD , DD1) ;
   PALE.SetAttrs("Brush#5000FF00") ;
   FormulaData DKGRN = FILLRGN ( DD < DD1 , DD , DD1) ;
   DKGRN.SetAttrs("Brush#80008000") ;
   // The twenty blocks below repeat one recipe with a window of 4k bars for k from 1 to 20. The
   // ATR(1) sum over the window is the denominator. The window sums of the absolute high minus
   // previous low and of the absolute low minus previous high, each divided by it, give the plus
   // and minus lines.
   FormulaData trSum1 = SUM ( ATR ( 1 ) , 4 ) ;
    
   trSum1.Name = "trSum1";
   // The zero guard returns 0 when the ATR(1) sum over the window is 0, and does not use the
   // division result.
   FormulaData VtxP1 = IF ( trSum1 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 4 )  / trSum1 );
   VtxP1.Name = "VtxP1";
   VtxP1.SetAttrs("ColorGreen");
   FormulaData VtxM1 = IF ( trSum1 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 4 )  / trSum1 );
   VtxM1.Name = "VtxM1";
   VtxM1.SetAttrs("ColorRed");
   // Worked case for the 4-bar window: sums of 12 and 8 over an ATR(1) sum of 10 give 1.2 and 0.8,
   // so OST1 is 0.4. When the guard fires, both lines are 0 and OST1 is 0.
   FormulaData OST1 = VtxP1 - VtxM1 ;
   OST1.Name = "OST1";
   OST1.SetAttrs("Colorstick");
   FormulaData trSum2 = SUM ( ATR ( 1 ) , 8 ) ;
    
   trSum2.Name = "trSum2";
   // The 8-bar window here feeds A2, which DALDARA 3 tests. Each further block adds 4 bars to the
   // window.
   FormulaData VtxP2 = IF ( trSum2 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 8 )  / trSum2 );
   VtxP2.Name = "VtxP2";
   VtxP2.SetAttrs("ColorGreen");
   FormulaData VtxM2 = IF ( trSum2 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 8 )  / trSum2 );
   VtxM2.Name = "VtxM2";
   VtxM2.SetAttrs("ColorRed");
   FormulaData OST2 = VtxP2 - VtxM2 ;
   OST2.Name = "OST2";
   OST2.SetAttrs("Colorstick");
   FormulaData trSum3 = SUM ( ATR ( 1 ) , 12 ) ;
    
   trSum3.Name = "trSum3";
   FormulaData VtxP3 = IF ( trSum3 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 12 )  / trSum3 );
   VtxP3.Name = "VtxP3";
   VtxP3.SetAttrs("ColorGreen");
   FormulaData VtxM3 = IF ( trSum3 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 12 )  / trSum3 );
   VtxM3.Name = "VtxM3";
   VtxM3.SetAttrs("ColorRed");
   FormulaData OST3 = VtxP3 - VtxM3 ;
   OST3.Name = "OST3";
   OST3.SetAttrs("Colorstick");
   FormulaData trSum4 = SUM ( ATR ( 1 ) , 16 ) ;
    
   trSum4.Name = "trSum4";
   FormulaData VtxP4 = IF ( trSum4 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 16 )  / trSum4 );
   VtxP4.Name = "VtxP4";
   VtxP4.SetAttrs("ColorGreen");
   FormulaData VtxM4 = IF ( trSum4 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 16 )  / trSum4 );
   VtxM4.Name = "VtxM4";
   VtxM4.SetAttrs("ColorRed");
   FormulaData OST4 = VtxP4 - VtxM4 ;
   OST4.Name = "OST4";
   OST4.SetAttrs("Colorstick");
   FormulaData trSum5 = SUM ( ATR ( 1 ) , 20 ) ;
    
   trSum5.Name = "trSum5";
   FormulaData VtxP5 = IF ( trSum5 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 20 )  / trSum5 );
   VtxP5.Name = "VtxP5";
   VtxP5.SetAttrs("ColorGreen");
   FormulaData VtxM5 = IF ( trSum5 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 20 )  / trSum5 );
   VtxM5.Name = "VtxM5";
   VtxM5.SetAttrs("ColorRed");
   FormulaData OST5 = VtxP5 - VtxM5 ;
   OST5.Name = "OST5";
   OST5.SetAttrs("Colorstick");
   FormulaData trSum6 = SUM ( ATR ( 1 ) , 24 ) ;
    
   trSum6.Name = "trSum6";
   FormulaData VtxP6 = IF ( trSum6 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 24 )  / trSum6 );
   VtxP6.Name = "VtxP6";
   VtxP6.SetAttrs("ColorGreen");
   FormulaData VtxM6 = IF ( trSum6 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 24 )  / trSum6 );
   VtxM6.Name = "VtxM6";
   VtxM6.SetAttrs("ColorRed");
   FormulaData OST6 = VtxP6 - VtxM6 ;
   OST6.Name = "OST6";
   OST6.SetAttrs("Colorstick");
   FormulaData trSum7 = SUM ( ATR ( 1 ) , 28 ) ;
    
   trSum7.Name = "trSum7";
   FormulaData VtxP7 = IF ( trSum7 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 28 )  / trSum7 );
   VtxP7.Name = "VtxP7";
   VtxP7.SetAttrs("ColorGreen");
   FormulaData VtxM7 = IF ( trSum7 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 28 )  / trSum7 );
   VtxM7.Name = "VtxM7";
   VtxM7.SetAttrs("ColorRed");
   FormulaData OST7 = VtxP7 - VtxM7 ;
   OST7.Name = "OST7";
   OST7.SetAttrs("Colorstick");
   FormulaData trSum8 = SUM ( ATR ( 1 ) , 32 ) ;
    
   trSum8.Name = "trSum8";
   FormulaData VtxP8 = IF ( trSum8 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 32 )  / trSum8 );
   VtxP8.Name = "VtxP8";
   VtxP8.SetAttrs("ColorGreen");
   FormulaData VtxM8 = IF ( trSum8 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 32 )  / trSum8 );
   VtxM8.Name = "VtxM8";
   VtxM8.SetAttrs("ColorRed");
   FormulaData OST8 = VtxP8 - VtxM8 ;
   OST8.Name = "OST8";
   OST8.SetAttrs("Colorstick");
   FormulaData trSum9 = SUM ( ATR ( 1 ) , 36 ) ;
    
   trSum9.Name = "trSum9";
   FormulaData VtxP9 = IF ( trSum9 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 36 )  / trSum9 );
   VtxP9.Name = "VtxP9";
   VtxP9.SetAttrs("ColorGreen");
   FormulaData VtxM9 = IF ( trSum9 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 36 )  / trSum9 );
   VtxM9.Name = "VtxM9";
   VtxM9.SetAttrs("ColorRed");
   FormulaData OST9 = VtxP9 - VtxM9 ;
   OST9.Name = "OST9";
   OST9.SetAttrs("Colorstick");
   FormulaData trSum10 = SUM ( ATR ( 1 ) , 40 ) ;
    
   trSum10.Name = "trSum10";
   FormulaData VtxP10 = IF ( trSum10 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 40 )  / trSum10 );
   VtxP10.Name = "VtxP10";
   VtxP10.SetAttrs("ColorGreen");
   FormulaData VtxM10 = IF ( trSum10 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 40 )  / trSum10 );
   VtxM10.Name = "VtxM10";
   VtxM10.SetAttrs("ColorRed");
   FormulaData OST10 = VtxP10 - VtxM10 ;
   OST10.Name = "OST10";
   OST10.SetAttrs("Colorstick");
   FormulaData trSum11 = SUM ( ATR ( 1 ) , 44 ) ;
    
   trSum11.Name = "trSum11";
   FormulaData VtxP11 = IF ( trSum11 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 44 )  / trSum11 );
   VtxP11.Name = "VtxP11";
   VtxP11.SetAttrs("ColorGreen");
   FormulaData VtxM11 = IF ( trSum11 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 44 )  / trSum11 );
   VtxM11.Name = "VtxM11";
   VtxM11.SetAttrs("ColorRed");
   FormulaData OST11 = VtxP11 - VtxM11 ;
   OST11.Name = "OST11";
   OST11.SetAttrs("Colorstick");
   FormulaData trSum12 = SUM ( ATR ( 1 ) , 48 ) ;
    
   trSum12.Name = "trSum12";
   FormulaData VtxP12 = IF ( trSum12 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 48 )  / trSum12 );
   VtxP12.Name = "VtxP12";
   VtxP12.SetAttrs("ColorGreen");
   FormulaData VtxM12 = IF ( trSum12 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 48 )  / trSum12 );
   VtxM12.Name = "VtxM12";
   VtxM12.SetAttrs("ColorRed");
   FormulaData OST12 = VtxP12 - VtxM12 ;
   OST12.Name = "OST12";
   OST12.SetAttrs("Colorstick");
   FormulaData trSum13 = SUM ( ATR ( 1 ) , 52 ) ;
    
   trSum13.Name = "trSum13";
   FormulaData VtxP13 = IF ( trSum13 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 52 )  / trSum13 );
   VtxP13.Name = "VtxP13";
   VtxP13.SetAttrs("ColorGreen");
   FormulaData VtxM13 = IF ( trSum13 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 52 )  / trSum13 );
   VtxM13.Name = "VtxM13";
   VtxM13.SetAttrs("ColorRed");
   FormulaData OST13 = VtxP13 - VtxM13 ;
   OST13.Name = "OST13";
   OST13.SetAttrs("Colorstick");
   FormulaData trSum14 = SUM ( ATR ( 1 ) , 56 ) ;
    
   trSum14.Name = "trSum14";
   FormulaData VtxP14 = IF ( trSum14 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 56 )  / trSum14 );
   VtxP14.Name = "VtxP14";
   VtxP14.SetAttrs("ColorGreen");
   FormulaData VtxM14 = IF ( trSum14 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 56 )  / trSum14 );
   VtxM14.Name = "VtxM14";
   VtxM14.SetAttrs("ColorRed");
   FormulaData OST14 = VtxP14 - VtxM14 ;
   OST14.Name = "OST14";
   OST14.SetAttrs("Colorstick");
   FormulaData trSum15 = SUM ( ATR ( 1 ) , 60 ) ;
    
   trSum15.Name = "trSum15";
   FormulaData VtxP15 = IF ( trSum15 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 60 )  / trSum15 );
   VtxP15.Name = "VtxP15";
   VtxP15.SetAttrs("ColorGreen");
   FormulaData VtxM15 = IF ( trSum15 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 60 )  / trSum15 );
   VtxM15.Name = "VtxM15";
   VtxM15.SetAttrs("ColorRed");
   FormulaData OST15 = VtxP15 - VtxM15 ;
   OST15.Name = "OST15";
   OST15.SetAttrs("Colorstick");
   FormulaData trSum16 = SUM ( ATR ( 1 ) , 64 ) ;
    
   trSum16.Name = "trSum16";
   FormulaData VtxP16 = IF ( trSum16 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 64 )  / trSum16 );
   VtxP16.Name = "VtxP16";
   VtxP16.SetAttrs("ColorGreen");
   FormulaData VtxM16 = IF ( trSum16 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 64 )  / trSum16 );
   VtxM16.Name = "VtxM16";
   VtxM16.SetAttrs("ColorRed");
   FormulaData OST16 = VtxP16 - VtxM16 ;
   OST16.Name = "OST16";
   OST16.SetAttrs("Colorstick");
   FormulaData trSum17 = SUM ( ATR ( 1 ) , 68 ) ;
    
   trSum17.Name = "trSum17";
   FormulaData VtxP17 = IF ( trSum17 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 68 )  / trSum17 );
   VtxP17.Name = "VtxP17";
   VtxP17.SetAttrs("ColorGreen");
   FormulaData VtxM17 = IF ( trSum17 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 68 )  / trSum17 );
   VtxM17.Name = "VtxM17";
   VtxM17.SetAttrs("ColorRed");
   FormulaData OST17 = VtxP17 - VtxM17 ;
   OST17.Name = "OST17";
   OST17.SetAttrs("Colorstick");
   FormulaData trSum18 = SUM ( ATR ( 1 ) , 72 ) ;
    
   trSum18.Name = "trSum18";
   FormulaData VtxP18 = IF ( trSum18 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 72 )  / trSum18 );
   VtxP18.Name = "VtxP18";
   VtxP18.SetAttrs("ColorGreen");
   FormulaData VtxM18 = IF ( trSum18 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 72 )  / trSum18 );
   VtxM18.Name = "VtxM18";
   VtxM18.SetAttrs("ColorRed");
   FormulaData OST18 = VtxP18 - VtxM18 ;
   OST18.Name = "OST18";
   OST18.SetAttrs("Colorstick");
   FormulaData trSum19 = SUM ( ATR ( 1 ) , 76 ) ;
    
   trSum19.Name = "trSum19";
   FormulaData VtxP19 = IF ( trSum19 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 76 )  / trSum19 );
   VtxP19.Name = "VtxP19";
   VtxP19.SetAttrs("ColorGreen");
   FormulaData VtxM19 = IF ( trSum19 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 76 )  / trSum19 );
   VtxM19.Name = "VtxM19";
   VtxM19.SetAttrs("ColorRed");
   FormulaData OST19 = VtxP19 - VtxM19 ;
   OST19.Name = "OST19";
   OST19.SetAttrs("Colorstick");
   FormulaData trSum20 = SUM ( ATR ( 1 ) , 80 ) ;
    
   trSum20.Name = "trSum20";
   FormulaData VtxP20 = IF ( trSum20 == 0 , 0 , SUM ( ABS ( HIGH - REF ( LOW , 1 ) ) , 80 )  / trSum20 );
   VtxP20.Name = "VtxP20";
   VtxP20.SetAttrs("ColorGreen");
   FormulaData VtxM20 = IF ( trSum20 == 0 , 0 , SUM ( ABS ( LOW - REF ( HIGH , 1 ) ) , 80 )  / trSum20 );
   VtxM20.Name = "VtxM20";
   VtxM20.SetAttrs("ColorRed");
   // This 80-bar block is the longest window, and its vote A20 is the one that DALDARA 21 reads.
   FormulaData OST20 = VtxP20 - VtxM20 ;
   OST20.Name = "OST20";
   OST20.SetAttrs("Colorstick");
   // Turns each oscillator into a vote of 1 when the plus line is at least the minus line. A
   // guarded zero OST therefore votes 1, because the test is >= 0.
   FormulaData A1 = IF ( OST1 >= 0 , 1 , 0 ) ;
   
   A1.Name = "A1";
   FormulaData A2 = IF ( OST2 >= 0 , 1 , 0 ) ;
   
   A2.Name = "A2";
   FormulaData A3 = IF ( OST3 >= 0 , 1 , 0 ) ;
   
   A3.Name = "A3";
   FormulaData A4 = IF ( OST4 >= 0 , 1 , 0 ) ;
   
   A4.Name = "A4";
   FormulaData A5 = IF ( OST5 >= 0 , 1 , 0 ) ;
   
   A5.Name = "A5";
   FormulaData A6 = IF ( OST6 >= 0 , 1 , 0 ) ;
   
   A6.Name = "A6";
   FormulaData A7 = IF ( OST7 >= 0 , 1 , 0 ) ;
   
   A7.Name = "A7";
   FormulaData A8 = IF ( OST8 >= 0 , 1 , 0 ) ;
   
   A8.Name = "A8";
   FormulaData A9 = IF ( OST9 >= 0 , 1 , 0 ) ;
   
   A9.Name = "A9";
   FormulaData A10 = IF ( OST10 >= 0 , 1 , 0 ) ;
   
   A10.Name = "A10";
   FormulaData A11 = IF ( OST11 >= 0 , 1 , 0 ) ;
   
   A11.Name = "A11";
   FormulaData A12 = IF ( OST12 >= 0 , 1 , 0 ) ;
   
   A12.Name = "A12";
   FormulaData A13 = IF ( OST13 >= 0 , 1 , 0 ) ;
   
   A13.Name = "A13";
   FormulaData A14 = IF ( OST14 >= 0 , 1 , 0 ) ;
   
   A14.Name = "A14";
   FormulaData A15 = IF ( OST15 >= 0 , 1 , 0 ) ;
   
   A15.Name = "A15";
   FormulaData A16 = IF ( OST16 >= 0 , 1 , 0 ) ;
   
   A16.Name = "A16";
   FormulaData A17 = IF ( OST17 >= 0 , 1 , 0 ) ;
   
   A17.Name = "A17";
   FormulaData A18 = IF ( OST18 >= 0 , 1 , 0 ) ;
   
   A18.Name = "A18";
   FormulaData A19 = IF ( OST19 >= 0 , 1 , 0 ) ;
   
   A19.Name = "A19";
   FormulaData A20 = IF ( OST20 >= 0 , 1 , 0 ) ;
   
   A20.Name = "A20";
   // Counts the votes, from 0 to 20. If OST is non-negative in 13 of the windows, Total is 13.
   // This count is what DALDARA 1 compares with its value one bar back.
   FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 ;
   
   Total.Name = "Total";
   Total.SetAttrs("Width3,ColorBlack");
   FormulaData TotalA = MA ( Total , 5 ) ;
    
   TotalA.Name = "TotalA";
   TotalA.SetAttrs("Width3,ColorRed");
   // Closeup uses >= and CloseDn uses <, so a close equal to the previous close counts as up.
   // Every AA group is split into its up and down bars by this pair.
   FormulaData Closeup = CLOSE >= REF ( CLOSE , 1 ) ;
   
   Closeup.Name = "Closeup";
   FormulaData CloseDn = CLOSE < REF ( CLOSE , 1 ) ;
   
   CloseDn.Name = "CloseDn";
   // AA1 to AA4 share one mapping. DALDARA 1 compares Total with the previous bar, and DALDARA n from 2 to
   // 21 reads flag A(n-1), so DALDARA 2 is the 4-bar length and DALDARA 21 is the 80-bar length. Because
   // the flag tests and the close tests are each complementary, at most one of AA1 to AA4 is
   // non-NaN on any bar.
   FormulaData AA1 = IF ( DALDARA == 1 & Total < REF ( Total , 1 ) & Closeup , STOCK , IF ( DALDARA == 2 & A1 == 0 & Closeup , STOCK , IF ( DALDARA == 3 & A2 == 0 & Closeup , STOCK , IF ( DALDARA == 4 & A3 == 0 & Closeup , STOCK , IF ( DALDARA == 5 & A4 == 0 & Closeup , STOCK , IF ( DALDARA == 6 & A5 == 0 & Closeup , STOCK , IF ( DALDARA == 7 & A6 == 0 & Closeup , STOCK , IF ( DALDARA == 8 & A7 == 0 & Closeup , STOCK , IF ( DALDARA == 9 & A8 == 0 & Closeup , STOCK , IF ( DALDARA == 10 & A9 == 0 & Closeup , STOCK , IF ( DALDARA == 11 & A10 == 0 & Closeup , STOCK , IF ( DALDARA == 12 & A11 == 0 & Closeup , STOCK , IF ( DALDARA == 13 & A12 == 0 & Closeup , STOCK , IF ( DALDARA == 14 & A13 == 0 & Closeup , STOCK , IF ( DALDARA == 15 & A14 == 0 & Closeup , STOCK , IF ( DALDARA == 16 & A15 == 0 & Closeup , STOCK , IF ( DALDARA == 17 & A16 == 0 & Closeup , STOCK , IF ( DALDARA == 18 & A17 == 0 & Closeup , STOCK , IF ( DALDARA == 19 & A18 == 0 & Closeup , STOCK , IF ( DALDARA == 20 & A19 == 0 & Closeup , STOCK , IF ( DALDARA == 21 & A20 == 0 & Closeup , STOCK , double.NaN))))))))))))))))))))) ;
    
   AA1.Name = "AA1";
   // Each up/down pair shares its COLOR value and differs only in brush. The up-close series uses
   // BRUSHWhite, and the down-close series uses a brush matching its colour, here DarkRed in AA2.
   AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
   // Bearish down-close counterpart of AA1, with the same DALDARA branches and CloseDn in place of
   // Closeup. For example, DALDARA 3 reads A2, the 8-bar vote, and an A2 of 0 on a down-close bar
   // lands here.
   FormulaData AA2 = IF ( DALDARA == 1 & Total < REF ( Total , 1 ) & CloseDn , STOCK , IF ( DALDARA == 2 & A1 == 0 & CloseDn , STOCK , IF ( DALDARA == 3 & A2 == 0 & CloseDn , STOCK , IF ( DALDARA == 4 & A3 == 0 & CloseDn , STOCK , IF ( DALDARA == 5 & A4 == 0 & CloseDn , STOCK , IF ( DALDARA == 6 & A5 == 0 & CloseDn , STOCK , IF ( DALDARA == 7 & A6 == 0 & CloseDn , STOCK , IF ( DALDARA == 8 & A7 == 0 & CloseDn , STOCK , IF ( DALDARA == 9 & A8 == 0 & CloseDn , STOCK , IF ( DALDARA == 10 & A9 == 0 & CloseDn , STOCK , IF ( DALDARA == 11 & A10 == 0 & CloseDn , STOCK , IF ( DALDARA == 12 & A11 == 0 & CloseDn , STOCK , IF ( DALDARA == 13 & A12 == 0 & CloseDn , STOCK , IF ( DALDARA == 14 & A13 == 0 & CloseDn , STOCK , IF ( DALDARA == 15 & A14 == 0 & CloseDn , STOCK , IF ( DALDARA == 16 & A15 == 0 & CloseDn , STOCK , IF ( DALDARA == 17 & A16 == 0 & CloseDn , STOCK , IF ( DALDARA == 18 & A17 == 0 & CloseDn , STOCK , IF ( DALDARA == 19 & A18 == 0 & CloseDn , STOCK , IF ( DALDARA == 20 & A19 == 0 & CloseDn , STOCK , IF ( DALDARA == 21 & A20 == 0 & CloseDn , STOCK , double.NaN))))))))))))))))))))) ;
    
   AA2.Name = "AA2";
   AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
   // Bullish side: the vote count is not falling for DALDARA 1, or the chosen flag is 1.
   FormulaData AA3 = IF ( DALDARA == 1 & Total >= REF ( Total , 1 ) & Closeup , STOCK , IF ( DALDARA == 2 & A1 == 1 & Closeup , STOCK , IF ( DALDARA == 3 & A2 == 1 & Closeup , STOCK , IF ( DALDARA == 4 & A3 == 1 & Closeup , STOCK , IF ( DALDARA == 5 & A4 == 1 & Closeup , STOCK , IF ( DALDARA == 6 & A5 == 1 & Closeup , STOCK , IF ( DALDARA == 7 & A6 == 1 & Closeup , STOCK , IF ( DALDARA == 8 & A7 == 1 & Closeup , STOCK , IF ( DALDARA == 9 & A8 == 1 & Closeup , STOCK , IF ( DALDARA == 10 & A9 == 1 & Closeup , STOCK , IF ( DALDARA == 11 & A10 == 1 & Closeup , STOCK , IF ( DALDARA == 12 & A11 == 1 & Closeup , STOCK , IF ( DALDARA == 13 & A12 == 1 & Closeup , STOCK , IF ( DALDARA == 14 & A13 == 1 & Closeup , STOCK , IF ( DALDARA == 15 & A14 == 1 & Closeup , STOCK , IF ( DALDARA == 16 & A15 == 1 & Closeup , STOCK , IF ( DALDARA == 17 & A16 == 1 & Closeup , STOCK , IF ( DALDARA == 18 & A17 == 1 & Closeup , STOCK , IF ( DALDARA == 19 & A18 == 1 & Closeup , STOCK , IF ( DALDARA == 20 & A19 == 1 & Closeup , STOCK , IF ( DALDARA == 21 & A20 == 1 & Closeup , STOCK , double.NaN))))))))))))))))))))) ;
    
   AA3.Name = "AA3";
   AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   // Bullish down-close bars. A chosen vote of 1 with a close below the previous close lands here;
   // for example, DALDARA 21 with the 80-bar vote A20 at 1.
   FormulaData AA4 = IF ( DALDARA == 1 & Total >= REF ( Total , 1 ) & CloseDn , STOCK , IF ( DALDARA == 2 & A1 == 1 & CloseDn , STOCK , IF ( DALDARA == 3 & A2 == 1 & CloseDn , STOCK , IF ( DALDARA == 4 & A3 == 1 & CloseDn , STOCK , IF ( DALDARA == 5 & A4 == 1 & CloseDn , STOCK , IF ( DALDARA == 6 & A5 == 1 & CloseDn , STOCK , IF ( DALDARA == 7 & A6 == 1 & CloseDn , STOCK , IF ( DALDARA == 8 & A7 == 1 & CloseDn , STOCK , IF ( DALDARA == 9 & A8 == 1 & CloseDn , STOCK , IF ( DALDARA == 10 & A9 == 1 & CloseDn , STOCK , IF ( DALDARA == 11 & A10 == 1 & CloseDn , STOCK , IF ( DALDARA == 12 & A11 == 1 & CloseDn , STOCK , IF ( DALDARA == 13 & A12 == 1 & CloseDn , STOCK , IF ( DALDARA == 14 & A13 == 1 & CloseDn , STOCK , IF ( DALDARA == 15 & A14 == 1 & CloseDn , STOCK , IF ( DALDARA == 16 & A15 == 1 & CloseDn , STOCK , IF ( DALDARA == 17 & A16 == 1 & CloseDn , STOCK , IF ( DALDARA == 18 & A17 == 1 & CloseDn , STOCK , IF ( DALDARA == 19 & A18 == 1 & CloseDn , STOCK , IF ( DALDARA == 20 & A19 == 1 & CloseDn , STOCK , IF ( DALDARA == 21 & A20 == 1 & CloseDn , STOCK , double.NaN))))))))))))))))))))) ;
    
   AA4.Name = "AA4";
   AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
   // The DALDARA 22 test puts the close below the ribbon, above or on its top, or inside it (or on
   // PLmn), each split by close direction.
   FormulaData AA5 = IF ( DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK , double.NaN) ;
   
   // Worked case for test 22: DD at 101 and DD1 at 99 give PLmx 101 and PLmn 99. A close of 98
   // goes to AA5 or AA6, and 101 or more goes to AA7 or AA8. A close from 99 up to, but not
   // including, 101 goes to AA9 or AA10.
   AA5.Name = "AA5";
   AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
   FormulaData AA6 = IF ( DALDARA == 22 & CLOSE < PLmn & CloseDn , STOCK , double.NaN) ;
   
   AA6.Name = "AA6";
   AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
   FormulaData AA7 = IF ( DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK , double.NaN) ;
   
   AA7.Name = "AA7";
   AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   FormulaData AA8 = IF ( DALDARA == 22 & CLOSE >= PLmx & CloseDn , STOCK , double.NaN) ;
   
   AA8.Name = "AA8";
   AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
   // When DD equals DD1, PLmn equals PLmx and no close meets both conditions, so AA9 and AA10 stay
   // NaN. A close at that shared value goes to AA7 or AA8.
   FormulaData AA9 = IF ( DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK , double.NaN) ;
   
   AA9.Name = "AA9";
   AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
   FormulaData AA10 = IF ( DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK , double.NaN) ;
   
   AA10.Name = "AA10";
   AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   // The DALDARA 23 test uses the same three zones, but measured against the lower and upper of Tenkan
   // and Kijun.
   FormulaData AA11 = IF ( DALDARA == 23 & CLOSE < MnTK & Closeup , STOCK , double.NaN) ;
   
   // Worked case for test 23: Tenkan at 105 and Kijun at 100 give MnTK 100 and MxTK 105. A close
   // of 99 goes to AA11 or AA12, 102 goes to AA15 or AA16, and 105 goes to AA13 or AA14.
   AA11.Name = "AA11";
   AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
   FormulaData AA12 = IF ( DALDARA == 23 & CLOSE < MnTK & CloseDn , STOCK , double.NaN) ;
   
   AA12.Name = "AA12";
   AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
   FormulaData AA13 = IF ( DALDARA == 23 & CLOSE >= MxTK & Closeup , STOCK , double.NaN) ;
   
   AA13.Name = "AA13";
   AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   FormulaData AA14 = IF ( DALDARA == 23 & CLOSE >= MxTK & CloseDn , STOCK , double.NaN) ;
   
   AA14.Name = "AA14";
   AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
   // This zone is empty when Tenkan equals Kijun, because it needs a close at or above and also
   // below the same value.
   FormulaData AA15 = IF ( DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK , double.NaN) ;
   
   AA15.Name = "AA15";
   AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
   FormulaData AA16 = IF ( DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK , double.NaN) ;
   
   AA16.Name = "AA16";
   AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   // Applied to all sixteen AA series, as it was above to the bands, the Ichimoku lines and the
   // ribbon.
   SETTEXTVISIBLE ( AA1, false ) ;
   SETTEXTVISIBLE ( AA2, false ) ;
   SETTEXTVISIBLE ( AA3, false ) ;
   SETTEXTVISIBLE ( AA4, false ) ;
   SETTEXTVISIBLE ( AA5, false ) ;
   SETTEXTVISIBLE ( AA6, false ) ;
   SETTEXTVISIBLE ( AA7, false ) ;
   SETTEXTVISIBLE ( AA8, false ) ;
   SETTEXTVISIBLE ( AA9, false ) ;
   SETTEXTVISIBLE ( AA10, false ) ;
   SETTEXTVISIBLE ( AA11, false ) ;
   SETTEXTVISIBLE ( AA12, false ) ;
   SETTEXTVISIBLE ( AA13, false ) ;
   SETTEXTVISIBLE ( AA14, false ) ;
   SETTEXTVISIBLE ( AA15, false ) ;
   SETTEXTVISIBLE ( AA16, false ) ;

	// The package holds 37 series in this order: five band lines, five Ichimoku lines, six
	// Ichimoku fills, three ribbon lines, two ribbon fills and the sixteen AA bar series. The
	// oscillators, votes, Total and the min/max helpers serve only as inputs and are not returned.
	return new FormulaPackage(new []{ MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, A2C, CL, CK, DRED, DJ, DL, DD, DD1, WD, PALE, DKGRN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// Display name returned for the study, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }


        public override string Description
        {
            get { return ""; }
        }
    }
}
