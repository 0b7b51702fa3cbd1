/*
 * Counts how many of twenty smoothed close series sit at or above their matching smoothed open
 * series, and returns that count with per-pair flags, lagged copies and transition signals. Run
 * applies a two-pole Butterworth filter to OPEN and to CLOSE at twenty periods, 3 through 60 in
 * steps of 3. It compares each close filter with the open filter of the same period to get a 0/1
 * flag. Each flag gets REF copies at offsets 1 to 4, and all flags are summed into Total, averaged
 * over 5 and turned into +1/-1/0 signals. Every series is rebuilt on each call, and the only
 * member Run sets is DataProvider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Buttered_OvsC_3_Thru_60_Template : FormulaBase
    {
        /// <summary>
        /// Nothing to set up here, because every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Buttered_OvsC_3_Thru_60_Template()
        {

        }

        /// <summary>
        /// The steps run in order of data dependence: filters first, then flags, then REF copies,
        /// then Total, its average and the signals, then the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so everything below runs with the provider passed to
            // this call in place.
            DataProvider = DP;
            
            //INTERMEDIATE CALCULATIONS
            

           
            var A1 = BUTTERWORTHFILTER_2POLE(OPEN, 3);A1.Name="B1";
            // Open-price filters, with A1 above as the first: An uses period 3·n, so A1 = 3, A10 =
            // 30 and A20 = 60. The display names B1 to B20 follow the same index, not the variable
            // letter.
            var A2 = BUTTERWORTHFILTER_2POLE(OPEN, 6);A2.Name ="B2";
            var A3 = BUTTERWORTHFILTER_2POLE(OPEN, 9);A3.Name ="B3";
            var A4 = BUTTERWORTHFILTER_2POLE(OPEN, 12);A4.Name ="B4";
            var A5 = BUTTERWORTHFILTER_2POLE(OPEN, 15);A5.Name ="B5";
            var A6 = BUTTERWORTHFILTER_2POLE(OPEN, 18);A6.Name ="B6";
            var A7 = BUTTERWORTHFILTER_2POLE(OPEN, 21);A7.Name ="B7";
            var A8 = BUTTERWORTHFILTER_2POLE(OPEN, 24);A8.Name ="B8";
            var A9 = BUTTERWORTHFILTER_2POLE(OPEN, 27);A9.Name ="B9";
            var A10 = BUTTERWORTHFILTER_2POLE(OPEN, 30);A10.Name ="B10";
            var A11 = BUTTERWORTHFILTER_2POLE(OPEN, 33);A11.Name ="B11";
            var A12 = BUTTERWORTHFILTER_2POLE(OPEN, 36);A12.Name ="B12";
            var A13 = BUTTERWORTHFILTER_2POLE(OPEN, 39);A13.Name ="B13";
            var A14 = BUTTERWORTHFILTER_2POLE(OPEN, 42);A14.Name ="B14";
            var A15 = BUTTERWORTHFILTER_2POLE(OPEN, 45);A15.Name ="B15";
            var A16 = BUTTERWORTHFILTER_2POLE(OPEN, 48);A16.Name ="B16";
            var A17 = BUTTERWORTHFILTER_2POLE(OPEN, 51);A17.Name ="B17";
            var A18 = BUTTERWORTHFILTER_2POLE(OPEN, 54);A18.Name ="B18";
            var A19 = BUTTERWORTHFILTER_2POLE(OPEN, 57);A19.Name ="B19";
            // Period 60 is the slowest filter. Changing the step or the count means changing both
            // this set and the close set, so that An and Bn keep the same period.
            var A20 = BUTTERWORTHFILTER_2POLE(OPEN, 60);A20.Name ="B20";
            // Close-price filters mirror the open set period for period (B1 = 3 up to B20 = 60)
            // and are shown as BC1 to BC20, so Bn is always compared with An.
            var B1 = BUTTERWORTHFILTER_2POLE(CLOSE, 3);B1.Name= "BC1";
            var B2 = BUTTERWORTHFILTER_2POLE(CLOSE, 6);B2.Name = "BC2";
            var B3 = BUTTERWORTHFILTER_2POLE(CLOSE, 9);B3.Name = "BC3";
            var B4 = BUTTERWORTHFILTER_2POLE(CLOSE, 12);B4.Name = "BC4";
            var B5 = BUTTERWORTHFILTER_2POLE(CLOSE, 15);B5.Name = "BC5";
            var B6 = BUTTERWORTHFILTER_2POLE(CLOSE, 18);B6.Name = "BC6";
            var B7 = BUTTERWORTHFILTER_2POLE(CLOSE, 21);B7.Name = "BC7";
            var B8 = BUTTERWORTHFILTER_2POLE(CLOSE, 24);B8.Name = "BC8";
            var B9 = BUTTERWORTHFILTER_2POLE(CLOSE, 27);B9.Name = "BC9";
            var B10 = BUTTERWORTHFILTER_2POLE(CLOSE, 30);B10.Name = "BC10";
            var B11 = BUTTERWORTHFILTER_2POLE(CLOSE, 33);B11.Name = "BC11";
            var B12 = BUTTERWORTHFILTER_2POLE(CLOSE, 36);B12.Name = "BC12";
            var B13 = BUTTERWORTHFILTER_2POLE(CLOSE, 39);B13.Name = "BC13";
            var B14 = BUTTERWORTHFILTER_2POLE(CLOSE, 42);B14.Name = "BC14";
            var B15 = BUTTERWORTHFILTER_2POLE(CLOSE, 45);B15.Name = "BC15";
            var B16 = BUTTERWORTHFILTER_2POLE(CLOSE, 48);B16.Name = "BC16";
            var B17 = BUTTERWORTHFILTER_2POLE(CLOSE, 51);B17.Name = "BC17";
            var B18 = BUTTERWORTHFILTER_2POLE(CLOSE, 54);B18.Name = "BC18";
            var B19 = BUTTERWORTHFILTER_2POLE(CLOSE, 57);B19.Name = "BC19";
            var B20 = BUTTERWORTHFILTER_2POLE(CLOSE, 60);B20.Name = "BC20";



            // Per-pair flag: 1 where the close filter is at or above the open filter of the same
            // period, else 0, so equality counts as 1. Four REF copies at offsets 1 to 4 follow,
            // named R1 to R4 plus the flag name. Display names step by one per pair while variable
            // numbers step by five: X2 is A1, X7 is A2, X97 is A20.
            var X2 = IF(B1>=A1, 1, 0);X2.Name="A1";
            var X3 = REF(X2, 1);X3.Name="R1A1";
            var X4 = REF(X2, 2);X4.Name="R2A1";
            var X5 = REF(X2, 3);X5.Name="R3A1";
            var X6 = REF(X2, 4);X6.Name="R4A1";
            // Same five-line block for period 6. Each pair repeats it, so adding a period needs a
            // filter pair, a flag, four REF lines, a Total term, a signal and entries in the
            // returned array.
            var X7 = IF(B2>= A2, 1,0);X7.Name="A2"; 
            var X8 = REF(X7, 1);X8.Name="R1A2";
            var X9 = REF(X7,2);X9.Name="R2A2";
            var X10 = REF(X7, 3);X10.Name="R3A2";
            var X11 = REF(X7, 4);X11.Name="R4A2";
            var X12 = IF(B3>=A3, 1, 0);X12.Name="A3";
            var X13 = REF(X12, 1);X13.Name="R1A3";
            var X14 = REF(X12,2);X14.Name="R2A3";
            var X15 = REF(X12, 3);X15.Name="R3A3";
            var X16 = REF(X12, 4);X16.Name="R4A3";
            var X17 = IF(B4>=A4, 1, 0);X17.Name="A4";
            var X18 = REF(X17, 1);X18.Name="R1A4";
            var X19 = REF(X17, 2);X19.Name="R2A4";
            var X20 = REF(X17, 3);X20.Name="R3A4";
            var X21 = REF(X17, 4);X21.Name="R4A4";
            var X22 = IF(B5>=A5, 1, 0);X22.Name="A5";
            var X23 = REF(X22, 1);X23.Name="R1A5";
            var X24 = REF(X22, 2);X24.Name="R2A5";
            var X25 = REF(X22, 3);X25.Name="R3A5";
            var X26 = REF(X22, 4);X26.Name="R4A5";
            var X27 = IF(B6>=A6, 1, 0);X27.Name="A6";
            var X28 = REF(X27, 1);X28.Name="R1A6";
            var X29 = REF(X27, 2);X29.Name="R2A6";
            var X30 = REF(X27, 3);X30.Name="R3A6";
            var X31 = REF(X27, 4);X31.Name="R4A6";
            var X32 = IF(B7>=A7, 1, 0);X32.Name="A7";
            var X33 = REF(X32, 1);X33.Name="R1A7";
            var X34 = REF(X32, 2);X34.Name="R2A7";
            var X35 = REF(X32, 3);X35.Name="R3A7";
            var X36 = REF(X32, 4);X36.Name="R4A7";
            var X37 = IF(B8>=A8, 1, 0);X37.Name="A8";
            var X38 = REF(X37, 1);X38.Name="R1A8";
            var X39 = REF(X37, 2);X39.Name="R2A8";
            var X40 = REF(X37, 3);X40.Name="R3A8";
            var X41 = REF(X37, 4);X41.Name="R4A8";
            var X42 = IF(B9>=A9, 1, 0);X42.Name="A9";
            var X43 = REF(X42, 1);X43.Name="R1A9";
            var X44 = REF(X42, 2);X44.Name="R2A9";
            var X45 = REF(X42,3);X45.Name="R3A9";
            var X46 = REF(X42, 4);X46.Name="R4A9";
            var X47 = IF(B10>=A10, 1, 0);X47.Name="A10";
            var X48 = REF(X47, 1);X48.Name="R1A10";
            var X49 = REF(X47, 2);X49.Name="R2A10";
            var X50 = REF(X47, 3);X50.Name="R3A10";
            var X51 = REF(X47, 4);X51.Name="R4A10";
            var X52 = IF(B11>=A11, 1, 0);X52.Name="A11";
            var X53 = REF(X52, 1);X53.Name="R1A11";
            var X54 = REF(X52, 2);X54.Name="R2A11";
            var X55 = REF(X52, 3);X55.Name="R3A11";
            var X56 = REF(X52, 4);X56.Name="R4A11";
            var X57 = IF(B12>=A12, 1, 0);X57.Name="A12";
            var X58 = REF(X57, 1);X58.Name="R1A12";
            var X59 = REF(X57, 2);X59.Name="R2A12";
            var X60 = REF(X57, 3);X60.Name="R3A12";
            var X61 = REF(X57, 4);X61.Name="R4A12";
            var X62 = IF(B13>=A13, 1, 0);X62.Name="A13";
            var X63 = REF(X62, 1);X63.Name="R1A13";
            var X64 = REF(X62, 2);X64.Name="R2A13";
            var X65 = REF(X62, 3);X65.Name="R3A13";
            var X66 = REF(X62, 4);X66.Name="R4A13";
            var X67 = IF(B14>=A14, 1, 0);X67.Name="A14";
            var X68 = REF(X67, 1);X68.Name="R1A14";
            var X69 = REF(X67, 2);X69.Name="R2A14";
            var X70 = REF(X67, 3);X70.Name="R3A14";
            var X71 = REF(X67, 4);X71.Name="R4A14";
            var X72 = IF(B15>=A15, 1, 0);X72.Name="A15";
            var X73 = REF(X72, 1);X73.Name="R1A15";
            var X74 = REF(X72, 2);X74.Name="R2A15";
            var X75 = REF(X72, 3);X75.Name="R3A15";
            var X76 = REF(X72, 4);X76.Name="R4A15";
            var X77 = IF(B16>=A16, 1, 0);X77.Name="A16";
            var X78 = REF(X77, 1);X78.Name="R1A16";
            var X79 = REF(X77, 2);X79.Name="R2A16";
            var X80 = REF(X77, 3);X80.Name="R3A16";
            var X81 = REF(X77, 4);X81.Name="R4A16";
            var X82 = IF(B17>=A17, 1, 0);X82.Name="A17";
            var X83 = REF(X82, 1);X83.Name="R1A17";
            var X84 = REF(X82, 2);X84.Name="R2A17";
            var X85 = REF(X82, 3);X85.Name="R3A17";
            var X86 = REF(X82, 4);X86.Name="R4A17";
            var X87 = IF(B18>=A18, 1, 0);X87.Name="A18";
            var X88 = REF(X87, 1);X88.Name="R1A18";
            var X89 = REF(X87, 2);X89.Name="R2A18";
            var X90 = REF(X87, 3);X90.Name="R3A18";
            var X91 = REF(X87, 4);X91.Name="R4A18";
            var X92 = IF(B19>=A19, 1, 0);X92.Name="A19";
            var X93 = REF(X92, 1);X93.Name="R1A19";
            var X94 = REF(X92, 2);X94.Name="R2A19";
            var X95 = REF(X92, 3);X95.Name="R3A19";
            var X96 = REF(X92, 4);X96.Name="R4A19";
            var X97 = IF(B20>=A20, 1, 0);X97.Name="A20";
            var X98 = REF(X97, 1);X98.Name="R1A20";
            var X99 = REF(X97, 2);X99.Name="R2A20";
            var X100 = REF(X97, 3);X100.Name="R3A20";
            var X101 = REF(X97, 4);X101.Name="R4A20";
            // Total adds only the twenty current flags, not their REF copies, so it ranges from 0
            // to 20. For example, 13 pairs with the close filter at or above the open filter give
            // 13. SetAttrs passes the width and colour settings as written.
            var Z1 = X2 + X7 + X12 + X17 + X22 + X27 + X32 + X37+ X42 + X47 + X52 + X57 + X62 + X67 + X72+ X77 + X82 + X87+ X92 + X97;Z1.Name = "Total";Z1.SetAttrs("Width3,ColorBlack");

            // Five-period MA of Total: Totals of 10, 12, 13, 15 and 15 over the last five values
            // give (10+12+13+15+15)/5 = 13.
            var Y1 = MA(Z1, 5);Y1.Name="TotalA";Y1.SetAttrs("Width3,ColorRed");
            // Transition signal for pair A1: +1 when the flag is 1 and its offset-1 value is below
            // 1, -1 when the flag is 0 and its offset-1 value is above 0, otherwise 0. Since flags
            // are only 0 or 1, these tests mean a change from 0 to 1 or from 1 to 0. Flag values
            // 0, 1, 1, 0 give +1, 0, -1 from the second value on. REF(X2,1) here is the same
            // expression as X3.
            var Y2 = IF(X2==1 & REF(X2,1)<1,1, IF(X2==0 & REF(X2,1)>0,-1, 0));Y2.Name="Signal1"; 
            // Signal n always reads the flag of pair n, so each signal line must name the same X
            // variable in all four places.
            var Y3 = IF(X7== 1 & REF(X7,1)<1,1, IF(X7==0 & REF(X7,1)>0,-1, 0));Y3.Name="Signal2"; 
            var Y4 = IF(X12==1 & REF(X12,1) < 1,1, IF(X12==0 & REF(X12,1) > 0,-1,0));Y4.Name="Signal3";
            var Y5 = IF(X17==1 & REF(X17,1) < 1,1, IF(X17==0 & REF(X17,1) > 0,-1,0));Y5.Name="Signal4"; 
            var Y6 = IF(X22==1 & REF(X22,1) < 1,1, IF(X22==0 & REF(X22,1) > 0,-1,0));Y6.Name="Signal5";
            var Y7 = IF(X27==1 & REF(X27,1) < 1,1, IF(X27==0 & REF(X27,1) > 0,-1,0));Y7.Name="Signal6";
            var Y8 = IF(X32==1 & REF(X32,1) < 1,1, IF(X32==0 & REF(X32,1) > 0,-1,0));Y8.Name="Signal7";
            var Y9 = IF(X37==1 & REF(X37,1) < 1,1, IF(X37==0 & REF(X37,1) > 0,-1,0));Y9.Name="Signal8"; 
            var Y10 = IF(X42==1 & REF(X42,1) < 1,1, IF(X42==0 & REF(X42,1) > 0,-1,0));Y10.Name="Signal9";
            var Y11 = IF(X47==1 & REF(X47,1) < 1,1, IF(X47==0 & REF(X47,1) > 0,-1,0));Y11.Name="Signal10"; 
            var Y12 = IF(X52 ==1 & REF(X52,1) < 1,1, IF(X52==0 & REF(X52,1) > 0,-1,0));Y12.Name="Signal11";	
            var Y13 = IF(X57==1 & REF(X57,1) < 1,1, IF(X57==0 & REF(X57,1) > 0,-1,0));Y13.Name="Signal12"; 
            var Y14 = IF(X62==1 & REF(X62,1) < 1,1, IF(X62==0 & REF(X62,1) > 0,-1,0));Y14.Name="Signal13";
            var Y15 = IF(X67==1 & REF(X67,1) < 1,1, IF(X67==0 & REF(X67,1) > 0,-1,0));Y15.Name="Signal14"; 
            var Y16 = IF(X72==1 & REF(X72,1) < 1,1, IF(X72==0 & REF(X72,1) > 0,-1,0));Y16.Name="Signal15";
            var Y17 = IF(X77==1 & REF(X77,1) < 1,1, IF(X77==0 & REF(X77,1) > 0,-1,0));Y17.Name="Signal16";
            var Y18 = IF(X82==1 & REF(X82,1) < 1,1, IF(X82==0 & REF(X82,1) > 0,-1,0));Y18.Name="Signal17";
            var Y19= IF(X87==1 & REF(X87,1) < 1,1, IF(X87==0 & REF(X87,1) > 0,-1,0));Y19.Name="Signal18";
            var Y20 = IF(X92==1 & REF(X92,1) < 1,1, IF(X92==0 & REF(X92,1) > 0,-1,0));Y20.Name="Signal19";
            // Last signal, for the period-60 pair, named Signal20.
            var Y21 = IF(X97==1 & REF(X97,1) < 1,1, IF(X97==0 & REF(X97,1) > 0,-1,0));Y21.Name="Signal20";

             // The package holds 122 series in a fixed order: twenty groups of five (flag, then R1
             // to R4), Total, TotalA, then Signal1 to Signal20. The forty filters A1 to A20 and B1
             // to B20 are used only in the flag comparisons and are not in the array, so they are
             // not returned.
             return new FormulaPackage(new FormulaData[] {
              X2,X3,X4,X5,X6,  
              X7,X8,X9,X10,X11,
              X12,X13,X14,X15,X16,
              X17,X18,X19,X20,X21,
              X22,X23,X24,X25,X26,
              X27,X28,X29,X30,X31,
              X32,X33,X34,X35,X36,
              X37,X38,X39,X40,X41,
              X42,X43,X44,X45,X46,
              X47,X48,X49,X50,X51,
              X52,X53,X54,X55,X56,
              X57,X58,X59,X60,X61,
              X62,X63,X64,X65,X66,
              X67,X68,X69,X70,X71,
              X72,X73,X74,X75,X76,
              X77,X78,X79,X80,X81,
              X82,X83,X84,X85,X86,
              X87,X88,X89,X90,X91,
              X92,X93,X94,X95,X96,
              X97,X98,X99,X100,X101,
              Z1,
              Y1,
              Y2,Y3,Y4,Y5,Y6,Y7,Y8,Y9,Y10,
              Y11,Y12,Y13,Y14,Y15,Y16,Y17,Y18,Y19,Y20,
              Y21 }, "");
    
        }

        /// <summary>
        /// LongName and Description are fixed strings and do not change with the periods or counts
        /// used in Run.
        /// </summary>
        public override string LongName { get { return "Template"; } }

        public override string Description { get { return ""; } }

    }
}
