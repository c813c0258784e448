using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and a fresh clock, with the log captured.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	/// <summary>An inactive root: objects built under it wake when it is activated.</summary>
	protected static GameObject Root()
	{
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		return root;
	}

	protected static GameObject Add(GameObject parent, string name, params Type[] components)
	{
		return ParkingScene.Add(parent, name, components);
	}

	protected static void Frames(int count, float deltaTime = 0.25f)
	{
		for(int i = 0; i < count; i++)
			Engine.RunFrame(deltaTime);
	}

	protected string[] Lines()
	{
		return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	protected static Collision Hit(float speed, Collider mine, Collider other)
	{
		return new Collision { relativeVelocity = new Vector3(speed, 0, 0), contacts = new[] { new ContactPoint { thisCollider = mine, otherCollider = other } } };
	}
}
