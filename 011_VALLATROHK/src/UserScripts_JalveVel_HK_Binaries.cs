/*
 * Three chart scripts share one long/short rule that combines ADX strength, the PDM-versus-MDM
 * direction and a three-bar pattern of lows or highs into a series of 1, -1 or 0. The full script
 * plots that series with shaded bands, and the two smaller scripts return only the bars where it
 * is negative or positive as an "Event" series. Each Run rebuilds every condition from the data
 * provider it is given, and the classes share no state, so a change to the rule must be made in
 * all three copies to keep them in step.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK { 
/// <summary>
///  Jeff Cooper 1234 Model Full Sys     
/// </summary>
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_1234 : FormulaBase
    {

        public HK_Jeff_Cooper_1234()
        {
            //Default Input Values
        }

        /// <summary>
        /// Run must assign DataProvider before building any series, since HIGH, LOW, CLOSE and the
        /// functions below read their bars through it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Create Objects
    
            FormulaData Con1A  = ADX(HIGH , LOW , CLOSE , 14 ) > 30            ;   Con1A.Name ="Con1A"; 
            // Con1P and Con1M use strict comparisons, so when PDM equals MDM neither holds and Sys
            // falls back to 0.
            FormulaData Con1P  = PDM(HIGH , LOW , 14) > MDM(HIGH , LOW , 14)   ;   Con1P.Name ="Con1P";
            FormulaData Con1M  = PDM(HIGH , LOW , 14) < MDM(HIGH , LOW , 14)   ;   Con1M.Name ="Con1M";
            // Counts, over the last 3 bars, how many lows are below the low one bar back; only a
            // count of 3 passes, e.g. lows 10, 9, 8, 7 give 3, while 10, 9, 9.5, 8 give 2.
            FormulaData Con2L  = SUM( L < REF(L , 1) , 3 ) == 3                ;   Con2L.Name ="Con2L";
            FormulaData Con2H  = SUM( H > REF(H , 1) , 3 ) == 3                ;   Con2H.Name ="Con2H";
            // When the count is exactly 2, a bar can still qualify if the named scan from FML also
            // fires on it; the single & requires both series to be true on the same bar.
            FormulaData Con2LI = SUM( L < REF(L , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_DNCLOSE(3,-1)[event]")     ;   Con2LI.Name ="Con2LI";
            FormulaData Con2HI = SUM( H > REF(H , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_UpCLOSE(3,-1)[event]")     ;   Con2HI.Name ="Con2HI";
            // Long is tested first and gives 1, short gives -1, anything else gives 0; for example
            // ADX 35 with PDM above MDM and three lower lows gives 1. Con1P and Con1M cannot both
            // hold, so the branches never overlap.
            FormulaData Sys    = IF(Con1A & Con1P & (Con2L | Con2LI ) , 1 , 
                                 IF(Con1A & Con1M & (Con2H | Con2HI ) , -1 , 0))     ;   Sys.Name ="Sys";    Sys.SetAttrs("Width2,ColorBlack");
                                 
            // Shades the band between 0 and 1 on bars where Sys is 1, and PlotDn2 shades between
            // -1 and 0 where Sys is -1, so each filled block matches the height of the signal.
            FormulaData PlotUp2 =  FILLRGN (Sys > 0 ,0 ,1 )                              ;   PlotUp2.Name = "PlotUp2"      ; PlotUp2.SetAttrs("ExtendLR,Brush#40"  + "006400");
            FormulaData PlotDn2 =  FILLRGN (Sys < 0 ,-1 ,0 )                             ;   PlotDn2.Name = "PlotDn2"      ; PlotDn2.SetAttrs("ExtendLR,Brush#40"  + "8B008B");
             
            
            
            // Sys is listed before the two fills, and this order sets the order of the returned
            // series.
            return new FormulaPackage(new FormulaData[]{Sys , PlotUp2 , PlotDn2}, "");
         }

        public override string LongName
        {
            get { return "Binary"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }



    /// <summary>
    ///  Jeff Cooper 1234 Model Dn   
    /// </summary>
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_1234_Dn2 : FormulaBase
    {

        public HK_Jeff_Cooper_1234_Dn2()
        {
            //Default Input Values
         }

        /// <summary>
        /// Rebuilds the same Sys as the full system so this script can run by itself, then keeps
        /// only its short side.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Create Objects
    
            FormulaData Con1A  = ADX(HIGH , LOW , CLOSE , 14 ) > 30            ;   Con1A.Name ="Con1A"; 
            FormulaData Con1P  = PDM(HIGH , LOW , 14) > MDM(HIGH , LOW , 14)   ;   Con1P.Name ="Con1P";
            FormulaData Con1M  = PDM(HIGH , LOW , 14) < MDM(HIGH , LOW , 14)   ;   Con1M.Name ="Con1M";
            FormulaData Con2L  = SUM( L < REF(L , 1) , 3 ) == 3                ;   Con2L.Name ="Con2L";
            FormulaData Con2H  = SUM( H > REF(H , 1) , 3 ) == 3                ;   Con2H.Name ="Con2H";
            FormulaData Con2LI = SUM( L < REF(L , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_DNCLOSE(3,-1)[event]")     ;   Con2LI.Name ="Con2LI";
            FormulaData Con2HI = SUM( H > REF(H , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_UpCLOSE(3,-1)[event]")     ;   Con2HI.Name ="Con2HI";
            FormulaData Sys    = IF(Con1A & Con1P & (Con2L | Con2LI ) , 1 , 
                                 IF(Con1A & Con1M & (Con2H | Con2HI ) , -1 , 0))     ;   Sys.Name ="Sys";    Sys.SetAttrs("Width2,ColorBlack");
                                 
            

            // True only on bars where Sys is -1; bars where Sys is 1 or 0 are false.
            FormulaData Event = Sys < 0 ;   Event.Name="Event";   Event.SetAttrs("width2,colorRed");

            return  new FormulaPackage(new FormulaData[]{Event}, "");
            }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

/// <summary>
/// Jeff Cooper 1234 Model UP    
/// </summary>
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_1234_UP2 : FormulaBase
    {

        public HK_Jeff_Cooper_1234_UP2()
        {
            //Default Input Values
         }

        /// <summary>
        /// Same rule as the full system; only the long side is returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Create Objects
    
            FormulaData Con1A  = ADX(HIGH , LOW , CLOSE , 14 ) > 30            ;   Con1A.Name ="Con1A"; 
            FormulaData Con1P  = PDM(HIGH , LOW , 14) > MDM(HIGH , LOW , 14)   ;   Con1P.Name ="Con1P";
            FormulaData Con1M  = PDM(HIGH , LOW , 14) < MDM(HIGH , LOW , 14)   ;   Con1M.Name ="Con1M";
            FormulaData Con2L  = SUM( L < REF(L , 1) , 3 ) == 3                ;   Con2L.Name ="Con2L";
            FormulaData Con2H  = SUM( H > REF(H , 1) , 3 ) == 3                ;   Con2H.Name ="Con2H";
            FormulaData Con2LI = SUM( L < REF(L , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_DNCLOSE(3,-1)[event]")     ;   Con2LI.Name ="Con2LI";
            FormulaData Con2HI = SUM( H > REF(H , 1) , 3 ) == 2 & FML(DP , "Scan.LW_INRANGE_UpCLOSE(3,-1)[event]")     ;   Con2HI.Name ="Con2HI";
            FormulaData Sys    = IF(Con1A & Con1P & (Con2L | Con2LI ) , 1 , 
                                 IF(Con1A & Con1M & (Con2H | Con2HI ) , -1 , 0))     ;   Sys.Name ="Sys";    Sys.SetAttrs("Width2,ColorBlack");
                                 
            

            // True only on bars where Sys is 1.
            FormulaData Event = Sys > 0 ;   Event.Name="Event";   Event.SetAttrs("width2,colorGreen");

            return  new FormulaPackage(new FormulaData[]{Event}, "");
            }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }



}
