// Stand-in for the Unity engine (UnityEngine): SerializeField, marks a field the scene would fill.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}
