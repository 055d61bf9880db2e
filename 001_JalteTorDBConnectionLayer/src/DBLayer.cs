using System;
using System.ComponentModel;

namespace JalteTor.DBConnectionLayer
{
    public static class DBLayer
    {
        /// <summary>
        /// Builds one T per row of the server's data (rows ended by NewLine, fields split by '|'),
        /// each filled as DBBaseObject.Reload fills itself.
        /// </summary>
        public static BindingList<T> GetObjectCollection<T>(string data) where T : DBBaseObject
        {
            BindingList<T> list = new BindingList<T>();
            foreach (string row in data.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                T item = Activator.CreateInstance<T>();
                item.AssignFields(row.Split('|'));
                list.Add(item);
            }
            return list;
        }
    }
}
