/*
 * Builds twenty ratio scores from the inherited series C at offsets 3, 6, … 60 and turns each
 * score into a flag by testing it against 50. It maps each flag to its own row, two units high, on
 * a fixed scale that runs from 42 down to -2. Each row is a pair of track series on the same two
 * band levels, plus two FILLRGN series with opposite conditions and different brushes, so the
 * row's look follows its flag. The longest offset (60) takes the top row and the shortest (3) the
 * lowest flag row. Beneath them sits a row driven by Total, the sum of the flags, through the test
 * Total>=REF(Total,1). All work is straight-line code in dependency order: scores, flags, Total,
 * band levels, rows, then the returned package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_RSI_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Only calls the base constructor. The class declares no fields of its own, so every value
        /// used in Run is built inside that call from the provider passed to it.
        /// </summary>
        public HK_Oracle_Bands_20_BRALEMEX_RSI_3_Thru_60_Bands() : base()
        {
        }

        /// <summary>
        /// Runs with no loops or branches, and each step reads only names defined above it. Every
        /// value is a FormulaData series, including the grid constants, which are assigned from
        /// integer literals through a conversion that FormulaData provides.
        /// </summary>
        override public FormulaPackage Run(IDataProvider DP)
        {
            // This assignment to the inherited DataProvider comes before every series expression
            // in Run.
            DataProvider = DP;
            // This is the first of twenty blocks that differ only in one number. Block k uses 3k
            // as the REF offset in D, and uses the same 3k both as the multiplier inside MA and as
            // MA's second argument in E (block 1: 3, block 10: 30, block 20: 60). Changing one
            // block's offset means changing all three places together.
            FormulaData D1 = (C-REF(C,3));
            D1.Name = "D1";
            // E always uses offset 1 inside REF, whatever the block. Only the multiplier and MA's
            // second argument follow the block number, unlike D, whose REF offset does.
            FormulaData E1 = MA(ABS(C-REF(C,1))*3,3);
            E1.Name = "E1";
            // (D/E + 1) * 50 maps D/E = 0 to 50, D/E = 1 to 100 and D/E = -1 to 0. Worked example:
            // D1 = 6 and E1 = 12 give (0.5 + 1) * 50 = 75, while D1 = -3 with the same E1 gives
            // (-0.25 + 1) * 50 = 37.5. Because of the +1 and *50, the later test B>=50 holds
            // exactly when D/E >= 0, so for a positive E only the sign of D decides the flag.
            FormulaData B1 = (D1/E1+1)*50;
            B1.Name = "B1";
            FormulaData D2 = (C-REF(C,6));
            D2.Name = "D2";
            FormulaData E2 = MA(ABS(C-REF(C,1))*6,6);
            E2.Name = "E2";
            FormulaData B2 = (D2/E2+1)*50;
            B2.Name = "B2";
            FormulaData D3 = (C-REF(C,9));
            D3.Name = "D3";
            FormulaData E3 = MA(ABS(C-REF(C,1))*9,9);
            E3.Name = "E3";
            FormulaData B3 = (D3/E3+1)*50;
            B3.Name = "B3";
            FormulaData D4 = (C-REF(C,12));
            D4.Name = "D4";
            FormulaData E4 = MA(ABS(C-REF(C,1))*12,12);
            E4.Name = "E4";
            FormulaData B4 = (D4/E4+1)*50;
            B4.Name = "B4";
            FormulaData D5 = (C-REF(C,15));
            D5.Name = "D5";
            FormulaData E5 = MA(ABS(C-REF(C,1))*15,15);
            E5.Name = "E5";
            FormulaData B5 = (D5/E5+1)*50;
            B5.Name = "B5";
            FormulaData D6 = (C-REF(C,18));
            D6.Name = "D6";
            FormulaData E6 = MA(ABS(C-REF(C,1))*18,18);
            E6.Name = "E6";
            FormulaData B6 = (D6/E6+1)*50;
            B6.Name = "B6";
            FormulaData D7 = (C-REF(C,21));
            D7.Name = "D7";
            FormulaData E7 = MA(ABS(C-REF(C,1))*21,21);
            E7.Name = "E7";
            FormulaData B7 = (D7/E7+1)*50;
            B7.Name = "B7";
            FormulaData D8 = (C-REF(C,24));
            D8.Name = "D8";
            FormulaData E8 = MA(ABS(C-REF(C,1))*24,24);
            E8.Name = "E8";
            FormulaData B8 = (D8/E8+1)*50;
            B8.Name = "B8";
            FormulaData D9 = (C-REF(C,27));
            D9.Name = "D9";
            FormulaData E9 = MA(ABS(C-REF(C,1))*27,27);
            E9.Name = "E9";
            FormulaData B9 = (D9/E9+1)*50;
            B9.Name = "B9";
            // Blocks 1 to 10 (offsets 3 to 30) feed the ten lower flag rows, which lie between the
            // levels 20 and 0.
            FormulaData D10 = (C-REF(C,30));
            D10.Name = "D10";
            FormulaData E10 = MA(ABS(C-REF(C,1))*30,30);
            E10.Name = "E10";
            FormulaData B10 = (D10/E10+1)*50;
            B10.Name = "B10";
            // Blocks 11 to 20 (offsets 33 to 60) feed the ten upper flag rows, between the levels
            // 40 and 20. Those rows use a different brush pair from the lower ten.
            FormulaData D11 = (C-REF(C,33));
            D11.Name = "D11";
            FormulaData E11 = MA(ABS(C-REF(C,1))*33,33);
            E11.Name = "E11";
            FormulaData B11 = (D11/E11+1)*50;
            B11.Name = "B11";
            FormulaData D12 = (C-REF(C,36));
            D12.Name = "D12";
            FormulaData E12 = MA(ABS(C-REF(C,1))*36,36);
            E12.Name = "E12";
            FormulaData B12 = (D12/E12+1)*50;
            B12.Name = "B12";
            FormulaData D13 = (C-REF(C,39));
            D13.Name = "D13";
            FormulaData E13 = MA(ABS(C-REF(C,1))*39,39);
            E13.Name = "E13";
            FormulaData B13 = (D13/E13+1)*50;
            B13.Name = "B13";
            FormulaData D14 = (C-REF(C,42));
            D14.Name = "D14";
            FormulaData E14 = MA(ABS(C-REF(C,1))*42,42);
            E14.Name = "E14";
            FormulaData B14 = (D14/E14+1)*50;
            B14.Name = "B14";
            FormulaData D15 = (C-REF(C,45));
            D15.Name = "D15";
            FormulaData E15 = MA(ABS(C-REF(C,1))*45,45);
            E15.Name = "E15";
            FormulaData B15 = (D15/E15+1)*50;
            B15.Name = "B15";
            FormulaData D16 = (C-REF(C,48));
            D16.Name = "D16";
            FormulaData E16 = MA(ABS(C-REF(C,1))*48,48);
            E16.Name = "E16";
            FormulaData B16 = (D16/E16+1)*50;
            B16.Name = "B16";
            FormulaData D17 = (C-REF(C,51));
            D17.Name = "D17";
            FormulaData E17 = MA(ABS(C-REF(C,1))*51,51);
            E17.Name = "E17";
            FormulaData B17 = (D17/E17+1)*50;
            B17.Name = "B17";
            FormulaData D18 = (C-REF(C,54));
            D18.Name = "D18";
            FormulaData E18 = MA(ABS(C-REF(C,1))*54,54);
            E18.Name = "E18";
            FormulaData B18 = (D18/E18+1)*50;
            B18.Name = "B18";
            FormulaData D19 = (C-REF(C,57));
            D19.Name = "D19";
            FormulaData E19 = MA(ABS(C-REF(C,1))*57,57);
            E19.Name = "E19";
            FormulaData B19 = (D19/E19+1)*50;
            B19.Name = "B19";
            // Block 20 has the largest offset in the method, 60, used by both the REF in D20 and
            // the multiplier and MA argument in E20.
            FormulaData D20 = (C-REF(C,60));
            D20.Name = "D20";
            FormulaData E20 = MA(ABS(C-REF(C,1))*60,60);
            E20.Name = "E20";
            FormulaData B20 = (D20/E20+1)*50;
            B20.Name = "B20";
            // Each A series passes the test B>=50 to IF with 1 and 0 as its outcome arguments. The
            // rows below read these flags through the conditions A==1 and A==0, and Total adds
            // them. Changing the threshold here therefore changes both the flag rows and row 0,
            // because row 0 reads Total.
            FormulaData A1 = IF(B1>=50,1,0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2>=50,1,0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3>=50,1,0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4>=50,1,0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5>=50,1,0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6>=50,1,0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7>=50,1,0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8>=50,1,0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9>=50,1,0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10>=50,1,0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11>=50,1,0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12>=50,1,0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13>=50,1,0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14>=50,1,0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15>=50,1,0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16>=50,1,0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17>=50,1,0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18>=50,1,0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19>=50,1,0);
            A19.Name = "A19";
            // A20 comes from the 60 offset and drives the top row. The rows further down are built
            // in reverse flag order, starting with A20 and ending with A1.
            FormulaData A20 = IF(B20>=50,1,0);
            A20.Name = "A20";
            // Total adds the twenty flags. Where each flag holds 1 or 0, Total counts the scores
            // at or above 50 and lies between 0 and 20; for example, twelve passing scores give
            // 12. Row 0 compares this sum with REF(Total,1).
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The band grid is fixed and does not scale to the data. The values width, lowest and
            // highest are constants, so BandWidth = (42 - 0) / 21 = 2.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";
            // Each band level is the previous one minus BandWidth, counting down from highest, so
            // band k = 42 - 2k. That gives band1 = 40, band10 = 22, band11 = 20 and band21 = 0.
            // Changing width, lowest or highest moves every row at once.
            FormulaData band1 = highest-BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1-BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2-BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3-BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4-BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5-BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6-BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7-BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8-BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9-BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10-BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11-BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12-BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13-BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14-BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15-BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16-BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17-BandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18-BandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19-BandWidth;
            band20.Name = "band20";
            FormulaData band21 = band20-BandWidth;
            band21.Name = "band21";
            // band22 = 42 - 44 = -2, one step below lowest. It is used only as the lower edge of
            // row 0, which is why that row sits under the 0 level.
            FormulaData band22 = band21-BandWidth;
            band22.Name = "band22";
            // The row for A20 spans band1 = 40 and band2 = 38, the top of the grid. track1 passes
            // the upper level as IF's second argument and the lower level as its third. track2
            // swaps them, so the pair always uses the same two levels, in opposite order to each
            // other, under the same condition.
            FormulaData track1_AR20 = IF(A20==1,band1,band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1,band2,band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls of a row use the same track pair with opposite conditions,
            // A20==1 and A20==0. Each carries its own brush string, so the brush applied to the
            // row follows the flag. In each row the first brush goes to the ==1 fill and the
            // second to the ==0 fill.
            FormulaData AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
            AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR20_0 = FILLRGN(A20==0,track1_AR20,track2_AR20);
            AR20_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each following row moves down one band step. Row k (offset 3k) uses band(21-k) and
            // band(22-k), so row 19 spans 38 and 36, row 11 spans 22 and 20, and row 1 spans 2 and
            // 0. Adding or removing a row means renumbering these band pairs and extending the
            // band list above.
            FormulaData track1_AR19 = IF(A19==1,band2,band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19==1,band3,band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData AR19 = FILLRGN(A19==1,track1_AR19,track2_AR19);
            AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR19_0 = FILLRGN(A19==0,track1_AR19,track2_AR19);
            AR19_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18==1,band3,band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18==1,band4,band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData AR18 = FILLRGN(A18==1,track1_AR18,track2_AR18);
            AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR18_0 = FILLRGN(A18==0,track1_AR18,track2_AR18);
            AR18_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17==1,band4,band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17==1,band5,band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData AR17 = FILLRGN(A17==1,track1_AR17,track2_AR17);
            AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR17_0 = FILLRGN(A17==0,track1_AR17,track2_AR17);
            AR17_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16==1,band5,band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16==1,band6,band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData AR16 = FILLRGN(A16==1,track1_AR16,track2_AR16);
            AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR16_0 = FILLRGN(A16==0,track1_AR16,track2_AR16);
            AR16_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15==1,band6,band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1,band7,band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
            AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR15_0 = FILLRGN(A15==0,track1_AR15,track2_AR15);
            AR15_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14==1,band7,band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14==1,band8,band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData AR14 = FILLRGN(A14==1,track1_AR14,track2_AR14);
            AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR14_0 = FILLRGN(A14==0,track1_AR14,track2_AR14);
            AR14_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13==1,band8,band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13==1,band9,band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData AR13 = FILLRGN(A13==1,track1_AR13,track2_AR13);
            AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR13_0 = FILLRGN(A13==0,track1_AR13,track2_AR13);
            AR13_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12==1,band9,band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12==1,band10,band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData AR12 = FILLRGN(A12==1,track1_AR12,track2_AR12);
            AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR12_0 = FILLRGN(A12==0,track1_AR12,track2_AR12);
            AR12_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11==1,band10,band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11==1,band11,band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData AR11 = FILLRGN(A11==1,track1_AR11,track2_AR11);
            AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR11_0 = FILLRGN(A11==0,track1_AR11,track2_AR11);
            AR11_0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF(A10==1,band11,band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1,band12,band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // From row 10 down (offsets 30 and shorter) the fills switch to a second pair of brush
            // strings. The ten longer offsets and the ten shorter ones differ by brush as well as
            // by position, while the first-brush-for-==1 order stays the same.
            FormulaData AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
            AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR10_0 = FILLRGN(A10==0,track1_AR10,track2_AR10);
            AR10_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9==1,band12,band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9==1,band13,band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData AR9 = FILLRGN(A9==1,track1_AR9,track2_AR9);
            AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR9_0 = FILLRGN(A9==0,track1_AR9,track2_AR9);
            AR9_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8==1,band13,band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8==1,band14,band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData AR8 = FILLRGN(A8==1,track1_AR8,track2_AR8);
            AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR8_0 = FILLRGN(A8==0,track1_AR8,track2_AR8);
            AR8_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7==1,band14,band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7==1,band15,band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData AR7 = FILLRGN(A7==1,track1_AR7,track2_AR7);
            AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR7_0 = FILLRGN(A7==0,track1_AR7,track2_AR7);
            AR7_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6==1,band15,band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6==1,band16,band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData AR6 = FILLRGN(A6==1,track1_AR6,track2_AR6);
            AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR6_0 = FILLRGN(A6==0,track1_AR6,track2_AR6);
            AR6_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5==1,band16,band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5==1,band17,band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
            AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR5_0 = FILLRGN(A5==0,track1_AR5,track2_AR5);
            AR5_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4==1,band17,band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4==1,band18,band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData AR4 = FILLRGN(A4==1,track1_AR4,track2_AR4);
            AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR4_0 = FILLRGN(A4==0,track1_AR4,track2_AR4);
            AR4_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3==1,band18,band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3==1,band19,band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData AR3 = FILLRGN(A3==1,track1_AR3,track2_AR3);
            AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR3_0 = FILLRGN(A3==0,track1_AR3,track2_AR3);
            AR3_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2==1,band19,band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2==1,band20,band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData AR2 = FILLRGN(A2==1,track1_AR2,track2_AR2);
            AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR2_0 = FILLRGN(A2==0,track1_AR2,track2_AR2);
            AR2_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 1 comes from the shortest offset, 3, and takes the last flag step, between
            // band20 = 2 and band21 = 0, directly above row 0.
            FormulaData track1_AR1 = IF(A1==1,band20,band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1==1,band21,band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData AR1 = FILLRGN(A1==1,track1_AR1,track2_AR1);
            AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR1_0 = FILLRGN(A1==0,track1_AR1,track2_AR1);
            AR1_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 0 reads no flag. Its condition compares Total with REF(Total,1), and that same
            // comparison picks the levels for both tracks and guards the first fill; the row spans
            // band21 = 0 and band22 = -2. Worked example: a Total of 12 against a REF(Total,1) of
            // 11 meets the >= test, as does 12 against 12, while 10 against 11 does not.
            FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            FormulaData AR0 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
            AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The second fill of row 0 uses Total<REF(Total,1), the opposite of the >= test above,
            // where the flag rows use A==0. Both row 0 brushes differ from those of the flag rows.
            FormulaData AR0_0 = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
            AR0_0.SetAttrs("ExtendLR,Brush#FF800000");
            // SETTEXTVISIBLE with false is applied to all 42 track series: two per row for rows 1
            // to 20 and for row 0. It is not applied to the fill series. A new row needs its two
            // tracks added to this list as well.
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
            // The package lists each row as track1, track2, the ==1 fill and the ==0 fill, from
            // row 20 down to row 0: 21 rows of 4, which is 84 series. The scores, flags, Total and
            // band levels feed the rows but are not themselves in the array. This order has to
            // stay in step with the row code whenever rows are added or removed.
            return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,AR20,AR20_0,track1_AR19,track2_AR19,AR19,AR19_0,track1_AR18,track2_AR18,AR18,AR18_0,track1_AR17,track2_AR17,AR17,AR17_0,track1_AR16,track2_AR16,AR16,AR16_0,track1_AR15,track2_AR15,AR15,AR15_0,track1_AR14,track2_AR14,AR14,AR14_0,track1_AR13,track2_AR13,AR13,AR13_0,track1_AR12,track2_AR12,AR12,AR12_0,track1_AR11,track2_AR11,AR11,AR11_0,track1_AR10,track2_AR10,AR10,AR10_0,track1_AR9,track2_AR9,AR9,AR9_0,track1_AR8,track2_AR8,AR8,AR8_0,track1_AR7,track2_AR7,AR7,AR7_0,track1_AR6,track2_AR6,AR6,AR6_0,track1_AR5,track2_AR5,AR5,AR5_0,track1_AR4,track2_AR4,AR4,AR4_0,track1_AR3,track2_AR3,AR3,AR3_0,track1_AR2,track2_AR2,AR2,AR2_0,track1_AR1,track2_AR1,AR1,AR1_0,track1_AR0,track2_AR0,AR0,AR0_0},"");
        }

        /// <summary>
        /// Returns a fixed string and does not depend on anything computed in Run.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Bands";
            }

        }

        /// <summary>
        /// Like LongName, this is a constant override with no link to the values built in Run.
        /// </summary>
        public override String Description
        {
            get
            {
                return "";
            }

        }

    }
}
