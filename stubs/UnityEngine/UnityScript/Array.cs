// Stand-in for the Unity engine's script runtime (UnityScript.Lang), written from what the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang;

public class Array : IEnumerable
{
    readonly List<object> items = new();
    public Array() { }
    public Array(IEnumerable values) { foreach (var v in values) items.Add(v); }
    public static implicit operator Array(System.Array values) => new Array(values);
    public int length => items.Count;
    public void Push(object value) => items.Add(value);
    public IEnumerator GetEnumerator() => items.GetEnumerator();
}
