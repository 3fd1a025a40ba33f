// Stand-in for the Unity engine: Instantiate's copying (memberwise copies, references inside the copied hierarchy remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject rootGo = original as GameObject;
			if (rootGo == null && original is Component) rootGo = ((Component)original).m_gameObject;
			Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			if (rootGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.OnCloned();
				Remap(copy, map);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			List<GameObject> sources = new List<GameObject>();
			rootGo.CollectSubtree(sources, true);
			List<GameObject> clones = new List<GameObject>();
			List<Object> copies = new List<Object>();
			foreach (GameObject go in sources)
			{
				GameObject ngo = (GameObject)go.ShallowCopy();
				ngo.OnCloned();
				map[go] = ngo;
				clones.Add(ngo);
				copies.Add(ngo);
				foreach (Component c in go.m_components)
				{
					Object nc = c.ShallowCopy();
					nc.OnCloned();
					map[c] = nc;
					copies.Add(nc);
				}
			}
			// Every field is copied memberwise here, and only arrays and List<> get new instances,
			// so other referenced objects stay shared with the original; Unity instead copies only
			// serialized fields and rebuilds serializable plain objects.
			foreach (Object o in copies) Remap(o, map);

			GameObject root = (GameObject)map[rootGo];
			Transform rt = root.transform;
			rt.m_parent = null;
			root.name = rootGo.name + "(Clone)";
			if (position.HasValue)
			{
				rt.localPosition = position.Value;
				rt.localRotation = rotation.Value;
			}
			EngineLoop.RegisterClones(clones);
			return map[original];
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] result;
			if (s_fields.TryGetValue(type, out result)) return result;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (ft.IsValueType || ft == typeof(string) || typeof(Delegate).IsAssignableFrom(ft)) continue;
					list.Add(f);
				}
			}
			result = list.ToArray();
			s_fields[type] = result;
			return result;
		}

		static object Map(object value, Dictionary<object, Object> map)
		{
			Object mapped;
			return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
		}

		/// <summary>Points references at copies, and gives the copy its own arrays and lists.</summary>
		static void Remap(object target, Dictionary<object, Object> map)
		{
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				object value = f.GetValue(target);
				if (value == null) continue;
				if (value is Object)
				{
					object m = Map(value, map);
					if (!ReferenceEquals(m, value)) f.SetValue(target, m);
				}
				else if (value is Array)
				{
					Array copy = (Array)((Array)value).Clone();
					if (copy.Rank == 1 && !copy.GetType().GetElementType().IsValueType)
					{
						for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
					}
					f.SetValue(target, copy);
				}
				else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					IList copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in (IList)value) copy.Add(Map(item, map));
					f.SetValue(target, copy);
				}
			}
		}
	}
}
