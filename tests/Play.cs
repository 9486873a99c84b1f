using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game on the host's scene, with its own data folder. A test fails when the
/// engine stand-in printed an exception.
/// </summary>
public sealed class Play : IDisposable
{
	public GameScene Scene;
	public string strDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Play(Action Before = null)
	{
		Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
		Environment.SetEnvironmentVariable("GPGS_NO_ACCOUNT", null);
		Launch(Before);
	}

	/// <summary>Starts the app again on the same data, as a new launch does.</summary>
	public void Launch(Action Before = null)
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", strDataPath);
		Engine.Reset();
		Before?.Invoke();
		PlayerPrefs.Save();
		Scene = GameScene.Build();
		Engine.Load();
		Engine.Run(0.2f);
	}

	public string Do(string strCommand) { return Host.Command(Scene, strCommand); }
	public string Screen => Host.Screen(Scene);
	public void Wait(float fSeconds) { Engine.Run(fSeconds); }
	public string LastSound => Scene.SoundMgr.GameEffScrMgr.arrPlayedClip[Scene.SoundMgr.GameEffScrMgr.arrPlayedClip.Count - 1].name;

	/// <summary>A guest who has played before (no tutorial), on the home screen.</summary>
	public static Play AtHome(Action Before = null)
	{
		Play play = new Play(() =>
		{
			PlayerPrefs.SetInt("LoginType", 1);
			PlayerPrefs.SetString("LastPlayDT", DateTime.Now.ToBinary().ToString());
			Before?.Invoke();
		});
		play.Do("click StartGame");
		return play;
	}

	public void Dispose()
	{
		Assert.Empty(Engine.arrException);
		try { Directory.Delete(strDataPath, true); } catch (IOException) { }
	}
}

public static class Peek
{
	/// <summary>A private field of the game's own code, read as a test must.</summary>
	public static T Field<T>(object Obj, string strName)
	{
		return (T)Obj.GetType().GetField(strName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Obj);
	}
}
