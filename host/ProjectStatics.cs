// A fresh player starts the project's scripts with their static fields as at launch. The first call takes
// a snapshot of every static field of the project's assembly; later calls put those values back (copies of
// collections), so that one process can start the app more than once (the tests do).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Host
{
    static class ProjectStatics
    {
        static List<(FieldInfo field, object value)> snapshot;

        public static void Restore()
        {
            if (snapshot == null)
            {
                snapshot = new List<(FieldInfo, object)>();
                foreach (var t in typeof(GameLoop).Assembly.GetTypes())
                {
                    if (t.IsGenericTypeDefinition) continue;
                    var own = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    foreach (var f in t.GetFields(own))
                        if (!f.IsLiteral && !f.IsInitOnly) snapshot.Add((f, Copy(f.GetValue(null))));
                }
                return;
            }
            foreach (var (f, v) in snapshot) f.SetValue(null, Copy(v));
        }

        static object Copy(object v)
        {
            switch (v)
            {
                case null: return null;
                case string _: return v;
                case Array a: return a.Clone();
                case IDictionary d when v.GetType().IsGenericType:
                    var nd = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry e in d) nd[e.Key] = e.Value;
                    return nd;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(x);
                    return nl;
                default: return v;
            }
        }
    }
}
