/*
 * Puts every static field of the game's assembly back to the value it had at first use, so each
 * test starts like a new install. Tests share these statics, which is why the assembly turns off
 * parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
	static Dictionary<FieldInfo, object> startingValues;

	// A new install of the game: every static of the game and its stand-ins as the process started, then the first scene.
	public static Game Start(RuntimePlatform platform = RuntimePlatform.Android)
	{
		if (startingValues == null)
		{
			startingValues = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Controller).Assembly.GetTypes())
			{
				// Running each static constructor first makes sure the snapshot holds initialized
				// values.
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					// Readonly and const fields cannot be set back, so they are skipped.
					if (!field.IsInitOnly && !field.IsLiteral)
					{
						startingValues[field] = field.GetValue(null);
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> start in startingValues)
		{
			object value = start.Value;
			if (value != null && !(value is string || value is Delegate || value.GetType().IsValueType))
			{
				// Other objects are replaced by a new instance of the same type, so a list or
				// queue starts empty rather than carrying the last test's contents.
				value = Activator.CreateInstance(value.GetType());
			}
			start.Key.SetValue(null, value);
		}
		return new Game(platform);
	}
}
