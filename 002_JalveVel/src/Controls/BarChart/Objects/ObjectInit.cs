using System;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>The kind of object the next drawing creates: its type and the method (none, or a parameterless one) that sets it up.</summary>
    public class ObjectInit
    {
        public ObjectInit(Type objectType, string initMethod)
        {
            ObjectType = objectType;
            InitMethod = initMethod;
        }

        public Type ObjectType { get; }
        public string InitMethod { get; }

        /// <summary>Creates the object and runs its init method.</summary>
        public BaseObject CreateObject()
        {
            BaseObject obj = (BaseObject)Activator.CreateInstance(ObjectType, true);
            if (!string.IsNullOrEmpty(InitMethod))
            {
                ObjectType.GetMethod(InitMethod, Type.EmptyTypes)?.Invoke(obj, null);
            }
            return obj;
        }
    }
}
