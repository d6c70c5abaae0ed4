/*
 * Returns Type objects: GetDeclaredType gives the compile-time generic type instead of the runtime
 * type, and the GetNullable methods return cached typeof results for nullable value types.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public static class TypeExtensions
    {
        /// <summary>
        /// For object o = "x", o.GetDeclaredType() returns typeof(object) while o.GetType() returns
        /// typeof(string); self is never read, so null works too.
        /// </summary>
        public static Type GetDeclaredType<TSelf>(this TSelf self)
        {
            return typeof(TSelf);
        }

        private static readonly Type DateType = typeof(DateTime?);
        public static Type GetNullableDate()
        {
            return DateType;
        }

        private static readonly Type IntType = typeof(Int32?);
        /// <summary>
        /// Static readonly fields are initialized in textual order before any static method runs,
        /// so returning fields declared further down is fine.
        /// </summary>
        public static Type GetNullableBool()
        {
            return BoolType;
        }

        public static Type GetNullableInt()
        {
            return IntType;
        }

        private static readonly Type LongType = typeof(Int64?);
        public static Type GetNullableLong()
        {
            return LongType;
        }

        private static readonly Type BoolType = typeof(Boolean?);
        public static Type GetNullableInt16()
        {
            return Int16Type;
        }

        private static readonly Type Int16Type = typeof(Int16?);
        public static Type GetNullableDecimal()
        {
            return DecimalType;
        }

        private static readonly Type DecimalType = typeof(decimal?);
    }
}
