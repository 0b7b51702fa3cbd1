/*
 * Computes twenty scores from C and V at offsets 4 to 80 in steps of 4, reduces each score to an A
 * series, and pairs each A with a strip between two adjacent levels of a fixed ladder, with one
 * more strip below them for Total. Run first builds each B from a sign test of C against REF(C,
 * k), times V over MA(V, k), passed through MA with the same k. Each A is IF applied to B >= 0
 * with the values 1 and 0, and Total adds all twenty A series. The ladder is plain arithmetic on
 * constants and does not depend on the data. Every strip gets two track series and two FILLRGN
 * series, and all of them go back in one FormulaPackage, with the offset-80 strip first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_4_Thru_80_Bands: FormulaBase
        {
        public HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_4_Thru_80_Bands() { }
        /// <summary>
        /// Run takes the provider, builds all series in a fixed order and returns them. Apart from
        /// DataProvider, nothing is assigned to the instance, so each call rebuilds the whole set
        /// from the provider it is given.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
            {
            // Assigned before any expression that reads C, V or REF, so every expression below is
            // built after this call's provider is in place.
            DataProvider = DP;
            // Every B line has the same shape, with one number k used three times: as the offset
            // in REF(C, k), as the length in MA(V, k) and as the length of the outer MA. The IF
            // arguments are 1 when C > REF(C, k) and -1 otherwise. The comparison is strict, so
            // equal values take the -1 branch.
            var B1 = (IF(C>REF(C,4),1,-1)*V/MA(V,4)).MA(4);B1.Name="B1";
            // k steps by 4 per line: B2 uses 8, B10 uses 40 and B20 uses 80, so Bn uses 4n. All
            // three occurrences of k match within every line, and an edit to one line needs to
            // change all three together.
            var B2 = (IF(C>REF(C,8),1,-1)*V/MA(V,8)).MA(8);B2.Name="B2";
            var B3 = (IF(C>REF(C,12),1,-1)*V/MA(V,12)).MA(12);B3.Name="B3";
            var B4 = (IF(C>REF(C,16),1,-1)*V/MA(V,16)).MA(16);B4.Name="B4";
            var B5 = (IF(C>REF(C,20),1,-1)*V/MA(V,20)).MA(20);B5.Name="B5";
            var B6 = (IF(C>REF(C,24),1,-1)*V/MA(V,24)).MA(24);B6.Name="B6";
            var B7 = (IF(C>REF(C,28),1,-1)*V/MA(V,28)).MA(28);B7.Name="B7";
            var B8 = (IF(C>REF(C,32),1,-1)*V/MA(V,32)).MA(32);B8.Name="B8";
            var B9 = (IF(C>REF(C,36),1,-1)*V/MA(V,36)).MA(36);B9.Name="B9";
            var B10 = (IF(C>REF(C,40),1,-1)*V/MA(V,40)).MA(40);B10.Name="B10";
            var B11 = (IF(C>REF(C,44),1,-1)*V/MA(V,44)).MA(44);B11.Name="B11";
            var B12 = (IF(C>REF(C,48),1,-1)*V/MA(V,48)).MA(48);B12.Name="B12";
            var B13 = (IF(C>REF(C,52),1,-1)*V/MA(V,52)).MA(52);B13.Name="B13";
            var B14 = (IF(C>REF(C,56),1,-1)*V/MA(V,56)).MA(56);B14.Name="B14";
            var B15 = (IF(C>REF(C,60),1,-1)*V/MA(V,60)).MA(60);B15.Name="B15";
            var B16 = (IF(C>REF(C,64),1,-1)*V/MA(V,64)).MA(64);B16.Name="B16";
            var B17 = (IF(C>REF(C,68),1,-1)*V/MA(V,68)).MA(68);B17.Name="B17";
            var B18 = (IF(C>REF(C,72),1,-1)*V/MA(V,72)).MA(72);B18.Name="B18";
            var B19 = (IF(C>REF(C,76),1,-1)*V/MA(V,76)).MA(76);B19.Name="B19";
            var B20 = (IF(C>REF(C,80),1,-1)*V/MA(V,80)).MA(80);B20.Name="B20";
            // An is IF on Bn >= 0 with the values 1 and 0, so a B of exactly 0 lands on the 1
            // branch. The A number follows the B number, not k: A1 belongs to k = 4 and A20 to k =
            // 80, which matters when matching the strips below.
            var A1 = IF(B1>=0,1,0);A1.Name="A1";
            var A2 = IF(B2>=0,1,0);A2.Name="A2";
            var A3 = IF(B3>=0,1,0);A3.Name="A3";
            var A4 = IF(B4>=0,1,0);A4.Name="A4";
            var A5 = IF(B5>=0,1,0);A5.Name="A5";
            var A6 = IF(B6>=0,1,0);A6.Name="A6";
            var A7 = IF(B7>=0,1,0);A7.Name="A7";
            var A8 = IF(B8>=0,1,0);A8.Name="A8";
            var A9 = IF(B9>=0,1,0);A9.Name="A9";
            var A10 = IF(B10>=0,1,0);A10.Name="A10";
            var A11 = IF(B11>=0,1,0);A11.Name="A11";
            var A12 = IF(B12>=0,1,0);A12.Name="A12";
            var A13 = IF(B13>=0,1,0);A13.Name="A13";
            var A14 = IF(B14>=0,1,0);A14.Name="A14";
            var A15 = IF(B15>=0,1,0);A15.Name="A15";
            var A16 = IF(B16>=0,1,0);A16.Name="A16";
            var A17 = IF(B17>=0,1,0);A17.Name="A17";
            var A18 = IF(B18>=0,1,0);A18.Name="A18";
            var A19 = IF(B19>=0,1,0);A19.Name="A19";
            var A20 = IF(B20>=0,1,0);A20.Name="A20";
            
            // Total is the sum of the twenty A series. With A values of 1 or 0 it runs from 0 to
            // 20; for example, thirteen B values at or above zero give 13. Of the returned series,
            // only the bottom strip reads it.
            var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
            
            var TotalA  =Total.MA(5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
            
            // The ladder is built from three constants: lowest, highest and width. width is the
            // number of steps, and it equals the 21 strips (twenty A strips plus the Total strip).
            var width = (FormulaData)21;width.Name="width";
            var lowest = (FormulaData)0.0;lowest.Name="lowest";
            var highest = (FormulaData)(20*2.1);highest.Name="highest";
            // highest is 20 * 2.1 = 42, so BandWidth = (42 - 0) / 21 = 2.
            var BandWidth = (highest-lowest)/width;BandWidth.Name="BandWidth";

            // Levels descend by one BandWidth each, so band n = 42 - 2n. That gives band1 = 40,
            // band20 = 2, band21 = 0 (equal to lowest) and band22 = -2, one step under lowest. All
            // 22 levels derive from width, lowest and highest, so editing any of them shifts every
            // strip together.
            var band1 = highest - BandWidth;band1.Name="band1";
            var band2 = band1 - BandWidth;band2.Name="band2";
            var band3 = band2 - BandWidth;band3.Name="band3";
            var band4 = band3 - BandWidth;band4.Name="band4";
            var band5 = band4 - BandWidth;band5.Name="band5";
            var band6 = band5 - BandWidth;band6.Name="band6";
            var band7 = band6 - BandWidth;band7.Name="band7";
            var band8 = band7 - BandWidth;band8.Name="band8";
            var band9 = band8 - BandWidth;band9.Name="band9";
            var band10 = band9 - BandWidth;band10.Name="band10";
            var band11 = band10 - BandWidth;band11.Name="band11";
            var band12 = band11 - BandWidth;band12.Name="band12";
            var band13 = band12 - BandWidth;band13.Name="band13";
            var band14 = band13 - BandWidth;band14.Name="band14";
            var band15 = band14 - BandWidth;band15.Name="band15";
            var band16 = band15 - BandWidth;band16.Name="band16";
            var band17 = band16 - BandWidth;band17.Name="band17";
            var band18 = band17 - BandWidth;band18.Name="band18";
            var band19 = band18 - BandWidth;band19.Name="band19";
            var band20 = band19 - BandWidth;band20.Name="band20";
            var band21 = band20 - BandWidth;band21.Name="band21";
            // band22 is read only by the Total strip, where it is the lower edge.
            var band22 = band21 - BandWidth;band22.Name="band22";

            //AR 20
            var track1_AR20 = IF(A20==1,band1,band2);track1_AR20.Name="track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // For the k = 80 strip, track1 has band1 (40) as IF's first value and band2 (38) as
            // its second, and track2 has them the other way round. Either way the pair covers the
            // levels 40 and 38; A20 only decides which series carries which level.
            var track2_AR20 = IF(A20==1,band2,band1);track2_AR20.Name="track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Both FILLRGN calls take the same two tracks, one with A20 == 1 and one with A20 ==
            // 0, each with its own brush. With A values of 1 or 0, exactly one of the two
            // conditions holds on each bar. The brush strings are ARGB hex, and this pair recurs
            // on the strips for k = 44 to 80.
            var xxx20a = FILLRGN(A20==1,track1_AR20,track2_AR20);
            xxx20a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx20b = FILLRGN(A20==0,track1_AR20,track2_AR20);
            xxx20b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 19
            var track1_AR19 = IF(A19==1,band2,band3);track1_AR19.Name="track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            // Each later block repeats this pattern one level lower: An uses band(21 - n) and
            // band(22 - n). So A19 (k = 76) sits on 38 and 36, and A11 (k = 44) sits on 22 and 20.
            var track2_AR19 = IF(A19==1,band3,band2);track2_AR19.Name="track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var xxx19a = FILLRGN(A19==1,track1_AR19,track2_AR19);
            xxx19a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx19b = FILLRGN(A19==0,track1_AR19,track2_AR19);
            xxx19b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 18
            var track1_AR18 = IF(A18==1,band3,band4);track1_AR18.Name="track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(A18==1,band4,band3);track2_AR18.Name="track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var xxx18a = FILLRGN(A18==1,track1_AR18,track2_AR18);
            xxx18a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx18b = FILLRGN(A18==0,track1_AR18,track2_AR18);
            xxx18b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 17
            var track1_AR17 = IF(A17==1,band4,band5);track1_AR17.Name="track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(A17==1,band5,band4);track2_AR17.Name="track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var xxx17a = FILLRGN(A17==1,track1_AR17,track2_AR17);
            xxx17a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx17b = FILLRGN(A17==0,track1_AR17,track2_AR17);
            xxx17b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 16
            var track1_AR16 = IF(A16==1,band5,band6);track1_AR16.Name="track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(A16==1,band6,band5);track2_AR16.Name="track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var xxx16a = FILLRGN(A16==1,track1_AR16,track2_AR16);
            xxx16a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx16b = FILLRGN(A16==0,track1_AR16,track2_AR16);
            xxx16b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 15
            var track1_AR15 = IF(A15==1,band6,band7);track1_AR15.Name="track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15==1,band7,band6);track2_AR15.Name="track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var xxx15a = FILLRGN(A15==1,track1_AR15,track2_AR15);
            xxx15a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx15b = FILLRGN(A15==0,track1_AR15,track2_AR15);
            xxx15b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 14
            var track1_AR14 = IF(A14==1,band7,band8);track1_AR14.Name="track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(A14==1,band8,band7);track2_AR14.Name="track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var xxx14a = FILLRGN(A14==1,track1_AR14,track2_AR14);
            xxx14a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx14b = FILLRGN(A14==0,track1_AR14,track2_AR14);
            xxx14b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 13
            var track1_AR13 = IF(A13==1,band8,band9);track1_AR13.Name="track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(A13==1,band9,band8);track2_AR13.Name="track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var xxx13a = FILLRGN(A13==1,track1_AR13,track2_AR13);
            xxx13a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx13b = FILLRGN(A13==0,track1_AR13,track2_AR13);
            xxx13b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 12
            var track1_AR12 = IF(A12==1,band9,band10);track1_AR12.Name="track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(A12==1,band10,band9);track2_AR12.Name="track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var xxx12a = FILLRGN(A12==1,track1_AR12,track2_AR12);
            xxx12a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx12b = FILLRGN(A12==0,track1_AR12,track2_AR12);
            xxx12b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 11
            var track1_AR11 = IF(A11==1,band10,band11);track1_AR11.Name="track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(A11==1,band11,band10);track2_AR11.Name="track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var xxx11a = FILLRGN(A11==1,track1_AR11,track2_AR11);
            xxx11a.SetAttrs("ExtendLR,Brush#FF0000FF");
            var xxx11b = FILLRGN(A11==0,track1_AR11,track2_AR11);
            xxx11b.SetAttrs("ExtendLR,Brush#FFFF0000");

            //AR 10
            var track1_AR10 = IF(A10==1,band11,band12);track1_AR10.Name="track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10==1,band12,band11);track2_AR10.Name="track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var xxx10a = FILLRGN(A10==1,track1_AR10,track2_AR10);
            // From A10 (k = 40, levels 20 and 18) down to A1, a second brush pair replaces the
            // first. This sets the ten shorter offsets apart from the ten longer ones above them.
            xxx10a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx10b = FILLRGN(A10==0,track1_AR10,track2_AR10);
            xxx10b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 9
            var track1_AR9 = IF(A9==1,band12,band13);track1_AR9.Name="track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(A9==1,band13,band12);track2_AR9.Name="track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var xxx9a = FILLRGN(A9==1,track1_AR9,track2_AR9);
            xxx9a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx9b = FILLRGN(A9==0,track1_AR9,track2_AR9);
            xxx9b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 8
            var track1_AR8 = IF(A8==1,band13,band14);track1_AR8.Name="track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8==1,band14,band13);track2_AR8.Name="track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var xxx8a = FILLRGN(A8==1,track1_AR8,track2_AR8);
            xxx8a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx8b = FILLRGN(A8==0,track1_AR8,track2_AR8);
            xxx8b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 7
            var track1_AR7 = IF(A7==1,band14,band15);track1_AR7.Name="track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(A7==1,band15,band14);track2_AR7.Name="track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var xxx7a = FILLRGN(A7==1,track1_AR7,track2_AR7);
            xxx7a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx7b = FILLRGN(A7==0,track1_AR7,track2_AR7);
            xxx7b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 6
            var track1_AR6 = IF(A6==1,band15,band16);track1_AR6.Name="track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(A6==1,band16,band15);track2_AR6.Name="track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var xxx6a = FILLRGN(A6==1,track1_AR6,track2_AR6);
            xxx6a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx6b = FILLRGN(A6==0,track1_AR6,track2_AR6);
            xxx6b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 5
            var track1_AR5 = IF(A5==1,band16,band17);track1_AR5.Name="track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5==1,band17,band16);track2_AR5.Name="track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var xxx5a = FILLRGN(A5==1,track1_AR5,track2_AR5);
            xxx5a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx5b = FILLRGN(A5==0,track1_AR5,track2_AR5);
            xxx5b.SetAttrs("ExtendLR,Brush#FFFF00FF");
            //AR 4
            var track1_AR4 = IF(A4==1,band17,band18);track1_AR4.Name="track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(A4==1,band18,band17);track2_AR4.Name="track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var xxx4a = FILLRGN(A4==1,track1_AR4,track2_AR4);
            xxx4a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx4b = FILLRGN(A4==0,track1_AR4,track2_AR4);
            xxx4b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 3
            var track1_AR3 = IF(A3==1,band18,band19);track1_AR3.Name="track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3==1,band19,band18);track2_AR3.Name="track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var xxx3a = FILLRGN(A3==1,track1_AR3,track2_AR3);
            xxx3a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx3b = FILLRGN(A3==0,track1_AR3,track2_AR3);
            xxx3b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 2
            var track1_AR2 = IF(A2==1,band19,band20);track1_AR2.Name="track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(A2==1,band20,band19);track2_AR2.Name="track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var xxx2a = FILLRGN(A2==1,track1_AR2,track2_AR2);
            xxx2a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx2b = FILLRGN(A2==0,track1_AR2,track2_AR2);
            xxx2b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 1
            var track1_AR1 = IF(A1==1,band20,band21);track1_AR1.Name="track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(A1==1,band21,band20);track2_AR1.Name="track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            // A1 (k = 4) is the lowest A strip, on band20 (2) and band21 (0).
            var xxx1a = FILLRGN(A1==1,track1_AR1,track2_AR1);
            xxx1a.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var xxx1b = FILLRGN(A1==0,track1_AR1,track2_AR1);
            xxx1b.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //AR 0
            var track1_AR0 = IF(Total >= REF(Total,1),band21,band22);track1_AR0.Name="track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            // The Total strip uses no A series; its condition is Total >= REF(Total, 1). Its
            // levels are band21 (0) and band22 (-2), split between track1 and track2 in the same
            // way as in the A strips.
            var track2_AR0 = IF(Total >= REF(Total,1),band22,band21);track2_AR0.Name="track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The two fill conditions, >= and <, are complementary, so an unchanged Total gets the
            // first brush, the same one as a rise. For example, 13 after 13 and 13 after 12 take
            // one brush, while 11 after 13 takes the other.
            var xxx = FILLRGN(Total >= REF(Total,1),track1_AR0,track2_AR0);
            xxx.SetAttrs("ExtendLR,Brush#FF00FF00");
            var xxx0b = FILLRGN(Total < REF(Total,1),track1_AR0,track2_AR0);
            xxx0b.SetAttrs("ExtendLR,Brush#FF800000");

            // SETTEXTVISIBLE is called with false for all 42 track series, that is, both tracks of
            // each of the 21 strips. None of the FILLRGN series are passed to it.
            SETTEXTVISIBLE(track1_AR1,false);
            SETTEXTVISIBLE(track2_AR1,false);
            SETTEXTVISIBLE(track1_AR2,false);
            SETTEXTVISIBLE(track2_AR2,false);
            SETTEXTVISIBLE(track1_AR3,false);
            SETTEXTVISIBLE(track2_AR3,false);
            SETTEXTVISIBLE(track1_AR4,false);
            SETTEXTVISIBLE(track2_AR4,false);
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR6,false);
            SETTEXTVISIBLE(track2_AR6,false);
            SETTEXTVISIBLE(track1_AR7,false);
            SETTEXTVISIBLE(track2_AR7,false);
            SETTEXTVISIBLE(track1_AR8,false);
            SETTEXTVISIBLE(track2_AR8,false);
            SETTEXTVISIBLE(track1_AR9,false);
            SETTEXTVISIBLE(track2_AR9,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR11,false);
            SETTEXTVISIBLE(track2_AR11,false);
            SETTEXTVISIBLE(track1_AR12,false);
            SETTEXTVISIBLE(track2_AR12,false);
            SETTEXTVISIBLE(track1_AR13,false);
            SETTEXTVISIBLE(track2_AR13,false);
            SETTEXTVISIBLE(track1_AR14,false);
            SETTEXTVISIBLE(track2_AR14,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR16,false);
            SETTEXTVISIBLE(track2_AR16,false);
            SETTEXTVISIBLE(track1_AR17,false);
            SETTEXTVISIBLE(track2_AR17,false);
            SETTEXTVISIBLE(track1_AR18,false);
            SETTEXTVISIBLE(track2_AR18,false);
            SETTEXTVISIBLE(track1_AR19,false);
            SETTEXTVISIBLE(track2_AR19,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);
            // The package holds 84 series, four per strip, in the order track1, track2, fill for
            // the set state, fill for the clear state. They run from the k = 80 strip down to the
            // Total strip. B, A, Total and the band levels serve only as inputs and are not in the
            // array.
            return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,xxx20a,xxx20b,
                track1_AR19,track2_AR19,xxx19a,xxx19b,
                track1_AR18,track2_AR18,xxx18a,xxx18b,
                track1_AR17,track2_AR17,xxx17a,xxx17b,
                track1_AR16,track2_AR16,xxx16a,xxx16b,
                track1_AR15,track2_AR15,xxx15a,xxx15b,
                track1_AR14,track2_AR14,xxx14a,xxx14b,
                track1_AR13,track2_AR13,xxx13a,xxx13b,
                track1_AR12,track2_AR12,xxx12a,xxx12b,
                track1_AR11,track2_AR11,xxx11a,xxx11b,
                track1_AR10,track2_AR10,xxx10a,xxx10b,
                track1_AR9,track2_AR9,xxx9a,xxx9b,
                track1_AR8,track2_AR8,xxx8a,xxx8b,
                track1_AR7,track2_AR7,xxx7a,xxx7b,
                track1_AR6,track2_AR6,xxx6a,xxx6b,
                track1_AR5,track2_AR5,xxx5a,xxx5b,
                track1_AR4,track2_AR4,xxx4a,xxx4b,
                track1_AR3,track2_AR3,xxx3a,xxx3b,
                track1_AR2,track2_AR2,xxx2a,xxx2b,
                track1_AR1,track2_AR1,xxx1a,xxx1b,
                track1_AR0,track2_AR0,xxx,xxx0b},"");
            }
		/// <summary>
		/// Both overrides return fixed strings; neither depends on the data or on Run.
		/// </summary>
		public override string LongName { get { return "Bands" ; } }
		public override string Description { get { return ""; } }
        }
}
