using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh run of the example host, started at the splash and driven by its commands.</summary>
public abstract class HostRun
{
	readonly StringWriter output = new StringWriter();

	protected HostRun()
	{
		Console.SetOut(output);
		Engine.Reset();
		PlayerPositionManager.currentLevel = 0;
		GameManager.Scene = 0;
		TruckSwitchManager.SELECTED_TRUCK = 0;
		LorroFenAdManager.Instance.hasVideo = true;
		Host.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Host.Do(command);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Said()
	{
		var said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	protected static GameObject Find(string name) => Engine.Find(name);

	protected static bool Shown(string name) => Find(name) is GameObject go && go.activeInHierarchy;

	protected static void ToMenu() => Do("wait 4.1");

	/// <summary>From the start menu into level 1, loaded, objective read.</summary>
	protected static void ToLevel() => Do("wait 4.1", "click Play", "click Level1", "wait 1", "click Ready");

	/// <summary>From the start menu through the shop to a newly loaded start menu.</summary>
	protected static void ReloadStartMenu() => Do("click Play", "click LevelShop", "click ShopBack");
}
