// Stand-in for the Boo and UnityScript runtimes that compiled UnityScript calls, which no registry
// serves: late-bound access to another script's members by name, public or not.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Sets the field or property of that name, converting the value to its type (an int to a
		/// float field, say).
		/// </summary>
		public static void SetProperty(object target, string name, object value)
		{
			MemberInfo member = Member(target, name);
			if (member is FieldInfo field)
				field.SetValue(target, To(value, field.FieldType));
			else
				((PropertyInfo)member).SetValue(target, To(value, ((PropertyInfo)member).PropertyType));
		}

		public static object GetProperty(object target, string name)
		{
			MemberInfo member = Member(target, name);
			return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		}

		public static bool UnboxBoolean(object value)
		{
			return (bool)value;
		}

		/// <summary>
		/// Null is false, a value its own truth, any other object true.
		/// </summary>
		public static bool ToBool(object value)
		{
			return value is IConvertible ? Convert.ToBoolean(value) : value != null;
		}

		static MemberInfo Member(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MemberInfo member = (MemberInfo)type.GetField(name, Members | BindingFlags.DeclaredOnly) ?? type.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (member != null)
					return member;
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		static object To(object value, Type type)
		{
			return value != null && type.IsPrimitive ? Convert.ChangeType(value, type) : value;
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			return RuntimeServices.GetProperty(target, name);
		}

		/// <summary>
		/// Calls the method of that name that takes as many arguments.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			foreach (MethodInfo method in target.GetType().GetMethods(RuntimeServices.Members))
			{
				if (method.Name == name && method.GetParameters().Length == args.Length)
					return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}
	}
}
