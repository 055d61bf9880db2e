using System;
using System.ComponentModel;
using System.Reflection;

namespace JalteTor.DBConnectionLayer
{
    public static class DBLayer
    {
        /// <summary>
        /// Builds one T per row of the server's data (rows ended by NewLine, fields split by '|'),
        /// assigning the fields in order to T's [DBFieldName] properties, converted as
        /// DBBaseObject.Reload converts them.
        /// </summary>
        public static BindingList<T> GetObjectCollection<T>(string data) where T : DBBaseObject
        {
            BindingList<T> list = new BindingList<T>();
            foreach (string row in data.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                T item = Activator.CreateInstance<T>();
                string[] recievedField = row.Split('|');
                int y = 0;
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    if (property.GetCustomAttributes(typeof(DBFieldName), true).Length == 0)
                        continue;
                    if (property.PropertyType == typeof(DateTime))
                        property.SetValue(item, Convert.ToDateTime(recievedField[y]), null);
                    else if (property.PropertyType == typeof(bool))
                        property.SetValue(item, recievedField[y] == "1", null);
                    else
                        property.SetValue(item, Convert.ChangeType(recievedField[y], property.PropertyType), null);
                    y++;
                }
                list.Add(item);
            }
            return list;
        }
    }
}
