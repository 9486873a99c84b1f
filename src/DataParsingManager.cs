/*
 * Converts a fixed set of PlayerPrefs keys to and from one text string. Start builds four key
 * lists (player, piggy, piggy effect, dungeon), each entry a key name and a format code. Each
 * Get...Information method reads its keys from PlayerPrefs and emits one record per key.
 * SetGameData parses such a string and writes every record back to PlayerPrefs. A record is
 * name#format#value#*, for example Coin#1#2000#*, and SetGameData appends ^ to its input as the
 * end marker.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataParsingManager : MonoBehaviour
{
    /// <summary>
    /// Format codes written into each record and checked on both sides: 0 string, 1 integer, 2
    /// float. Any other code gets an empty value when written and is skipped when read.
    /// </summary>
    private const int STRING_TYPE = 0;
    private const int INTEGER_TYPE = 1;
    private const int FLOAT_TYPE = 2;

    public GameManager GameMgr;
    private DataType[] arrPlayerInfoList;
    private DataType[] arrPiggyInfoList;
    private DataType[] arrPiggyEffectList;
    private DataType[] arrDungeonInfoList;

    /// <summary>
    /// Array sizes; each must equal the number of entries its Ready method fills, or filling throws
    /// IndexOutOfRangeException when there are more entries, and leaves default trailing entries
    /// when there are fewer.
    /// </summary>
    private int nNumOfPlayerInfo = 14;
    private int nNumOfPiggyInfo = 18;
    private int nNumOfPiggyEffect = 6;
    private int nNumOfDungeonInfo = 2;
    /// <summary>
    /// Field separator, record terminator and end marker; names and values must not contain them,
    /// because parsing always cuts at the first occurrence.
    /// </summary>
    private string DATAFLAG = "#";
    private string SENTENCEFLAG = "*";
    private string EOF = "^";

    /// <summary>
    /// Restores two player keys from a literal; the literal already ends with ^ and SetGameData
    /// adds another, a case the parse loop stops on as traced there.
    /// </summary>
    public void OnClickTestDebug() {
        SetGameData(
            "Version" + DATAFLAG + INTEGER_TYPE + DATAFLAG + "100" + DATAFLAG + SENTENCEFLAG +
            "LoginType" + DATAFLAG + INTEGER_TYPE + DATAFLAG + "1" + DATAFLAG + SENTENCEFLAG +
            EOF);
    }

    /// <summary>
    /// Builds the key lists; the getters need this to have run, since the arrays are null before
    /// it.
    /// </summary>
    void Start() {
        ReadyPlayerInfoSetting();
        ReadyPiggyInfoSetting();
        ReadyPiggyEffectSetting();
        ReadyDungeonInformationSetting();
    }

    /// <summary>
    /// Returns strData up to and including the first strFlag, e.g. "#" over "Coin#1#" gives
    /// "Coin#". When the flag is absent IndexOf gives -1, so with a one-character flag the length
    /// is 0 and the result is empty.
    /// </summary>
    private string ParsingData(string strFlag,string strData)
    {
        return strData.Substring(0, strData.IndexOf(strFlag)+ strFlag.Length);
    }

    /// <summary>
    /// Emits one record per player key in list order. Missing keys come back as PlayerPrefs
    /// defaults (0, 0 or empty) and are written out as if set, so a later restore stores them as
    /// real values.
    /// </summary>
    public string GetPlayerInformation()
    {
        string data = string.Empty;
        for (int i = 0; i < arrPlayerInfoList.Length; i++)
        {
            string strName = arrPlayerInfoList[i].strName;
            int nFormat = arrPlayerInfoList[i].nFormat;
            string strValue = string.Empty;

            if (nFormat == INTEGER_TYPE)
            {
                strValue = PlayerPrefs.GetInt(strName).ToString();
            }
            else if (nFormat == STRING_TYPE)
            {
                strValue = PlayerPrefs.GetString(strName);
            }
            else if (nFormat == FLOAT_TYPE)
            {
                // Float text is written in the current culture, and float.Parse in SetGameData
                // reads it back in the current culture.
                strValue = PlayerPrefs.GetFloat(strName).ToString();
            }

            data += strName + DATAFLAG + nFormat.ToString() + DATAFLAG + strValue + DATAFLAG;
            data += SENTENCEFLAG;
        }
        return data;
    }

    /// <summary>
    /// Same record format as GetPlayerInformation, over the piggy key list.
    /// </summary>
    public string GetPiggyInformation()
    {
        string data = string.Empty;

        for (int i = 0; i < arrPiggyInfoList.Length; i++)
        {
            string strName = arrPiggyInfoList[i].strName;
            int nFormat = arrPiggyInfoList[i].nFormat;
            string strValue = string.Empty;

            if (nFormat == INTEGER_TYPE)
            {
                strValue = PlayerPrefs.GetInt(strName).ToString();
            }
            else if (nFormat == STRING_TYPE)
            {
                strValue = PlayerPrefs.GetString(strName);
            }
            else if (nFormat == FLOAT_TYPE)
            {
                strValue = PlayerPrefs.GetFloat(strName).ToString();
            }

            data += strName + DATAFLAG + nFormat.ToString() + DATAFLAG + strValue + DATAFLAG;
            data += SENTENCEFLAG;
        }

        return data;
    }

    /// <summary>
    /// Same record format, over the piggy effect key list.
    /// </summary>
    public string GetPiggyEffectInformation()
    {
        string data = string.Empty;

        for (int i = 0; i < arrPiggyEffectList.Length; i++)
        {
            string strName = arrPiggyEffectList[i].strName;
            int nFormat = arrPiggyEffectList[i].nFormat;
            string strValue = string.Empty;

            if (nFormat == INTEGER_TYPE)
            {
                strValue = PlayerPrefs.GetInt(strName).ToString();
            }
            else if (nFormat == STRING_TYPE)
            {
                strValue = PlayerPrefs.GetString(strName);
            }
            else if (nFormat == FLOAT_TYPE)
            {
                strValue = PlayerPrefs.GetFloat(strName).ToString();
            }

            data += strName + DATAFLAG + nFormat.ToString() + DATAFLAG + strValue + DATAFLAG;
            data += SENTENCEFLAG;
        }
        return data;
    }

    /// <summary>
    /// Same record format, over the dungeon key list.
    /// </summary>
    public string GetDungeonInformation()
    {
        string data = string.Empty;

        for (int i = 0; i < arrDungeonInfoList.Length; i++)
        {
            string strName = arrDungeonInfoList[i].strName;
            int nFormat = arrDungeonInfoList[i].nFormat;
            string strValue = string.Empty;

            if (nFormat == INTEGER_TYPE)
            {
                strValue = PlayerPrefs.GetInt(strName).ToString();
            }
            else if (nFormat == STRING_TYPE)
            {
                strValue = PlayerPrefs.GetString(strName);
            }
            else if (nFormat == FLOAT_TYPE)
            {
                strValue = PlayerPrefs.GetFloat(strName).ToString();
            }


            data += strName + DATAFLAG + nFormat.ToString() + DATAFLAG + strValue + DATAFLAG;
            data += SENTENCEFLAG;
        }
        return data;
    }

    /// <summary>
    /// Reads one record per pass. It cuts up to the next *, splits out name, format and value at
    /// each #, strips the separators and writes the value to PlayerPrefs by its format. Record
    /// order does not matter because each record carries its own key, and keys not in the string
    /// are left untouched.
    /// </summary>
    public void SetGameData(string strData)
    {
        string strTotalOfData = strData + EOF;
        int nCount = 0;

        while (true)
        {
            // Stops when only the end marker remains. Trace for Version#1#100#*^: the first pass
            // reads Version, 1 and 100 and leaves ^, which ends the loop. For input ending in ^^,
            // no * is left, so the sentence, name and format come out empty and the empty-name
            // check ends the loop.
            if (strTotalOfData == EOF ||strTotalOfData == string.Empty)
            {
                break;
            }


            // Parse Sentence
            string strSentence = ParsingData(SENTENCEFLAG, strTotalOfData);
            // Removing by the cut length advances the remaining text; when ParsingData returns
            // empty nothing is removed, so the empty checks below are what stop the loop.
            strTotalOfData = strTotalOfData.Remove(0, strSentence.Length);

            // 문자열자르기 3개
            string strName = ParsingData(DATAFLAG, strSentence);
            strSentence = strSentence.Remove(0, strName.Length);

            string strFormat = ParsingData(DATAFLAG, strSentence);
            strSentence = strSentence.Remove(0, strFormat.Length);

            string strValue = ParsingData(DATAFLAG, strSentence);
            strSentence = strSentence.Remove(0, strValue.Length);
            
            nCount++;
            

            strName = strName.Replace(DATAFLAG, string.Empty);
            strFormat = strFormat.Replace(DATAFLAG, string.Empty);
            strValue = strValue.Replace(DATAFLAG, string.Empty);


            // An empty name or format ends parsing and covers leftover text without a full record;
            // records already written stay in PlayerPrefs.
            if (strName == string.Empty)
            {
                break;
            }
            if (strFormat == string.Empty)
            {
                break;
            }

            // int.Parse throws on a malformed format code, as the integer and float parses do on a
            // bad value; the exception leaves earlier records written and skips FinishTutorial.
            int nFormat = int.Parse(strFormat);

            if (nFormat == INTEGER_TYPE)
            {
                PlayerPrefs.SetInt(strName, int.Parse(strValue));
            }
            else if (nFormat == STRING_TYPE)
            {
                PlayerPrefs.SetString(strName, strValue);
            }
            else if (nFormat == FLOAT_TYPE)
            {
                PlayerPrefs.SetFloat(strName, float.Parse(strValue));
            }
        }

        // Reached whenever the loop exits by one of its break checks, including the empty name or
        // format stops.
        GameMgr.GameDataMgr.FinishTutorial();
    }

    /// <summary>
    /// Fourteen player keys; this order is the record order in GetPlayerInformation output, and the
    /// keys ending in DT are string records.
    /// </summary>
    private void ReadyPlayerInfoSetting()
    {
        arrPlayerInfoList = new DataType[nNumOfPlayerInfo];
        int nIdx = 0;

        arrPlayerInfoList[nIdx].strName = "Version";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "LoginType";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "LastPlayDT";
        arrPlayerInfoList[nIdx].nFormat = STRING_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "Ticket";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "TicketTgtDT";
        arrPlayerInfoList[nIdx].nFormat = STRING_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "Gacha";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "Undo";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "Coin";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "FreeTicket";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "FreeCoin";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "LastCardPack";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "BWCardPack";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "BGMOption";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPlayerInfoList[nIdx].strName = "EffSoundOption";
        arrPlayerInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;
    }

    /// <summary>
    /// Eighteen piggy keys, all integer records, emitted in this order by GetPiggyInformation.
    /// </summary>
    private void ReadyPiggyInfoSetting()
    {
        arrPiggyInfoList = new DataType[nNumOfPiggyInfo];
        int nIdx = 0;

        arrPiggyInfoList[nIdx].strName = "JustPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "PinkPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "SpotPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "BlackPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "GentlePiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "ShyPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "SamoaPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "FlowerPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "PunkPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "PiratePiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "NerdPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "ProfPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "ElitPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "PartyPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "CrossPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "BullPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "HulkPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyInfoList[nIdx].strName = "GoldPiggy";
        arrPiggyInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;
    }

    /// <summary>
    /// Six effect keys: the first three are string records, the last three integer records.
    /// </summary>
    public void ReadyPiggyEffectSetting()
    {
        arrPiggyEffectList = new DataType[nNumOfPiggyEffect];
        int nIdx = 0;

        arrPiggyEffectList[nIdx].strName = "TicketGiftTgtDT";
        arrPiggyEffectList[nIdx].nFormat = STRING_TYPE;
        nIdx++;

        arrPiggyEffectList[nIdx].strName = "GachaGiftTgtDT";
        arrPiggyEffectList[nIdx].nFormat = STRING_TYPE;
        nIdx++;

        arrPiggyEffectList[nIdx].strName = "UndoGiftTgtDT";
        arrPiggyEffectList[nIdx].nFormat = STRING_TYPE;
        nIdx++;


        arrPiggyEffectList[nIdx].strName = "PinkGiftReward";
        arrPiggyEffectList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyEffectList[nIdx].strName = "BlackGiftReward";
        arrPiggyEffectList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrPiggyEffectList[nIdx].strName = "FlowerGiftReward";
        arrPiggyEffectList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;
    }

    /// <summary>
    /// Two dungeon keys, both integer records.
    /// </summary>
    public void ReadyDungeonInformationSetting()
    {
        arrDungeonInfoList = new DataType[nNumOfDungeonInfo];
        int nIdx = 0;

        arrDungeonInfoList[nIdx].strName = "LastDungeon";
        arrDungeonInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;

        arrDungeonInfoList[nIdx].strName = "LastStage";
        arrDungeonInfoList[nIdx].nFormat = INTEGER_TYPE;
        nIdx++;
    }
}
