using System.Collections.ObjectModel;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// The scripts of a namespace or group of a script library. Once the list is given to a
    /// FormulaSpace, the scripts added to it have that space as their parent.
    /// </summary>
    public class FormulaProgramCollection : Collection<FormulaProgram>
    {
        internal FormulaSpace Owner { get; set; }

        /// <summary>The script of the name (ignoring case), or null.</summary>
        public FormulaProgram this[string name] =>
            this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        protected override void InsertItem(int index, FormulaProgram item)
        {
            base.InsertItem(index, item);
            if (Owner != null)
                item.Parent = Owner;
        }

        protected override void SetItem(int index, FormulaProgram item)
        {
            base.SetItem(index, item);
            if (Owner != null)
                item.Parent = Owner;
        }
    }
}
