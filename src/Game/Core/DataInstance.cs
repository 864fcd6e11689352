/*
 * Loads a game table from a tab-separated text file into rows of T keyed by their first column,
 * the first time the shared instance is used. The header line names T's properties or fields, and
 * each later line becomes a new T whose members are filled by converting the matching cell to the
 * member's type, with lists split on ';'. A missing file leaves the table empty rather than
 * failing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Shark
{
    // a table: Resources/Tables/<name without Tab_>.txt, tab-separated, first line the member names,
    // a list member's values joined by ';', the first column the row's id
    public class DataInstance<T> where T : new()
    {
        static DataInstance<T> s_Instance;
        public static DataInstance<T> Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DataInstance<T>();
                    // The first four characters of the type name are dropped, so Tab_SceneClass is
                    // read from Resources/Tables/SceneClass.txt beside the program.
                    var file = Path.Combine(AppContext.BaseDirectory, "Resources", "Tables", typeof(T).Name.Substring(4) + ".txt");
                    if (File.Exists(file))
                    {
                        s_Instance.Load(File.ReadAllText(file));
                    }
                }
                return s_Instance;
            }
        }

        readonly Dictionary<int, T> m_Data = new Dictionary<int, T>();

        public Dictionary<int, T> GetData()
        {
            return m_Data;
        }

        public List<T> ListData
        {
            // A new list on each call, so callers may change it without changing the table.
            get { return new List<T>(m_Data.Values); }
        }

        public T GetDataById(int id)
        {
            T row;
            // A missing id gives default(T), which is null for a class row.
            return m_Data.TryGetValue(id, out row) ? row : default(T);
        }

        public void Load(string content)
        {
            var lines = content.Replace("\r", "").Split('\n');
            var names = lines[0].Split('\t');
            var members = new MemberInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // A property wins over a field of the same name; a header name that matches
                // neither stops the load with a FormatException.
                members[i] = (MemberInfo)typeof(T).GetProperty(names[i]) ?? typeof(T).GetField(names[i]);
                if (members[i] == null)
                {
                    throw new FormatException(typeof(T).Name + " has no member " + names[i]);
                }
            }
            for (int l = 1; l < lines.Length; l++)
            {
                if (lines[l].Length == 0)
                {
                    continue;
                }
                var values = lines[l].Split('\t');
                var row = new T();
                // A short line leaves its trailing members at their defaults, and cells beyond the
                // header are ignored.
                for (int i = 0; i < members.Length && i < values.Length; i++)
                {
                    var p = members[i] as PropertyInfo;
                    if (p != null)
                    {
                        p.SetValue(row, Parse(values[i], p.PropertyType));
                    }
                    else
                    {
                        ((FieldInfo)members[i]).SetValue(row, Parse(values[i], ((FieldInfo)members[i]).FieldType));
                    }
                }
                // The id is the first cell parsed as an int, whatever member that cell fills; a
                // later line with the same id replaces the earlier row.
                m_Data[int.Parse(values[0])] = row;
            }
        }

        static object Parse(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in value.Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    list.Add(Parse(item, type.GetGenericArguments()[0]));
                }
                return list;
            }
            // An empty cell gives the type's default, 0 for numbers and false for bool; an empty
            // list cell was already handled above and gives an empty list.
            if (value.Length == 0)
            {
                return Activator.CreateInstance(type);
            }
            if (type == typeof(bool))
            {
                // Only "0" and "false" read as false, so "1", "true" and "False" are all true.
                return value != "0" && value != "false";
            }
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
