using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Reflection;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public static class Extensions
    {
        /// <summary>
        /// Checks if column exists in a given dataReader.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool HasColumn(this IDataRecord dr, string columnName)
        {
            // Case-insensitive match on the column name; lets a reader be probed before indexing a
            // column that some queries do not return.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// To extract string based description of Enum members. Instead of overriding the ToString.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetStringDescriptionValue(this Enum value)
        {
            // Get the type
            Type type = value.GetType();

            // Get fieldinfo for this type
            System.Reflection.FieldInfo fieldInfo = type.GetField(value.ToString());

            // Get the stringvalue attributes
            StringValueDescriptionAttribute[] attribs = fieldInfo.GetCustomAttributes(
                typeof(StringValueDescriptionAttribute), false) as StringValueDescriptionAttribute[];

            // Return the first if there was a match.
            return attribs.Length > 0 ? attribs[0].StringDescrValue : null;
        }
    }

    public class GestaoVerbasException : System.Exception
    {
        public GestaoVerbasException() { }
        public GestaoVerbasException(string message) : base(message) { }
        public GestaoVerbasException(string message, System.Exception inner) : base(message, inner) { }
    }
}
