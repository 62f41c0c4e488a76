using System;
using System.Globalization;
using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Reads the attributes of the configuration's XML elements; a missing attribute gives the default.
    /// </summary>
    internal static class XmlSettings
    {
        #region Methods

        internal static string GetString(XmlElement element, string name, string defaultValue)
        {
            if (element == null || !element.HasAttribute(name))
            {
                return defaultValue;
            }
            return element.GetAttribute(name);
        }

        internal static bool GetBool(XmlElement element, string name, bool defaultValue)
        {
            string text = XmlSettings.GetString(element, name, null);
            if (text == null)
            {
                return defaultValue;
            }
            return XmlConvert.ToBoolean(text);
        }

        internal static int GetInt(XmlElement element, string name, int defaultValue)
        {
            string text = XmlSettings.GetString(element, name, null);
            if (text == null)
            {
                return defaultValue;
            }
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An enum value written by its name.
        /// </summary>
        internal static object GetEnum(XmlElement element, string name, Type enumType, object defaultValue)
        {
            string text = XmlSettings.GetString(element, name, null);
            if (text == null)
            {
                return defaultValue;
            }
            return Enum.Parse(enumType, text, true);
        }

        /// <summary>
        /// The first child element with that name; null when there is none.
        /// </summary>
        internal static XmlElement GetChild(XmlElement element, string name)
        {
            if (element == null)
            {
                return null;
            }
            return element[name];
        }

        internal static void WriteBool(XmlWriter writer, string name, bool value)
        {
            writer.WriteAttributeString(name, XmlConvert.ToString(value));
        }

        internal static void WriteInt(XmlWriter writer, string name, int value)
        {
            writer.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        #endregion Methods
    }
}
