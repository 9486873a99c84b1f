// Stand-in for Google Play Games (sign-in and saved games) and for the Java-wrapper types that
// src/Com/... and Google.Developers name. Sign-in succeeds for the device's account; the setting
// GPGS_NO_ACCOUNT (environment variable) says the device has none, and sign-in fails. A saved game
// is a file under Application.persistentDataPath. Answers arrive on the next frame, as from a server.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; internal set; } = new PlayGamesPlatform();
		bool bAuthenticated;

		public bool IsAuthenticated() { return bAuthenticated; }

		public void Authenticate(Action<bool> callback)
		{
			bAuthenticated = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GPGS_NO_ACCOUNT"));
			Engine.RunLater(() => callback(bAuthenticated));
		}

		public BasicApi.SavedGame.ISavedGameClient SavedGame => new BasicApi.SavedGame.SavedGameClient(this);
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success, AuthenticationError, InternalError }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string strFilename, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata game, Action<SavedGameRequestStatus, byte[]> callback);
		void CommitUpdate(ISavedGameMetadata game, byte[] arrData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	class SavedGameMetadata : ISavedGameMetadata
	{
		public string Filename { get; set; }
	}

	class SavedGameClient : ISavedGameClient
	{
		PlayGamesPlatform Platform;
		public SavedGameClient(PlayGamesPlatform platform) { Platform = platform; }

		static string PathOf(ISavedGameMetadata game) => Path.Combine(Application.persistentDataPath, "SavedGame_" + game.Filename);

		public void OpenWithAutomaticConflictResolution(string strFilename, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SavedGameRequestStatus status = Platform.IsAuthenticated() ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError;
			Engine.RunLater(() => callback(status, new SavedGameMetadata { Filename = strFilename }));
		}

		public void ReadBinaryData(ISavedGameMetadata game, Action<SavedGameRequestStatus, byte[]> callback)
		{
			byte[] arrData = File.Exists(PathOf(game)) ? File.ReadAllBytes(PathOf(game)) : new byte[0];
			Engine.RunLater(() => callback(SavedGameRequestStatus.Success, arrData));
		}

		public void CommitUpdate(ISavedGameMetadata game, byte[] arrData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			File.WriteAllBytes(PathOf(game), arrData);
			Engine.RunLater(() => callback(SavedGameRequestStatus.Success, game));
		}
	}
}

namespace Google.Developers
{
	/// <summary>Base of the Java-backed wrappers.</summary>
	public class JavaObjWrapper { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status : global::Google.Developers.JavaObjWrapper { }
	public class GoogleApiClient : global::Google.Developers.JavaObjWrapper { }
	public class PendingResult<R> : global::Google.Developers.JavaObjWrapper where R : Result { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject : global::Google.Developers.JavaObjWrapper, Stats_LoadPlayerStatsResult
	{
		public PlayerStats getPlayerStats() { return null; }
		public Com.Google.Android.Gms.Common.Api.Status getStatus() { return new Com.Google.Android.Gms.Common.Api.Status(); }
	}
}
