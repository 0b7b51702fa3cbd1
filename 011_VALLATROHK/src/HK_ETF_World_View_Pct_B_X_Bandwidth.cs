/*
 * For each of 33 symbols named in SYM1..SYM33, Run loads the "C" series and builds a middle line
 * from MA over N bars, with upper and lower lines set P times STDP away. It reduces these to one
 * rounded score per bar: 100 times the close's position between the lines times the line spread
 * relative to the middle. It then derives 34 fixed levels from 64 down to −2 in steps of 2 and
 * gives each symbol a two-unit row, with SYM33 highest and SYM1 lowest. Each row gets two track
 * series and three FILLRGN regions whose conditions split the score at 1 and 3.5. The constructor
 * registers every parameter under the name of the public field Run reads, and the returned package
 * lists the rows from slot 33 down to slot 1.
 */
namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	using JalveVel.Edge;

	/// <summary>
	/// All inputs are public fields that Run reads. Run assigns none of them and stores none of its
	/// computed series in a field; each call rebuilds everything from the fields and the given
	/// provider.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ETF_World_View_Pct_B_X_Bandwidth : FormulaBase
	{
		/// <summary>
		/// Multiplier on STDP for the upper and lower lines. UPPER − LOWER equals 2·P·STDP, so P
		/// scales BW directly. In the score, PB·BW reduces to (close − LOWER)/MID, and P still
		/// enters that through LOWER.
		/// </summary>
		public double P;
		/// <summary>
		/// Window length passed to both MA and STDP in every block. It is held as a double and
		/// passed on unchanged, so all 33 scores share one window.
		/// </summary>
		public double N;
		/// <summary>
		/// SYM1..SYM33 each hold one symbol text that a block passes to FML. SYMn drives slot ARn,
		/// and the slot number fixes the row: SYM1 takes the lowest (−2 to 0) and SYM33 the highest
		/// (62 to 64).
		/// </summary>
		public string SYM1 = "";
		public string SYM2 = "";
		public string SYM3 = "";
		public string SYM4 = "";
		public string SYM5 = "";
		public string SYM6 = "";
		public string SYM7 = "";
		public string SYM8 = "";
		public string SYM9 = "";
		public string SYM10 = "";
		public string SYM11 = "";
		public string SYM12 = "";
		public string SYM13 = "";
		public string SYM14 = "";
		public string SYM15 = "";
		public string SYM16 = "";
		public string SYM17 = "";
		public string SYM18 = "";
		public string SYM19 = "";
		public string SYM20 = "";
		public string SYM21 = "";
		public string SYM22 = "";
		public string SYM23 = "";
		public string SYM24 = "";
		public string SYM25 = "";
		public string SYM26 = "";
		public string SYM27 = "";
		public string SYM28 = "";
		public string SYM29 = "";
		public string SYM30 = "";
		public string SYM31 = "";
		public string SYM32 = "";
		public string SYM33 = "";

		/// <summary>
		/// Registers the two numeric parameters and the 33 symbol parameters, each under the exact
		/// spelling of a public field. Run reads those fields by name in code, so renaming either
		/// the field or the registered name needs the other changed too.
		/// </summary>
		public HK_ETF_World_View_Pct_B_X_Bandwidth()
		{
			// P is registered as a Double with the strings "2", "1.8" and "3". At P = 2, a bar's
			// upper and lower lines sit two STDP values either side of MID.
			this.AddParam ("P" , "2" , "1.8" , "3" , "" , FormulaParamType.Double);
			// N is registered as a Double with "20", "10" and "100". The single N applies to every
			// symbol block, so no symbol can have its own window.
			this.AddParam ("N" , "20" , "10" , "100" , "" , FormulaParamType.Double);
			// Symbol parameters are registered in slot order. The slot number, not the symbol
			// text, decides which row a symbol occupies, so swapping two symbol values only swaps
			// their rows.
			this.AddParam ("SYM1" , "DIA" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM2" , "EEM" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM3" , "EPP" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM4" , "EWA" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM5" , "EWC" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM6" , "EWD" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM7" , "EWG" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM8" , "EWH" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM9" , "EWJ" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM10" , "EWL" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM11" , "EWM" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM12" , "EWP" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM13" , "EWQ" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM14" , "EWS" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM15" , "EWT" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM16" , "EWU" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM17" , "EWW" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM18" , "EWY" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM19" , "EWZ" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM20" , "EZA" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM21" , "FXI" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM22" , "GLD" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM23" , "IFN" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM24" , "IJJ" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM25" , "IJS" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM26" , "ILF" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM27" , "IWC" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM28" , "IWM" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM29" , "QQQ" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM30" , "RWR" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM31" , "SLV" , "" , "" , "" , FormulaParamType.String);
			this.AddParam ("SYM32" , "SLVP" , "" , "" , "" , FormulaParamType.String);
			// SYM33 is registered last, but it is drawn on the highest row and is the first slot
			// in the returned package.
			this.AddParam ("SYM33" , "SPY" , "" , "" , "" , FormulaParamType.String);
		}

		/// <summary>
		/// Works in a fixed order: all 33 scores, then the level ladder, then the rows from slot 33
		/// down to slot 1, then the SETTEXTVISIBLE calls, then the package. Every series is a
		/// local, so only what the package holds is handed back.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP)
		{
			// Stores the given provider on the base before any symbol is loaded; every FML call
			// below comes after this line.
			this.DataProvider = DP;
			// Loads the "C" series for SYM1 into DIAC. The seven lines of this block repeat for
			// each of the 33 symbols with only the suffix changed, so a change to the formula must
			// be made in all 33 blocks to keep the rows on one scale.
			FormulaData DIAC = this.FML(SYM1 , "C"); DIAC.Name = "DIAC";
			// MID is FormulaBase.MA of the close series over N. It is the centre for UPPER and
			// LOWER and also the divisor of BW, so on any bar where MID is zero, BW divides by
			// zero.
			FormulaData MIDDIA = FormulaBase.MA(DIAC , N); MIDDIA.Name = "MIDDIA";
			// The cast turns the double P into a FormulaData so the FormulaData operators apply.
			// With MID 100, STDP 2 and P 2, UPPER is 104.
			FormulaData UPPERDIA = MIDDIA + (FormulaData)(P) * FormulaBase.STDP(DIAC , N); UPPERDIA.Name = "UPPERDIA";
			// LOWER mirrors UPPER below MID (96 in the same example), so UPPER − LOWER equals
			// 2·P·STDP, which is 8 here.
			FormulaData LOWERDIA = MIDDIA - (FormulaData)(P) * FormulaBase.STDP(DIAC , N); LOWERDIA.Name = "LOWERDIA";
			// PB places the close between the lines: 0 at LOWER, 1 at UPPER, below 0 or above 1
			// outside them. A close of 102 gives (102 − 96) / 8 = 0.75. On bars where STDP is zero
			// the denominator is zero.
			FormulaData PBDIA = (DIAC - LOWERDIA) / (UPPERDIA - LOWERDIA); PBDIA.Name = "PBDIA";
			// BW is the spread relative to MID: 8 / 100 = 0.08 in the example.
			FormulaData BWDIA = (UPPERDIA - LOWERDIA) / MIDDIA; BWDIA.Name = "BWDIA";
			// The spread cancels in PB·BW, so the score equals 100·(close − LOWER)/MID, rounded by
			// ROUND to 2 places. Example: 0.75 × 0.08 × 100 = 6.00, in the top bracket (≥ 3.5). A
			// close of 97 gives 1.00 (middle bracket) and 95 gives −1.00 (bottom bracket).
			FormulaData PCBWDIA = FormulaBase.ROUND(PBDIA * BWDIA * (FormulaData)(100) , 2); PCBWDIA.Name = "PCBWDIA";
			// SYM2 block, same seven steps as the SYM1 block. PCBWEEM chooses among the fills of
			// slot AR2, the row from 0 to 2, and EEMC is the series tested against zero for that
			// row's tracks.
			FormulaData EEMC = this.FML(SYM2 , "C"); EEMC.Name = "EEMC";
			FormulaData MIDEEM = FormulaBase.MA(EEMC , N); MIDEEM.Name = "MIDEEM";
			FormulaData UPPEREEM = MIDEEM + (FormulaData)(P) * FormulaBase.STDP(EEMC , N); UPPEREEM.Name = "UPPEREEM";
			FormulaData LOWEREEM = MIDEEM - (FormulaData)(P) * FormulaBase.STDP(EEMC , N); LOWEREEM.Name = "LOWEREEM";
			FormulaData PBEEM = (EEMC - LOWEREEM) / (UPPEREEM - LOWEREEM); PBEEM.Name = "PBEEM";
			FormulaData BWEEM = (UPPEREEM - LOWEREEM) / MIDEEM; BWEEM.Name = "BWEEM";
			FormulaData PCBWEEM = FormulaBase.ROUND(PBEEM * BWEEM * (FormulaData)(100) , 2); PCBWEEM.Name = "PCBWEEM";
			// SYM3 block for slot AR3 (row 2 to 4). The score is only computed here; it is
			// compared later, after all 33 scores and the level ladder exist.
			FormulaData EPPC = this.FML(SYM3 , "C"); EPPC.Name = "EPPC";
			FormulaData MIDEPP = FormulaBase.MA(EPPC , N); MIDEPP.Name = "MIDEPP";
			FormulaData UPPEREPP = MIDEPP + (FormulaData)(P) * FormulaBase.STDP(EPPC , N); UPPEREPP.Name = "UPPEREPP";
			FormulaData LOWEREPP = MIDEPP - (FormulaData)(P) * FormulaBase.STDP(EPPC , N); LOWEREPP.Name = "LOWEREPP";
			FormulaData PBEPP = (EPPC - LOWEREPP) / (UPPEREPP - LOWEREPP); PBEPP.Name = "PBEPP";
			FormulaData BWEPP = (UPPEREPP - LOWEREPP) / MIDEPP; BWEPP.Name = "BWEPP";
			FormulaData PCBWEPP = FormulaBase.ROUND(PBEPP * BWEPP * (FormulaData)(100) , 2); PCBWEPP.Name = "PCBWEPP";
			// SYM4 block for slot AR4 (row 4 to 6). As in every block, the threshold tests below
			// see the rounded score, not the raw product.
			FormulaData EWAC = this.FML(SYM4 , "C"); EWAC.Name = "EWAC";
			FormulaData MIDEWA = FormulaBase.MA(EWAC , N); MIDEWA.Name = "MIDEWA";
			FormulaData UPPEREWA = MIDEWA + (FormulaData)(P) * FormulaBase.STDP(EWAC , N); UPPEREWA.Name = "UPPEREWA";
			FormulaData LOWEREWA = MIDEWA - (FormulaData)(P) * FormulaBase.STDP(EWAC , N); LOWEREWA.Name = "LOWEREWA";
			FormulaData PBEWA = (EWAC - LOWEREWA) / (UPPEREWA - LOWEREWA); PBEWA.Name = "PBEWA";
			FormulaData BWEWA = (UPPEREWA - LOWEREWA) / MIDEWA; BWEWA.Name = "BWEWA";
			FormulaData PCBWEWA = FormulaBase.ROUND(PBEWA * BWEWA * (FormulaData)(100) , 2); PCBWEWA.Name = "PCBWEWA";
			// SYM5 block for slot AR5 (row 6 to 8). Each block reads its own SYMn field once
			// through FML and derives everything else from that one series.
			FormulaData EWCC = this.FML(SYM5 , "C"); EWCC.Name = "EWCC";
			FormulaData MIDEWC = FormulaBase.MA(EWCC , N); MIDEWC.Name = "MIDEWC";
			FormulaData UPPEREWC = MIDEWC + (FormulaData)(P) * FormulaBase.STDP(EWCC , N); UPPEREWC.Name = "UPPEREWC";
			FormulaData LOWEREWC = MIDEWC - (FormulaData)(P) * FormulaBase.STDP(EWCC , N); LOWEREWC.Name = "LOWEREWC";
			FormulaData PBEWC = (EWCC - LOWEREWC) / (UPPEREWC - LOWEREWC); PBEWC.Name = "PBEWC";
			FormulaData BWEWC = (UPPEREWC - LOWEREWC) / MIDEWC; BWEWC.Name = "BWEWC";
			FormulaData PCBWEWC = FormulaBase.ROUND(PBEWC * BWEWC * (FormulaData)(100) , 2); PCBWEWC.Name = "PCBWEWC";
			// SYM6 block for slot AR6 (row 8 to 10). The score also equals 100·(close/MID − 1) +
			// 100·P·STDP/MID. A close at MID therefore still scores 100·P·STDP/MID, which is 4
			// with MID 100, STDP 2, P 2.
			FormulaData EWDC = this.FML(SYM6 , "C"); EWDC.Name = "EWDC";
			FormulaData MIDEWD = FormulaBase.MA(EWDC , N); MIDEWD.Name = "MIDEWD";
			FormulaData UPPEREWD = MIDEWD + (FormulaData)(P) * FormulaBase.STDP(EWDC , N); UPPEREWD.Name = "UPPEREWD";
			FormulaData LOWEREWD = MIDEWD - (FormulaData)(P) * FormulaBase.STDP(EWDC , N); LOWEREWD.Name = "LOWEREWD";
			FormulaData PBEWD = (EWDC - LOWEREWD) / (UPPEREWD - LOWEREWD); PBEWD.Name = "PBEWD";
			FormulaData BWEWD = (UPPEREWD - LOWEREWD) / MIDEWD; BWEWD.Name = "BWEWD";
			FormulaData PCBWEWD = FormulaBase.ROUND(PBEWD * BWEWD * (FormulaData)(100) , 2); PCBWEWD.Name = "PCBWEWD";
			// SYM7 block for slot AR7 (row 10 to 12). A close exactly at LOWER scores 0 and falls
			// in the bottom bracket (< 1).
			FormulaData EWGC = this.FML(SYM7 , "C"); EWGC.Name = "EWGC";
			FormulaData MIDEWG = FormulaBase.MA(EWGC , N); MIDEWG.Name = "MIDEWG";
			FormulaData UPPEREWG = MIDEWG + (FormulaData)(P) * FormulaBase.STDP(EWGC , N); UPPEREWG.Name = "UPPEREWG";
			FormulaData LOWEREWG = MIDEWG - (FormulaData)(P) * FormulaBase.STDP(EWGC , N); LOWEREWG.Name = "LOWEREWG";
			FormulaData PBEWG = (EWGC - LOWEREWG) / (UPPEREWG - LOWEREWG); PBEWG.Name = "PBEWG";
			FormulaData BWEWG = (UPPEREWG - LOWEREWG) / MIDEWG; BWEWG.Name = "BWEWG";
			FormulaData PCBWEWG = FormulaBase.ROUND(PBEWG * BWEWG * (FormulaData)(100) , 2); PCBWEWG.Name = "PCBWEWG";
			// SYM8 block for slot AR8 (row 12 to 14). A close at UPPER scores 100·2·P·STDP/MID,
			// which is 8 with MID 100, STDP 2, P 2.
			FormulaData EWHC = this.FML(SYM8 , "C"); EWHC.Name = "EWHC";
			FormulaData MIDEWH = FormulaBase.MA(EWHC , N); MIDEWH.Name = "MIDEWH";
			FormulaData UPPEREWH = MIDEWH + (FormulaData)(P) * FormulaBase.STDP(EWHC , N); UPPEREWH.Name = "UPPEREWH";
			FormulaData LOWEREWH = MIDEWH - (FormulaData)(P) * FormulaBase.STDP(EWHC , N); LOWEREWH.Name = "LOWEREWH";
			FormulaData PBEWH = (EWHC - LOWEREWH) / (UPPEREWH - LOWEREWH); PBEWH.Name = "PBEWH";
			FormulaData BWEWH = (UPPEREWH - LOWEREWH) / MIDEWH; BWEWH.Name = "BWEWH";
			FormulaData PCBWEWH = FormulaBase.ROUND(PBEWH * BWEWH * (FormulaData)(100) , 2); PCBWEWH.Name = "PCBWEWH";
			// SYM9 block for slot AR9 (row 14 to 16). STDP is called twice per block, once for
			// UPPER and once for LOWER, with the same arguments.
			FormulaData EWJC = this.FML(SYM9 , "C"); EWJC.Name = "EWJC";
			FormulaData MIDEWJ = FormulaBase.MA(EWJC , N); MIDEWJ.Name = "MIDEWJ";
			FormulaData UPPEREWJ = MIDEWJ + (FormulaData)(P) * FormulaBase.STDP(EWJC , N); UPPEREWJ.Name = "UPPEREWJ";
			FormulaData LOWEREWJ = MIDEWJ - (FormulaData)(P) * FormulaBase.STDP(EWJC , N); LOWEREWJ.Name = "LOWEREWJ";
			FormulaData PBEWJ = (EWJC - LOWEREWJ) / (UPPEREWJ - LOWEREWJ); PBEWJ.Name = "PBEWJ";
			FormulaData BWEWJ = (UPPEREWJ - LOWEREWJ) / MIDEWJ; BWEWJ.Name = "BWEWJ";
			FormulaData PCBWEWJ = FormulaBase.ROUND(PBEWJ * BWEWJ * (FormulaData)(100) , 2); PCBWEWJ.Name = "PCBWEWJ";
			// SYM10 block for slot AR10 (row 16 to 18). Only the rounded score and the close
			// series are used after this block; MID, UPPER, LOWER, PB and BW are read nowhere
			// else.
			FormulaData EWLC = this.FML(SYM10 , "C"); EWLC.Name = "EWLC";
			FormulaData MIDEWL = FormulaBase.MA(EWLC , N); MIDEWL.Name = "MIDEWL";
			FormulaData UPPEREWL = MIDEWL + (FormulaData)(P) * FormulaBase.STDP(EWLC , N); UPPEREWL.Name = "UPPEREWL";
			FormulaData LOWEREWL = MIDEWL - (FormulaData)(P) * FormulaBase.STDP(EWLC , N); LOWEREWL.Name = "LOWEREWL";
			FormulaData PBEWL = (EWLC - LOWEREWL) / (UPPEREWL - LOWEREWL); PBEWL.Name = "PBEWL";
			FormulaData BWEWL = (UPPEREWL - LOWEREWL) / MIDEWL; BWEWL.Name = "BWEWL";
			FormulaData PCBWEWL = FormulaBase.ROUND(PBEWL * BWEWL * (FormulaData)(100) , 2); PCBWEWL.Name = "PCBWEWL";
			// SYM11 block for slot AR11 (row 18 to 20). A larger N lengthens the window of both MA
			// and STDP for this and every other block alike.
			FormulaData EWMC = this.FML(SYM11 , "C"); EWMC.Name = "EWMC";
			FormulaData MIDEWM = FormulaBase.MA(EWMC , N); MIDEWM.Name = "MIDEWM";
			FormulaData UPPEREWM = MIDEWM + (FormulaData)(P) * FormulaBase.STDP(EWMC , N); UPPEREWM.Name = "UPPEREWM";
			FormulaData LOWEREWM = MIDEWM - (FormulaData)(P) * FormulaBase.STDP(EWMC , N); LOWEREWM.Name = "LOWEREWM";
			FormulaData PBEWM = (EWMC - LOWEREWM) / (UPPEREWM - LOWEREWM); PBEWM.Name = "PBEWM";
			FormulaData BWEWM = (UPPEREWM - LOWEREWM) / MIDEWM; BWEWM.Name = "BWEWM";
			FormulaData PCBWEWM = FormulaBase.ROUND(PBEWM * BWEWM * (FormulaData)(100) , 2); PCBWEWM.Name = "PCBWEWM";
			// SYM12 block for slot AR12 (row 20 to 22). The Name set after each expression matches
			// the local variable's name.
			FormulaData EWPC = this.FML(SYM12 , "C"); EWPC.Name = "EWPC";
			FormulaData MIDEWP = FormulaBase.MA(EWPC , N); MIDEWP.Name = "MIDEWP";
			FormulaData UPPEREWP = MIDEWP + (FormulaData)(P) * FormulaBase.STDP(EWPC , N); UPPEREWP.Name = "UPPEREWP";
			FormulaData LOWEREWP = MIDEWP - (FormulaData)(P) * FormulaBase.STDP(EWPC , N); LOWEREWP.Name = "LOWEREWP";
			FormulaData PBEWP = (EWPC - LOWEREWP) / (UPPEREWP - LOWEREWP); PBEWP.Name = "PBEWP";
			FormulaData BWEWP = (UPPEREWP - LOWEREWP) / MIDEWP; BWEWP.Name = "BWEWP";
			FormulaData PCBWEWP = FormulaBase.ROUND(PBEWP * BWEWP * (FormulaData)(100) , 2); PCBWEWP.Name = "PCBWEWP";
			// SYM13 block for slot AR13 (row 22 to 24). Its close series EWQC is reused below as
			// the zero test that orders the row's tracks.
			FormulaData EWQC = this.FML(SYM13 , "C"); EWQC.Name = "EWQC";
			FormulaData MIDEWQ = FormulaBase.MA(EWQC , N); MIDEWQ.Name = "MIDEWQ";
			FormulaData UPPEREWQ = MIDEWQ + (FormulaData)(P) * FormulaBase.STDP(EWQC , N); UPPEREWQ.Name = "UPPEREWQ";
			FormulaData LOWEREWQ = MIDEWQ - (FormulaData)(P) * FormulaBase.STDP(EWQC , N); LOWEREWQ.Name = "LOWEREWQ";
			FormulaData PBEWQ = (EWQC - LOWEREWQ) / (UPPEREWQ - LOWEREWQ); PBEWQ.Name = "PBEWQ";
			FormulaData BWEWQ = (UPPEREWQ - LOWEREWQ) / MIDEWQ; BWEWQ.Name = "BWEWQ";
			FormulaData PCBWEWQ = FormulaBase.ROUND(PBEWQ * BWEWQ * (FormulaData)(100) , 2); PCBWEWQ.Name = "PCBWEWQ";
			// SYM14 block for slot AR14 (row 24 to 26). The blocks run from SYM1 up to SYM33, the
			// reverse of the order in which the rows are built below.
			FormulaData EWSC = this.FML(SYM14 , "C"); EWSC.Name = "EWSC";
			FormulaData MIDEWS = FormulaBase.MA(EWSC , N); MIDEWS.Name = "MIDEWS";
			FormulaData UPPEREWS = MIDEWS + (FormulaData)(P) * FormulaBase.STDP(EWSC , N); UPPEREWS.Name = "UPPEREWS";
			FormulaData LOWEREWS = MIDEWS - (FormulaData)(P) * FormulaBase.STDP(EWSC , N); LOWEREWS.Name = "LOWEREWS";
			FormulaData PBEWS = (EWSC - LOWEREWS) / (UPPEREWS - LOWEREWS); PBEWS.Name = "PBEWS";
			FormulaData BWEWS = (UPPEREWS - LOWEREWS) / MIDEWS; BWEWS.Name = "BWEWS";
			FormulaData PCBWEWS = FormulaBase.ROUND(PBEWS * BWEWS * (FormulaData)(100) , 2); PCBWEWS.Name = "PCBWEWS";
			// SYM15 block for slot AR15 (row 26 to 28). With P at 1.8 instead of 2 and MID 100,
			// STDP 2, a close at MID scores 3.6 rather than 4, still in the top bracket.
			FormulaData EWTC = this.FML(SYM15 , "C"); EWTC.Name = "EWTC";
			FormulaData MIDEWT = FormulaBase.MA(EWTC , N); MIDEWT.Name = "MIDEWT";
			FormulaData UPPEREWT = MIDEWT + (FormulaData)(P) * FormulaBase.STDP(EWTC , N); UPPEREWT.Name = "UPPEREWT";
			FormulaData LOWEREWT = MIDEWT - (FormulaData)(P) * FormulaBase.STDP(EWTC , N); LOWEREWT.Name = "LOWEREWT";
			FormulaData PBEWT = (EWTC - LOWEREWT) / (UPPEREWT - LOWEREWT); PBEWT.Name = "PBEWT";
			FormulaData BWEWT = (UPPEREWT - LOWEREWT) / MIDEWT; BWEWT.Name = "BWEWT";
			FormulaData PCBWEWT = FormulaBase.ROUND(PBEWT * BWEWT * (FormulaData)(100) , 2); PCBWEWT.Name = "PCBWEWT";
			// SYM16 block for slot AR16 (row 28 to 30). With STDP near zero, the score is close to
			// 100·(close/MID − 1). It then reaches the middle bracket only when the close is at
			// least 1% above MID, and the top bracket at 3.5% above.
			FormulaData EWUC = this.FML(SYM16 , "C"); EWUC.Name = "EWUC";
			FormulaData MIDEWU = FormulaBase.MA(EWUC , N); MIDEWU.Name = "MIDEWU";
			FormulaData UPPEREWU = MIDEWU + (FormulaData)(P) * FormulaBase.STDP(EWUC , N); UPPEREWU.Name = "UPPEREWU";
			FormulaData LOWEREWU = MIDEWU - (FormulaData)(P) * FormulaBase.STDP(EWUC , N); LOWEREWU.Name = "LOWEREWU";
			FormulaData PBEWU = (EWUC - LOWEREWU) / (UPPEREWU - LOWEREWU); PBEWU.Name = "PBEWU";
			FormulaData BWEWU = (UPPEREWU - LOWEREWU) / MIDEWU; BWEWU.Name = "BWEWU";
			FormulaData PCBWEWU = FormulaBase.ROUND(PBEWU * BWEWU * (FormulaData)(100) , 2); PCBWEWU.Name = "PCBWEWU";
			// SYM17 block for slot AR17 (row 30 to 32). The score has no upper or lower bound: a
			// close far above UPPER gives PB above 1 and a large score, which still lands in the
			// top bracket.
			FormulaData EWWC = this.FML(SYM17 , "C"); EWWC.Name = "EWWC";
			FormulaData MIDEWW = FormulaBase.MA(EWWC , N); MIDEWW.Name = "MIDEWW";
			FormulaData UPPEREWW = MIDEWW + (FormulaData)(P) * FormulaBase.STDP(EWWC , N); UPPEREWW.Name = "UPPEREWW";
			FormulaData LOWEREWW = MIDEWW - (FormulaData)(P) * FormulaBase.STDP(EWWC , N); LOWEREWW.Name = "LOWEREWW";
			FormulaData PBEWW = (EWWC - LOWEREWW) / (UPPEREWW - LOWEREWW); PBEWW.Name = "PBEWW";
			FormulaData BWEWW = (UPPEREWW - LOWEREWW) / MIDEWW; BWEWW.Name = "BWEWW";
			FormulaData PCBWEWW = FormulaBase.ROUND(PBEWW * BWEWW * (FormulaData)(100) , 2); PCBWEWW.Name = "PCBWEWW";
			// SYM18 block for slot AR18 (row 32 to 34). Each block's variables carry their own
			// suffix, so the blocks share nothing but P and N.
			FormulaData EWYC = this.FML(SYM18 , "C"); EWYC.Name = "EWYC";
			FormulaData MIDEWY = FormulaBase.MA(EWYC , N); MIDEWY.Name = "MIDEWY";
			FormulaData UPPEREWY = MIDEWY + (FormulaData)(P) * FormulaBase.STDP(EWYC , N); UPPEREWY.Name = "UPPEREWY";
			FormulaData LOWEREWY = MIDEWY - (FormulaData)(P) * FormulaBase.STDP(EWYC , N); LOWEREWY.Name = "LOWEREWY";
			FormulaData PBEWY = (EWYC - LOWEREWY) / (UPPEREWY - LOWEREWY); PBEWY.Name = "PBEWY";
			FormulaData BWEWY = (UPPEREWY - LOWEREWY) / MIDEWY; BWEWY.Name = "BWEWY";
			FormulaData PCBWEWY = FormulaBase.ROUND(PBEWY * BWEWY * (FormulaData)(100) , 2); PCBWEWY.Name = "PCBWEWY";
			// SYM19 block for slot AR19 (row 34 to 36). Example at MID 50, STDP 1, P 2: a close of
			// 50 gives 100·(0 + 2·1/50) = 4.00, in the top bracket.
			FormulaData EWZC = this.FML(SYM19 , "C"); EWZC.Name = "EWZC";
			FormulaData MIDEWZ = FormulaBase.MA(EWZC , N); MIDEWZ.Name = "MIDEWZ";
			FormulaData UPPEREWZ = MIDEWZ + (FormulaData)(P) * FormulaBase.STDP(EWZC , N); UPPEREWZ.Name = "UPPEREWZ";
			FormulaData LOWEREWZ = MIDEWZ - (FormulaData)(P) * FormulaBase.STDP(EWZC , N); LOWEREWZ.Name = "LOWEREWZ";
			FormulaData PBEWZ = (EWZC - LOWEREWZ) / (UPPEREWZ - LOWEREWZ); PBEWZ.Name = "PBEWZ";
			FormulaData BWEWZ = (UPPEREWZ - LOWEREWZ) / MIDEWZ; BWEWZ.Name = "BWEWZ";
			FormulaData PCBWEWZ = FormulaBase.ROUND(PBEWZ * BWEWZ * (FormulaData)(100) , 2); PCBWEWZ.Name = "PCBWEWZ";
			// SYM20 block for slot AR20 (row 36 to 38). BW divides by MID, so the same STDP weighs
			// more on a lower-valued series: STDP 1 on MID 20 gives BW 0.2 at P 2, against 0.04 on
			// MID 100.
			FormulaData EZAC = this.FML(SYM20 , "C"); EZAC.Name = "EZAC";
			FormulaData MIDEZA = FormulaBase.MA(EZAC , N); MIDEZA.Name = "MIDEZA";
			FormulaData UPPEREZA = MIDEZA + (FormulaData)(P) * FormulaBase.STDP(EZAC , N); UPPEREZA.Name = "UPPEREZA";
			FormulaData LOWEREZA = MIDEZA - (FormulaData)(P) * FormulaBase.STDP(EZAC , N); LOWEREZA.Name = "LOWEREZA";
			FormulaData PBEZA = (EZAC - LOWEREZA) / (UPPEREZA - LOWEREZA); PBEZA.Name = "PBEZA";
			FormulaData BWEZA = (UPPEREZA - LOWEREZA) / MIDEZA; BWEZA.Name = "BWEZA";
			FormulaData PCBWEZA = FormulaBase.ROUND(PBEZA * BWEZA * (FormulaData)(100) , 2); PCBWEZA.Name = "PCBWEZA";
			// SYM21 block for slot AR21 (row 38 to 40). FXIC feeds both this score and, below, the
			// sign test on the row's two tracks.
			FormulaData FXIC = this.FML(SYM21 , "C"); FXIC.Name = "FXIC";
			FormulaData MIDFXI = FormulaBase.MA(FXIC , N); MIDFXI.Name = "MIDFXI";
			FormulaData UPPERFXI = MIDFXI + (FormulaData)(P) * FormulaBase.STDP(FXIC , N); UPPERFXI.Name = "UPPERFXI";
			FormulaData LOWERFXI = MIDFXI - (FormulaData)(P) * FormulaBase.STDP(FXIC , N); LOWERFXI.Name = "LOWERFXI";
			FormulaData PBFXI = (FXIC - LOWERFXI) / (UPPERFXI - LOWERFXI); PBFXI.Name = "PBFXI";
			FormulaData BWFXI = (UPPERFXI - LOWERFXI) / MIDFXI; BWFXI.Name = "BWFXI";
			FormulaData PCBWFXI = FormulaBase.ROUND(PBFXI * BWFXI * (FormulaData)(100) , 2); PCBWFXI.Name = "PCBWFXI";
			// SYM22 block for slot AR22 (row 40 to 42). The middle bracket, 1 up to but not
			// including 3.5, covers closes from LOWER + 1% of MID up to LOWER + 3.5% of MID.
			FormulaData GLDC = this.FML(SYM22 , "C"); GLDC.Name = "GLDC";
			FormulaData MIDGLD = FormulaBase.MA(GLDC , N); MIDGLD.Name = "MIDGLD";
			FormulaData UPPERGLD = MIDGLD + (FormulaData)(P) * FormulaBase.STDP(GLDC , N); UPPERGLD.Name = "UPPERGLD";
			FormulaData LOWERGLD = MIDGLD - (FormulaData)(P) * FormulaBase.STDP(GLDC , N); LOWERGLD.Name = "LOWERGLD";
			FormulaData PBGLD = (GLDC - LOWERGLD) / (UPPERGLD - LOWERGLD); PBGLD.Name = "PBGLD";
			FormulaData BWGLD = (UPPERGLD - LOWERGLD) / MIDGLD; BWGLD.Name = "BWGLD";
			FormulaData PCBWGLD = FormulaBase.ROUND(PBGLD * BWGLD * (FormulaData)(100) , 2); PCBWGLD.Name = "PCBWGLD";
			// SYM23 block for slot AR23 (row 42 to 44). Example at MID 80, STDP 1, P 2: LOWER is
			// 78, a close of 79 scores 1.25 (middle) and a close of 82 scores 5.00 (top).
			FormulaData IFNC = this.FML(SYM23 , "C"); IFNC.Name = "IFNC";
			FormulaData MIDIFN = FormulaBase.MA(IFNC , N); MIDIFN.Name = "MIDIFN";
			FormulaData UPPERIFN = MIDIFN + (FormulaData)(P) * FormulaBase.STDP(IFNC , N); UPPERIFN.Name = "UPPERIFN";
			FormulaData LOWERIFN = MIDIFN - (FormulaData)(P) * FormulaBase.STDP(IFNC , N); LOWERIFN.Name = "LOWERIFN";
			FormulaData PBIFN = (IFNC - LOWERIFN) / (UPPERIFN - LOWERIFN); PBIFN.Name = "PBIFN";
			FormulaData BWIFN = (UPPERIFN - LOWERIFN) / MIDIFN; BWIFN.Name = "BWIFN";
			FormulaData PCBWIFN = FormulaBase.ROUND(PBIFN * BWIFN * (FormulaData)(100) , 2); PCBWIFN.Name = "PCBWIFN";
			// SYM24 block for slot AR24 (row 44 to 46). P is one field shared by all 33 blocks, so
			// changing it moves every row's score together.
			FormulaData IJJC = this.FML(SYM24 , "C"); IJJC.Name = "IJJC";
			FormulaData MIDIJJ = FormulaBase.MA(IJJC , N); MIDIJJ.Name = "MIDIJJ";
			FormulaData UPPERIJJ = MIDIJJ + (FormulaData)(P) * FormulaBase.STDP(IJJC , N); UPPERIJJ.Name = "UPPERIJJ";
			FormulaData LOWERIJJ = MIDIJJ - (FormulaData)(P) * FormulaBase.STDP(IJJC , N); LOWERIJJ.Name = "LOWERIJJ";
			FormulaData PBIJJ = (IJJC - LOWERIJJ) / (UPPERIJJ - LOWERIJJ); PBIJJ.Name = "PBIJJ";
			FormulaData BWIJJ = (UPPERIJJ - LOWERIJJ) / MIDIJJ; BWIJJ.Name = "BWIJJ";
			FormulaData PCBWIJJ = FormulaBase.ROUND(PBIJJ * BWIJJ * (FormulaData)(100) , 2); PCBWIJJ.Name = "PCBWIJJ";
			// SYM25 block for slot AR25 (row 46 to 48). Closes at or below zero are not screened
			// out here; below, they only switch the track order.
			FormulaData IJSC = this.FML(SYM25 , "C"); IJSC.Name = "IJSC";
			FormulaData MIDIJS = FormulaBase.MA(IJSC , N); MIDIJS.Name = "MIDIJS";
			FormulaData UPPERIJS = MIDIJS + (FormulaData)(P) * FormulaBase.STDP(IJSC , N); UPPERIJS.Name = "UPPERIJS";
			FormulaData LOWERIJS = MIDIJS - (FormulaData)(P) * FormulaBase.STDP(IJSC , N); LOWERIJS.Name = "LOWERIJS";
			FormulaData PBIJS = (IJSC - LOWERIJS) / (UPPERIJS - LOWERIJS); PBIJS.Name = "PBIJS";
			FormulaData BWIJS = (UPPERIJS - LOWERIJS) / MIDIJS; BWIJS.Name = "BWIJS";
			FormulaData PCBWIJS = FormulaBase.ROUND(PBIJS * BWIJS * (FormulaData)(100) , 2); PCBWIJS.Name = "PCBWIJS";
			// SYM26 block for slot AR26 (row 48 to 50). The score's sign follows the close's side
			// of LOWER: with a positive MID, it is negative for any close below LOWER.
			FormulaData ILFC = this.FML(SYM26 , "C"); ILFC.Name = "ILFC";
			FormulaData MIDILF = FormulaBase.MA(ILFC , N); MIDILF.Name = "MIDILF";
			FormulaData UPPERILF = MIDILF + (FormulaData)(P) * FormulaBase.STDP(ILFC , N); UPPERILF.Name = "UPPERILF";
			FormulaData LOWERILF = MIDILF - (FormulaData)(P) * FormulaBase.STDP(ILFC , N); LOWERILF.Name = "LOWERILF";
			FormulaData PBILF = (ILFC - LOWERILF) / (UPPERILF - LOWERILF); PBILF.Name = "PBILF";
			FormulaData BWILF = (UPPERILF - LOWERILF) / MIDILF; BWILF.Name = "BWILF";
			FormulaData PCBWILF = FormulaBase.ROUND(PBILF * BWILF * (FormulaData)(100) , 2); PCBWILF.Name = "PCBWILF";
			// SYM27 block for slot AR27 (row 50 to 52). IWCC is read again only for the zero test
			// of its row's tracks.
			FormulaData IWCC = this.FML(SYM27 , "C"); IWCC.Name = "IWCC";
			FormulaData MIDIWC = FormulaBase.MA(IWCC , N); MIDIWC.Name = "MIDIWC";
			FormulaData UPPERIWC = MIDIWC + (FormulaData)(P) * FormulaBase.STDP(IWCC , N); UPPERIWC.Name = "UPPERIWC";
			FormulaData LOWERIWC = MIDIWC - (FormulaData)(P) * FormulaBase.STDP(IWCC , N); LOWERIWC.Name = "LOWERIWC";
			FormulaData PBIWC = (IWCC - LOWERIWC) / (UPPERIWC - LOWERIWC); PBIWC.Name = "PBIWC";
			FormulaData BWIWC = (UPPERIWC - LOWERIWC) / MIDIWC; BWIWC.Name = "BWIWC";
			FormulaData PCBWIWC = FormulaBase.ROUND(PBIWC * BWIWC * (FormulaData)(100) , 2); PCBWIWC.Name = "PCBWIWC";
			// SYM28 block for slot AR28 (row 52 to 54). The formula is repeated exactly, so every
			// row is judged with the same P, N and thresholds.
			FormulaData IWMC = this.FML(SYM28 , "C"); IWMC.Name = "IWMC";
			FormulaData MIDIWM = FormulaBase.MA(IWMC , N); MIDIWM.Name = "MIDIWM";
			FormulaData UPPERIWM = MIDIWM + (FormulaData)(P) * FormulaBase.STDP(IWMC , N); UPPERIWM.Name = "UPPERIWM";
			FormulaData LOWERIWM = MIDIWM - (FormulaData)(P) * FormulaBase.STDP(IWMC , N); LOWERIWM.Name = "LOWERIWM";
			FormulaData PBIWM = (IWMC - LOWERIWM) / (UPPERIWM - LOWERIWM); PBIWM.Name = "PBIWM";
			FormulaData BWIWM = (UPPERIWM - LOWERIWM) / MIDIWM; BWIWM.Name = "BWIWM";
			FormulaData PCBWIWM = FormulaBase.ROUND(PBIWM * BWIWM * (FormulaData)(100) , 2); PCBWIWM.Name = "PCBWIWM";
			// SYM29 block for slot AR29 (row 54 to 56); PCBWQQQ is first read at the AR29 fills.
			FormulaData QQQC = this.FML(SYM29 , "C"); QQQC.Name = "QQQC";
			FormulaData MIDQQQ = FormulaBase.MA(QQQC , N); MIDQQQ.Name = "MIDQQQ";
			FormulaData UPPERQQQ = MIDQQQ + (FormulaData)(P) * FormulaBase.STDP(QQQC , N); UPPERQQQ.Name = "UPPERQQQ";
			FormulaData LOWERQQQ = MIDQQQ - (FormulaData)(P) * FormulaBase.STDP(QQQC , N); LOWERQQQ.Name = "LOWERQQQ";
			FormulaData PBQQQ = (QQQC - LOWERQQQ) / (UPPERQQQ - LOWERQQQ); PBQQQ.Name = "PBQQQ";
			FormulaData BWQQQ = (UPPERQQQ - LOWERQQQ) / MIDQQQ; BWQQQ.Name = "BWQQQ";
			FormulaData PCBWQQQ = FormulaBase.ROUND(PBQQQ * BWQQQ * (FormulaData)(100) , 2); PCBWQQQ.Name = "PCBWQQQ";
			// SYM30 block for slot AR30 (row 56 to 58); RWRC and PCBWRWR are the only values
			// carried forward.
			FormulaData RWRC = this.FML(SYM30 , "C"); RWRC.Name = "RWRC";
			FormulaData MIDRWR = FormulaBase.MA(RWRC , N); MIDRWR.Name = "MIDRWR";
			FormulaData UPPERRWR = MIDRWR + (FormulaData)(P) * FormulaBase.STDP(RWRC , N); UPPERRWR.Name = "UPPERRWR";
			FormulaData LOWERRWR = MIDRWR - (FormulaData)(P) * FormulaBase.STDP(RWRC , N); LOWERRWR.Name = "LOWERRWR";
			FormulaData PBRWR = (RWRC - LOWERRWR) / (UPPERRWR - LOWERRWR); PBRWR.Name = "PBRWR";
			FormulaData BWRWR = (UPPERRWR - LOWERRWR) / MIDRWR; BWRWR.Name = "BWRWR";
			FormulaData PCBWRWR = FormulaBase.ROUND(PBRWR * BWRWR * (FormulaData)(100) , 2); PCBWRWR.Name = "PCBWRWR";
			// SYM31 block for slot AR31 (row 58 to 60); SLVC is its close series, distinct from
			// SLVPC of the next block.
			FormulaData SLVC = this.FML(SYM31 , "C"); SLVC.Name = "SLVC";
			FormulaData MIDSLV = FormulaBase.MA(SLVC , N); MIDSLV.Name = "MIDSLV";
			FormulaData UPPERSLV = MIDSLV + (FormulaData)(P) * FormulaBase.STDP(SLVC , N); UPPERSLV.Name = "UPPERSLV";
			FormulaData LOWERSLV = MIDSLV - (FormulaData)(P) * FormulaBase.STDP(SLVC , N); LOWERSLV.Name = "LOWERSLV";
			FormulaData PBSLV = (SLVC - LOWERSLV) / (UPPERSLV - LOWERSLV); PBSLV.Name = "PBSLV";
			FormulaData BWSLV = (UPPERSLV - LOWERSLV) / MIDSLV; BWSLV.Name = "BWSLV";
			FormulaData PCBWSLV = FormulaBase.ROUND(PBSLV * BWSLV * (FormulaData)(100) , 2); PCBWSLV.Name = "PCBWSLV";
			// SYM32 block for slot AR32 (row 60 to 62). Its suffix has four letters, so its close
			// series is SLVPC.
			FormulaData SLVPC = this.FML(SYM32 , "C"); SLVPC.Name = "SLVPC";
			FormulaData MIDSLVP = FormulaBase.MA(SLVPC , N); MIDSLVP.Name = "MIDSLVP";
			FormulaData UPPERSLVP = MIDSLVP + (FormulaData)(P) * FormulaBase.STDP(SLVPC , N); UPPERSLVP.Name = "UPPERSLVP";
			FormulaData LOWERSLVP = MIDSLVP - (FormulaData)(P) * FormulaBase.STDP(SLVPC , N); LOWERSLVP.Name = "LOWERSLVP";
			FormulaData PBSLVP = (SLVPC - LOWERSLVP) / (UPPERSLVP - LOWERSLVP); PBSLVP.Name = "PBSLVP";
			FormulaData BWSLVP = (UPPERSLVP - LOWERSLVP) / MIDSLVP; BWSLVP.Name = "BWSLVP";
			FormulaData PCBWSLVP = FormulaBase.ROUND(PBSLVP * BWSLVP * (FormulaData)(100) , 2); PCBWSLVP.Name = "PCBWSLVP";
			// SYM33 block, the last computed and the top row, AR33 (62 to 64); PCBWSPY is the
			// first score tested below.
			FormulaData SPYC = this.FML(SYM33 , "C"); SPYC.Name = "SPYC";
			FormulaData MIDSPY = FormulaBase.MA(SPYC , N); MIDSPY.Name = "MIDSPY";
			FormulaData UPPERSPY = MIDSPY + (FormulaData)(P) * FormulaBase.STDP(SPYC , N); UPPERSPY.Name = "UPPERSPY";
			FormulaData LOWERSPY = MIDSPY - (FormulaData)(P) * FormulaBase.STDP(SPYC , N); LOWERSPY.Name = "LOWERSPY";
			FormulaData PBSPY = (SPYC - LOWERSPY) / (UPPERSPY - LOWERSPY); PBSPY.Name = "PBSPY";
			FormulaData BWSPY = (UPPERSPY - LOWERSPY) / MIDSPY; BWSPY.Name = "BWSPY";
			FormulaData PCBWSPY = FormulaBase.ROUND(PBSPY * BWSPY * (FormulaData)(100) , 2); PCBWSPY.Name = "PCBWSPY";
			// width, lowest and highest are constant series from which every row level is derived.
			FormulaData width = (FormulaData)(33); width.Name = "width";
			FormulaData lowest = (FormulaData)(0); lowest.Name = "lowest";
			FormulaData highest = (FormulaData)(66); highest.Name = "highest";
			// BandWidth = (66 − 0) / 33 = 2, the height of one row. Changing width, lowest or
			// highest rescales every row, since each level below comes from repeated subtraction.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each level is the previous one minus BandWidth, so bandk = 66 − 2k: band1 = 64,
			// band2 = 62, …, band33 = 0, band34 = −2. The value 66 itself is never a level, and 34
			// levels bound 33 rows.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
			FormulaData band23 = band22 - BandWidth; band23.Name = "band23";
			FormulaData band24 = band23 - BandWidth; band24.Name = "band24";
			FormulaData band25 = band24 - BandWidth; band25.Name = "band25";
			FormulaData band26 = band25 - BandWidth; band26.Name = "band26";
			FormulaData band27 = band26 - BandWidth; band27.Name = "band27";
			FormulaData band28 = band27 - BandWidth; band28.Name = "band28";
			FormulaData band29 = band28 - BandWidth; band29.Name = "band29";
			FormulaData band30 = band29 - BandWidth; band30.Name = "band30";
			FormulaData band31 = band30 - BandWidth; band31.Name = "band31";
			FormulaData band32 = band31 - BandWidth; band32.Name = "band32";
			// band33 = 0 and band34 = −2 are used only by slot AR1. band34 is the only level below
			// lowest.
			FormulaData band33 = band32 - BandWidth; band33.Name = "band33";
			FormulaData band34 = band33 - BandWidth; band34.Name = "band34";
			// Slot AR33 (SYM33) takes the top row, band1 to band2 (64 to 62). When SPYC is above
			// zero track1 is the upper edge and track2 the lower; otherwise they swap, so the pair
			// always spans the same two levels.
			FormulaData track1_AR33 = FormulaBase.IF((SPYC > (FormulaData)(0)) , band1 , band2); track1_AR33.Name = "track1_AR33"; track1_AR33.SetAttrs("width2,ColorBlack");
			// Mirror of track1 with the same attributes. Both tracks are later passed to
			// SETTEXTVISIBLE with false.
			FormulaData track2_AR33 = FormulaBase.IF((SPYC > (FormulaData)(0)) , band2 , band1); track2_AR33.Name = "track2_AR33"; track2_AR33.SetAttrs("width2,ColorBlack");
			// First fill of the row, given the row's two tracks: its condition holds where PCBWSPY
			// ≥ 3.5.
			FormulaData AR33 = this.FILLRGN((PCBWSPY >= (FormulaData)(3.500000)) , track1_AR33 , track2_AR33); AR33.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Middle fill: 1 ≤ PCBWSPY < 3.5, joined with the FormulaData & overload. Its bounds
			// meet the other two fills exactly, so a score of 3.50 goes only to the first fill and
			// 1.00 only to this one.
			FormulaData AY33 = this.FILLRGN((PCBWSPY < (FormulaData)(3.500000)) & (PCBWSPY >= (FormulaData)(1.000000)) , track1_AR33 , track2_AR33); AY33.SetAttrs("ExtendLR,Brush#FFFFFF00");
			// Third fill: PCBWSPY < 1, which includes every negative score. For any ordinary
			// number exactly one of the three conditions holds, so one fill claims each bar of the
			// row. Unlike the tracks, the fill series get no Name.
			FormulaData AR33_2 = this.FILLRGN((PCBWSPY < (FormulaData)(1.000000)) , track1_AR33 , track2_AR33); AR33_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR32 row, band2 to band3 (62 to 60): SLVPC's sign orders the tracks and
			// PCBWSLVP picks the fill.
			FormulaData track1_AR32 = FormulaBase.IF((SLVPC > (FormulaData)(0)) , band2 , band3); track1_AR32.Name = "track1_AR32"; track1_AR32.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR32 = FormulaBase.IF((SLVPC > (FormulaData)(0)) , band3 , band2); track2_AR32.Name = "track2_AR32"; track2_AR32.SetAttrs("width2,ColorBlack");
			FormulaData AR32 = this.FILLRGN((PCBWSLVP >= (FormulaData)(3.500000)) , track1_AR32 , track2_AR32); AR32.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY32 = this.FILLRGN((PCBWSLVP < (FormulaData)(3.500000)) & (PCBWSLVP >= (FormulaData)(1.000000)) , track1_AR32 , track2_AR32); AY32.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR32_2 = this.FILLRGN((PCBWSLVP < (FormulaData)(1.000000)) , track1_AR32 , track2_AR32); AR32_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR31 row, band3 to band4 (60 to 58): SLVC decides which track is upper, PCBWSLV
			// which fill applies.
			FormulaData track1_AR31 = FormulaBase.IF((SLVC > (FormulaData)(0)) , band3 , band4); track1_AR31.Name = "track1_AR31"; track1_AR31.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR31 = FormulaBase.IF((SLVC > (FormulaData)(0)) , band4 , band3); track2_AR31.Name = "track2_AR31"; track2_AR31.SetAttrs("width2,ColorBlack");
			FormulaData AR31 = this.FILLRGN((PCBWSLV >= (FormulaData)(3.500000)) , track1_AR31 , track2_AR31); AR31.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY31 = this.FILLRGN((PCBWSLV < (FormulaData)(3.500000)) & (PCBWSLV >= (FormulaData)(1.000000)) , track1_AR31 , track2_AR31); AY31.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR31_2 = this.FILLRGN((PCBWSLV < (FormulaData)(1.000000)) , track1_AR31 , track2_AR31); AR31_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR30 row, band4 to band5 (58 to 56), ordered by RWRC and filled by PCBWRWR.
			FormulaData track1_AR30 = FormulaBase.IF((RWRC > (FormulaData)(0)) , band4 , band5); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = FormulaBase.IF((RWRC > (FormulaData)(0)) , band5 , band4); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30 = this.FILLRGN((PCBWRWR >= (FormulaData)(3.500000)) , track1_AR30 , track2_AR30); AR30.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY30 = this.FILLRGN((PCBWRWR < (FormulaData)(3.500000)) & (PCBWRWR >= (FormulaData)(1.000000)) , track1_AR30 , track2_AR30); AY30.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR30_2 = this.FILLRGN((PCBWRWR < (FormulaData)(1.000000)) , track1_AR30 , track2_AR30); AR30_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR29 row, band5 to band6 (56 to 54), ordered by QQQC and filled by PCBWQQQ.
			FormulaData track1_AR29 = FormulaBase.IF((QQQC > (FormulaData)(0)) , band5 , band6); track1_AR29.Name = "track1_AR29"; track1_AR29.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR29 = FormulaBase.IF((QQQC > (FormulaData)(0)) , band6 , band5); track2_AR29.Name = "track2_AR29"; track2_AR29.SetAttrs("width2,ColorBlack");
			FormulaData AR29 = this.FILLRGN((PCBWQQQ >= (FormulaData)(3.500000)) , track1_AR29 , track2_AR29); AR29.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY29 = this.FILLRGN((PCBWQQQ < (FormulaData)(3.500000)) & (PCBWQQQ >= (FormulaData)(1.000000)) , track1_AR29 , track2_AR29); AY29.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR29_2 = this.FILLRGN((PCBWQQQ < (FormulaData)(1.000000)) , track1_AR29 , track2_AR29); AR29_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR28 row, band6 to band7 (54 to 52), ordered by IWMC and filled by PCBWIWM.
			FormulaData track1_AR28 = FormulaBase.IF((IWMC > (FormulaData)(0)) , band6 , band7); track1_AR28.Name = "track1_AR28"; track1_AR28.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR28 = FormulaBase.IF((IWMC > (FormulaData)(0)) , band7 , band6); track2_AR28.Name = "track2_AR28"; track2_AR28.SetAttrs("width2,ColorBlack");
			FormulaData AR28 = this.FILLRGN((PCBWIWM >= (FormulaData)(3.500000)) , track1_AR28 , track2_AR28); AR28.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY28 = this.FILLRGN((PCBWIWM < (FormulaData)(3.500000)) & (PCBWIWM >= (FormulaData)(1.000000)) , track1_AR28 , track2_AR28); AY28.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR28_2 = this.FILLRGN((PCBWIWM < (FormulaData)(1.000000)) , track1_AR28 , track2_AR28); AR28_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR27 row, band7 to band8 (52 to 50), ordered by IWCC and filled by PCBWIWC.
			FormulaData track1_AR27 = FormulaBase.IF((IWCC > (FormulaData)(0)) , band7 , band8); track1_AR27.Name = "track1_AR27"; track1_AR27.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR27 = FormulaBase.IF((IWCC > (FormulaData)(0)) , band8 , band7); track2_AR27.Name = "track2_AR27"; track2_AR27.SetAttrs("width2,ColorBlack");
			FormulaData AR27 = this.FILLRGN((PCBWIWC >= (FormulaData)(3.500000)) , track1_AR27 , track2_AR27); AR27.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY27 = this.FILLRGN((PCBWIWC < (FormulaData)(3.500000)) & (PCBWIWC >= (FormulaData)(1.000000)) , track1_AR27 , track2_AR27); AY27.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR27_2 = this.FILLRGN((PCBWIWC < (FormulaData)(1.000000)) , track1_AR27 , track2_AR27); AR27_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR26 row, band8 to band9 (50 to 48), ordered by ILFC and filled by PCBWILF.
			FormulaData track1_AR26 = FormulaBase.IF((ILFC > (FormulaData)(0)) , band8 , band9); track1_AR26.Name = "track1_AR26"; track1_AR26.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR26 = FormulaBase.IF((ILFC > (FormulaData)(0)) , band9 , band8); track2_AR26.Name = "track2_AR26"; track2_AR26.SetAttrs("width2,ColorBlack");
			FormulaData AR26 = this.FILLRGN((PCBWILF >= (FormulaData)(3.500000)) , track1_AR26 , track2_AR26); AR26.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY26 = this.FILLRGN((PCBWILF < (FormulaData)(3.500000)) & (PCBWILF >= (FormulaData)(1.000000)) , track1_AR26 , track2_AR26); AY26.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR26_2 = this.FILLRGN((PCBWILF < (FormulaData)(1.000000)) , track1_AR26 , track2_AR26); AR26_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR25 row, band9 to band10 (48 to 46), ordered by IJSC and filled by PCBWIJS.
			FormulaData track1_AR25 = FormulaBase.IF((IJSC > (FormulaData)(0)) , band9 , band10); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = FormulaBase.IF((IJSC > (FormulaData)(0)) , band10 , band9); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25 = this.FILLRGN((PCBWIJS >= (FormulaData)(3.500000)) , track1_AR25 , track2_AR25); AR25.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY25 = this.FILLRGN((PCBWIJS < (FormulaData)(3.500000)) & (PCBWIJS >= (FormulaData)(1.000000)) , track1_AR25 , track2_AR25); AY25.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR25_2 = this.FILLRGN((PCBWIJS < (FormulaData)(1.000000)) , track1_AR25 , track2_AR25); AR25_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR24 row, band10 to band11 (46 to 44), ordered by IJJC and filled by PCBWIJJ.
			FormulaData track1_AR24 = FormulaBase.IF((IJJC > (FormulaData)(0)) , band10 , band11); track1_AR24.Name = "track1_AR24"; track1_AR24.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR24 = FormulaBase.IF((IJJC > (FormulaData)(0)) , band11 , band10); track2_AR24.Name = "track2_AR24"; track2_AR24.SetAttrs("width2,ColorBlack");
			FormulaData AR24 = this.FILLRGN((PCBWIJJ >= (FormulaData)(3.500000)) , track1_AR24 , track2_AR24); AR24.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY24 = this.FILLRGN((PCBWIJJ < (FormulaData)(3.500000)) & (PCBWIJJ >= (FormulaData)(1.000000)) , track1_AR24 , track2_AR24); AY24.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR24_2 = this.FILLRGN((PCBWIJJ < (FormulaData)(1.000000)) , track1_AR24 , track2_AR24); AR24_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR23 row, band11 to band12 (44 to 42), ordered by IFNC and filled by PCBWIFN.
			FormulaData track1_AR23 = FormulaBase.IF((IFNC > (FormulaData)(0)) , band11 , band12); track1_AR23.Name = "track1_AR23"; track1_AR23.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR23 = FormulaBase.IF((IFNC > (FormulaData)(0)) , band12 , band11); track2_AR23.Name = "track2_AR23"; track2_AR23.SetAttrs("width2,ColorBlack");
			FormulaData AR23 = this.FILLRGN((PCBWIFN >= (FormulaData)(3.500000)) , track1_AR23 , track2_AR23); AR23.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY23 = this.FILLRGN((PCBWIFN < (FormulaData)(3.500000)) & (PCBWIFN >= (FormulaData)(1.000000)) , track1_AR23 , track2_AR23); AY23.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR23_2 = this.FILLRGN((PCBWIFN < (FormulaData)(1.000000)) , track1_AR23 , track2_AR23); AR23_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR22 row, band12 to band13 (42 to 40), ordered by GLDC and filled by PCBWGLD.
			FormulaData track1_AR22 = FormulaBase.IF((GLDC > (FormulaData)(0)) , band12 , band13); track1_AR22.Name = "track1_AR22"; track1_AR22.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR22 = FormulaBase.IF((GLDC > (FormulaData)(0)) , band13 , band12); track2_AR22.Name = "track2_AR22"; track2_AR22.SetAttrs("width2,ColorBlack");
			FormulaData AR22 = this.FILLRGN((PCBWGLD >= (FormulaData)(3.500000)) , track1_AR22 , track2_AR22); AR22.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY22 = this.FILLRGN((PCBWGLD < (FormulaData)(3.500000)) & (PCBWGLD >= (FormulaData)(1.000000)) , track1_AR22 , track2_AR22); AY22.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR22_2 = this.FILLRGN((PCBWGLD < (FormulaData)(1.000000)) , track1_AR22 , track2_AR22); AR22_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR21 row, band13 to band14 (40 to 38), ordered by FXIC and filled by PCBWFXI.
			FormulaData track1_AR21 = FormulaBase.IF((FXIC > (FormulaData)(0)) , band13 , band14); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR21 = FormulaBase.IF((FXIC > (FormulaData)(0)) , band14 , band13); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("width2,ColorBlack");
			FormulaData AR21 = this.FILLRGN((PCBWFXI >= (FormulaData)(3.500000)) , track1_AR21 , track2_AR21); AR21.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY21 = this.FILLRGN((PCBWFXI < (FormulaData)(3.500000)) & (PCBWFXI >= (FormulaData)(1.000000)) , track1_AR21 , track2_AR21); AY21.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR21_2 = this.FILLRGN((PCBWFXI < (FormulaData)(1.000000)) , track1_AR21 , track2_AR21); AR21_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR20 row, band14 to band15 (38 to 36), ordered by EZAC and filled by PCBWEZA.
			FormulaData track1_AR20 = FormulaBase.IF((EZAC > (FormulaData)(0)) , band14 , band15); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = FormulaBase.IF((EZAC > (FormulaData)(0)) , band15 , band14); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20 = this.FILLRGN((PCBWEZA >= (FormulaData)(3.500000)) , track1_AR20 , track2_AR20); AR20.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY20 = this.FILLRGN((PCBWEZA < (FormulaData)(3.500000)) & (PCBWEZA >= (FormulaData)(1.000000)) , track1_AR20 , track2_AR20); AY20.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR20_2 = this.FILLRGN((PCBWEZA < (FormulaData)(1.000000)) , track1_AR20 , track2_AR20); AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR19 row, band15 to band16 (36 to 34), ordered by EWZC and filled by PCBWEWZ.
			FormulaData track1_AR19 = FormulaBase.IF((EWZC > (FormulaData)(0)) , band15 , band16); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = FormulaBase.IF((EWZC > (FormulaData)(0)) , band16 , band15); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19 = this.FILLRGN((PCBWEWZ >= (FormulaData)(3.500000)) , track1_AR19 , track2_AR19); AR19.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY19 = this.FILLRGN((PCBWEWZ < (FormulaData)(3.500000)) & (PCBWEWZ >= (FormulaData)(1.000000)) , track1_AR19 , track2_AR19); AY19.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR19_2 = this.FILLRGN((PCBWEWZ < (FormulaData)(1.000000)) , track1_AR19 , track2_AR19); AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR18 row, band16 to band17 (34 to 32), ordered by EWYC and filled by PCBWEWY.
			FormulaData track1_AR18 = FormulaBase.IF((EWYC > (FormulaData)(0)) , band16 , band17); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = FormulaBase.IF((EWYC > (FormulaData)(0)) , band17 , band16); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18 = this.FILLRGN((PCBWEWY >= (FormulaData)(3.500000)) , track1_AR18 , track2_AR18); AR18.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY18 = this.FILLRGN((PCBWEWY < (FormulaData)(3.500000)) & (PCBWEWY >= (FormulaData)(1.000000)) , track1_AR18 , track2_AR18); AY18.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR18_2 = this.FILLRGN((PCBWEWY < (FormulaData)(1.000000)) , track1_AR18 , track2_AR18); AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR17 row, band17 to band18 (32 to 30), ordered by EWWC and filled by PCBWEWW.
			// Adjacent rows share a level: band17 is the lower edge of AR18 and the upper edge of
			// this row, so neighbouring rows meet without a gap.
			FormulaData track1_AR17 = FormulaBase.IF((EWWC > (FormulaData)(0)) , band17 , band18); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = FormulaBase.IF((EWWC > (FormulaData)(0)) , band18 , band17); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17 = this.FILLRGN((PCBWEWW >= (FormulaData)(3.500000)) , track1_AR17 , track2_AR17); AR17.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY17 = this.FILLRGN((PCBWEWW < (FormulaData)(3.500000)) & (PCBWEWW >= (FormulaData)(1.000000)) , track1_AR17 , track2_AR17); AY17.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR17_2 = this.FILLRGN((PCBWEWW < (FormulaData)(1.000000)) , track1_AR17 , track2_AR17); AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR16 row, band18 to band19 (30 to 28), ordered by EWUC and filled by PCBWEWU.
			FormulaData track1_AR16 = FormulaBase.IF((EWUC > (FormulaData)(0)) , band18 , band19); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = FormulaBase.IF((EWUC > (FormulaData)(0)) , band19 , band18); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16 = this.FILLRGN((PCBWEWU >= (FormulaData)(3.500000)) , track1_AR16 , track2_AR16); AR16.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY16 = this.FILLRGN((PCBWEWU < (FormulaData)(3.500000)) & (PCBWEWU >= (FormulaData)(1.000000)) , track1_AR16 , track2_AR16); AY16.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR16_2 = this.FILLRGN((PCBWEWU < (FormulaData)(1.000000)) , track1_AR16 , track2_AR16); AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR15 row, band19 to band20 (28 to 26), ordered by EWTC and filled by PCBWEWT.
			FormulaData track1_AR15 = FormulaBase.IF((EWTC > (FormulaData)(0)) , band19 , band20); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = FormulaBase.IF((EWTC > (FormulaData)(0)) , band20 , band19); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15 = this.FILLRGN((PCBWEWT >= (FormulaData)(3.500000)) , track1_AR15 , track2_AR15); AR15.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY15 = this.FILLRGN((PCBWEWT < (FormulaData)(3.500000)) & (PCBWEWT >= (FormulaData)(1.000000)) , track1_AR15 , track2_AR15); AY15.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR15_2 = this.FILLRGN((PCBWEWT < (FormulaData)(1.000000)) , track1_AR15 , track2_AR15); AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR14 row, band20 to band21 (26 to 24), ordered by EWSC and filled by PCBWEWS.
			FormulaData track1_AR14 = FormulaBase.IF((EWSC > (FormulaData)(0)) , band20 , band21); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = FormulaBase.IF((EWSC > (FormulaData)(0)) , band21 , band20); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14 = this.FILLRGN((PCBWEWS >= (FormulaData)(3.500000)) , track1_AR14 , track2_AR14); AR14.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY14 = this.FILLRGN((PCBWEWS < (FormulaData)(3.500000)) & (PCBWEWS >= (FormulaData)(1.000000)) , track1_AR14 , track2_AR14); AY14.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR14_2 = this.FILLRGN((PCBWEWS < (FormulaData)(1.000000)) , track1_AR14 , track2_AR14); AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR13 row, band21 to band22 (24 to 22), ordered by EWQC and filled by PCBWEWQ.
			FormulaData track1_AR13 = FormulaBase.IF((EWQC > (FormulaData)(0)) , band21 , band22); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = FormulaBase.IF((EWQC > (FormulaData)(0)) , band22 , band21); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13 = this.FILLRGN((PCBWEWQ >= (FormulaData)(3.500000)) , track1_AR13 , track2_AR13); AR13.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY13 = this.FILLRGN((PCBWEWQ < (FormulaData)(3.500000)) & (PCBWEWQ >= (FormulaData)(1.000000)) , track1_AR13 , track2_AR13); AY13.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR13_2 = this.FILLRGN((PCBWEWQ < (FormulaData)(1.000000)) , track1_AR13 , track2_AR13); AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR12 row, band22 to band23 (22 to 20), ordered by EWPC and filled by PCBWEWP.
			FormulaData track1_AR12 = FormulaBase.IF((EWPC > (FormulaData)(0)) , band22 , band23); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = FormulaBase.IF((EWPC > (FormulaData)(0)) , band23 , band22); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12 = this.FILLRGN((PCBWEWP >= (FormulaData)(3.500000)) , track1_AR12 , track2_AR12); AR12.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY12 = this.FILLRGN((PCBWEWP < (FormulaData)(3.500000)) & (PCBWEWP >= (FormulaData)(1.000000)) , track1_AR12 , track2_AR12); AY12.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR12_2 = this.FILLRGN((PCBWEWP < (FormulaData)(1.000000)) , track1_AR12 , track2_AR12); AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR11 row, band23 to band24 (20 to 18), ordered by EWMC and filled by PCBWEWM.
			FormulaData track1_AR11 = FormulaBase.IF((EWMC > (FormulaData)(0)) , band23 , band24); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = FormulaBase.IF((EWMC > (FormulaData)(0)) , band24 , band23); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11 = this.FILLRGN((PCBWEWM >= (FormulaData)(3.500000)) , track1_AR11 , track2_AR11); AR11.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY11 = this.FILLRGN((PCBWEWM < (FormulaData)(3.500000)) & (PCBWEWM >= (FormulaData)(1.000000)) , track1_AR11 , track2_AR11); AY11.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR11_2 = this.FILLRGN((PCBWEWM < (FormulaData)(1.000000)) , track1_AR11 , track2_AR11); AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR10 row, band24 to band25 (18 to 16), ordered by EWLC and filled by PCBWEWL.
			FormulaData track1_AR10 = FormulaBase.IF((EWLC > (FormulaData)(0)) , band24 , band25); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = FormulaBase.IF((EWLC > (FormulaData)(0)) , band25 , band24); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10 = this.FILLRGN((PCBWEWL >= (FormulaData)(3.500000)) , track1_AR10 , track2_AR10); AR10.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY10 = this.FILLRGN((PCBWEWL < (FormulaData)(3.500000)) & (PCBWEWL >= (FormulaData)(1.000000)) , track1_AR10 , track2_AR10); AY10.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR10_2 = this.FILLRGN((PCBWEWL < (FormulaData)(1.000000)) , track1_AR10 , track2_AR10); AR10_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR9 row, band25 to band26 (16 to 14), ordered by EWJC and filled by PCBWEWJ.
			// Slot numbers fall by one per row while band indices rise by one: slot j always uses
			// band(34 − j) and band(35 − j).
			FormulaData track1_AR9 = FormulaBase.IF((EWJC > (FormulaData)(0)) , band25 , band26); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = FormulaBase.IF((EWJC > (FormulaData)(0)) , band26 , band25); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9 = this.FILLRGN((PCBWEWJ >= (FormulaData)(3.500000)) , track1_AR9 , track2_AR9); AR9.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY9 = this.FILLRGN((PCBWEWJ < (FormulaData)(3.500000)) & (PCBWEWJ >= (FormulaData)(1.000000)) , track1_AR9 , track2_AR9); AY9.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR9_2 = this.FILLRGN((PCBWEWJ < (FormulaData)(1.000000)) , track1_AR9 , track2_AR9); AR9_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR8 row, band26 to band27 (14 to 12), ordered by EWHC and filled by PCBWEWH.
			FormulaData track1_AR8 = FormulaBase.IF((EWHC > (FormulaData)(0)) , band26 , band27); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = FormulaBase.IF((EWHC > (FormulaData)(0)) , band27 , band26); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8 = this.FILLRGN((PCBWEWH >= (FormulaData)(3.500000)) , track1_AR8 , track2_AR8); AR8.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY8 = this.FILLRGN((PCBWEWH < (FormulaData)(3.500000)) & (PCBWEWH >= (FormulaData)(1.000000)) , track1_AR8 , track2_AR8); AY8.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR8_2 = this.FILLRGN((PCBWEWH < (FormulaData)(1.000000)) , track1_AR8 , track2_AR8); AR8_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR7 row, band27 to band28 (12 to 10), ordered by EWGC and filled by PCBWEWG.
			FormulaData track1_AR7 = FormulaBase.IF((EWGC > (FormulaData)(0)) , band27 , band28); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = FormulaBase.IF((EWGC > (FormulaData)(0)) , band28 , band27); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7 = this.FILLRGN((PCBWEWG >= (FormulaData)(3.500000)) , track1_AR7 , track2_AR7); AR7.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY7 = this.FILLRGN((PCBWEWG < (FormulaData)(3.500000)) & (PCBWEWG >= (FormulaData)(1.000000)) , track1_AR7 , track2_AR7); AY7.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR7_2 = this.FILLRGN((PCBWEWG < (FormulaData)(1.000000)) , track1_AR7 , track2_AR7); AR7_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR6 row, band28 to band29 (10 to 8), ordered by EWDC and filled by PCBWEWD.
			FormulaData track1_AR6 = FormulaBase.IF((EWDC > (FormulaData)(0)) , band28 , band29); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = FormulaBase.IF((EWDC > (FormulaData)(0)) , band29 , band28); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6 = this.FILLRGN((PCBWEWD >= (FormulaData)(3.500000)) , track1_AR6 , track2_AR6); AR6.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY6 = this.FILLRGN((PCBWEWD < (FormulaData)(3.500000)) & (PCBWEWD >= (FormulaData)(1.000000)) , track1_AR6 , track2_AR6); AY6.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR6_2 = this.FILLRGN((PCBWEWD < (FormulaData)(1.000000)) , track1_AR6 , track2_AR6); AR6_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR5 row, band29 to band30 (8 to 6), ordered by EWCC and filled by PCBWEWC.
			FormulaData track1_AR5 = FormulaBase.IF((EWCC > (FormulaData)(0)) , band29 , band30); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = FormulaBase.IF((EWCC > (FormulaData)(0)) , band30 , band29); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5 = this.FILLRGN((PCBWEWC >= (FormulaData)(3.500000)) , track1_AR5 , track2_AR5); AR5.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY5 = this.FILLRGN((PCBWEWC < (FormulaData)(3.500000)) & (PCBWEWC >= (FormulaData)(1.000000)) , track1_AR5 , track2_AR5); AY5.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR5_2 = this.FILLRGN((PCBWEWC < (FormulaData)(1.000000)) , track1_AR5 , track2_AR5); AR5_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR4 row, band30 to band31 (6 to 4), ordered by EWAC and filled by PCBWEWA.
			FormulaData track1_AR4 = FormulaBase.IF((EWAC > (FormulaData)(0)) , band30 , band31); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = FormulaBase.IF((EWAC > (FormulaData)(0)) , band31 , band30); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4 = this.FILLRGN((PCBWEWA >= (FormulaData)(3.500000)) , track1_AR4 , track2_AR4); AR4.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY4 = this.FILLRGN((PCBWEWA < (FormulaData)(3.500000)) & (PCBWEWA >= (FormulaData)(1.000000)) , track1_AR4 , track2_AR4); AY4.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR4_2 = this.FILLRGN((PCBWEWA < (FormulaData)(1.000000)) , track1_AR4 , track2_AR4); AR4_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR3 row, band31 to band32 (4 to 2), ordered by EPPC and filled by PCBWEPP.
			FormulaData track1_AR3 = FormulaBase.IF((EPPC > (FormulaData)(0)) , band31 , band32); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = FormulaBase.IF((EPPC > (FormulaData)(0)) , band32 , band31); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3 = this.FILLRGN((PCBWEPP >= (FormulaData)(3.500000)) , track1_AR3 , track2_AR3); AR3.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY3 = this.FILLRGN((PCBWEPP < (FormulaData)(3.500000)) & (PCBWEPP >= (FormulaData)(1.000000)) , track1_AR3 , track2_AR3); AY3.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR3_2 = this.FILLRGN((PCBWEPP < (FormulaData)(1.000000)) , track1_AR3 , track2_AR3); AR3_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR2 row, band32 to band33 (2 to 0), ordered by EEMC and filled by PCBWEEM.
			FormulaData track1_AR2 = FormulaBase.IF((EEMC > (FormulaData)(0)) , band32 , band33); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = FormulaBase.IF((EEMC > (FormulaData)(0)) , band33 , band32); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2 = this.FILLRGN((PCBWEEM >= (FormulaData)(3.500000)) , track1_AR2 , track2_AR2); AR2.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY2 = this.FILLRGN((PCBWEEM < (FormulaData)(3.500000)) & (PCBWEEM >= (FormulaData)(1.000000)) , track1_AR2 , track2_AR2); AY2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR2_2 = this.FILLRGN((PCBWEEM < (FormulaData)(1.000000)) , track1_AR2 , track2_AR2); AR2_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Slot AR1 row, band33 to band34 (0 to −2), ordered by DIAC and filled by PCBWDIA. It
			// is the lowest row and the only one that reaches below lowest.
			FormulaData track1_AR1 = FormulaBase.IF((DIAC > (FormulaData)(0)) , band33 , band34); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = FormulaBase.IF((DIAC > (FormulaData)(0)) , band34 , band33); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1 = this.FILLRGN((PCBWDIA >= (FormulaData)(3.500000)) , track1_AR1 , track2_AR1); AR1.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AY1 = this.FILLRGN((PCBWDIA < (FormulaData)(3.500000)) & (PCBWDIA >= (FormulaData)(1.000000)) , track1_AR1 , track2_AR1); AY1.SetAttrs("ExtendLR,Brush#FFFFFF00");
			FormulaData AR1_2 = this.FILLRGN((PCBWDIA < (FormulaData)(1.000000)) , track1_AR1 , track2_AR1); AR1_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// false is passed to SETTEXTVISIBLE for each of the 66 track series, slot 1 first.
			// None of the 99 fill series is passed here.
			this.SETTEXTVISIBLE(track1_AR1 , false);
			this.SETTEXTVISIBLE(track2_AR1 , false);
			this.SETTEXTVISIBLE(track1_AR2 , false);
			this.SETTEXTVISIBLE(track2_AR2 , false);
			this.SETTEXTVISIBLE(track1_AR3 , false);
			this.SETTEXTVISIBLE(track2_AR3 , false);
			this.SETTEXTVISIBLE(track1_AR4 , false);
			this.SETTEXTVISIBLE(track2_AR4 , false);
			this.SETTEXTVISIBLE(track1_AR5 , false);
			this.SETTEXTVISIBLE(track2_AR5 , false);
			this.SETTEXTVISIBLE(track1_AR6 , false);
			this.SETTEXTVISIBLE(track2_AR6 , false);
			this.SETTEXTVISIBLE(track1_AR7 , false);
			this.SETTEXTVISIBLE(track2_AR7 , false);
			this.SETTEXTVISIBLE(track1_AR8 , false);
			this.SETTEXTVISIBLE(track2_AR8 , false);
			this.SETTEXTVISIBLE(track1_AR9 , false);
			this.SETTEXTVISIBLE(track2_AR9 , false);
			this.SETTEXTVISIBLE(track1_AR10 , false);
			this.SETTEXTVISIBLE(track2_AR10 , false);
			this.SETTEXTVISIBLE(track1_AR11 , false);
			this.SETTEXTVISIBLE(track2_AR11 , false);
			this.SETTEXTVISIBLE(track1_AR12 , false);
			this.SETTEXTVISIBLE(track2_AR12 , false);
			this.SETTEXTVISIBLE(track1_AR13 , false);
			this.SETTEXTVISIBLE(track2_AR13 , false);
			this.SETTEXTVISIBLE(track1_AR14 , false);
			this.SETTEXTVISIBLE(track2_AR14 , false);
			this.SETTEXTVISIBLE(track1_AR15 , false);
			this.SETTEXTVISIBLE(track2_AR15 , false);
			this.SETTEXTVISIBLE(track1_AR16 , false);
			this.SETTEXTVISIBLE(track2_AR16 , false);
			this.SETTEXTVISIBLE(track1_AR17 , false);
			this.SETTEXTVISIBLE(track2_AR17 , false);
			this.SETTEXTVISIBLE(track1_AR18 , false);
			this.SETTEXTVISIBLE(track2_AR18 , false);
			this.SETTEXTVISIBLE(track1_AR19 , false);
			this.SETTEXTVISIBLE(track2_AR19 , false);
			this.SETTEXTVISIBLE(track1_AR20 , false);
			this.SETTEXTVISIBLE(track2_AR20 , false);
			this.SETTEXTVISIBLE(track1_AR21 , false);
			this.SETTEXTVISIBLE(track2_AR21 , false);
			this.SETTEXTVISIBLE(track1_AR22 , false);
			this.SETTEXTVISIBLE(track2_AR22 , false);
			this.SETTEXTVISIBLE(track1_AR23 , false);
			this.SETTEXTVISIBLE(track2_AR23 , false);
			this.SETTEXTVISIBLE(track1_AR24 , false);
			this.SETTEXTVISIBLE(track2_AR24 , false);
			this.SETTEXTVISIBLE(track1_AR25 , false);
			this.SETTEXTVISIBLE(track2_AR25 , false);
			this.SETTEXTVISIBLE(track1_AR26 , false);
			this.SETTEXTVISIBLE(track2_AR26 , false);
			this.SETTEXTVISIBLE(track1_AR27 , false);
			this.SETTEXTVISIBLE(track2_AR27 , false);
			this.SETTEXTVISIBLE(track1_AR28 , false);
			this.SETTEXTVISIBLE(track2_AR28 , false);
			this.SETTEXTVISIBLE(track1_AR29 , false);
			this.SETTEXTVISIBLE(track2_AR29 , false);
			this.SETTEXTVISIBLE(track1_AR30 , false);
			this.SETTEXTVISIBLE(track2_AR30 , false);
			this.SETTEXTVISIBLE(track1_AR31 , false);
			this.SETTEXTVISIBLE(track2_AR31 , false);
			this.SETTEXTVISIBLE(track1_AR32 , false);
			this.SETTEXTVISIBLE(track2_AR32 , false);
			this.SETTEXTVISIBLE(track1_AR33 , false);
			this.SETTEXTVISIBLE(track2_AR33 , false);

			// Returns 165 series, five per slot in the order track1, track2, top fill, middle
			// fill, bottom fill, starting at slot 33 and ending at slot 1. The closes, lines,
			// scores and levels are not included.
			return new FormulaPackage (new FormulaData[]{track1_AR33 , track2_AR33 , AR33 , AY33 , AR33_2 , track1_AR32 , track2_AR32 , AR32 , AY32 , AR32_2 , track1_AR31 , track2_AR31 , AR31 , AY31 , AR31_2 , track1_AR30 , track2_AR30 , AR30 , AY30 , AR30_2 , track1_AR29 , track2_AR29 , AR29 , AY29 , AR29_2 , track1_AR28 , track2_AR28 , AR28 , AY28 , AR28_2 , track1_AR27 , track2_AR27 , AR27 , AY27 , AR27_2 , track1_AR26 , track2_AR26 , AR26 , AY26 , AR26_2 , track1_AR25 , track2_AR25 , AR25 , AY25 , AR25_2 , track1_AR24 , track2_AR24 , AR24 , AY24 , AR24_2 , track1_AR23 , track2_AR23 , AR23 , AY23 , AR23_2 , track1_AR22 , track2_AR22 , AR22 , AY22 , AR22_2 , track1_AR21 , track2_AR21 , AR21 , AY21 , AR21_2 , track1_AR20 , track2_AR20 , AR20 , AY20 , AR20_2 , track1_AR19 , track2_AR19 , AR19 , AY19 , AR19_2 , track1_AR18 , track2_AR18 , AR18 , AY18 , AR18_2 , track1_AR17 , track2_AR17 , AR17 , AY17 , AR17_2 , track1_AR16 , track2_AR16 , AR16 , AY16 , AR16_2 , track1_AR15 , track2_AR15 , AR15 , AY15 , AR15_2 , track1_AR14 , track2_AR14 , AR14 , AY14 , AR14_2 , track1_AR13 , track2_AR13 , AR13 , AY13 , AR13_2 , track1_AR12 , track2_AR12 , AR12 , AY12 , AR12_2 , track1_AR11 , track2_AR11 , AR11 , AY11 , AR11_2 , track1_AR10 , track2_AR10 , AR10 , AY10 , AR10_2 , track1_AR9 , track2_AR9 , AR9 , AY9 , AR9_2 , track1_AR8 , track2_AR8 , AR8 , AY8 , AR8_2 , track1_AR7 , track2_AR7 , AR7 , AY7 , AR7_2 , track1_AR6 , track2_AR6 , AR6 , AY6 , AR6_2 , track1_AR5 , track2_AR5 , AR5 , AY5 , AR5_2 , track1_AR4 , track2_AR4 , AR4 , AY4 , AR4_2 , track1_AR3 , track2_AR3 , AR3 , AY3 , AR3_2 , track1_AR2 , track2_AR2 , AR2 , AY2 , AR2_2 , track1_AR1 , track2_AR1 , AR1 , AY1 , AR1_2} , "");
		}

		/// <summary>
		/// Returns a fixed "Binary"; Run does not read it.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}


	}
}
