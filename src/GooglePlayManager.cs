using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;


/// <summary>
/// The game's link to Google Play Games: sign-in and the saved game that holds the backup text.
/// One instance, reached through GetInstance(); the scene's managers are found as GoogleAdsManager
/// finds them.
/// </summary>
public class GooglePlayManager
{
    private static GooglePlayManager Instance = null;

    private const string SAVED_GAME_NAME = "GameData";

    private BackupMode CurBackupMode = BackupMode.idle;

    public static GooglePlayManager GetInstance()
    {
        if (Instance == null)
            Instance = new GooglePlayManager();

        return Instance;
    }

    /// <summary>
    /// On success the login type is saved and a saved game with data is restored and shown before
    /// the start button appears; on failure the start screen shows its message.
    /// </summary>
    public void Login()
    {
        GameManager        GameMgr        = UnityEngine.Object.FindObjectOfType<GameManager>();
        StartCanvasManager StartCanvasMgr = GameMgr.StartCanvasObj.GetComponent<StartCanvasManager>();

        PlayGamesPlatform.Instance.Authenticate((bool bSuccess) =>
        {
            if (!bSuccess)
            {
                StartCanvasMgr.FailToSignInWithGoogle();
                return;
            }

            GameMgr.GameDataMgr.SetLoginType(LoginType.GoogleLogin);

            ReadSavedGame((string strGameData) =>
            {
                if (strGameData != string.Empty)
                {
                    GameMgr.DataParsingMgr.SetGameData(strGameData);
                    GameMgr.UpdateCanvas();
                }
                StartCanvasMgr.CompleteSignInWithGoogle();
            });
        });
    }

    /// <summary>
    /// Writes the save to the cloud when signed in with Google; does nothing otherwise.
    /// </summary>
    public void SaveToCloud(string strGameData)
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
            return;

        WriteSavedGame(strGameData, null);
    }

    /// <summary>
    /// The mode is ongoing until the write ends: Complete once written, Error when it fails or
    /// nobody is signed in.
    /// </summary>
    public void BackupToCloud(string strGameData)
    {
        CurBackupMode = BackupMode.ongoing;

        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            CurBackupMode = BackupMode.Error;
            return;
        }

        WriteSavedGame(strGameData, (bool bWritten) =>
        {
            CurBackupMode = bWritten ? BackupMode.Complete : BackupMode.Error;
        });
    }

    public BackupMode GetBackupMode()
    {
        return CurBackupMode;
    }

    private void ReadSavedGame(Action<string> OnRead)
    {
        ISavedGameClient SavedGameClient = PlayGamesPlatform.Instance.SavedGame;
        SavedGameClient.OpenWithAutomaticConflictResolution(SAVED_GAME_NAME, (SavedGameRequestStatus Status, ISavedGameMetadata Game) =>
        {
            if (Status != SavedGameRequestStatus.Success)
            {
                OnRead(string.Empty);
                return;
            }

            SavedGameClient.ReadBinaryData(Game, (SavedGameRequestStatus ReadStatus, byte[] arrData) =>
            {
                OnRead(ReadStatus == SavedGameRequestStatus.Success ? Encoding.UTF8.GetString(arrData) : string.Empty);
            });
        });
    }

    private void WriteSavedGame(string strGameData, Action<bool> OnWritten)
    {
        ISavedGameClient SavedGameClient = PlayGamesPlatform.Instance.SavedGame;
        SavedGameClient.OpenWithAutomaticConflictResolution(SAVED_GAME_NAME, (SavedGameRequestStatus Status, ISavedGameMetadata Game) =>
        {
            if (Status != SavedGameRequestStatus.Success)
            {
                OnWritten?.Invoke(false);
                return;
            }

            SavedGameClient.CommitUpdate(Game, Encoding.UTF8.GetBytes(strGameData), (SavedGameRequestStatus CommitStatus, ISavedGameMetadata Meta) =>
            {
                OnWritten?.Invoke(CommitStatus == SavedGameRequestStatus.Success);
            });
        });
    }
}
