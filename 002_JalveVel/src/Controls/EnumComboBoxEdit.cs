using System;
using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
    /// <summary>
    /// A drop-down of the values of an enum: setting SelectedEnum fills the list with the values
    /// of its type and selects it; reading it gives the chosen value (null when none).
    /// </summary>
    internal class EnumComboBoxEdit : ComboBoxEdit
    {
        private Type enumType;

        public object SelectedEnum
        {
            get { return EditValue is Enum value ? value : null; }
            set
            {
                if (value is Enum && value.GetType() != enumType)
                {
                    enumType = value.GetType();
                    Properties.Items.Clear();
                    foreach (object item in Enum.GetValues(enumType))
                        Properties.Items.Add(item);
                }
                EditValue = value;
            }
        }
    }
}
