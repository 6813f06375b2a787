// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which scripts compiled from
// UnityScript call: not Boo, only the members that src/ calls, by reflection over the target's
// public and non-public instance properties and fields.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static void SetProperty(object target, string name, object value)
        {
            MemberInfo member = Find(target, name);
            if (member is PropertyInfo property)
                property.SetValue(target, Coerce(value, property.PropertyType));
            else
                ((FieldInfo)member).SetValue(target, Coerce(value, ((FieldInfo)member).FieldType));
        }

        public static object GetProperty(object target, string name)
        {
            MemberInfo member = Find(target, name);
            return member is PropertyInfo property ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            return Equals(lhs, rhs);
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, toType);
        }

        static MemberInfo Find(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MemberInfo member = (MemberInfo)type.GetProperty(name, Declared) ?? type.GetField(name, Declared);
                if (member != null)
                    return member;
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }
    }
}
