/*
 * Lets an enum member carry a display string through the StringValue attribute, which
 * ToStringValue returns in place of the member name.
 */
using System;

namespace Shared.Enums
{
    public class StringValue : Attribute
    {
        public string Value { get; private set; }

        public StringValue(string value)
        {
            Value = value;
        }
    }

    public static class ExtensionMethods
    {
        public static string ToStringValue(this Enum value)
        {
            string output = value.ToString();
            // Attributes are read from the field whose name matches the value's ToString text,
            // without searching inherited attributes.
            var attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            // With no StringValue attribute the member name is kept; with one, its Value replaces
            // it.
            if (attributes.Length > 0)
            {
                output = attributes[0].Value;
            }

            return output;
        }
    }
}
