using System.Reflection;
using System.ComponentModel;
using System;

namespace Shared.ExtentionMethods
{
	public static class EnumExtentions
	{
		/// <summary>
		/// Compares against Description text exactly and case-sensitively, and the first matching
		/// member wins. On a non-enum T or no match it returns false with default(T).
		/// </summary>
		public static bool TryParseEnumFromDescription<T>(this string description, out T parsedEnum)
		{
			parsedEnum = default(T);
			Type T1 = typeof(T);
			if (!T1.IsEnum)
			{
				return false;
			}
			foreach (var field in T1.GetFields())
			{
				if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
				{
					if (attribute.Description == description)
					{
						parsedEnum = (T)field.GetValue(null);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the member's Description text, or the member name when it has none. This is the
		/// inverse of TryParseEnumFromDescription. A value with no single named member, such as an
		/// undefined number, returns its ToString() text.
		/// </summary>
		public static string Label(this Enum value)
		{
			string name = value.ToString();
			FieldInfo field = value.GetType().GetField(name);
			if (field != null && Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
			{
				return attribute.Description;
			}
			return name;
		}
	}
}
