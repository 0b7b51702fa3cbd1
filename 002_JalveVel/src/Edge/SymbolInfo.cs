/*
 * Holds one row of a symbol list for binding. Name and Use raise PropertyChanged only when their
 * value actually changes. Symbol is a plain property that raises nothing and is the only key for
 * equality and hashing.
 */
using System;
using System.ComponentModel;

namespace JalveVel.Edge
{
    /// <summary>
    /// One symbol of a symbol list: the symbol, its name and whether it is in use (ticked).
    /// Two infos are equal when their symbols are, whatever the case.
    /// </summary>
    public class SymbolInfo : INotifyPropertyChanged
    {
        string name;
        bool use = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public SymbolInfo()
        {
        }

        public SymbolInfo(string symbol, string name)
        {
            Symbol = symbol;
            // The constructors set the backing fields directly, so building an info raises no
            // change notice.
            this.name = name;
        }

        public SymbolInfo(string symbol, string name, bool use) : this(symbol, name)
        {
            this.use = use;
        }

        public string Symbol { get; set; }

        public string Name
        {
            get => name;
            set { if (name != value) { name = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name))); } }
        }

        public bool Use
        {
            get => use;
            set { if (use != value) { use = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Use))); } }
        }

        public SymbolInfo Clone()
        {
            // The copy starts with no PropertyChanged subscribers.
            return new SymbolInfo(Symbol, name, use);
        }

        public override bool Equals(object obj)
        {
            // Two infos with null symbols are equal, which agrees with GetHashCode returning 0 for
            // both. Changing Symbol while an info is held in a hash set or dictionary leaves it
            // filed under its old hash.
            return obj is SymbolInfo other && string.Equals(Symbol, other.Symbol, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Symbol == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Symbol);
        }

        public override string ToString()
        {
            return Symbol;
        }
    }
}
