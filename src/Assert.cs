/*
 * Editor-only assertions: calls are compiled away unless UNITY_EDITOR is defined, and a failed
 * test pauses the editor, logs an error and prints the message.
 */
using UnityEngine;
using System.Diagnostics;

public class Assert {
	[Conditional("UNITY_EDITOR")]
	public static void Test (bool comparison, string message) {
		if (!comparison) {
			Throw(message);
		}
	}
	[Conditional("UNITY_EDITOR")]
	public static void Throw (string message) {
		UnityEngine.Debug.Break();
		UnityEngine.Debug.LogError("Assertion failed: " + message);
		System.Console.WriteLine(message);
	}
}
